// Stand-in for Unity's UI package (UnityEngine.UI), not the package itself: the widgets hold
// their state, and a text prints itself when it changes, as a player would see it.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        string value = "";
        public string text
        {
            get { return value; }
            set
            {
                if (this.value == value) return;
                this.value = value;
                Engine.Print("[" + name + "] " + value);
            }
        }
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    /// <summary>The value stays within minValue..maxValue.</summary>
    public class Slider : Selectable
    {
        float min, max = 1, current;
        public float minValue { get { return min; } set { min = value; this.value = current; } }
        public float maxValue { get { return max; } set { max = value; this.value = current; } }
        public float value
        {
            get { return current; }
            set { current = value < min ? min : value > max ? max : value; }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host switches scene at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Engine.SceneToLoad = sceneName; }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Only the namespace is used by the scripts; this marks it.</summary>
    public class AudioMixer : Object { }
}

namespace TMPro
{
    public abstract class TMP_InputValidator : UnityEngine.ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
