/*
 * Turns a scene name into live objects for the game's scripts. Build adds each class that Table
 * lists, by reflection, to its own object or to a shared one. Fill then gives each one's public
 * engine-typed fields objects from Make, which keys every object by field name in one dictionary
 * per build, so equally named fields in different classes get the same object. Wire adds the
 * parents, start states and positions that names can't carry, and OnClick maps each handler to the
 * shared object of its button. Session.Load calls Build between setting and clearing
 * Engine.Building.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Builds each scene as Table lists it: its components in order, their public
    /// fields of engine types filled with new objects named after the field (a field of the same
    /// name in two components is one object), and the few links that a name can't express.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Names are looked up as plain type names in the game assembly, so each must match a type
        /// there exactly. The order here is the order the scripts are added and filled, and Session
        /// enables them in that order; Wire indexes made by it. 人物選單 lists 拖曳 five times so that
        /// made[1] to made[5] are those five.
        /// </summary>
        public static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>
        {
            ["起始畫面"] = new[] { "資料存檔", "讀取資料", "怪物", "起始畫面按鈕", "dontdestroyme" },
            ["人物選單"] = new[] { "人物選單按鈕", "拖曳", "拖曳", "拖曳", "拖曳", "拖曳" },
            ["說明"] = new[] { "說明按鈕設置" },
            ["素材來源"] = new[] { "素材來源腳本" },
            ["開頭過場"] = new[] { "開頭過場" },
            ["遊戲畫面"] = new[] { "方向鍵", "LevelGeneration", "進階地圖載入", "遊戲畫面按鈕", "角色設定", "自動儲存", "遺落的紙" },
            ["戰鬥場景"] = new[] { "戰鬥按鈕設置", "技能按鍵設定", "遺落的紙" },
            ["陷阱"] = new[] { "陷阱按鈕設置" },
            ["噴泉"] = new[] { "噴泉按鈕設置" },
            ["特殊事件"] = new[] { "特殊事件按鈕設置" },
            ["換層"] = new[] { "換層" },
            ["結局"] = new[] { "結局" },
            ["GAME OVER"] = new[] { "over" },
        };

        /// <summary>The button whose OnClick runs each handler, by the field that holds it.</summary>
        static readonly Dictionary<string, string> OnClick = Pairs();

        /// <summary>
        /// Keys are "class.handler" and values are the shared-object name of the button, and a
        /// later entry for the same key overwrites an earlier one. For example, "戰鬥按鈕設置.OnBack"
        /// gives "Back_btn", the object Fill made for a field named Back_btn.
        /// </summary>
        static Dictionary<string, string> Pairs()
        {
            var d = new Dictionary<string, string>();
            void Add(string cls, string pairs)
            {
                // Each space-separated word is one "handler=field" pair; a word without '=' throws
                // IndexOutOfRangeException on [1].
                foreach (string pair in pairs.Split(' ')) d[cls + "." + pair.Split('=')[0]] = pair.Split('=')[1];
            }
            Add("人物選單按鈕", "OnStartGame=StartGame_btn OnBack=ExitGame_btn");
            Add("方向鍵", "Up_btn=up Down_btn=down Left_btn=left Right_btn=right");
            Add("遊戲畫面按鈕", "OnBack=Back_btn Paper_btn=Paper");
            Add("遺落的紙", "Paper_Previous_page=Previous_page_btn Paper_Next_page=Next_page_btn");
            Add("技能按鍵設定", "Attack=Att Defense=def");
            Add("戰鬥按鈕設置", "back_map=Back_Map Paper_btn=Paper Skill_description=Skill_description_btn Skill_X_btn=Skill_X chang_page_btn=change_page OnBack=Back_btn");
            Add("陷阱按鈕設置", "Role_value_btn=Role_value_button OnBack=Back_btn back_map=Back_Map");
            Add("噴泉按鈕設置", "Role_value_btn=Role_value_button OnBack=Back_btn");
            Add("特殊事件按鈕設置", "Option_btn1=Option1 Option_btn2=Option2 Option_btn3=Option3 Finish_btn=Finish back_map=Back_Map Role_value_btn=Role_value_button OnBack=Back_btn");
            Add("結局", "Button=btn");
            // Numbered handlers 1 to 5 map to zero-based element names as Fill writes them. For i
            // = 3, "技能按鍵設定.Skill_Button_3" gives "Skill_Button[2]".
            for (int i = 1; i <= 5; i++)
            {
                d["方向鍵.Skill" + i + "_btn"] = "kill_btn" + i;
                d["技能按鍵設定.Skill_Button_" + i] = "Skill_Button[" + (i - 1) + "]";
                // 陷阱按鈕設置 and 噴泉按鈕設置 map to the same element names, Character[0] to Character[4];
                // the two never share a scene, so the names don't clash.
                d["陷阱按鈕設置.Character" + i + "_btn"] = d["噴泉按鈕設置.Character" + i + "_btn"] = "Character[" + (i - 1) + "]";
                d["特殊事件按鈕設置.Character" + i + "_btn"] = "Character_btn[" + (i - 1) + "]";
            }
            return d;
        }

        /// <summary>技能按鍵設定's aim table: the local x of each monster image.</summary>
        static readonly float[] MonsterX = { 20, 70, 120, 150, 200, 250, 160 };

        /// <summary>
        /// Table names resolve in the assembly that holds 資料存檔, and GetType needs the full name, so
        /// listed classes must live there outside any namespace.
        /// </summary>
        static readonly Assembly Game = typeof(資料存檔).Assembly;

        /// <summary>Builds the scene; buttons gets the button of each handler that has one.</summary>
        public static List<MonoBehaviour> Build(string scene, out Dictionary<string, Button> buttons)
        {
            // An unknown scene throws, and Program prints the message.
            if (!Table.TryGetValue(scene, out string[] classes)) throw new ArgumentException("no scene " + scene);
            // Holds one object per field name, with array elements as name[i]. Every component of
            // the scene and Wire reach the same object through the same name.
            var shared = new Dictionary<string, UnityEngine.Object>();
            // 進階地圖載入.Character is the hero-marker prefab, kept out of the scene.
            if (scene == "遊戲畫面") shared["Character"] = GameObject.Prefab("Character");
            // Follows the order of classes, except that a skipped dontdestroyme leaves it one
            // shorter.
            var made = new List<MonoBehaviour>();
            foreach (string cls in classes)
            {
                // A listed class missing from the assembly stops the build with
                // InvalidOperationException.
                Type type = Game.GetType(cls) ?? throw new InvalidOperationException("no class " + cls);
                // dontdestroyme is added only once: if any existing object already holds one, as
                // after an earlier load of 起始畫面, this build adds none.
                if (cls == "dontdestroyme" && Engine.Objects.Any(g => g.GetComponent<dontdestroyme>() != null)) continue;
                // 遺落的紙 sits on the window it pages, each 拖曳 on the description panel it drags.
                GameObject owner = cls == "遺落的紙" ? (GameObject)shared["Paper_Windows"]
                    : cls == "拖曳" ? (GameObject)shared["Description" + made.Count] : new GameObject(cls);
                // Its owner gets an AudioSource ahead of the script itself.
                if (cls == "dontdestroyme") owner.AddComponent<AudioSource>();
                // A 遺落的紙 goes on the shared Paper_Windows, and a 拖曳 goes on
                // Description{made.Count}. Both objects come from the Fill of an earlier class, so
                // the cast throws if no earlier class has such a field. In 人物選單, made.Count runs 1
                // to 5 for the five 拖曳.
                MonoBehaviour script = (MonoBehaviour)Add(owner, type);
                made.Add(script);
                // Fill runs after the script is created, so arrays the script's field initialisers
                // set up already have their lengths. Later classes in the list can then reuse the
                // objects this one named.
                Fill(script, shared);
            }
            // Wire runs only once every class is made and filled, because it reaches objects and
            // fields of any of them.
            Wire(scene, made, shared);
            // Keeps only handlers of classes in this scene and looks up the button object each one
            // names. In 陷阱, "陷阱按鈕設置.Character2_btn" gives the Button on shared["Character[1]"]. A
            // name that no field produced throws KeyNotFoundException here.
            buttons = OnClick.Where(p => classes.Contains(p.Key.Split('.')[0]))
                .ToDictionary(p => p.Key, p => ((GameObject)shared[p.Value]).GetComponent<Button>());
            return made;
        }

        /// <summary>
        /// Only public instance fields are filled. A one-dimensional array of engine objects is
        /// always replaced by a new array with the length of the one the script set up (0 if null),
        /// each element built by Make. A single engine-object field is filled only while it is
        /// null, so a value already set stays. Other field types are left alone.
        /// </summary>
        static void Fill(MonoBehaviour script, Dictionary<string, UnityEngine.Object> shared)
        {
            foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type t = f.FieldType;
                if (t.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(t.GetElementType()) && t.GetArrayRank() == 1)
                {
                    Array old = (Array)f.GetValue(script);
                    Array array = Array.CreateInstance(t.GetElementType(), old == null ? 0 : old.Length);
                    // Element i is named "field[i]". A Button[5] field named Character gives
                    // Character[0] to Character[4], the names OnClick and Wire use.
                    for (int i = 0; i < array.Length; i++) array.SetValue(Make(f.Name + "[" + i + "]", t.GetElementType(), shared), i);
                    f.SetValue(script, array);
                }
                else if (typeof(UnityEngine.Object).IsAssignableFrom(t) && f.GetValue(script) == null)
                    f.SetValue(script, Make(f.Name, t, shared));
            }
        }

        /// <summary>
        /// Returns the shared object for name, creating it on first use. A Sprite or an AudioClip
        /// is made bare. Any other type gets a new GameObject called name, plus a component of that
        /// type unless it is a Transform kind. A later field with the same name but another
        /// component type gets no new component added.
        /// </summary>
        static UnityEngine.Object Make(string name, Type type, Dictionary<string, UnityEngine.Object> shared)
        {
            if (!shared.TryGetValue(name, out UnityEngine.Object o))
            {
                if (type == typeof(Sprite) || type == typeof(AudioClip)) o = (UnityEngine.Object)Activator.CreateInstance(type);
                else
                {
                    GameObject g = new GameObject(name);
                    o = g;
                    if (typeof(Component).IsAssignableFrom(type) && !typeof(Transform).IsAssignableFrom(type))
                        Add(g, type);
                }
                // Sprites and clips carry the field name too, which Session.Show prints.
                o.name = name;
                shared[name] = o;
            }
            GameObject go = o as GameObject;
            // Sprites and clips, and callers asking for a GameObject, get the stored object
            // itself.
            if (go == null || type == typeof(GameObject)) return o;
            // Transform and RectTransform fields get the object's transform; other component
            // fields get GetComponent of their type.
            return type == typeof(Transform) || type == typeof(RectTransform) ? go.transform : go.GetComponent(type);
        }

        static Component Add(GameObject owner, Type type)
        {
            // The component type is known only at run time, so AddComponent<T> is closed over it
            // by reflection.
            return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(owner, null);
        }

        /// <summary>
        /// Reads a public field by name; a missing name makes GetField return null, and the call
        /// then throws NullReferenceException.
        /// </summary>
        static T Field<T>(MonoBehaviour script, string name) where T : class
        {
            return (T)script.GetType().GetField(name).GetValue(script);
        }

        static void Set(MonoBehaviour script, string name, object value)
        {
            script.GetType().GetField(name).SetValue(script, value);
        }

        /// <summary>The links and start states that Unity keeps in the scene and the scripts rely on.</summary>
        static void Wire(string scene, List<MonoBehaviour> made, Dictionary<string, UnityEngine.Object> shared)
        {
            // Throws KeyNotFoundException for a name that no Fill made.
            GameObject Of(string name) { return (GameObject)shared[name]; }
            void Off(params string[] buttons)
            {
                // A button starts with interactable false, so Session.Call refuses to press it
                // until a script sets interactable back to true.
                foreach (string button in buttons) Of(button).GetComponent<Button>().interactable = false;
            }
            void Inside(string parent, params string[] children)
            {
                // Nesting ties a child's activeInHierarchy to its parent, which Session.Call and
                // Show check.
                foreach (string child in children) Of(child).transform.SetParent(Of(parent).transform);
            }
            // The paper opens on page 0, where there is no previous page.
            if (shared.ContainsKey("Previous_page_btn")) Off("Previous_page_btn");
            switch (scene)
            {
                case "人物選單":
                    // made[1] to made[5] are the five 拖曳. Each gets as Description the panel it
                    // sits on: with i = 0, made[1].Description is Description1.
                    for (int i = 0; i < 5; i++) Set(made[i + 1], "Description", shared["Description" + (i + 1)]);
                    break;
                case "戰鬥場景":
                    // made[0] is 戰鬥按鈕設置. Each Transform in its two buff-field arrays gets seven
                    // Image children named after it, such as "Monster_Buff_Field[0].3".
                    foreach (string field in new[] { "Monster_Buff_Field", "Character_Buff_Field" })
                        foreach (Transform holder in Field<Transform[]>(made[0], field))
                            for (int i = 0; i < 7; i++)
                                new GameObject(holder.gameObject.name + "." + i).AddComponent<Image>().transform.SetParent(holder);
                    // The Monster array must hold at least 7 images. Monster i is placed at local
                    // x MonsterX[i], so monsters[3] sits at x 150.
                    Image[] monsters = Field<Image[]>(made[0], "Monster");
                    for (int i = 0; i < 7; i++) monsters[i].transform.localPosition = new Vector3(MonsterX[i], 0, 0);
                    // Hiding the description image also hides these, so Call treats Skill_X and
                    // change_page as hidden while it is.
                    Inside("Skill_description_image", "Skill_description_text", "Skill_X", "change_page");
                    break;
                case "陷阱":
                    // 陷阱 opens with Back_Map not interactable.
                    Off("Back_Map");
                    break;
                case "噴泉":
                    // An effect label reads ？？ until its hero drinks.
                    for (int i = 0; i < 5; i++) Of("Character_effect_Text[" + i + "]").GetComponent<Text>().text = "？？";
                    break;
                case "特殊事件":
                    // 特殊事件 puts its narrative, dice text, Finish and the five hero buttons and
                    // labels inside Window, and the three dice parts inside their result text.
                    Inside("Window", "window_narrative", "Throw_Add_Result_text", "Finish");
                    for (int i = 0; i < 5; i++) Inside("Window", "Character_btn[" + i + "]", "Character_text[" + i + "]");
                    Inside("Throw_Add_Result_text", "Throw", "Add", "Result");
                    Off("Back_Map", "Finish");
                    break;
            }
        }
    }
}
