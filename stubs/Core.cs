// Stand-in for the Unity engine (not Unity itself): objects, components, scripts and transforms,
// only as far as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj) { if (obj != null) Engine.PendingDestroy.Add(obj); }

        /// <summary>Keeps the object (its root) when another scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            // A child passed here marks its whole root as kept, while Unity accepts only root
            // objects for DontDestroyOnLoad and warns on a child.
            GameObject g = target as GameObject ?? (target as Component)?.gameObject;
            if (g != null) g.transform.Root.gameObject.keep = true;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            GameObject copy = source.Copy(parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.EnableTree();
            if (original is Component c) return copy.GetComponent(c.GetType());
            return copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation, parent);
        }
    }

    public class ScriptableObject : Object { }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
        internal Component CloneFor(GameObject owner)
        {
            // The clone is shallow: fields that point to other objects inside the copied hierarchy
            // still point to the originals, whereas Unity's Instantiate remaps them to the copies.
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>The host calls Start before the first Update of a behaviour.</summary>
        public bool Started { get { return started; } set { started = value; } }

        public void Invoke(string methodName, float time)
        {
            Engine.Invokes.Add((this, methodName, Engine.Now + time));
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        /// <summary>A new object in the open scene, as in Unity.</summary>
        public GameObject(string name) : this(name, true) { }

        /// <summary>A prefab stays out of the scene until Instantiate copies it in.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            // Every object gets a RectTransform here, even outside any UI, where Unity gives a
            // plain Transform.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            if (inScene) Engine.Objects.Add(this);
        }

        /// <summary>True while the object is kept across scene loads.</summary>
        public bool Kept { get { return keep; } }
        /// <summary>True once Destroy has taken the object out of the scene.</summary>
        public bool Destroyed { get { return destroyed; } }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Deactivating sends no OnDisable to the object's behaviours, unlike Unity, which does.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) EnableTree();
        }

        internal void EnableTree()
        {
            if (!activeInHierarchy || !Engine.Objects.Contains(this)) return;
            foreach (GameObject g in Tree())
                if (g.activeInHierarchy)
                    foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Engine.Enable(b);
        }

        /// <summary>This object and all below it, in child order.</summary>
        public IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform t in transform.children.ToList())
                foreach (GameObject g in t.gameObject.Tree()) yield return g;
        }

        public IEnumerable<Component> Components { get { return components; } }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy && Engine.Objects.Contains(this)) Engine.Enable(b);
            return c;
        }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            return Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        internal GameObject Copy(Transform parent)
        {
            // Each child copy gets "(Clone)" added to its name too, while Unity adds it only to
            // the copied root.
            GameObject g = new GameObject(name + "(Clone)");
            g.active = active;
            foreach (Component c in components)
                if (!(c is Transform))
                {
                    Component k = c.CloneFor(g);
                    if (k is MonoBehaviour b) { b.awoken = false; b.started = false; }
                    g.components.Add(k);
                }
            g.transform.SetParent(parent);
            foreach (Transform child in transform.children.ToList())
            {
                GameObject cc = child.gameObject.Copy(g.transform);
                cc.transform.localPosition = child.localPosition;
            }
            return g;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // World position only adds the parents' positions, ignoring their rotation and scale,
            // unlike Unity; rotation is likewise a plain field that no parent changes.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        /// <summary>Keeps the world position, as Unity does.</summary>
        public void SetParent(Transform value)
        {
            Vector3 world = position;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = value;
            if (value != null) value.children.Add(this);
            position = world;
        }

        internal Transform Root { get { return parentTransform == null ? this : parentTransform.Root; } }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetAsLastSibling()
        {
            // Sibling order is drawing order; the stand-in draws nothing, so only child lists keep it.
            if (parentTransform != null) { parentTransform.children.Remove(this); parentTransform.children.Add(this); }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Vector2 sizeDelta = new Vector2(100, 100);
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Nothing plays, so isPlaying stays true until Stop is called, even after the time a real
        /// clip would have ended.
        /// </summary>
        public void Play() { isPlaying = true; Engine.Print("♪ " + (clip == null ? "" : clip.name)); }
        public void Stop() { isPlaying = false; Engine.Print("♪ (stopped)"); }
    }

    public class Camera
    {
        public static Camera main = new Camera();
        /// <summary>The stand-in draws nothing: screen and world points are the same.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }
}
