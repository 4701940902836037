/*
 * Does the engine's work for the game's scripts. Start resets the engine, loads 起始畫面 and runs the
 * first Start calls. Execute acts on one command line (a method call, a queued GUI click, a mouse
 * position), then runs one frame of Step seconds; wait, show, seed and unknown words run no extra
 * frame. A frame runs Start for new behaviours, then due Invokes, Update, OnGUI between BeginGui
 * and EndGui, then FlushDestroyed, then moves the clock on, and last loads any scene a script
 * asked for. Exceptions thrown inside scripts are caught, added to Errors and printed, so the loop
 * goes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Does the engine's part for the game's scripts: builds each scene (Scenes), runs the frame
    /// loop with a fixed time step and turns typed commands into clicks.
    /// </summary>
    public class Session
    {
        /// <summary>
        /// Each frame covers 0.02 s of game time, so "wait 1" runs 50 frames.
        /// </summary>
        public const float Step = 0.02f;
        public string Scene { get; private set; }
        /// <summary>What the scripts threw; Unity logs it and goes on with the frame.</summary>
        public readonly List<string> Errors = new List<string>();
        /// <summary>The scene's handlers that sit on a button, with the button.</summary>
        Dictionary<string, Button> buttons = new Dictionary<string, Button>();

        /// <summary>
        /// StartNew runs after the first Load, so the start scene's Start methods have run before
        /// the first command arrives.
        /// </summary>
        public void Start()
        {
            Engine.Reset();
            Load("起始畫面");
            StartNew();
        }

        /// <summary>Runs one command, then one frame.</summary>
        public void Execute(string line)
        {
            // Blank lines and lines starting with # are skipped without a frame.
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) return;
            // Splits at the first space only: "call 方向鍵.Up_btn" gives "call" and "方向鍵.Up_btn".
            string[] words = line.Split(new[] { ' ' }, 2);
            string rest = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "call": Call(rest); break;
                // The text is added to Engine.Clicks before the frame that follows.
                case "gui": Engine.Clicks.Add(rest); break;
                // Invariant culture makes "0.5" parse the same whatever the machine's locale. Wait
                // runs its own frames, so no extra one follows.
                case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); return;
                case "mouse":
                    string[] xy = rest.Split(' ');
                    // Needs two numbers; with fewer, the index throws and Program prints the
                    // message.
                    Input.mousePosition = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
                    break;
                case "show": Show(rest); return;
                // Seeds UnityEngine.Random, which LevelGeneration uses, so a run can be repeated
                // with the same rooms.
                case "seed": UnityEngine.Random.InitState(int.Parse(rest)); return;
                default: Console.WriteLine("? " + line); return;
            }
            Frame();
        }

        public void Wait(float seconds)
        {
            // The frame count is rounded to even: 0.05 s is 2.5 steps, which gives 2 frames, and
            // 0.03 s is 1.5 steps, which also gives 2. Anything under 0.01 s runs none.
            for (int i = 0, n = (int)Math.Round(seconds / Step); i < n; i++) Frame();
        }

        /// <summary>The behaviours that get messages: enabled, on active objects, in creation order.</summary>
        IEnumerable<MonoBehaviour> Live()
        {
            // The object list is copied first, so objects a script creates or removes during a
            // pass don't disturb it. The result is lazy, so callers take ToList before sending.
            return Engine.Objects.ToList().Where(g => !g.Destroyed && g.activeInHierarchy)
                .SelectMany(g => g.Components.OfType<MonoBehaviour>().ToList()).Where(b => b.enabled);
        }

        public void Frame()
        {
            Time.deltaTime = Step;
            StartNew();
            // Due times are compared with half a step of slack, because Now adds 0.02 each frame
            // and float sums drift. An Invoke due at 1.0 still runs in the frame nearest 1.0. Each
            // Invoke is removed before it runs, so its method can schedule itself again.
            foreach (var due in Engine.Invokes.Where(i => i.due <= Engine.Now + Step / 2).ToList())
            {
                Engine.Invokes.Remove(due);
                if (!due.target.gameObject.Destroyed) Send(due.target, due.method);
            }
            // The list is taken before the pass, and each behaviour is checked again before its
            // Update, since an earlier Update may have disabled or destroyed it. Objects made
            // during Update get Start and their first Update in the next frame.
            foreach (MonoBehaviour b in Live().ToList()) if (b.enabled && !b.gameObject.Destroyed) Send(b, "Update");
            Engine.BeginGui();
            // Taken after all Updates, so objects that Update activated or deactivated are counted
            // for OnGUI.
            foreach (MonoBehaviour b in Live().ToList()) if (!b.gameObject.Destroyed) Send(b, "OnGUI");
            Engine.EndGui();
            // Destroys requested during the frame are carried out only after every pass.
            Engine.FlushDestroyed();
            Engine.Now += Step;
            // A scene load waits until the end of the frame, and StartNew then runs the new
            // scene's Start methods before the next command.
            if (Engine.SceneToLoad != null)
            {
                string next = Engine.SceneToLoad;
                Engine.SceneToLoad = null;
                Load(next);
                StartNew();
            }
        }

        /// <summary>Start, before a behaviour's first Update and before the player can click.</summary>
        void StartNew()
        {
            foreach (MonoBehaviour b in Live().Where(b => !b.Started).ToList())
            {
                // Started is set before Start is sent, so a Start that throws is not called again.
                b.Started = true;
                Send(b, "Start");
            }
        }

        void Send(MonoBehaviour b, string message)
        {
            // Only TargetInvocationException, an exception from inside the script, is reported
            // here; any other exception reaches Program.
            try { Engine.Send(b, message); }
            catch (TargetInvocationException e) { Report(b.GetType().Name + "." + message, e.InnerException); }
        }

        void Report(string where, Exception e)
        {
            string text = where + ": " + e.GetType().Name + ": " + e.Message;
            Errors.Add(text);
            Console.WriteLine("! " + text);
        }

        void Load(string name)
        {
            // Removes every root object not marked Kept, then drops destroys still pending from
            // the old scene.
            foreach (GameObject g in Engine.Objects.Where(g => g.transform.parent == null && !g.Kept).ToList()) Engine.Remove(g);
            Engine.PendingDestroy.Clear();
            Scene = name;
            Console.WriteLine("== " + name);
            // Building is cleared in finally, so it does not stay set if Build throws.
            Engine.Building = true;
            List<MonoBehaviour> made;
            try { made = Scenes.Build(name, out buttons); }
            finally { Engine.Building = false; }
            // Awake goes only to scripts whose object is active, in made order.
            foreach (MonoBehaviour b in made)
                if (b.gameObject.activeInHierarchy)
                {
                    try { Engine.Enable(b); }
                    catch (TargetInvocationException e) { Report(b.GetType().Name + ".Awake", e.InnerException); }
                }
        }

        /// <summary>call Class.Method [arg], or Class[i].Method where the scene holds several.</summary>
        void Call(string text)
        {
            string[] words = text.Split(new[] { ' ' }, 2);
            string target = words[0], arg = words.Length > 1 ? words[1] : null;
            // The last dot splits class from method. "拖曳[2].Method" gives class 拖曳, index 2. Text
            // with no dot makes Substring throw, and Program prints the message.
            int dot = target.LastIndexOf('.');
            string cls = target.Substring(0, dot), method = target.Substring(dot + 1);
            int index = 0;
            if (cls.EndsWith("]"))
            {
                int open = cls.IndexOf('[');
                index = int.Parse(cls.Substring(open + 1, cls.Length - open - 2));
                cls = cls.Substring(0, open);
            }
            // Searches every object, hidden or kept, by simple type name in creation order, so an
            // index counts hidden instances too.
            MonoBehaviour[] found = Engine.Objects.SelectMany(g => g.Components.OfType<MonoBehaviour>())
                .Where(b => b.GetType().Name == cls).ToArray();
            if (index >= found.Length) { Console.WriteLine("? no " + cls + " in " + Scene); return; }
            MonoBehaviour script = found[index];
            if (!script.gameObject.activeInHierarchy) { Console.WriteLine("? " + cls + " is hidden"); return; }
            // Takes the first public method of that name with one parameter if an argument was
            // given, or none if not.
            MethodInfo m = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) { Console.WriteLine("? no " + cls + "." + method); return; }
            // A button that is not interactable, enabled and shown can't be pressed.
            if (buttons.TryGetValue(cls + "." + method, out Button button) && !(On(button) && button.gameObject.activeInHierarchy))
            { Console.WriteLine("? " + button.gameObject.name + " is off"); return; }
            object[] args = arg == null ? new object[0] : new[] { Argument(m.GetParameters()[0].ParameterType, arg) };
            try { m.Invoke(script, args); }
            catch (TargetInvocationException e) { Report(cls + "." + method, e.InnerException); }
        }

        /// <summary>
        /// int and float are parsed, and a string is passed as given. Any other type names an
        /// object, which is passed whole or as its component of that type.
        /// </summary>
        object Argument(Type type, string text)
        {
            if (type == typeof(int)) return int.Parse(text);
            if (type == typeof(float)) return float.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(string)) return text;
            GameObject g = Find(text);
            if (g == null) throw new ArgumentException("no object " + text);
            return type == typeof(GameObject) ? g : (object)g.GetComponent(type);
        }

        public GameObject Find(string name)
        {
            // The first object in creation order with that name, whether active or not.
            return Engine.Objects.FirstOrDefault(g => g.name == name);
        }

        void Show(string name)
        {
            // With a name, lists that object's texts, sprites, colours and control states. Without
            // one, prints the whole scene: every non-empty text, the map drawing, bars, pictures,
            // buttons and GUI labels.
            if (name.Length > 0)
            {
                GameObject g = Find(name);
                if (g == null) { Console.WriteLine("? no " + name); return; }
                Console.WriteLine(name + ": " + (g.activeInHierarchy ? "active" : "hidden") + " at " + g.transform.position);
                foreach (Component c in g.Components)
                {
                    if (c is Text t) Console.WriteLine("  text: " + t.text);
                    if (c is Image i) Console.WriteLine("  sprite: " + (i.sprite == null ? "none" : i.sprite.name) + ", color " + i.color);
                    if (c is SpriteRenderer r) Console.WriteLine("  color " + r.color);
                    if (c is Selectable s) Console.WriteLine("  " + (On(s) ? "on" : "off") + (s is Slider sl ? ", value " + sl.value + "/" + sl.maxValue : ""));
                }
                return;
            }
            Console.WriteLine("-- " + Scene);
            foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy))
            {
                Text t = g.GetComponent<Text>();
                if (t != null && t.text.Length > 0) Console.WriteLine("[" + g.name + "] " + t.text);
            }
            Draw();
            // A bar with maxValue 0 or less is left out.
            Line<Slider>("bars", b => b.maxValue > 0, b => b.name + "=" + b.value + "/" + b.maxValue);
            // A picture named 透明 is the transparent one: nothing to see.
            Line<Image>("pictures", i => i.sprite != null && !i.sprite.name.EndsWith("透明"), i => i.name + "=" + i.sprite.name);
            Line<Button>("buttons", b => true, b => b.name + (On(b) ? "" : "(off)"));
            if (Engine.GuiButtons.Count > 0) Console.WriteLine("gui: " + string.Join(" | ", Engine.GuiButtons));
        }

        /// <summary>
        /// The renderer's part, in text: the active sprites laid out by position, one letter a
        /// colour (a faint one is '?'), and '@' for a bare marker object beside them standing on one.
        /// </summary>
        void Draw()
        {
            // Only active objects with a SpriteRenderer are drawn; with none, nothing is printed.
            var sprites = Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<SpriteRenderer>()).Where(r => r != null).ToList();
            if (sprites.Count == 0) return;
            // One grid cell spans the smallest spacing found between positions: rooms 0.5 apart
            // give a cell of 0.5.
            float unit = Gap(sprites.Select(r => r.transform.position.x)), unitY = Gap(sprites.Select(r => r.transform.position.y));
            float left = sprites.Min(r => r.transform.position.x), bottom = sprites.Min(r => r.transform.position.y);
            // The leftmost sprite is column 0: with left -8 and a cell of 0.5, x = -7 gives column
            // 2.
            int Col(Vector3 p) { return (int)Math.Round((p.x - left) / unit); }
            int Row(Vector3 p) { return (int)Math.Round((p.y - bottom) / unitY); }
            int width = sprites.Max(r => Col(r.transform.position)) + 1, height = sprites.Max(r => Row(r.transform.position)) + 1;
            char[,] grid = new char[width, height];
            var legend = new List<string>();
            foreach (SpriteRenderer r in sprites)
            {
                // A sprite with alpha under 0.5 gets '?'. Other colours get letters in the order
                // first seen, A for the first.
                string key = r.color.a < 0.5f ? null : r.color.ToString();
                if (key != null && !legend.Contains(key)) legend.Add(key);
                grid[Col(r.transform.position), Row(r.transform.position)] = key == null ? '?' : (char)('A' + legend.IndexOf(key));
            }
            // A marker is an active object with a single component under the same parent as the
            // first sprite. It shows only on a cell a sprite already fills.
            foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy && g.Components.Count() == 1
                && g.transform.parent != null && g.transform.parent == sprites[0].transform.parent))
            {
                int c = Col(g.transform.position), r = Row(g.transform.position);
                if (c >= 0 && c < width && r >= 0 && r < height && grid[c, r] != '\0') grid[c, r] = '@';
            }
            // Rows are printed from the top, so higher y comes first; empty cells print as spaces
            // and trailing spaces are cut.
            for (int y = height - 1; y >= 0; y--)
            {
                var line = new System.Text.StringBuilder();
                for (int x = 0; x < width; x++) line.Append(grid[x, y] == '\0' ? ' ' : grid[x, y]);
                Console.WriteLine("  " + line.ToString().TrimEnd());
            }
            for (int i = 0; i < legend.Count; i++) Console.WriteLine("  " + (char)('A' + i) + " " + legend[i]);
        }

        /// <summary>A control the player can use: interactable and enabled.</summary>
        static bool On(Selectable s) { return s.interactable && s.enabled; }

        /// <summary>One line for the active widgets of a kind that show.</summary>
        static void Line<T>(string label, Func<T, bool> shown, Func<T, string> describe) where T : Component
        {
            // Checks each active object's first component of type T; nothing is printed when none
            // pass shown.
            string items = string.Join(" ", Engine.Objects.Where(g => g.activeInHierarchy)
                .Select(g => g.GetComponent<T>()).Where(c => c != null && shown(c)).Select(describe));
            if (items.Length > 0) Console.WriteLine(label + ": " + items);
        }

        static float Gap(IEnumerable<float> values)
        {
            // Smallest gap between distinct sorted values: {0, 0.5, 1.5} gives 0.5. With fewer
            // than two distinct values it returns 1, so a single row or column still divides.
            float[] v = values.Distinct().OrderBy(f => f).ToArray();
            float gap = float.MaxValue;
            for (int i = 1; i < v.Length; i++) gap = Math.Min(gap, v[i] - v[i - 1]);
            return gap == float.MaxValue ? 1 : gap;
        }
    }
}
