// Stand-in for the Unity engine (not Unity itself): the bookkeeping that the real engine keeps
// out of sight. The host (host/) drives it: it builds scenes, runs frames and reads what is due.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Every live object of the open scene, roots and children, DontDestroyOnLoad ones included.</summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly List<Object> PendingDestroy = new List<Object>();
        public static readonly List<(MonoBehaviour target, string method, float due)> Invokes = new List<(MonoBehaviour, string, float)>();
        /// <summary>The scene that SceneManager.LoadScene asked for, switched to at the end of the frame.</summary>
        public static string SceneToLoad;
        public static float Now;
        /// <summary>While the host builds a scene, nothing wakes: fields are filled first, as in Unity.</summary>
        public static bool Building;
        /// <summary>Labels of IMGUI buttons clicked by the host, each consumed by the first GUI.Button of that label.</summary>
        public static readonly List<string> Clicks = new List<string>();
        /// <summary>IMGUI buttons drawn in the last frame, for the host's show command.</summary>
        public static readonly List<string> GuiButtons = new List<string>();
        internal static readonly HashSet<string> WindowsNow = new HashSet<string>(), WindowsBefore = new HashSet<string>();
        internal static bool WindowOpening;

        /// <summary>Forgets every object and pending call, for a new start of the game.</summary>
        public static void Reset()
        {
            Objects.Clear(); PendingDestroy.Clear(); Invokes.Clear(); Clicks.Clear(); GuiButtons.Clear();
            WindowsNow.Clear(); WindowsBefore.Clear();
            SceneToLoad = null;
            Now = 0;
        }

        public static void Print(string line) { Console.Out.WriteLine(line); }

        /// <summary>Calls a message (Awake, Start, Update…) that the script declares, public or not.</summary>
        public static void Send(MonoBehaviour b, string message)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null) m.Invoke(b, null);
        }

        /// <summary>Awake once, then OnEnable, for a behaviour whose object has become active.</summary>
        public static void Enable(MonoBehaviour b)
        {
            if (Building) return;
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        public static void BeginGui() { WindowsNow.Clear(); GuiButtons.Clear(); }
        public static void EndGui()
        {
            WindowsBefore.Clear();
            WindowsBefore.UnionWith(WindowsNow);
            Clicks.Clear();
        }

        /// <summary>Removes what Destroy marked during the frame, with its children.</summary>
        public static void FlushDestroyed()
        {
            foreach (Object o in PendingDestroy.ToArray())
            {
                if (o is GameObject g) Remove(g);
                else if (o is Component c && c.gameObject != null) c.gameObject.components.Remove(c);
            }
            PendingDestroy.Clear();
        }

        public static void Remove(GameObject g)
        {
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            foreach (GameObject d in g.Tree()) { Objects.Remove(d); d.destroyed = true; }
            Invokes.RemoveAll(i => i.target.gameObject.destroyed);
        }
    }
}
