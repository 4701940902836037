/*
 * Runs the party setup screen: five dropdowns each pick one of six classes for a party slot. Each
 * pick writes that slot's class index into the static array a and its base stats into the shared
 * 資料存檔 arrays. Start resets all five slots to class 0 and its stats before any dropdown fires. The
 * ConsoleResultN handlers pass through CR to ConsoleResult, which also swaps the slot's portrait
 * and description text. OnStartGame opens an OnGUI warning window while two slots share a class;
 * otherwise OnGo clears the saved map and party progress, commits the chosen classes and loads the
 * opening scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class 人物選單按鈕 : MonoBehaviour
{
    public GameObject Description1;
    public GameObject Description2;
    public GameObject Description3;
    public GameObject Description4;
    public GameObject Description5;

    private GUIStyle myStyle;
    public Text[] Description_text = new Text[5];
    public Image[] image = new Image[5];
    /// <summary>
    /// Class index chosen for each of the five slots, 0 to 5 in the order of ConsoleResult's cases.
    /// It is static, so it outlives this component, and OnGo copies it into 資料存檔.Character.
    /// </summary>
    public static int[] a = new int[5];
    /// <summary>
    /// Description text per class, shown in a slot's Text by ConsoleResult; the numbers listed
    /// match the stats that the matching switch case assigns.
    /// </summary>
    private string warrior_text = "戰士 \n\n 體質  7 \n 力量  8 \n 知識  3 \n 魔力  2 \n 速度  6 \n\n技能：二連斬、橫斬、貫通斬、力量提升\n特殊技能：破門精通";//戰士
    private string knight_text = "騎士 \n\n 體質  8 \n 力量  6 \n 知識  4 \n 魔力  6 \n 速度  3 \n\n技能：少量恢復、防禦提升、嘲諷、石化突刺\n特殊技能：防禦姿態";//騎士
    private string mage_text = "法師 \n\n 體質  3 \n 力量  2 \n 知識  9 \n 魔力  8 \n 速度  4 \n\n技能：火球、水爆、風刃、土刺\n特殊技能：探測眼 ";//法師
    private string Priest_text = "牧師 \n\n 體質  5 \n 力量  3 \n 知識  7 \n 魔力  7 \n 速度  5 \n\n技能：單體恢復、群體恢復、異常狀態解除、無屬性魔法\n特殊技能：單體復活";//牧師
    private string archer_text = "弓手 \n\n 體質  5 \n 力量  6 \n 知識  4 \n 魔力  5 \n 速度  7 \n\n技能：箭雨、速度提升、寒冰之箭、疾風之箭\n特殊技能：探測陷阱";//弓手
    private string robber_text = "盜賊 \n\n 體質  3 \n 力量  7 \n 知識  4 \n 魔力  4 \n 速度  8 \n\n技能：毒匕首、重擊、雙重突擊、速攻回防\n特殊技能：拆除陷阱";//盜賊
    void Start()
    {
        myStyle = new GUIStyle();
        myStyle.fontSize = 30;
        myStyle.normal.textColor = Color.white;

        // All five description panels start hidden; only the DescriptionN_Active handlers show
        // them.
        Description1.SetActive(false);//是否有說明按鈕啟動
        Description2.SetActive(false);//是否有說明按鈕啟動
        Description3.SetActive(false);//是否有說明按鈕啟動
        Description4.SetActive(false);//是否有說明按鈕啟動
        Description5.SetActive(false);//是否有說明按鈕啟動
        // Because a is static, this reset is what clears picks left over from an earlier visit to
        // this screen.
        for (int i = 0; i < 5; i++)//每個角色職業預設為戰士
        {
            a[i] = 0;
        }
        for (int i = 0; i < 5; i++)//角色能力值初始化
            initialization
                (out 資料存檔.Character_Physique[i],
                out 資料存檔.Character_Power[i],
                out 資料存檔.Character_Knowledge[i],
                out 資料存檔.Character_Magic[i],
                out 資料存檔.Character_Speed[i],
                out 資料存檔.Character_HP[i],
                out 資料存檔.Character_MP[i]);
    }
    /// <summary>
    /// Writes class 0's base stats into the outs. HP and MP are derived as twice Physique and twice
    /// Knowledge, so 7 gives 14 HP and 3 gives 6 MP, the same rule ConsoleResult applies.
    /// </summary>
    void initialization(out int Physique, out int Power, out int Knowledge, out int Magic, out int Speed, out int HP, out int MP)//戰士的預設能力值
    {
        Physique = 7;
        Power = 8;
        Knowledge = 3;
        Magic = 2;
        Speed = 6;
        HP = Physique * 2;
        MP = Knowledge * 2;
    }
    public void Description1_Active()//1P說明按鈕
    {
        // Moving the panel to the end of its parent's children draws it above its siblings, so the
        // panel opened last sits on top.
        Description1.transform.SetAsLastSibling();
        Description1.SetActive(true);

    }
    public void Description2_Active()//2P說明按鈕
    {
        Description2.transform.SetAsLastSibling();
        Description2.SetActive(true);
    }
    public void Description3_Active()//3P說明按鈕
    {
        Description3.transform.SetAsLastSibling();
        Description3.SetActive(true);
    }

    public void Description4_Active()//4P說明按鈕
    {
        Description4.transform.SetAsLastSibling();

        Description4.SetActive(true);
    }
    public void Description5_Active()//5P說明按鈕
    {
        Description5.transform.SetAsLastSibling();

        Description5.SetActive(true);
    }
    /// <summary>
    /// The scene name comes from the string argument configured on the button.
    /// </summary>
    public void OnBack(string 起始畫面)//回起始畫面按鈕
    {
        SceneManager.LoadScene(起始畫面);
    }
    public void ConsoleResult1(int value)//1P下拉式選單方法
    {
        CR(value,0);
    }
    public void ConsoleResult2(int value)//2P下拉式選單方法
    {
        CR(value, 1);
    }
    public void ConsoleResult3(int value)//3P下拉式選單方法
    {
        CR(value, 2);
    }

    public void ConsoleResult4(int value)//4P下拉式選單方法
    {
        CR(value, 3);
    }
    public void ConsoleResult5(int value)//5P下拉式選單方法
    {
        CR(value, 4);
    }
    /// <summary>
    /// Maps a dropdown value to slot i. It passes that slot's image, its text and its 資料存檔 entries
    /// as out targets, so ConsoleResult overwrites them in place.
    /// </summary>
    void CR(int value,int i)
    {
        ConsoleResult
            (value, image[i], Description_text[i], out a[i],
            out 資料存檔.Character_Physique[i],
            out 資料存檔.Character_Power[i],
            out 資料存檔.Character_Knowledge[i],
            out 資料存檔.Character_Magic[i],
            out 資料存檔.Character_Speed[i],
            out 資料存檔.Character_HP[i],
            out 資料存檔.Character_MP[i]);
    }
    void ConsoleResult(int value, Image image, Text Description_text, out int a, out int Physique, out int Power, out int Knowledge, out int Magic, out int Speed, out int HP, out int MP)
    {
        // Out parameters must be assigned on every path. A value outside 0 to 5 leaves these
        // zeros, giving class index 0 with zero stats, HP and MP, and leaves the image and text
        // unchanged.
        a = 0;
        Physique = 0;
        Power = 0;
        Knowledge = 0;
        Magic = 0;
        Speed = 0;
        HP = 0;
        MP = 0;

        // Each case sets the portrait, the description, the class index (equal to the case value)
        // and the five stats for one class.
        switch (value)//當有選值時，選到哪個值進行他的動作
        {
            case 0:
                print("戰士");
                image.sprite = warrior;
                Description_text.text = warrior_text;
                a = 0;
                Physique = 7;
                Power = 8;
                Knowledge = 3;
                Magic = 2;
                Speed = 6;
                break;
            case 1:
                print("騎士");
                image.sprite = knight;
                Description_text.text = knight_text;
                a = 1;
                Physique = 8;
                Power = 6;
                Knowledge = 4;
                Magic = 6;
                Speed = 3;
                break;
            case 2:
                print("法師");
                image.sprite = mage;
                Description_text.text = mage_text;
                a = 2;
                Physique = 3;
                Power = 2;
                Knowledge = 9;
                Magic = 8;
                Speed = 4;
                break;
            case 3:
                print("牧師");
                image.sprite = Priest;
                Description_text.text = Priest_text;
                a = 3;
                Physique = 5;
                Power = 3;
                Knowledge = 7;
                Magic = 7;
                Speed = 5;
                break;
                
            case 4:
                print("弓手");
                image.sprite = archer;
                Description_text.text = archer_text;
                a = 4;
                Physique = 5;
                Power = 6;
                Knowledge = 4;
                Magic = 5;
                Speed = 7;
                break;
            case 5:
                print("盜賊");
                image.sprite = robber;
                Description_text.text = robber_text;
                a = 5;
                Physique = 3;
                Power = 7;
                Knowledge = 4;
                Magic = 4;
                Speed = 8;
                break;
        }
        // Derived after the switch so every class follows one rule; for example, a mage with
        // Physique 3 and Knowledge 9 gets 6 HP and 18 MP.
        HP = Physique * 2;
        MP = Knowledge * 2;
    }
    /// <summary>
    /// Opacity of the warning window. OnStartGame sets it to 0, and GUIAlphaColor_0_To_1 raises it
    /// by Time.deltaTime on each OnGUI call while it is below 1.
    /// </summary>
    float alpha = 1f;
    /// <summary>
    /// 使下一個要顯示的GUI漸漸顯示
    /// </summary>
    void GUIAlphaColor_0_To_1()
    {
        if (alpha < 1f)
        {
            //按照時間累積在alpha上
            alpha += Time.deltaTime;
            GUI.color = new Color(1f, 1f, 1f, alpha);
        }
    }

    //------ 自訂警告框 ------//
    public int windowWidth = 400;
    public int windowHight = 150;
    /// <summary>
    /// Position and size of the warning window. Awake centers it once; after that it is replaced by
    /// GUI.Window's return value, which is how a drag carries over between frames.
    /// </summary>
    Rect windowRect;
    int windowSwitch;
    void Awake()
    {
        // Centers the window using the screen size at Awake; on a 1920x1080 screen the 400x150
        // window starts at (760, 465).
        windowRect = new Rect(
            (Screen.width - windowWidth) / 2, (Screen.height - windowHight) / 2,
            windowWidth, windowHight);
    }
    //開始遊戲
    public void OnStartGame()//開始遊戲按鈕
    {
        // Checks all ten pairs among the five slots; any repeated class index opens the warning
        // instead of starting the game.
        if (a[0] == a[1] || a[0] == a[2] || a[0] == a[3] || a[0] == a[4]
            || a[1] == a[2] || a[1] == a[3] || a[1] == a[4]
            || a[2] == a[3] || a[2] == a[4]
            || a[3] == a[4])
        {
            // windowSwitch 1 makes OnGUI draw the window, and alpha 0 restarts its fade-in.
            windowSwitch = 1;
            alpha = 0f;
        }
        else
        {
            OnGo();
        }
    }
    void OnGUI()
    {
        if (windowSwitch == 1)
        {
            GUIAlphaColor_0_To_1();
            windowRect = GUI.Window(0, windowRect, ErrorWindow, "警 告");
        }
    }
    /// <summary>
    /// Window body. While it is open it keeps the start and exit buttons disabled; its return
    /// button clears windowSwitch and turns both back on.
    /// </summary>
    void ErrorWindow(int windowID)//警告框是否在場景中開啟？
    {

        GUI.Label(new Rect(70, 40, 300, 30), "角色不可有重複職業", myStyle);

        StartGame_btn.enabled = false;
        ExitGame_btn.enabled = false;
        if (GUI.Button(new Rect(150, 110, 90, 30), "返回"))
        {
            windowSwitch = 0;
            StartGame_btn.enabled = true;
            ExitGame_btn.enabled = true;
        }
        // Makes the whole window a drag handle; the moved rect comes back through GUI.Window's
        // return value.
        GUI.DragWindow();

    }
    public Button StartGame_btn;
    public Button ExitGame_btn;

    public Sprite warrior;
    public Sprite knight;
    public Sprite mage;
    public Sprite Priest;
    public Sprite archer;
    public Sprite robber;
    void OnGo()
    {
        // The do-while at the end replaces this value with a random floor.
        資料存檔.Floor = 100;
        // Clears the saved map grids only when the recorded room count equals
        // LevelGeneration.numberOfRooms. These loops run over Map_x by Map_y, so they must come
        // before those sizes are zeroed below.
        if (資料存檔.MapSpriteSelector_n == LevelGeneration.numberOfRooms)
        {
            for (int i = 0; i < 資料存檔.Map_x; i++)
            {
                for (int j = 0; j < 資料存檔.Map_y; j++)
                {
                    資料存檔.Map_size[i, j] = 0;
                    資料存檔.Map_Points[i, j] = new Vector3(0, 0, 0);
                    資料存檔.Map_type[i, j] = 0;
                    資料存檔.Map_mapper[i, j] = null;
                    資料存檔.Room_Whether_explore[i, j] = 0;
                }
            }
        }
        // Clears the first MapSpriteSelector_n coordinate pairs, which has to happen before that
        // counter is reset to 0.
        for (int i = 0; i < 資料存檔.MapSpriteSelector_n; i++)
        {
            資料存檔.x_y[0, i] = 0;
            資料存檔.x_y[1, i] = 0;
        }
        資料存檔.MapSpriteSelector_n = 0;
        資料存檔.Map_x = 0;
        資料存檔.Map_y = 0;
        資料存檔.execution = 1;
        // Clears the exploration flags for floors 1 to 12 and leaves index 0 as is, matching
        // Random.Range(1, 13) below, which yields only 1 to 12.
        for (int i = 1; i < 13; i++)
        {
            資料存檔.Floor_explore[i] = 0;
        }
        for (int i = 0; i < 5; i++)
        {
            // The chosen class indices become the saved party; level, experience and skill
            // cooldown start from 0, and every hero alive.
            資料存檔.Character[i] = a[i];
            資料存檔.Character_Level[i] = 0;
            資料存檔.Character_Experience[i] = 0;
            資料存檔.Character_Skill_CD[i] = 0;
            資料存檔.Character_Dead[i] = 0;
        }
        資料存檔.Character_Skill_Excommunicate = 0;
        資料存檔.Character_Skill_Defensive_posture = 0;
        資料存檔.Character_Skill_Remove_trap = 0;
        資料存檔.first_save = 1;
        // Picks a random floor from 1 to 12 whose exploration flag is 0; all twelve flags were
        // just cleared, so the first draw is accepted.
        do
        {
            資料存檔.Floor = UnityEngine.Random.Range(1, 13);
        } while (資料存檔.Floor_explore[資料存檔.Floor] != 0);
        print("資料存檔.Floor=" + 資料存檔.Floor);
        // The scene loads last, after every save field above has been set.
        SceneManager.LoadScene("開頭過場");

    }

}
