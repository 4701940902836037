/*
 * Runs one trap encounter for a five-hero party. Start picks a trap from 1 to 13, shows its sprite
 * and text, and copies the stat that trap tests from the 資料存檔 save arrays into
 * Judging_ability_value. Each hero button rolls through btn, which writes the roll into number[i]
 * and a status into completed[i]. Update reads those arrays every frame to total group checks,
 * apply HP, MP or buff penalties once, mark deaths and unlock Back_Map when every completed flag
 * is 1. If_Dead pins dead heroes to a roll of 1 and marks them completed; back_map loads the 遊戲畫面
 * scene with a small capped HP and MP regain, and OnBack opens an IMGUI window for leaving to the
 * 起始畫面 scene.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class 陷阱按鈕設置 : MonoBehaviour
{
    /// <summary>
    /// One sprite per trap, indexed by Trap_number - 1, so the thirteen slots cover trap numbers 1
    /// through 13.
    /// </summary>
    public Sprite[] Trap_sprite = new Sprite[13];
    /// <summary>
    /// Per-hero status written by btn through its out parameter and by Update: 1 means done, and
    /// all five at 1 unlocks Back_Map. 0 means a roll is pending or its failure penalty is not yet
    /// applied. 2 means the penalty was already charged while the hero may still retry; in trap 4,
    /// 2 instead marks a roll whose MP cost is still due.
    /// </summary>
    int[] completed = new int[5];
    /// <summary>
    /// Set to 1 once a hero's death has been recorded, so Update writes Character_Dead only once
    /// per hero.
    /// </summary>
    int[] D = new int[5];
    public Text[] Character_Name_Text = new Text[5];
    public Button[] Character = new Button[5];
    /// <summary>
    /// Last roll per hero. 0 means not yet rolled, which holds back the group totals in Update, and
    /// dead heroes are fixed at 1 so they never block those totals.
    /// </summary>
    int[] number = new int[5];
    public Text[] Character_Throw_Text = new Text[5];
    public Text[] Character_Add_Text = new Text[5];
    public Text[] Character_result_Text = new Text[5];
    public Button Back_Map;
    /// <summary>
    /// The stat each hero adds to a roll, copied from the save data by Random_trap for the current
    /// trap; traps 7 and 13 leave it at 0 because they use the bare roll.
    /// </summary>
    int[] Judging_ability_value = new int[6];
    /// <summary>
    /// Becomes 1 on the first frame all completed flags are 1, so Back_Map is enabled once; traps 1
    /// and 8 also read it so their failure damage is charged only once.
    /// </summary>
    int Leave;
    public Text Trap_narrative;
    /// <summary>
    /// Current trap, 1 to 13, chosen once in Start; the switches in Random_trap, btn and Update all
    /// key on it.
    /// </summary>
    int Trap_number;
    public Text all_value;
    public Text Throw_text;
    public Text Add_text;
    public Image Trap_image;
    public Button Role_value_button;
    public Image Role_value;
    /// <summary>
    /// Text accumulator filled by Role_value_btn and the one-argument Character_name overload.
    /// </summary>
    string Role;
    public Text Role_value_text;
    /// <summary>
    /// Count of successful rolls in trap 4; when it reaches 10 the door opens for the whole party.
    /// </summary>
    int trap4_all;
    public Button Back_btn;
    public int windowWidth = 400;
    public int windowHight = 150;
    /// <summary>
    /// Opacity of the quit window; OnBack sets it to 0 and GUIAlphaColor_0_To_1 raises it back
    /// toward 1.
    /// </summary>
    float alpha = 1;
    Rect windowRect;
    /// <summary>
    /// 1 while OnGUI shows the quit confirmation window, 0 otherwise.
    /// </summary>
    int windowSwitch = 0;
    GUIStyle myStyle;
    /// <summary>
    /// Shows the stats panel and rebuilds its text for all five heroes from the save arrays. Below
    /// level 6 the experience needed is 2^(level + 1), so level 3 needs 16. From level 6 it is 50
    /// plus 15 per level, so level 8 needs 80. Max HP is shown as Physique * 2 and max MP as
    /// Knowledge * 2, the same caps Natural_recovery applies.
    /// </summary>
    public void Role_value_btn()
    {
        Role_value.gameObject.SetActive(true);
        // Cleared so that repeated presses rebuild the text instead of appending to the previous
        // one.
        Role = "";
        for (int i = 0; i < 5; i++)
        {
            int Experience = 0;
            if (資料存檔.Character_Level[i] < 6)
            {
                Experience = (int)Mathf.Pow(2, 資料存檔.Character_Level[i] + 1);
            }
            else if (資料存檔.Character_Level[i] >= 6)
            {
                Experience = 50 + 15 * (資料存檔.Character_Level[i] - 6);
            }
            // Appends the class name to Role before the stat lines, so each hero's block starts
            // with it.
            Character_name(資料存檔.Character[i]);
            Role += "Level:" + 資料存檔.Character_Level[i] + "　經驗值：" + 資料存檔.Character_Experience[i] + "/" + Experience + "\nHP:" + 資料存檔.Character_HP[i] + "/" + 資料存檔.Character_Physique[i] * 2 +
        "　MP:" + 資料存檔.Character_MP[i] + "/" + 資料存檔.Character_Knowledge[i] * 2 + "\n體質：" + 資料存檔.Character_Physique[i] + "　力量：" + 資料存檔.Character_Power[i] + "　知識：" + 資料存檔.Character_Knowledge[i] + "\n魔力：" +
        資料存檔.Character_Magic[i] + "　速度：" + 資料存檔.Character_Speed[i] + "\n\n";
        }
        Role_value_text.text = Role;
    }
    /// <summary>
    /// Appends a class name plus a full-width space to Role; a value outside 0 to 5 appends
    /// nothing.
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
        }
    }
    /// <summary>
    /// Hides the stats panel and turns every hero button's component back on; this is separate from
    /// the interactable flag that the trap logic toggles.
    /// </summary>
    public void Role_value_X()
    {
        Role_value.gameObject.SetActive(false);
        for (int i = 0; i < 5; i++)
        {
            Character[i].enabled = true;
        }
    }
    /// <summary>
    /// Sets up the labels, then picks and shows the trap before If_Dead runs, so dead heroes'
    /// totals use the ability values that Random_trap has just loaded.
    /// </summary>
    void Start()
    {
        Role_value.gameObject.SetActive(false);
        myStyle = new GUIStyle();
        myStyle.fontSize = 25;
        myStyle.normal.textColor = Color.white;
        for (int i = 0; i < 5; i++)
        {
            Character_name(資料存檔.Character[i], Character_Name_Text[i]);
        }
        Throw_text.text = "擲出\n數值";
        Add_text.text = "相加\n數值";
        all_value.text = " ";

        // Random.Range with integer arguments excludes the upper bound, so this yields 1 to 13,
        // matching the thirteen trap cases and sprites.
        Trap_number = UnityEngine.Random.Range(1, 14);
        Random_trap(Trap_number);
        If_Dead();
    }
    /// <summary>
    /// Pins every dead hero as finished: its button is locked, completed is 1 and its roll is 1, so
    /// group checks and the Back_Map unlock never wait on it. Update calls this again at its end,
    /// which restores these values after a failed trap 3 or 9 resets all heroes for a reroll.
    /// </summary>
    void If_Dead()
    {
        for (int i = 0; i < 5; i++)
        {
            if (資料存檔.Character_Dead[i] == 1)
            {
                D[i] = 1;
                Character[i].interactable = false;
                completed[i] = 1;
                number[i] = 1;
                Character_Throw_Text[i].text = number[i] + "";
                // For a dead hero the shown total is 1 plus its ability, and that roll of 1 also
                // counts toward the sums in traps 1, 3, 8 and 9.
                Character_Add_Text[i].text = (number[i] + Judging_ability_value[i]) + "";
            }
        }
    }
    /// <summary>
    /// Writes the class name into the given label; a value outside 0 to 5 leaves the label
    /// unchanged.
    /// </summary>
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
        }
    }
    /// <summary>
    /// Shows the trap's sprite and description and loads Judging_ability_value from the stat that
    /// trap tests. The group traps (1, 3, 8, 9) show a placeholder total for Update to fill in
    /// later.
    /// </summary>
    void Random_trap(int value)
    {
        Trap_image.sprite = Trap_sprite[value - 1];
        switch (value)
        {
            case 1:
                Trap_narrative.text = "滾動的巨石：" +
                    "\n　前方突然出現一塊高速滾動的巨石，速度太快了，來不及閃避，只好把它擊碎。" +
                    "\n　全體進行力量判斷，各擲一顆6面股" +
                    "\n　角色全體力量 + 擲出數值 > 40 成功擊碎" +
                    "\n　反之失敗，巨石碾過，全體 HP 各 -3 ";
                all_value.text = "全體數值相加 =  ? ? ";
                for (int i = 0; i < 5; i++)
                {
                    Judging_ability_value[i] = 資料存檔.Character_Power[i];
                }
                break;
            case 2:
                Trap_narrative.text = "擺盪的巨斧：" +
                    "\n　前方有3個來回擺動的巨斧，看起來非常銳利且堅硬，無法擊碎，只能快速通過。" +
                    "\n　全體進行速度判定，各擲一顆6面股" +
                    "\n　角色速度 + 擲出數值 > 7 成功穿越" +
                    "\n　反之失敗，巨斧重擊，角色 HP -5";
                for (int i = 0; i < 5; i++)
                {
                    Judging_ability_value[i] = 資料存檔.Character_Speed[i];
                }
                break;
            case 3:
                Trap_narrative.text = "魔法機關：" +
                    "\n　房間裡的所有門都上了魔法鎖，而中間有座魔法機關，看起來要解開機關才可以解鎖門。" +
                    "\n　全體進行知識判定，各擲一顆6面股" +
                    "\n　全體知識 + 擲出數值 > 42 成功解鎖" +
                    "\n　反之失敗，魔法反噬，全體 HP 各 -1" +
                    "\n　　*如果失敗必須重新判斷直到成功*";
                all_value.text = "全體數值相加 =  ? ? ";
                for (int i = 0; i < 5; i++)
                {
                    Judging_ability_value[i] = 資料存檔.Character_Knowledge[i];
                }
                break;
            case 4:
                Trap_narrative.text = "破敗的魔法門：" +
                    "\n　前方的魔法門因為長久無人使用，缺乏魔力，需要供給10MP的魔力才可以開啟，然而似乎有點感應不良" +
                    "\n　選擇一名角色進行成功率判定，擲二顆10面股，每判定一次失去 1MP　單體角色擲出數值 > 20 成功輸出　反之失敗，MP浪費\n";
                // Trap 4 works on each hero's MP rather than a stat, so the add column is
                // relabelled and shows current MP; Update keeps it in step as MP is spent.
                Add_text.text = "MP";
                all_value.text = "全體數值相加 =  0 ";
                for (int i = 0; i < 5; i++)
                {
                    Judging_ability_value[i] = 資料存檔.Character_MP[i];
                    Character_Add_Text[i].text = 資料存檔.Character_MP[i] + "";
                }
                break;
            case 5:
                Trap_narrative.text = "生鏽的鐵門：" +
                    "\n　前方的鐵門長久無人使用生鏽卡住了，需要強力撞擊才能打開，門太小一次只能一人撞擊" +
                    "\n　選擇一名角色進行力量判定，擲一顆12面股" +
                    "\n　單體角色力量 + 擲出數值 > 14 成功開啟" +
                    "\n　反之失敗，角色HP -3" +
                    "\n　　*如果失敗必須重新判斷直到成功*";
                for (int i = 0; i < 5; i++)
                {
                    Judging_ability_value[i] = 資料存檔.Character_Power[i];
                }
                break;
            case 6:
                Trap_narrative.text = "腐蝕沼澤：" +
                    "\n　前方出現一片具腐蝕性且深的沼澤，只能透過天花板上的藤蔓擺盪到對岸" +
                    "\n　全體角色進行速度判定，擲一顆12面股" +
                    "\n　單體角色速度 + 擲出數值 > 10 成功開啟" +
                    "\n　反之失敗，角色HP -3 且獲得毒BUFF 2回合" +
                    "\n　　*如果失敗必須重新判斷直到成功*";
                for (int i = 0; i < 5; i++)
                {
                    Judging_ability_value[i] = 資料存檔.Character_Speed[i];
                }
                break;
            case 7:
                Trap_narrative.text = "命運魔法陣：" +
                    "\n　前方的房間裡畫滿了魔法陣，年代久遠似乎有點觸發不靈，只能賭賭看運氣了" +
                    "\n　全體角色進行成功率判定，擲2顆10面股" +
                    "\n　單體角色擲出數值 > 50 成功沒觸發" +
                    "\n　反之失敗觸發，角色HP -4 MP -4\n";
                // Traps 7 and 13 are pure luck with nothing added, so the add column shows X.
                for (int i = 0; i < 5; i++)
                {
                    Character_Add_Text[i].text = "X";
                }
                break;
            case 8:
                Trap_narrative.text = "破爛的吊橋：" +
                    "\n　前方地面充滿沼澤，唯一能通往對面的只有一座破爛不堪的吊橋" +
                    "\n　全體進行速度判定，擲1顆6面股" +
                    "\n　全體速度 + 擲出數值 > 38 成功通過" +
                    "\n　反之失敗，掉入沼澤，全體 HP 各 -5\n";
                all_value.text = "全體數值相加 =  ? ? ";
                for (int i = 0; i < 5; i++)
                {
                    Judging_ability_value[i] = 資料存檔.Character_Speed[i];
                }
                break;
            case 9:
                Trap_narrative.text = "魔法石像：" +
                    "\n　前方出現一座魔法石像，由於感應到有人，所以活過來了，只有魔法能對它造成傷害。" +
                    "\n　全體進行魔力判定，擲1顆6面股" +
                    "\n　全體魔力 + 擲出數值 > 35 成功擊倒" +
                    "\n　反之失敗，被攻擊，全體 HP 各 -1" +
                    "\n　　*如果失敗必須重新判斷直到成功*";
                all_value.text = "全體數值相加 =  ? ? ";
                for (int i = 0; i < 5; i++)
                {
                    Judging_ability_value[i] = 資料存檔.Character_Magic[i];
                }
                break;
            case 10:
                Trap_narrative.text = "狹小的房間：" +
                    "\n　前方房間狹小只容許一人進入，然而房間出口有一隻睡著的單眼蝠。" +
                    "\n　選擇一名角色進行魔力判定，擲1顆12面股" +
                    "\n　單體角色魔力 + 擲出數值 > 14 成功擊倒" +
                    "\n　反之失敗，被攻擊，角色 HP -2" +
                    "\n　　*如果失敗必須重新判斷直到成功*";
                for (int i = 0; i < 5; i++)
                {
                    Judging_ability_value[i] = 資料存檔.Character_Magic[i];
                }
                break;
            case 11:
                Trap_narrative.text = "炙熱火焰：" +
                    "\n　前方房間充滿了炙熱的火焰，沒法熄滅，只能開魔法盾過去。" +
                    "\n　所有角色進行知識判定，擲1顆12面股" +
                    "\n　單體角色知識 + 擲出數值 > 12 成功防禦" +
                    "\n　反之失敗，被灼傷，角色 HP -3且獲得燃燒BUFF 2回合\n";
                for (int i = 0; i < 5; i++)
                {
                    Judging_ability_value[i] = 資料存檔.Character_Knowledge[i];
                }
                break;
            case 12:
                Trap_narrative.text = "空間牢籠：" +
                    "\n　進入房間時觸發隱藏的魔法陣，角色被拖進不同的空間內，只能由內部破壞。" +
                    "\n　所有角色進行魔力判定，擲1顆12面股" +
                    "\n　單體角色魔力 + 擲出數值 > 9 成功逃出" +
                    "\n　反之失敗，魔法反彈，角色 HP -2" +
                    "\n　　*如果失敗必須重新判斷直到成功*";
                for (int i = 0; i < 5; i++)
                {
                    Judging_ability_value[i] = 資料存檔.Character_Magic[i];
                }
                break;
            case 13:
                Trap_narrative.text = "魔法風暴：" +
                    "\n　這間房間的魔法陣失控，引發了嚴重的魔法風暴，只能強行通過了。" +
                    "\n　所有角色進行成功率判定，擲2顆10面股" +
                    "\n　單體擲出數值 > 50 成功通過" +
                    "\n　反之失敗，體內魔法失控，角色 HP-1 MP-3" +
                    "\n　　*如果失敗必須重新判斷直到成功*";
                for (int i = 0; i < 5; i++)
                {
                    Character_Add_Text[i].text = "X";
                }
                break;
        }
    }
    /// <summary>
    /// Five button entry points, one per hero slot, each forwarding its index to Button.
    /// </summary>
    public void Character1_btn()
    {
        Button(0);
    }
    public void Character2_btn()
    {
        Button(1);
    }
    public void Character3_btn()
    {
        Button(2);
    }
    public void Character4_btn()
    {
        Button(3);
    }
    public void Character5_btn()
    {
        Button(4);
    }
    /// <summary>
    /// Passes number[i] and completed[i] as out arguments, so btn writes straight into those array
    /// slots, and both are reset at the start of every roll.
    /// </summary>
    void Button(int i)
    {
        btn(Trap_number, Character[i], out number[i], Character_Throw_Text[i], Character_Add_Text[i], Character_result_Text[i], Judging_ability_value[i], out completed[i]);
    }
    /// <summary>
    /// Rolls for one hero and records the outcome by trap rule. Group traps only roll and lock the
    /// button, leaving the verdict to Update's total. Single checks compare roll + ability, or the
    /// bare roll, with a threshold and set Completed to 1 on success. On failure Completed stays 0
    /// so Update charges the penalty, and on retry traps the button stays usable.
    /// </summary>
    void btn(int value, Button character, out int number, Text Character_Throw_Text, Text Character_Add_Text, Text Character_result_Text, int Judging_ability_value, out int Completed)
    {
        // Out parameters must be assigned on every path; this also clears the previous status, so
        // a retried failure becomes pending again and Update charges its penalty once more.
        number = 0;
        Completed = 0;
        switch (value)
        {
            case 1:
                // Six-sided die: Range(1, 7) returns 1 to 6.
                number = Random.Range(1, 7);
                Character_Throw_Text.text = number + "";
                Character_Add_Text.text = (number + Judging_ability_value) + "";
                character.interactable = false;
                break;
            case 2:
                number = Random.Range(1, 7);
                Character_Throw_Text.text = number + "";
                Character_Add_Text.text = (number + Judging_ability_value) + "";
                character.interactable = false;
                // Example: speed 3 with a roll of 4 gives 7, which fails because the check needs a
                // sum strictly greater than 7.
                if (number + Judging_ability_value <= 7)
                {
                    Character_result_Text.text = "失敗";
                }
                else
                {
                    Character_result_Text.text = "成功";
                    Completed = 1;
                }
                break;
            case 3:
                number = Random.Range(1, 7);
                Character_Throw_Text.text = number + "";
                Character_Add_Text.text = (number + Judging_ability_value) + "";
                character.interactable = false;
                break;
            case 4:
                // Percentile roll from 0 to 99, with success from 21 up. Both outcomes set 2, so
                // Update deducts 1 MP once per press and counts the successes in trap4_all.
                number = Random.Range(0, 100);
                Character_Throw_Text.text = number+"";
                Character_Add_Text.text = "-1MP";
                if (number <= 20)
                {
                    Character_result_Text.text = "失敗";
                    Completed = 2;
                }
                else
                {
                    Character_result_Text.text = "成功";
                    Completed = 2;
                }
                break;
            case 5:
                // Twelve-sided die: 1 to 12.
                number = Random.Range(1, 13);
                Character_Throw_Text.text = number + "";
                Character_Add_Text.text = (number + Judging_ability_value) + "";
                if (number + Judging_ability_value <= 14)
                {
                    Character_result_Text.text = "失敗";
                    Completed = 0;
                }
                else
                {
                    Character_result_Text.text = "成功";
                    // One success opens the door for the whole party, locking every button and
                    // setting every completed flag. This includes this hero's own flag, because
                    // Completed refers to completed[i]. A failure leaves the button live for
                    // another try.
                    for (int i = 0; i < 5; i++)
                    {
                        Character[i].interactable = false;
                        completed[i] = 1;
                    }
                }
                break;
            case 6:
                number = Random.Range(1, 13);
                Character_Throw_Text.text = number + "";
                Character_Add_Text.text = (number + Judging_ability_value) + "";
                // A failure leaves the button usable, so this hero retries until the sum passes
                // 10; each retry resets Completed to 0, so the damage and poison apply again.
                if (number + Judging_ability_value <= 10)
                {
                    Character_result_Text.text = "失敗";
                    Completed = 0;
                }
                else
                {
                    Character_result_Text.text = "成功";
                    character.interactable = false;
                    Completed = 1;
                }
                break;
            case 7:
                // Percentile roll from 0 to 99 with success from 51; the button locks either way,
                // so each hero rolls once.
                number = Random.Range(0, 100);
                Character_Throw_Text.text = number + "";
                character.interactable = false;
                if (number <= 50)
                {
                    Character_result_Text.text = "失敗";
                }
                else
                {
                    Character_result_Text.text = "成功";
                    Completed = 1;
                }
                break;
            case 8:
                number = Random.Range(1, 7);
                Character_Throw_Text.text = number + "";
                Character_Add_Text.text = (number + Judging_ability_value) + "";
                character.interactable = false;
                break;
            case 9:
                number = Random.Range(1, 7);
                Character_Throw_Text.text = number + "";
                Character_Add_Text.text = (number + Judging_ability_value) + "";
                character.interactable = false;
                break;
            case 10:
                number = Random.Range(1, 13);
                Character_Throw_Text.text = number + "";
                Character_Add_Text.text = (number + Judging_ability_value) + "";
                // Same party-wide opening as trap 5, tested on magic with a threshold of 14.
                if (number + Judging_ability_value <= 14)
                {
                    Character_result_Text.text = "失敗";
                    Completed = 0;
                }
                else
                {
                    Character_result_Text.text = "成功";
                    for (int i = 0; i < 5; i++)
                    {
                        Character[i].interactable = false;
                        completed[i] = 1;
                    }
                }
                break;
            case 11:
                number = Random.Range(1, 13);
                Character_Throw_Text.text = number + "";
                Character_Add_Text.text = (number + Judging_ability_value) + "";
                character.interactable = false;
                // Locked after one roll; a failure leaves Completed at 0 for Update's burn
                // penalty.
                if (number + Judging_ability_value <= 12)
                {
                    Character_result_Text.text = "失敗";
                }
                else
                {
                    Character_result_Text.text = "成功";
                    Completed = 1;
                }
                break;
            case 12:
                number = Random.Range(1, 13);
                Character_Throw_Text.text = number + "";
                Character_Add_Text.text = (number + Judging_ability_value) + "";
                // Retry trap: a sum of 10 or more locks only this hero's button.
                if (number + Judging_ability_value <= 9)
                {
                    Character_result_Text.text = "失敗";
                    Completed = 0;
                }
                else
                {
                    Character_result_Text.text = "成功";
                    character.interactable = false;
                    Completed = 1;
                }
                break;
            case 13:
                number = Random.Range(0, 100);
                Character_Throw_Text.text = number + "";
                // Retry trap on a bare percentile roll; only a roll of 51 or higher locks the
                // button.
                if (number <= 50)
                {
                    Character_result_Text.text = "失敗";
                    Completed = 0;
                }
                else
                {
                    Character_result_Text.text = "成功";
                    character.interactable = false;
                    Completed = 1;
                }
                break;
        }
    }
    /// <summary>
    /// Runs the per-frame rules that btn's results feed: it records deaths, starts the game-over
    /// load, unlocks the exit, then applies the current trap's total or penalties. Each penalty
    /// branch moves completed[i] off 0 in the same step, so damage lands once per failed roll
    /// rather than once per frame.
    /// </summary>
    void Update()
    {
        for (int i = 0; i < 5; i++)
        {
            // HP at or below 0 marks the hero dead once; If_Dead at the end of this frame then
            // locks its button.
            if (資料存檔.Character_HP[i] <= 0 && D[i]==0)
            {
                資料存檔.Character_Dead[i] = 1;
                D[i] = 1;
            }
        }
        if (資料存檔.Character_Dead[0] == 1 && 資料存檔.Character_Dead[1] == 1 && 資料存檔.Character_Dead[2] == 1 && 資料存檔.Character_Dead[3] == 1 && 資料存檔.Character_Dead[4] == 1)
        {
            // Loads the game-over scene after a 2-second delay.
            Invoke("GAME_OVER", 2);
        }
        // Checked before the trap branches, so the unlock comes one frame after the last flag
        // turns 1.
        if (completed[0] == 1 && completed[1] == 1 && completed[2] == 1 && completed[3] == 1 && completed[4] == 1 && Leave == 0)
        {
            Back_Map.interactable = true;
            Leave = 1;
        }

        // Waits until all five numbers are non-zero, meaning every living hero has rolled.
        // Example: powers 7, 6, 8, 5 and 9 sum to 35, and five rolls of 1 bring the total to 40,
        // which fails because success needs more than 40.
        if (Trap_number == 1 && number[0] != 0 && number[1] != 0 && number[2] != 0 && number[3] != 0 && number[4] != 0)
        {
            int all = 0;
            for (int i = 0; i < 5; i++)
            {
                all += number[i] + Judging_ability_value[i];
            }
            all_value.text = "全體數值相加 =  " + all;
            // Leave turns 1 the frame after the flags are set to 1, which keeps the -3 from
            // repeating every frame; a dead hero's flag is already 1.
            if (all <= 40 && Leave == 0)
            {
                for (int i = 0; i < 5; i++)
                {
                    Character_result_Text[i].text = "失敗";
                    資料存檔.Character_HP[i] -= 3;
                    completed[i] = 1;
                }
            }
            else if (all > 40)
            {
                for (int i = 0; i < 5; i++)
                {
                    Character_result_Text[i].text = "成功";
                    completed[i] = 1;
                }
            }
        }
        // Each failed hero loses 5 HP once, and completed moves from 0 to 1 so later frames skip
        // it; successes were already set to 1 by btn.
        if (Trap_number == 2)
        {
            for (int i = 0; i < 5; i++)
            {
                if (Character_result_Text[i].text.Contains("失敗") && completed[i] == 0)
                {
                    資料存檔.Character_HP[i] -= 5;
                    completed[i] = 1;
                }
            }
        }
        // A failure costs everyone 1 HP, clears every roll and flag, and re-enables the buttons
        // for a full reroll. The zeroed numbers keep this block idle until all heroes have rolled
        // again, and If_Dead below restores dead heroes to 1.
        if (Trap_number == 3 && number[0] != 0 && number[1] != 0 && number[2] != 0 && number[3] != 0 && number[4] != 0)
        {
            int all = 0;
            for (int i = 0; i < 5; i++)
            {
                all += number[i] + Judging_ability_value[i];
            }
            all_value.text = "全體數值相加 =  " + all;
            if (all <= 42)
            {
                for (int i = 0; i < 5; i++)
                {
                    Character_result_Text[i].text = "失敗";
                    資料存檔.Character_HP[i] -= 1;
                    completed[i] = 0;
                    number[i] = 0;
                    Character[i].interactable = true;
                }
            }
            else if (all > 42)
            {
                for (int i = 0; i < 5; i++)
                {
                    Character_result_Text[i].text = "成功";
                    completed[i] = 1;
                }
            }
        }
        // trap4_all is checked before this frame's rolls are counted, so the party lock follows
        // one frame after the tenth success.
        if (Trap_number == 4)
        {
            if (trap4_all == 10)
            {
                for (int i = 0; i < 5; i++)
                {
                    Character[i].interactable = false;
                    completed[i] = 1;
                }
            }
            for (int i = 0; i < 5; i++)
            {
                // A hero at 0 MP cannot pay for another roll, so the button is locked.
                if (資料存檔.Character_MP[i] == 0)
                {
                    Character[i].interactable = false;
                }
                // A completed value of 2 marks a roll not yet paid for. 1 MP is spent, the add
                // column shows the new MP, and the flag drops to 0 so the charge happens once.
                // Example: a hero at 10 MP who succeeds is left with 9 MP and raises trap4_all by
                // 1.
                if (Character_result_Text[i].text.Contains("失敗") && completed[i] == 2)
                {
                    資料存檔.Character_MP[i] -= 1;
                    Character_Add_Text[i].text = 資料存檔.Character_MP[i] + "";
                    completed[i] = 0;
                }
                else if (Character_result_Text[i].text.Contains("成功") && completed[i] == 2)
                {
                    資料存檔.Character_MP[i] -= 1;
                    completed[i] = 0;
                    Character_Add_Text[i].text = 資料存檔.Character_MP[i] + "";
                    trap4_all += 1;
                    all_value.text = "全體數值相加 =  " + trap4_all;
                }
            }
        }
        // A failure costs 3 HP and sets the flag to 2, not 1. The hero is charged once but counts
        // as unfinished until someone succeeds and btn completes the party.
        if (Trap_number == 5)
        {
            for (int i = 0; i < 5; i++)
            {
                if (Character_result_Text[i].text.Contains("失敗") && completed[i] == 0)
                {
                    資料存檔.Character_HP[i] -= 3;
                    completed[i] = 2;
                }
            }
        }
        // A failure costs 3 HP and sets buff slot 6 to 2 in the save data; the flag value 2 keeps
        // the hero retrying until its own success.
        if (Trap_number == 6)
        {
            for (int i = 0; i < 5; i++)
            {
                if (Character_result_Text[i].text.Contains("失敗") && completed[i] == 0)
                {
                    資料存檔.Character_HP[i] -= 3;
                    資料存檔.Character_buff[i, 6] = 2;
                    completed[i] = 2;
                }
            }
        }
        // Single-chance trap: a failure costs 4 HP and 4 MP and finishes the hero.
        if (Trap_number == 7)
        {
            for (int i = 0; i < 5; i++)
            {
                if (Character_result_Text[i].text.Contains("失敗") && completed[i] == 0)
                {
                    資料存檔.Character_HP[i] -= 4;
                    資料存檔.Character_MP[i] -= 4;
                    completed[i] = 1;
                }
            }
        }
        // Same group check as trap 1, on speed with a threshold of 38 and 5 HP damage; Leave again
        // limits the damage to one frame.
        if (Trap_number == 8 && number[0] != 0 && number[1] != 0 && number[2] != 0 && number[3] != 0 && number[4] != 0)
        {
            int all = 0;
            for (int i = 0; i < 5; i++)
            {
                all += number[i] + Judging_ability_value[i];
            }
            all_value.text = "全體數值相加 =  " + all;
            if (all <= 38 && Leave == 0)
            {
                for (int i = 0; i < 5; i++)
                {
                    Character_result_Text[i].text = "失敗";
                    資料存檔.Character_HP[i] -= 5;
                    completed[i] = 1;
                }
            }
            else if (all > 38)
            {
                for (int i = 0; i < 5; i++)
                {
                    Character_result_Text[i].text = "成功";
                    completed[i] = 1;
                }
            }
        }
        // Same reroll scheme as trap 3, on magic with a threshold of 35; completed is left at the
        // 0 that btn wrote.
        if (Trap_number == 9 && number[0] != 0 && number[1] != 0 && number[2] != 0 && number[3] != 0 && number[4] != 0)
        {
            int all = 0;
            for (int i = 0; i < 5; i++)
            {
                all += number[i] + Judging_ability_value[i];
            }
            all_value.text = "全體數值相加 =  " + all;
            if (all <= 35)
            {
                for (int i = 0; i < 5; i++)
                {
                    Character_result_Text[i].text = "失敗";
                    number[i] = 0;
                    資料存檔.Character_HP[i] -= 1;
                    Character[i].interactable = true;
                }
            }
            else if (all > 35)
            {
                for (int i = 0; i < 5; i++)
                {
                    Character_result_Text[i].text = "成功";
                    completed[i] = 1;
                }
            }
        }
        // Charged once per failed roll as in trap 5; a success in btn finishes the whole party.
        if (Trap_number == 10)
        {
            for (int i = 0; i < 5; i++)
            {
                if (Character_result_Text[i].text.Contains("失敗") && completed[i] == 0)
                {
                    資料存檔.Character_HP[i] -= 2;
                    completed[i] = 2;
                }
            }
        }
        // One roll per hero: a failure costs 3 HP, sets buff slot 7 to 2 and finishes the hero.
        if (Trap_number == 11)
        {
            for (int i = 0; i < 5; i++)
            {
                if (Character_result_Text[i].text.Contains("失敗") && completed[i] == 0)
                {
                    資料存檔.Character_HP[i] -= 3;
                    資料存檔.Character_buff[i, 7] = 2;
                    completed[i] = 1;
                }
            }
        }
        // Each failed roll costs 2 HP; the hero retries until a success locks its button.
        if (Trap_number == 12)
        {
            for (int i = 0; i < 5; i++)
            {
                if (Character_result_Text[i].text.Contains("失敗") && completed[i] == 0)
                {
                    資料存檔.Character_HP[i] -= 2;
                    completed[i] = 2;
                }
            }
        }
        // Each failed roll costs 1 HP and 3 MP; the hero retries until it rolls above 50.
        if (Trap_number == 13)
        {
            for (int i = 0; i < 5; i++)
            {
                if (Character_result_Text[i].text.Contains("失敗") && completed[i] == 0)
                {
                    資料存檔.Character_HP[i] -= 1;
                    資料存檔.Character_MP[i] -= 3;
                    completed[i] = 2;
                }
            }
        }
        // Runs last so that deaths recorded this frame, and the resets from traps 3 and 9, end the
        // frame with dead heroes locked and completed.
        If_Dead();
    }
    void GAME_OVER()
    {
        SceneManager.LoadScene("GAME OVER");
    }
    /// <summary>
    /// Raises alpha by the frame time and tints later GUI drawing with it, so the window fades in
    /// as alpha climbs from 0 to 1.
    /// </summary>
    void GUIAlphaColor_0_To_1()
    {
        if (alpha < 1) //淡入效果，從無到有
        {
            alpha += Time.deltaTime;
            GUI.color = new Color(1, 1, 1, alpha);
        }
    }
    /// <summary>
    /// Centres the quit window on screen; for example, a 1920 x 1080 screen and the default 400 x
    /// 150 size place it at (760, 465).
    /// </summary>
    private void Awake()
    {
        windowRect = new Rect((Screen.width - windowWidth) / 2, (Screen.height - windowHight) / 2, windowWidth, windowHight);
    }
    /// <summary>
    /// Opens the quit window and restarts its fade from fully transparent.
    /// </summary>
    public void OnBack()
    {
        windowSwitch = 1;
        alpha = 0;
    }
    private void OnGUI()
    {
        if (windowSwitch == 1)
        {
            GUIAlphaColor_0_To_1();
            // GUI.Window returns the rect after any dragging, so storing it keeps the window where
            // the player moved it.
            windowRect = GUI.Window(0, windowRect, QuitWindow, "提 醒");

        }
    }
    /// <summary>
    /// Draws the quit confirmation and disables Back_btn while it is open. Leaving for the title
    /// scene clears 方向鍵.isHaveClone and destroys 方向鍵.mapRoot, while continuing hides the window and
    /// re-enables Back_btn.
    /// </summary>
    void QuitWindow(int windowID)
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
        // Makes the whole window area draggable.
        GUI.DragWindow();
    }
    /// <summary>
    /// Loads the 遊戲畫面 scene; the load takes effect after this method returns, so the loops below
    /// still update the save data first. Every hero gains 1 HP and 1 MP, capped by
    /// Natural_recovery, and dead heroes are then set back to 0 HP and MP.
    /// </summary>
    public void back_map()
    {
        SceneManager.LoadScene("遊戲畫面");
        for (int i = 0; i < 5; i++)
        {
            資料存檔.Character_HP[i] += 1;
            資料存檔.Character_MP[i] += 1;
            // The same array slots are passed by value and as out targets; the values are read on
            // entry and then overwritten. Example: with Physique 10, HP 20 becomes 21 and is
            // capped back to 20.
            Natural_recovery(out 資料存檔.Character_HP[i], 資料存檔.Character_HP[i], 資料存檔.Character_Physique[i], out 資料存檔.Character_MP[i], 資料存檔.Character_MP[i], 資料存檔.Character_Knowledge[i]);
        }
        for (int i = 0; i < 5; i++)
        {
            if (資料存檔.Character_Dead[i] == 1)
            {
                資料存檔.Character_HP[i] = 0;
                資料存檔.Character_MP[i] = 0;
            }
        }
    }
    /// <summary>
    /// Caps HP at Physique * 2 and MP at Knowledge * 2, and raises negative MP to 0; HP has no
    /// lower bound here.
    /// </summary>
    void Natural_recovery(out int Character_HP, int HP, int Character_Physique, out int Character_MP, int MP, int Character_Knowledge)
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
        if (Character_MP <= 0)
        {
            Character_MP = 0;
        }
    }
}
