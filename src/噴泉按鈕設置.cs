/*
 * Drives the fountain event scene. A random number of party members, 1 to 5, may drink, and each
 * press rolls one of 22 effects on that member's stats or buff slots in 資料存檔. Start disables dead
 * members' buttons and shows class names and the narrative. Update marks members whose HP is 0 as
 * dead, schedules the game-over scene when all five are dead, and locks every button once the
 * drinks are used up. A status panel lists each member's level, experience target and stats.
 * Leaving goes either back to the map with HP and MP clamped, or to the title screen after an
 * OnGUI confirmation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class 噴泉按鈕設置 : MonoBehaviour
{
    private GUIStyle myStyle;
    public Text Special_Narrative;//噴泉劇情的文字提示
    /// <summary>
    /// drink_number is drawn in Start; people_drink rises by one per drink, and Update compares the
    /// two to end the event.
    /// </summary>
    private int drink_number, people_drink;//drink_number:可喝人數  people_drink:喝過的人數
    private int random_effect;//喝水有不同能力

    public Button[] Character = new Button[5];//角色選擇
    public Text[] Character_effect_Text = new Text[5];//喝的水的效果
    public Image[] BUFF = new Image[5];//角色BUFF

    public Text Character_Name_Text1;//角色名字1P - 5P
    public Text Character_Name_Text2;
    public Text Character_Name_Text3;
    public Text Character_Name_Text4;
    public Text Character_Name_Text5;

    public Button Role_value_button;//角色狀態值View
    public Image Role_value;//角色狀態值View
    string Role;
    public Text Role_value_text;
    public Button Back_btn;
    /// <summary>
    /// Per-member flag that lets Update mark each member dead only once in this scene.
    /// </summary>
    int[] D=new int[5];
    /// <summary>
    /// Builds the status text for all five members and disables the drink buttons under the panel
    /// while it is open; Role_value_X reverses both.
    /// </summary>
    public void Role_value_btn()
    {
        for (int i = 0; i < 5; i++)
        {
            Character[i].enabled = false;
        }
        Role = "";
        Role_value.gameObject.SetActive(true);
        for (int i = 0; i < 5; i++)
        {
            int Experience = 0;
            // Experience needed for the next level. Below level 6 it doubles as 2^(level+1): level
            // 0 needs 2 and level 5 needs 64. From level 6 it is 50 plus 15 per level above 6:
            // level 6 needs 50 and level 8 needs 80.
            if (資料存檔.Character_Level[i]<6) {
              Experience= (int)Mathf.Pow(2, 資料存檔.Character_Level[i] + 1);
            } else if (資料存檔.Character_Level[i] >= 6) {
                Experience = 50 + 15 * (資料存檔.Character_Level[i] - 6);
            }
             // Appends the class name to Role, so it must run before the line that appends this
             // member's stats.
             Character_name(資料存檔.Character[i]);
            // Max HP and MP are shown as twice Physique and twice Knowledge, the same derivation
            // used when the party is created.
            Role += "Level:" + 資料存檔.Character_Level[i] + "　經驗值：" + 資料存檔.Character_Experience[i]+"/"+Experience
                + "\nHP:" + 資料存檔.Character_HP[i] + "/" + 資料存檔.Character_Physique[i] * 2 + "　MP:" + 資料存檔.Character_MP[i] + "/" + 資料存檔.Character_Knowledge[i] * 2
                + "\n體質：" + 資料存檔.Character_Physique[i] + "　力量：" + 資料存檔.Character_Power[i] + "　知識：" + 資料存檔.Character_Knowledge[i]
                + "\n魔力：" + 資料存檔.Character_Magic[i] + "　速度：" + 資料存檔.Character_Speed[i] + "\n\n";
        }
        Role_value_text.text = Role;
    }
    /// <summary>
    /// This overload appends to Role, while the one below writes to a Text; a value outside 0 to 5
    /// adds nothing.
    /// </summary>
    void Character_name(int value)
    {
        switch (value)
        {
            case 0:
                Role += "戰士　";
                break;
            case 1:
                Role += "騎士　";
                break;
            case 2:
                Role += "法師　";
                break;
            case 3:
                Role += "牧師　";
                break;
            case 4:
                Role += "弓手　";
                break;
            case 5:
                Role += "盜賊　";
                break;
            default:
                break;
        }
    }
    public void Role_value_X()
    {
        Role_value.gameObject.SetActive(false);
        for (int i = 0; i < 5; i++)
        {
            Character[i].enabled = true;
        }
    }
    void Start()
    {
        
        Role_value.gameObject.SetActive(false);
        myStyle = new GUIStyle();
        myStyle.fontSize = 25;
        myStyle.normal.textColor = Color.white;
        for (int i = 0; i < 5; i++)
        {
            // Dead members cannot drink.
            if (資料存檔.Character_Dead[i] == 1)
            {
                Character[i].interactable = false;
            }
        }
        Character_name(資料存檔.Character[0], Character_Name_Text1);
        Character_name(資料存檔.Character[1], Character_Name_Text2);
        Character_name(資料存檔.Character[2], Character_Name_Text3);
        Character_name(資料存檔.Character[3], Character_Name_Text4);
        Character_name(資料存檔.Character[4], Character_Name_Text5);
        // Int Random.Range excludes the upper bound, so 1 to 5 members may drink.
        drink_number = Random.Range(1, 6);
        Special_Narrative.text = "發現一座快乾枯的噴泉，旁邊立著一塊牌子，上面寫道：\n　這是個有著神奇效果的噴泉，飲用者會隨機產生各種效果，例如回血、回魔法、中毒、速度降低、攻擊力提升、混亂、技能封印……並且短時間內重複飲用沒有效果"
            + "\n\n然而這座噴泉年久失修，剩下的泉水只夠" + drink_number + "個人飲用，似乎下一秒就沒水了。";
    }
    void Character_name(int value, Text Character_Name_Text)
    {
        switch (value)
        {
            case 0:
                Character_Name_Text.text = "戰士";
                break;
            case 1:
                Character_Name_Text.text = "騎士";
                break;
            case 2:
                Character_Name_Text.text = "法師";
                break;
            case 3:
                Character_Name_Text.text = "牧師";
                break;
            case 4:
                Character_Name_Text.text = "弓手";
                break;
            case 5:
                Character_Name_Text.text = "盜賊";
                break;
            default:
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // A member at exactly 0 HP is marked dead; D keeps later frames from repeating this.
        for (int i=0;i<5;i++) { 
        if(資料存檔.Character_HP[i]== 0&&D[i]==0)
        {
                資料存檔.Character_Dead[i] = 1;
                D[i]++;
        }
        }
        // Once all five are dead, GAME_OVER runs after 2 seconds. This check runs every frame, so
        // Invoke is queued again each frame until the scene changes.
        if (資料存檔.Character_Dead[0] == 1 && 資料存檔.Character_Dead[1] == 1 && 資料存檔.Character_Dead[2] == 1 && 資料存檔.Character_Dead[3] == 1 && 資料存檔.Character_Dead[4] == 1)
        {
            Invoke("GAME_OVER", 2);
        }
        // Once the allowed drinks are used, every button is locked and leftover placeholder texts
        // become X; later frames repeat this without changing anything.
        if (people_drink == drink_number)
        {
            for (int i = 0; i < 5; i++)
            {
            Character[i].interactable = false;
                Effect_text(Character_effect_Text[i]);
            }
        }
    }
    void GAME_OVER()
    {
        SceneManager.LoadScene("GAME OVER");
    }
    /// <summary>
    /// Texts still containing ？？ are set to X. No drink result contains that marker, so members who
    /// drank keep their result.
    /// </summary>
    void Effect_text(Text effect)
    {
        if (effect.text.Contains("？？"))
        {
            effect.text = "X";
        }
    }
    //每個角色喝水的按鈕
    public void Character1_btn()
    {
        button(0);
    }

    public void Character2_btn()
    {
        button(1);
    }
    public void Character3_btn()
    {
        button(2);
    }
    public void Character4_btn()
    {
        button(3);
    }
    public void Character5_btn()
    {
        button(4);
    }
    /// <summary>
    /// Passes each stat both as an out target and as its current value. The value arguments are
    /// read at the call, so People_Drink_Button starts from the old values even though it assigns
    /// the outs.
    /// </summary>
    void button(int i)
    {
        People_Drink_Button(i, Character[i], Character_effect_Text[i],
            out 資料存檔.Character_HP[i], out 資料存檔.Character_MP[i], out 資料存檔.Character_Physique[i], out 資料存檔.Character_Power[i], out 資料存檔.Character_Knowledge[i], out 資料存檔.Character_Magic[i], out 資料存檔.Character_Speed[i],
            資料存檔.Character_HP[i], 資料存檔.Character_MP[i], 資料存檔.Character_Physique[i], 資料存檔.Character_Power[i], 資料存檔.Character_Knowledge[i], 資料存檔.Character_Magic[i], 資料存檔.Character_Speed[i]
        );
    }
    /// <summary>
    /// Disables this member's button, so each member drinks at most once. It then rolls an effect
    /// index that picks both the shown text and the change, and copies the current stats into the
    /// outs before applying it.
    /// </summary>
    void People_Drink_Button(int i, Button btn, Text effect, out int HP, out int MP, out int Physique, out int Power, out int Knowledge, out int Magic, out int Speed, int C_HP, int C_MP, int C_Physique, int C_Power, int C_Knowledge, int C_Magic, int C_Speed)
    {
        btn.interactable = false;
        // Yields 0 to 21 inclusive, one index per entry of effect_str.
        random_effect = Random.Range(0, 22);
        string[] effect_str = { "就只是水", "回血 +5HP", "回魔法 +5MP", "攻擊力提升3回合", "防禦力提升3回合", "速度提升3回合", "攻擊力降低3回合", "防禦力降低3回合", "速度降低3回合", "中毒3回合", "技能封印3回合", "瀕死邊緣", "永久體質+1", "永久力量+1", "永久知識+1", "永久魔法+1", "永久速度+1", "永久體質-1", "永久力量-1", "永久知識-1", "永久魔法-1", "永久速度-1" };
        effect.text = effect_str[random_effect];
        people_drink += 1;
        HP = C_HP;
        MP = C_MP;
        Physique = C_Physique;
        Power = C_Power;
        Knowledge = C_Knowledge;
        Magic = C_Magic;
        Speed = C_Speed;
        // Cases 3 to 8 come in opposing pairs: setting a 3-turn buff slot clears its opposite.
        // Case 3 sets slot 0 and zeroes slot 3, and case 6 does the reverse. Cases 9 and 10 set
        // slots 6 and 8 without clearing anything, and case 0 changes nothing.
        switch (random_effect)
        {
            case 1:
                HP += 5;
                break;
            case 2:
                MP += 5;
                break;
            case 3:
                資料存檔.Character_buff[i, 0] = 3;
                BUFF[i].sprite = Resources.Load("BUFF素材/火神加護", typeof(Sprite)) as Sprite;
                資料存檔.Character_buff[i, 3] = 0;
                break;
            case 4:
                資料存檔.Character_buff[i, 1] = 3;
                BUFF[i].sprite = Resources.Load("BUFF素材/大地庇護", typeof(Sprite)) as Sprite;
                資料存檔.Character_buff[i, 4] = 0;
                break;
            case 5:
                資料存檔.Character_buff[i, 2] = 3;
                BUFF[i].sprite = Resources.Load("BUFF素材/風之祝福", typeof(Sprite)) as Sprite;
                資料存檔.Character_buff[i, 5] = 0;
                break;
            case 6:
                資料存檔.Character_buff[i, 3] = 3;
                BUFF[i].sprite = Resources.Load("BUFF素材/虛弱", typeof(Sprite)) as Sprite;
                資料存檔.Character_buff[i, 0] = 0;
                break;
            case 7:
                資料存檔.Character_buff[i, 4] = 3;
                BUFF[i].sprite = Resources.Load("BUFF素材/石化", typeof(Sprite)) as Sprite;
                資料存檔.Character_buff[i, 1] = 0;
                break;
            case 8:
                資料存檔.Character_buff[i, 5] = 3;
                BUFF[i].sprite = Resources.Load("BUFF素材/潮濕", typeof(Sprite)) as Sprite;
                資料存檔.Character_buff[i, 2] = 0;
                break;
            case 9:
                資料存檔.Character_buff[i, 6] = 3;
                BUFF[i].sprite = Resources.Load("BUFF素材/毒", typeof(Sprite)) as Sprite;
                break;
            case 10:
                資料存檔.Character_buff[i, 8] = 3;
                BUFF[i].sprite = Resources.Load("BUFF素材/技能封印", typeof(Sprite)) as Sprite;
                break;
            case 11:
                // HP becomes 1 whatever its previous value.
                HP = 1;
                break;
            case 12:
                Physique +=1;
                break;
            case 13:
                Power += 1;
                break;
            case 14:
                Knowledge += 1;
                break;
            case 15:
                Magic += 1;
                break;
            case 16:
                Speed += 1;
                break;
            case 17:
                Physique -= 1;
                break;
            case 18:
                Power -= 1;
                break;
            case 19:
                Knowledge -= 1;
                break;
            case 20:
                Magic -= 1;
                break;
            case 21:
                Speed -= 1;
                break;
        }
        // A stat that lands on exactly 0 is lifted back to 1; Magic 1 under case 20 ends at 1, not
        // 0.
        if (Physique == 0)
        {
            Physique = 1;
        }
        if (Power == 0)
        {
            Power = 1;
        }
        if (Knowledge == 0)
        {
            Knowledge = 1;
        }
        if (Magic == 0)
        {
            Magic = 1;
        }
        if (Speed == 0)
        {
            Speed = 1;
        }
    }
    /// <summary>
    /// The load is requested first, but Unity completes it in the next frame, so the loops below
    /// still update 資料存檔 before the map appears.
    /// </summary>
    public void back_map()//回地圖按鈕
    {
        SceneManager.LoadScene("遊戲畫面");
        for (int i = 0; i < 5; i++)
        {
            // Each member regains 1 HP and 1 MP on leaving; Natural_recovery then caps them at
            // twice Physique and twice Knowledge.
            資料存檔.Character_HP[i]++;
            資料存檔.Character_MP[i]++;
            Natural_recovery(out 資料存檔.Character_HP[i], 資料存檔.Character_HP[i], 資料存檔.Character_Physique[i],
                out 資料存檔.Character_MP[i], 資料存檔.Character_MP[i], 資料存檔.Character_Knowledge[i]);
        }
        // Runs after recovery so the +1 does not leave dead members with HP or MP.
        for (int i=0;i<5;i++)
        {
            if (資料存檔.Character_Dead[i] == 1)
            {
                資料存檔.Character_HP[i] = 0;
                資料存檔.Character_MP[i] = 0;
            }
        }
    }
    /// <summary>
    /// Clamps HP to at most Physique*2 and MP to between 0 and Knowledge*2, so HP 15 with Physique
    /// 7 becomes 14; HP has no lower bound here.
    /// </summary>
    void Natural_recovery(out int Character_HP, int HP, int Character_Physique, out int Character_MP,int MP, int Character_Knowledge)
    {
        Character_HP = HP;
        Character_MP = MP;
        if (Character_HP > Character_Physique * 2) { 
            Character_HP = Character_Physique * 2;
        }
        if (Character_MP > Character_Knowledge * 2) { 
            Character_MP = Character_Knowledge * 2; 
        }
        if (Character_MP <= 0) 
            Character_MP = 0;
    }
    /// <summary>
    /// Opacity of the reminder window; OnBack resets it to 0 so the window fades in.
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

    //自定義ＯＮＧＵＩ消息框
    public int windowWidth = 400;
    public int windowHight = 150;
    Rect windowRect;
    int windowSwitch;//是否有提醒窗出現
    void Awake()
    {
        windowRect = new Rect(
            (Screen.width - windowWidth) / 2, (Screen.height - windowHight) / 2,
            windowWidth, windowHight);
    }
    public void OnBack()//提醒窗啟動
    {
        windowSwitch = 1;
        alpha = 0f;
    }
    void OnGUI()
    {
        if (windowSwitch == 1)
        {
            GUIAlphaColor_0_To_1();
            windowRect = GUI.Window(0, windowRect, QuitWindow, "提 醒");
        }
    }
    /// <summary>
    /// Reminder window that keeps Back_btn disabled while open. The first button loads the title
    /// scene, clears 方向鍵.isHaveClone and destroys 方向鍵.mapRoot; the second closes the window and
    /// re-enables Back_btn.
    /// </summary>
    void QuitWindow(int windowID)//警告框
    {

        GUI.Label(new Rect(80, 30, 300, 30), "該樓層進度不會儲存", myStyle);
        GUI.Label(new Rect(80, 70, 300, 30), "你確定返回遊戲首頁?", myStyle);

        Back_btn.enabled = false;
        if (GUI.Button(new Rect(80, 110, 90, 30), "返回"))
        {
            SceneManager.LoadScene("起始畫面");
            方向鍵.isHaveClone = false;
            Destroy(方向鍵.mapRoot);
        }
        if (GUI.Button(new Rect(220, 110, 90, 30), "繼續遊戲"))
        {
            windowSwitch = 0;
            Back_btn.enabled = true;
        }
        // Makes the whole window a drag handle; the new rect returns through GUI.Window in OnGUI.
        GUI.DragWindow();




    }
}
