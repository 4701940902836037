/*
 * Runs one randomly chosen special-event room. Start picks one of six events and fills in its
 * picture, story and option texts. Each option handler either leaves the event by enabling
 * Back_Map, or opens the result Window. There it changes party stats at once, or waits for a
 * character button, which goes through Character_choose_btn to change one character. Finish closes
 * the window, and back_map reloads the map scene and applies HP/MP recovery capped at Physique*2
 * and Knowledge*2. All character state is held in the five-slot static arrays of 資料存檔, which
 * Update checks every frame for deaths and a full-party wipe.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;
public class 特殊事件按鈕設置 : MonoBehaviour
{
    public Button Back_Map; //回地圖按鈕

    public Image Event_image; //事件圖
    /// <summary>
    /// Indexed with Special_Event - 1, so it needs six sprites for events 1 to 6.
    /// </summary>
    public Sprite[] Event_sprite = new Sprite[6]; //每個事件的圖片

    /// <summary>
    /// Set once in Start, and every option and character handler branches on it, so one scene runs
    /// only one event.
    /// </summary>
    private int Special_Event; //現有哪個事件
    public Text Event_narrative;  //事件敘述

    public Text Option_narrative_1; //選項1敘述
    public Button Option1; //選項1按鈕

    public Text Option_narrative_2; //選項2敘述
    public Button Option2; //選項2按鈕

    public Text Option_narrative_3; //選項3敘述
    public Button Option3; //選項3按鈕

    public Image Window; //進行大成功等判定的時候出現的視窗
    public Text window_narrative; //在視窗中出現的文字內容
    public GameObject Throw_Add_Result_text;//存放擲骰銀枚加減結果數字
    public Text Throw; //擲骰
    public Text Add; //加數值
    public Text Result;  //判定結果
    public Text[] Character_text = new Text[5];  //角色號碼
    public Button[] Character_btn = new Button[5]; //角色按鈕
    public Button Finish; //回合結束按鈕

    public Button Role_value_button; //角色資訊
    public Image Role_value;  //顯示角色的資訊的視窗
    /// <summary>
    /// Built fresh by Role_value_btn; Character_name appends to it in place.
    /// </summary>
    string Role; //每個角色的資訊
    public Text Role_value_text; //顯示角色的資訊的文字
    /// <summary>
    /// Turns off the character buttons' enabled flag while the info window is open; Role_value_X
    /// turns it back on.
    /// </summary>
    public void Role_value_btn()
    {// 角色資訊按鈕後
        for (int i = 0; i < 5; i++)
        {
            Character_btn[i].enabled = false;
        }
        Role = "";

        Role_value.gameObject.SetActive(true);//顯示角色資訊視窗

        for (int k = 0; k < 5; k++)
        {
            // Experience needed to level up. Below level 6 it is 2^(level+1), so level 3 needs 16.
            // From level 6 on it is 50 plus 15 per level above 6, so level 8 needs 80.
            int Experience;
            if (資料存檔.Character_Level[k] < 6)
                Experience = (int)Mathf.Pow(2, (資料存檔.Character_Level[k] + 1));
            else if (資料存檔.Character_Level[k] >= 6)
                Experience = 50 + 15 * (資料存檔.Character_Level[k] - 6);
            else
                Experience = 0;
            // Adds the class name before the stats; class codes outside 0 to 5 add nothing.
            Character_name(資料存檔.Character[k]);
            // The shown maximums, Physique*2 for HP and Knowledge*2 for MP, are the same caps
            // Natural_recovery enforces in back_map.
            Role = Role + "Level:" + 資料存檔.Character_Level[k] + "　經驗值：" + 資料存檔.Character_Experience[k] + "/" + Experience +
            "\nHP:" + 資料存檔.Character_HP[k] + "/" + 資料存檔.Character_Physique[k] * 2 + "　MP:" + 資料存檔.Character_MP[k] +
            "/" + 資料存檔.Character_Knowledge[k] * 2 + "\n體質：" + 資料存檔.Character_Physique[k] + "　力量：" + 資料存檔.Character_Power[k] + "　知識：" + 資料存檔.Character_Knowledge[k] + "\n魔力：" + 資料存檔.Character_Magic[k] + "　速度：" + 資料存檔.Character_Speed[k] + "\n\n";
        }
        Role_value_text.text = Role;

    }
    private void Character_name(int value)
    {
        switch (value)
        {
            case 0:
                Role = Role + "戰士　";
                break;
            case 1:
                Role = Role + "騎士　";
                break;
            case 2:
                Role = Role + "法師　";
                break;
            case 3:
                Role = Role + "牧師　";
                break;
            case 4:
                Role = Role + "弓手　";
                break;
            case 5:
                Role = Role + "盜賊　";
                break;
        }
    }
    /// <summary>
    /// Restores only the enabled flag. Dead characters' buttons stay unclickable, because Start set
    /// their separate interactable flag to false.
    /// </summary>
    public void Role_value_X()
    {  //角色資訊視窗的x按鈕

        Role_value.gameObject.SetActive(false);
        for (int i = 0; i < 5; i++)
        {
            Character_btn[i].enabled = true;
        }
    }
    private int[] D = new int[5]; //新增的D陣列是為了讓資料存檔角色死亡只能判斷為一次，設定D陣列的原因是如果是單變數，只能在updata裡面判斷
    
    /// <summary>
    /// Start runs after Awake, so windowRect is already centred when the quit window first draws.
    /// </summary>
    void Start()
    {
        Role_value.gameObject.SetActive(false);//在開始時關閉顯示角色資訊的視窗
        // myStyle is used only by the labels in QuitWindow.
        myStyle = new GUIStyle();
        myStyle.fontSize = 25;
        myStyle.normal.textColor = Color.white;

        for (int i = 0; i < 5; i++)//建立角色死亡判斷
        {
            if (資料存檔.Character_Dead[i] == 1)
            {
                Character_btn[i].interactable = false;//當角色死亡，設定按鈕無法再被點擊
            }
        }
        Window.gameObject.SetActive(false); //開始時把判定視窗關閉
        // The integer Random.Range excludes its upper bound, so each event 1 to 6 is equally
        // likely.
        Special_Event = UnityEngine.Random.Range(1, 7);//特殊事件數量1~6
        Event();
    }
    /// <summary>
    /// Two-option events hide Option3 so that only the events with three choices show it.
    /// </summary>
    private void Event()
    {
        Event_image.sprite = Event_sprite[Special_Event - 1]; //圖片

        if (Special_Event == 1)//石中劍
        {
            Event_narrative.text = "石中劍：\n　前方有一把插在石頭裡的細劍，此劍做工精緻，上面鑲滿寶石，雖然被遺忘許久，但仍未生鏽。\n";
            Option_narrative_1.text = "選擇一名角色拔出此劍";
            Option_narrative_2.text = "默默離開";
            Option_narrative_3.text = "";
            Option3.gameObject.SetActive(false);
        }
        if (Special_Event == 2)//金像
        {
            Event_narrative.text = "小金像：\n　前方有一座小金像被放置在石座上，似乎是純金打造，價值不菲，看起來可以直接拿走。\n";
            Option_narrative_1.text = "拿走小金像";
            Option_narrative_2.text = "默默離開";
            Option_narrative_3.text = "";
            Option3.gameObject.SetActive(false);
        }
        if (Special_Event == 3)//魔獸母子
        {
            Event_narrative.text = "虛弱的魔獸母子：\n　有兩三隻瘦弱的魔獸，看起來是母子，窩在房間角落睡覺，不太好對付，但它們腳下有一塊做工精美的絲綢。\n";
            Option_narrative_1.text = "利用食物引開魔獸";
            Option_narrative_2.text = "直接攻擊魔獸";
            Option_narrative_3.text = "不打擾他們睡覺，默默離開";
        }
        if (Special_Event == 4)//奇怪生物
        {
            Event_narrative.text = "奇怪的果樹：\n　房間裡有棵長得有點奇怪的果樹，樹葉泛黃，但上面結了枚果實，樣子有點像傳說中的生命之果，只是顏色有點不太對。\n";
            Option_narrative_1.text = "選擇一名冒險者食用";
            Option_narrative_2.text = "大家一人一口分掉";
            Option_narrative_3.text = "安全起見決定無視它";
        }
        if (Special_Event == 5)//紅色舞鞋 
        {
            Event_narrative.text = "紅色的舞鞋：\n　地板上有雙破舊的紅色舞鞋，雖然破舊但做工精緻，只是總覺得有一股想穿上去的慾望。\n";
            Option_narrative_1.text = "選擇一名冒險者穿上";
            Option_narrative_2.text = "感覺不妙，趕快離開";
            Option_narrative_3.text = "";
            Option3.gameObject.SetActive(false);
        }
        if (Special_Event == 6) //角子老虎機
        {
            Event_narrative.text = "角子老虎機：\n　房間角落有個奇怪的裝置，旁邊立了塊牌子，上面寫：\n" + "  歡迎試玩角子老虎機，按下旁邊的把手，如果畫面顯示3個一樣的圖示，會有驚喜發生哦。\n";
            Option_narrative_1.text = "選擇一名冒險者按下把手";
            Option_narrative_2.text = "無視裝置";
            Option_narrative_3.text = "";
            Option3.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Event 1 and events 4 to 6 open the window and wait for a character button. Events 2 and 3
    /// settle the result here and enable Finish right away.
    /// </summary>
    public void Option_btn1()
    {
        int choose = 0; //亂數判定結果
        if (Special_Event == 1)   //石中劍
        {
            Option1.interactable = false;
            Option2.interactable = false;
            Window.gameObject.SetActive(true); //顯示視窗顯示進行判定視窗
            // The threshold is shown as ?? because it is drawn only when a character is chosen in
            // Character_choose_btn.
            window_narrative.text = "選擇一名活著的角色拔出此劍" +
            "\n進行力量判定，擲1顆12面股" +
            "\n擲出數值+力量　>　??　成功" +
            "\n此角色力量+1" +
            "\n反之失敗，劍斷";
            for (int k = 0; k < 5; k++) //顯示角色和角色名稱
            {
                Character(資料存檔.Character[k], Character_text[k]);
                if (資料存檔.Character_Dead[k] == 1)
                {
                    Character_btn[k].gameObject.SetActive(false);//如果該角色死亡隱藏按鈕
                }
            }
        }
        if (Special_Event == 2) //小金像 可拿走或不拿
        {
            Option1.interactable = false;
            Option2.interactable = false;
            Window.gameObject.SetActive(true);
            // Hides the roll, bonus and result numbers, which only the sword event fills in.
            Throw_Add_Result_text.gameObject.SetActive(false);

            for (int i = 0; i < 5; i++) //在此事件不選角色
            {
                Character_btn[i].gameObject.SetActive(false);
            }
            // Gives 1, 2 or 3 with equal chance: nothing, a curse or a blessing.
            choose = UnityEngine.Random.Range(1, 4); //三個判定結果
            if (choose == 1) //沒狀況的
            {
                window_narrative.text = "\n\n什麼事情也沒發生";
            }
            else if (choose == 2) //詛咒的
            {
                window_narrative.text = "\n受到詛咒\n\n所有活著的角色知識 -1";
                for (int i = 0; i < 5; i++)
                {
                    if (資料存檔.Character_Dead[i] != 1)
                    {
                        資料存檔.Character_Knowledge[i]--;//所有活著的角色知識 -1
                        if (資料存檔.Character_Knowledge[i] <= 0)
                        {
                            資料存檔.Character_Knowledge[i] = 1;//知識最低為1不會為0或負
                        }
                    }
                }
            }
            else if (choose == 3) //祝福的
            {
                window_narrative.text = "\n得到祝福\n\n所有活著的角色知識 +1";
                for (int i = 0; i < 5; i++)
                {
                    if (資料存檔.Character_Dead[i] != 1)
                    {
                        // The blessing has no upper cap, unlike the curse, which is floored at 1.
                        資料存檔.Character_Knowledge[i]++;//所有活著的角色知識 +1
                    }
                }
            }

            Finish.interactable = true; //判定結束啟動回合結束的button
        }
        if (Special_Event == 3) //虛弱的魔獸母子 三種還可選選項
        {
            Option1.interactable = false;
            Option2.interactable = false;
            Option3.interactable = false;
            Window.gameObject.SetActive(true);
            Throw_Add_Result_text.gameObject.SetActive(false);

            for (int i = 0; i < 5; i++) //在此事件不選角色
            {
                Character_btn[i].gameObject.SetActive(false);
            }
            // The +5 is not capped here; back_map caps it later. For example, with Physique 10 and
            // HP 18, HP goes to 23 here, then 24 in back_map, then is clamped to 20.
            window_narrative.text = "\n魔獸吃了冒險者餵投餵的食物\n給予了冒險者祝福做回報\n活著的角色 HP+5 MP+5";
            for (int i = 0; i < 5; i++)
            {
                if (資料存檔.Character_Dead[i] != 1)
                {
                    資料存檔.Character_HP[i] += 5;//所有活著的角色MP與hp都 +5
                    資料存檔.Character_MP[i] += 5;

                }
            }
            Finish.interactable = true;
        }
        if (Special_Event == 4) //奇怪生物 兩種還可選選項
        {
            Option1.interactable = false;
            Option2.interactable = false;
            Option3.interactable = false;
            Window.gameObject.SetActive(true);
            Throw_Add_Result_text.gameObject.SetActive(false);

            // The character buttons stay visible here; Character_choose_btn applies the fruit to
            // the chosen one.
            window_narrative.text = "\n選擇一名活著的角色食用奇怪的果實\n";
            for (int k = 0; k < 5; k++) //顯示角色和角色名稱
            {
                Character(資料存檔.Character[k], Character_text[k]);
                if (資料存檔.Character_Dead[k] == 1)
                {
                    Character_btn[k].gameObject.SetActive(false);//如果該角色死亡隱藏按鈕
                }
            }
        }
        if (Special_Event == 5) //紅色舞鞋 沒有還可選選項
        {
            Option1.interactable = false;
            Option2.interactable = false;
            Option3.interactable = false;
            Window.gameObject.SetActive(true); //顯示視窗顯示進行判定視窗
            Throw_Add_Result_text.gameObject.SetActive(false);
            window_narrative.text = "\n選擇一名活著的角色穿上舞鞋\n";
            for (int k = 0; k < 5; k++) //顯示角色和角色名稱
            {
                Character(資料存檔.Character[k], Character_text[k]);
                if (資料存檔.Character_Dead[k] == 1)
                {
                    Character_btn[k].gameObject.SetActive(false);//如果該角色死亡隱藏按鈕
                }
            }
        }
        if (Special_Event == 6) //角子老虎 沒有還可選選項
        {
            Option1.interactable = false;
            Option2.interactable = false;
            Option3.interactable = false;
            Window.gameObject.SetActive(true); //顯示視窗顯示進行判定視窗
            Throw_Add_Result_text.gameObject.SetActive(false);
            window_narrative.text = "\n選擇一名活著的角色按下把手\n";
            for (int k = 0; k < 5; k++) //顯示角色和角色名稱
            {
                Character(資料存檔.Character[k], Character_text[k]);
                if (資料存檔.Character_Dead[k] == 1)
                {
                    Character_btn[k].gameObject.SetActive(false);//如果該角色死亡隱藏按鈕
                }
            }
        }
    }
    /// <summary>
    /// For events 1, 2, 5 and 6 this is the leave option: it only locks the options and enables
    /// Back_Map, without opening the window.
    /// </summary>
    public void Option_btn2()
    {
        if (Special_Event == 1)   //石中劍
        {
            Option1.interactable = false;
            Option2.interactable = false;
            Back_Map.interactable = true;
        }
        if (Special_Event == 2) //小金像
        {
            Option1.interactable = false;
            Option2.interactable = false;
            Back_Map.interactable = true;
        }
        if (Special_Event == 3) //虛弱的魔獸母子
        {
            Option1.interactable = false;
            Option2.interactable = false;
            Option3.interactable = false;
            Window.gameObject.SetActive(true);
            Throw_Add_Result_text.gameObject.SetActive(false);

            for (int i = 0; i < 5; i++) //在此事件不選角色
            {
                Character_btn[i].gameObject.SetActive(false);
            }
            window_narrative.text = "\n三兩下打死了魔獸\n全體士氣上升\n但魔獸死前也詛咒了冒險者\n活著的角色力量 +1 魔力 -1";
            for (int i = 0; i < 5; i++)
            {
                if (資料存檔.Character_Dead[i] != 1)
                {
                    // Power has no cap, while Magic is floored at 1 just below.
                    資料存檔.Character_Power[i]++;//所有活著的角色力量 +1 魔力 -1

                    資料存檔.Character_Magic[i]--;
                    if (資料存檔.Character_Magic[i] <= 0)
                    {
                        資料存檔.Character_Magic[i] = 1;//魔力最低為1不會為0或負
                    }
                }
            }
            Finish.interactable = true;
        }
        if (Special_Event == 4) //奇怪生物
        {
            Option1.interactable = false;
            Option2.interactable = false;
            Option3.interactable = false;
            Window.gameObject.SetActive(true);
            Throw_Add_Result_text.gameObject.SetActive(false);

            for (int i = 0; i < 5; i++) //在此事件不選角色
            {
                Character_btn[i].gameObject.SetActive(false);
            }
            int choose;
            // Gives 1 or 2, each with equal chance: genuine fruit or poisoned fruit.
            choose = UnityEngine.Random.Range(1, 3); //兩個判定結果
            if (choose == 1) //真的
            {
                window_narrative.text = "\n真的是生命之果\n所有活著的角色 體質 +1 \nHP +5 \n";
                for (int i = 0; i < 5; i++)
                {
                    if (資料存檔.Character_Dead[i] != 1)
                    {
                        資料存檔.Character_Physique[i]++; //所有活著的角色體質+1 
                        資料存檔.Character_HP[i] += 5; //所有活著的角色HP+5 
                    }
                }
            }
            else if (choose == 2) //變異的
            {

                window_narrative.text = "\n果實產生了變異，有毒！\n所有活著的角色 體質 -1 \n並且中毒5回合\n";
                for (int i = 0; i < 5; i++)
                {
                    if (資料存檔.Character_Dead[i] != 1)
                    {
                        資料存檔.Character_Physique[i]--; //所有活著的角色體質-1 
                        // Adds to the counter instead of setting it, so poison from earlier events
                        // stacks its turns.
                        資料存檔.Character_buff[i, 6] += 5; //為活著的角色添加5回合中毒buff
                        if (資料存檔.Character_Physique[i] <= 0)
                        {
                            資料存檔.Character_Physique[i] = 1;//體質最低為1不為0或負
                        }
                    }
                }
            }
            Finish.interactable = true;
        }
        if (Special_Event == 5) //紅色舞鞋
        {
            Option1.interactable = false;
            Option2.interactable = false;
            Back_Map.interactable = true;
        }
        if (Special_Event == 6) //角子老虎
        {
            Option1.interactable = false;
            Option2.interactable = false;
            Back_Map.interactable = true;
        }
    }
    /// <summary>
    /// Only events 3 and 4 show Option3, and for both it means leaving with no effect.
    /// </summary>
    public void Option_btn3()
    {//事件虛弱的魔獸母子 和 奇怪生物 的第三個選項
        Option1.interactable = false;
        Option2.interactable = false;
        Option3.interactable = false;
        Back_Map.interactable = true;
    }
    /// <summary>
    /// Receives slot 0 to 4 from the five Character wrappers. Events 2 and 3 have no branch here
    /// because they hide the character buttons.
    /// </summary>
    public void Character_choose_btn(int Which_role_to_choose)
    {
        if (Special_Event == 1) //石中劍
        {
            // This is a d12 (1 to 12). The success threshold is random from 12 to 18, and the
            // check is strict: roll + Power must be greater than threshold. With Power 5, a roll of 7
            // gives 12, which can never win.
            int number = UnityEngine.Random.Range(1, 13);//一12面骰子
            int threshold = UnityEngine.Random.Range(12, 19);//在12到18的隨機一數
            Throw.text = "" + number;
            // Add shows the roll plus Power, not Power alone; the threshold is never displayed.
            Add.text = "" + (number + 資料存檔.Character_Power[Which_role_to_choose]);
            if (number + 資料存檔.Character_Power[Which_role_to_choose] > threshold)
            {
                Result.text = "成功";
                資料存檔.Character_Power[Which_role_to_choose]++;
            }
            else
            {
                Result.text = "失敗";
            }
            // Locks every character button so that only one character can act in the event.
            for (int i = 0; i < 5; i++)
            {
                Character_btn[i].interactable = false;
            }
            Finish.interactable = true; //判定結束啟動回合結束的button
        }
        if (Special_Event == 4) //奇怪生物
        {
            int choose;
            choose = UnityEngine.Random.Range(1, 3); //兩個判定結果
            if (choose == 1) //真的
            {
                // Uses the class name that Option_btn1 wrote into Character_text as the
                // character's label.
                window_narrative.text = "\n真的是生命之果\n" + Character_text[Which_role_to_choose].text + "除了速度，所有數值 +1 \n";
                資料存檔.Character_Physique[Which_role_to_choose]++; //角色體質+1 
                資料存檔.Character_Power[Which_role_to_choose]++; //角色力量+1 
                資料存檔.Character_Knowledge[Which_role_to_choose]++; //角色知識+1 
                資料存檔.Character_Magic[Which_role_to_choose]++; //角色魔力+1 

            }
            else if (choose == 2) //變異的
            {

                window_narrative.text = "\n果實產生了變異，有毒！\n" + Character_text[Which_role_to_choose].text + "除了速度，所有數值 -1 \n並且中毒5回合 \n";
                資料存檔.Character_Physique[Which_role_to_choose]--; //角色體質-1 
                資料存檔.Character_Power[Which_role_to_choose]--; //角色力量-1 
                資料存檔.Character_Knowledge[Which_role_to_choose]--; //角色知識-1 
                資料存檔.Character_Magic[Which_role_to_choose]--; //角色魔力-1 

                資料存檔.Character_buff[Which_role_to_choose, 6] += 5; //添加5回合中毒buff
                // The floors are applied after all four decrements, so a stat already at 1 drops
                // to 0 and comes back to 1, which leaves it unchanged.
                if (資料存檔.Character_Physique[Which_role_to_choose] <= 0)
                {
                    資料存檔.Character_Physique[Which_role_to_choose] = 1;//體質最低為1不為0或負
                }
                if (資料存檔.Character_Power[Which_role_to_choose] <= 0)
                {
                    資料存檔.Character_Power[Which_role_to_choose] = 1;//力量最低為1不為0或負
                }
                if (資料存檔.Character_Knowledge[Which_role_to_choose] <= 0)
                {
                    資料存檔.Character_Knowledge[Which_role_to_choose] = 1;//知識最低為1不為0或負
                }
                if (資料存檔.Character_Magic[Which_role_to_choose] <= 0)
                {
                    資料存檔.Character_Magic[Which_role_to_choose] = 1;//魔力最低為1不為0或負
                }
            }
            for (int i = 0; i < 5; i++)
            {
                Character_btn[i].interactable = false; //讓按鈕不再可以再點擊
            }
            Finish.interactable = true; //判定結束啟動回合結束的button
        }
        if (Special_Event == 5) //紅色舞鞋
        {
            window_narrative.text = "\n" + Character_text[Which_role_to_choose].text + "穿上了舞鞋，卻突然開始跳舞\n直到筋疲力盡後，舞鞋從腳上消失了\n" + Character_text[Which_role_to_choose].text + " 速度 +1 其他數值 -1";
            資料存檔.Character_Physique[Which_role_to_choose]--; //角色體質-1 
            資料存檔.Character_Power[Which_role_to_choose]--; //角色力量-1 
            資料存檔.Character_Knowledge[Which_role_to_choose]--; //角色知識-1 
            資料存檔.Character_Magic[Which_role_to_choose]--; //角色魔力-1 
            // Speed has no cap, and it is the only stat this event raises.
            資料存檔.Character_Speed[Which_role_to_choose]++; //角色速度+1 
            if (資料存檔.Character_Physique[Which_role_to_choose] <= 0)
            {
                資料存檔.Character_Physique[Which_role_to_choose] = 1;//體質最低為1不為0或負
            }
            if (資料存檔.Character_Power[Which_role_to_choose] <= 0)
            {
                資料存檔.Character_Power[Which_role_to_choose] = 1;//力量最低為1不為0或負
            }
            if (資料存檔.Character_Knowledge[Which_role_to_choose] <= 0)
            {
                資料存檔.Character_Knowledge[Which_role_to_choose] = 1;//知識最低為1不為0或負
            }
            if (資料存檔.Character_Magic[Which_role_to_choose] <= 0)
            {
                資料存檔.Character_Magic[Which_role_to_choose] = 1;//魔力最低為1不為0或負
            }
            for (int i = 0; i < 5; i++)
            {
                Character_btn[i].interactable = false; //讓按鈕不再可以再點擊
            }
            Finish.interactable = true; //判定結束啟動回合結束的button
        }
        if (Special_Event == 6) //角子老虎
        {
            // Three reels each show a value from 1 to 4. All three match in 4 of 64 outcomes, a 1
            // in 16 chance.
            string[] pattern = new string[3];
            int[] R_pattern = new int[3];
            int i, number;
            for (i = 0; i < 3; i++)
            {
                number = UnityEngine.Random.Range(1, 5);
                R_pattern[i] = number;
                switch (number)
                {
                    case 1:
                        pattern[i] = "♚";
                        break;
                    case 2:
                        pattern[i] = "♝";
                        break;
                    case 3:
                        pattern[i] = "♜";
                        break;
                    case 4:
                        pattern[i] = "♞";
                        break;
                }
            }
            // This first assignment replaces the window text; the lines after it append.
            window_narrative.text = "-------------------\n";
            window_narrative.text = window_narrative.text + "|   "+pattern[0]+ "  "+ pattern[1]+"  "+pattern[2]+"    |\n";
            window_narrative.text = window_narrative.text + "-------------------\n";
            // The match is checked on the stored numbers, not on the symbol strings.
            if (R_pattern[0] == R_pattern[1] && R_pattern[1] == R_pattern[2])
            {
                window_narrative.text = window_narrative.text + Character_text[Which_role_to_choose].text + "所有數值 +1\n";
                資料存檔.Character_Physique[Which_role_to_choose]++; //角色體質+1 
                資料存檔.Character_Power[Which_role_to_choose]++; //角色力量+1 
                資料存檔.Character_Knowledge[Which_role_to_choose]++; //角色知識+1 
                資料存檔.Character_Magic[Which_role_to_choose]++; //角色魔力+1 
                資料存檔.Character_Speed[Which_role_to_choose]++; //角色速度+1 
            }
            else
            {
                window_narrative.text = window_narrative.text + "什麼事都沒有發生\n";
            }
            for (i = 0; i < 5; i++)
            {
                Character_btn[i].interactable = false; //讓按鈕不再可以再點擊
            }
            Finish.interactable = true; //判定結束啟動回合結束的button
        }
    }
    /// <summary>
    /// These take no argument, so each button's OnClick can be wired to its own fixed slot.
    /// </summary>
    public void Character1_btn()
    {
        Character_choose_btn(0);
    }
    public void Character2_btn()
    {
        Character_choose_btn(1);
    }
    public void Character3_btn()
    {
        Character_choose_btn(2);
    }
    public void Character4_btn()
    {
        Character_choose_btn(3);
    }
    public void Character5_btn()
    {
        Character_choose_btn(4);
    }
    /// <summary>
    /// Back_Map becomes usable only here or through a leave option, so the player must close the
    /// result window first.
    /// </summary>
    public void Finish_btn()
    {
        Window.gameObject.SetActive(false); //關閉判定視窗
        Back_Map.interactable = true; //啟用返回地圖按鈕
    }



    /// <summary>
    /// Writes the class label into the given Text; class codes outside 0 to 5 leave the old text in
    /// place.
    /// </summary>
    private void Character(int a, Text number)
    { //0戰士1騎士2法師3牧師4弓手5盜賊
        switch (a)
        {
            case 0:
                number.text = "戰士";
                break;
            case 1:
                number.text = "騎士";
                break;
            case 2:
                number.text = "法師";
                break;
            case 3:
                number.text = "牧師";
                break;
            case 4:
                number.text = "弓手";
                break;
            case 5:
                number.text = "盜賊";
                break;
        }
    }

    void Update()
    {
        // A slot is marked dead the first time its HP equals exactly 0. D stops the same slot from
        // being marked again on later frames.
        for (int i = 0; i < 5; i++)
        {
            if (資料存檔.Character_HP[i] == 0 && D[i] == 0)
            {
                資料存檔.Character_Dead[i] = 1;
                D[i] = 1;
            }
        }
        // Once all five slots are dead, GAME_OVER is scheduled 2 seconds later.
        if (資料存檔.Character_Dead[0] == 1 && 資料存檔.Character_Dead[1] == 1 && 資料存檔.Character_Dead[2] == 1
        && 資料存檔.Character_Dead[3] == 1 && 資料存檔.Character_Dead[4] == 1)
        {//如果全部角色死亡，計算1*2秒後跳轉GAME_OVER
            Invoke("GAME_OVER", 1 * 2);
        }
    }
    private void GAME_OVER()
    {
        SceneManager.LoadScene("GAME OVER");
    }

    /// <summary>
    /// Starts at 1, so nothing fades until OnBack sets it to 0.
    /// </summary>
    private float alpha = 1f;
    /// <summary>
    /// Adds the frame time to alpha on each GUI pass and tints the GUI with it, until alpha reaches
    /// 1.
    /// </summary>
    void GUIAlphaColor_0_To_1() //逐漸將視窗從透明變為不透明
    {
        if (alpha < 1)
        {
            alpha += Time.deltaTime;
            GUI.color = new Color(1f, 1f, 1f, alpha);
        }
    }
    private GUIStyle myStyle;
    public int windowWidth = 400; //視窗寬度
    public int windowHight = 150; //視窗高度
    /// <summary>
    /// Centres the window once using integer division. On a 1920x1080 screen a 400x150 window
    /// starts at (760, 465). Later screen size changes do not re-centre it.
    /// </summary>
    void Awake()
    {//螢幕重新置中(小螢幕會在左側)
        windowRect = new Rect((Screen.width - windowWidth) / 2, (Screen.height - windowHight) / 2, windowWidth, windowHight);
    }
    /// <summary>
    /// Opening the quit window also restarts the fade-in from transparent.
    /// </summary>
    public void OnBack()
    { //接收返回鍵
        windowSwitch = 1;
        alpha = 0;
    }
    /// <summary>
    /// 1 draws the quit window in OnGUI; 0 hides it.
    /// </summary>
    private int windowSwitch; 
    void OnGUI()
    { //場景:視窗是否出現
        if (windowSwitch == 1)
        {
            GUIAlphaColor_0_To_1();
            // GUI.Window returns the rectangle after any drag, and storing it keeps the moved
            // position on the next pass.
            windowRect = GUI.Window(0, windowRect, QuitWindow, "提 醒");//視窗編號，視窗大小，視窗名稱，視窗標題
        }
    }
    private Rect windowRect;
    /// <summary>
    /// Back_btn is disabled on every draw while the window is open and enabled again only through
    /// the continue button.
    /// </summary>
    void QuitWindow(int windowID)
    {
        GUI.Label(new Rect(80, 30, 300, 30), "該樓層進度不會儲存", myStyle);//文字內容
        GUI.Label(new Rect(80, 70, 300, 30), "你確定返回遊戲首頁?", myStyle);//文字內容
        Back_btn.enabled = false;//關閉返回鍵
        if (GUI.Button(new Rect(80, 110, 90, 30), "返回"))
        {//如果點了返回就回到起始畫面
            // Before leaving for the title scene, it clears the static map root held by 方向鍵 and
            // its isHaveClone flag.
            SceneManager.LoadScene("起始畫面");
            方向鍵.isHaveClone = false;
            Object.Destroy(方向鍵.mapRoot);
        }
        if (GUI.Button(new Rect(220, 110, 90, 30), "繼續遊戲"))
        {//如果點繼續遊戲，視窗交給windowSwitch  = 0，不顯示
            windowSwitch = 0;
            Back_btn.enabled = true;//按鈕啟用
        }
        // With no arguments, the whole window acts as the drag handle.
        GUI.DragWindow();//視窗拖曳
    }
    public Button Back_btn;
    public void back_map()
    {//重新讀取場景
        // The scene change takes effect after this method returns, so the recovery below still
        // updates 資料存檔.
        SceneManager.LoadScene("遊戲畫面");
        for (int i = 0; i < 5; i++)
        {
            // The +1 is added first, then capped. For example, with Physique 10 and HP 20, HP goes
            // to 21 and back down to 20.
            資料存檔.Character_HP[i]++;//回合結束自然回血+1(上限體質*2)
            資料存檔.Character_MP[i]++;//回合結束自然回魔+1(上限知識*2)
            // Each HP and MP value is passed in by value and written back through out, with only
            // the upper cap applied.
            Natural_recovery(out 資料存檔.Character_HP[i], 資料存檔.Character_HP[i], 資料存檔.Character_Physique[i],
            out 資料存檔.Character_MP[i], 資料存檔.Character_MP[i], 資料存檔.Character_Knowledge[i]);
        }
        // This runs after recovery; without it, the +1 above would leave dead slots with 1 HP and
        // 1 MP.
        for (int i = 0; i < 5; i++)//死亡角色HP與MP歸0
        {
            if (資料存檔.Character_Dead[i] == 1)
            {
                資料存檔.Character_HP[i] = 0;
                資料存檔.Character_MP[i] = 0;
            }
        }
    }
    /// <summary>
    /// Clamps only from above; values at or below the cap, including zero or negative ones, pass
    /// through unchanged.
    /// </summary>
    private void Natural_recovery(out int Character_HP, int HP, int Character_Physique,
    out int Character_MP, int MP, int Character_Knowledge)//自然回復(回血回魔不超過上限)
    {
        Character_HP = HP;
        Character_MP = MP;
        if (Character_HP > Character_Physique * 2)
        {
            Character_HP = Character_Physique * 2;
        }
        if (Character_MP > Character_Knowledge * 2)
        {
            Character_MP = Character_Knowledge * 2;
        }
    }
}
