// Stand-in for the Unity engine (not Unity itself): value types and static services that the
// game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy);
            if (distance <= maxDistanceDelta || distance == 0) return target;
            return new Vector2(current.x + dx / distance * maxDistanceDelta, current.y + dy / distance * maxDistanceDelta);
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public override string ToString() { return "RGBA(" + r.ToString("0.###") + ", " + g.ToString("0.###") + ", " + b.ToString("0.###") + ", " + a.ToString("0.###") + ")"; }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        /// <summary>
        /// A seed here gives System.Random's sequence, not the one Unity's generator gives for the
        /// same seed.
        /// </summary>
        public static void InitState(int seed) { random = new System.Random(seed); }
        /// <summary>The maximum is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
        }
    }

    public static class Time
    {
        /// <summary>Set by the host's fixed time step.</summary>
        public static float deltaTime = 0.02f;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed here, while Unity reports the actual window or display size.
        /// </summary>
        public static int width = 1920, height = 1080;
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
    }

    public static class Application
    {
        /// <summary>A folder under the user's home directory, made when first asked for.</summary>
        public static string persistentDataPath
        {
            get
            {
                string home = Environment.GetEnvironmentVariable("HOME") ?? Path.GetTempPath();
                string path = Path.Combine(home, ".local", "share", "dungeon");
                Directory.CreateDirectory(path);
                return path;
            }
        }
        /// <summary>There is no browser: the address is printed.</summary>
        public static void OpenURL(string url) { Engine.Print("open " + url); }
    }

    /// <summary>There is no art: a load gives a blank placeholder named after its path.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(GameObject)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.Name + ":" + path;
            // A missing asset never yields null here: any path gives a new blank asset that is
            // kept for later loads, whereas Unity returns null when nothing is found.
            if (!loaded.TryGetValue(key, out Object asset))
            {
                if (systemTypeInstance == typeof(GameObject)) asset = GameObject.Prefab(path);
                else { asset = (Object)Activator.CreateInstance(systemTypeInstance); asset.name = path; }
                loaded[key] = asset;
            }
            return asset;
        }
    }

    /// <summary>Hands on to System.Text.Json, public fields only.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// With IncludeFields, System.Text.Json also writes public properties and skips private
        /// fields marked SerializeField, unlike Unity's JsonUtility; a null argument throws here
        /// instead of giving an empty string.
        /// </summary>
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    /// <summary>IMGUI: a window's title and labels are printed as it opens; a button answers the host's click.</summary>
    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static Color color = Color.white;

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Engine.WindowsNow.Add(text);
            Engine.WindowOpening = !Engine.WindowsBefore.Contains(text);
            if (Engine.WindowOpening) Engine.Print("[window] " + text);
            func(id);
            Engine.WindowOpening = false;
            return clientRect;
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            if (Engine.WindowOpening) Engine.Print("  " + text);
        }

        public static bool Button(Rect position, string text)
        {
            Engine.GuiButtons.Add(text);
            return Engine.Clicks.Remove(text);
        }

        /// <summary>
        /// The body is empty, so windows can't be dragged here, unlike Unity.
        /// </summary>
        public static void DragWindow() { }
    }
}
