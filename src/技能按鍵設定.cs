/*
 * Runs one party member's battle action, chosen from the button handlers: a plain attack, a
 * defend, or one of the skills, where the button's text picks an Attack_mode. Attack and Skill act
 * only while the shared 戰鬥按鈕設置.Stop equals 1. They read the aimed monster from the aim picture's x
 * position, load the acting hero's stats with any attack buff, roll Damage and set Stop to 2.
 * Update then plays the chosen mode frame by frame: it walks the hero portrait to the target and
 * back, spawns effects under Animation, lowers monster HP sliders and writes statuses, and ends by
 * setting Stop to 3 at once, or to -2 with Wait or Character_value_wait scheduled to set 3 later.
 * The single-target heal and status-clearing skills instead open an IMGUI window through OnGUI,
 * and a hero button in that window finishes the turn.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
public class 技能按鍵設定 : MonoBehaviour
{
    private GUIStyle myStyle;

    public Button Back_btn;

    public Image Aim_picture;
    /// <summary>
    /// Parent for every effect this script spawns, in both Update and the IMGUI windows; Suspend
    /// destroys all of its children, so anything else placed under it is removed too.
    /// </summary>
    public Transform Animation;
    /// <summary>
    /// Marker shown over the hero who used the taunt skill; Start hides it, mode 7 moves it onto
    /// that hero's portrait and shows it, and Update hides it once the taunt counter reaches 0 or
    /// that hero is dead.
    /// </summary>
    public Image ridicule_image;
    /// <summary>
    /// Defense multiplier for the monster being checked: 0.5 when its status slot 4 is set, 1.5
    /// when slot 1 is set, otherwise 1. It is a field, so if neither branch matches it keeps the
    /// value from the last monster checked.
    /// </summary>
    private float Defense_Buff=1;
    /// <summary>
    /// Attack multiplier for the acting hero, chosen in Role: 0.5 when status slot 3 is set, 1.5
    /// when slot 0 is set, otherwise 1. It persists between calls like Defense_Buff.
    /// </summary>
    private float Att_Buff = 1;
    /// <summary>
    /// Defense of the aimed monster after Defense_Buff, refreshed by Which_monster_to_attack. The
    /// sweep and all-target modes reuse them as scratch values for each monster, and the next
    /// Update frame overwrites them again.
    /// </summary>
    private int Monster_Physical_Defense, Monster_Knowledge_Defense;
     /// <summary>
     /// Attack_monster is the target index 0–6, Attack_mode is the action Update plays (1 for
     /// Attack, 2–29 for skills), Damage and Damage_2 are the rolled hits (Damage_2 only for mode
     /// 2), and Executive is the acting hero's index taken in Role.
     /// </summary>
     private int  Attack_monster, Attack_mode, Damage, Damage_2, Executive;
    /// <summary>
    /// Monster-side UI by slot index 0–6, in the same order Which_monster_to_attack uses;
    /// Monster_HP slider values are the monsters' hit points, and this script lowers them directly.
    /// </summary>
    public Image[] Monster = new Image[7];
    public Slider[] Monster_HP = new Slider[7];
    public Text[] Monster_value = new Text[7];
    /// <summary>
    /// Hero-side UI by party index 0–4. The HP and MP sliders and texts are rewritten from 資料存檔
    /// after each change, so they mirror the saved values rather than holding their own.
    /// </summary>
    public Image[] Character_sideways = new Image[5];
    public Text[] Character_value = new Text[5];
    public Text[] present_HP = new Text[5];
    public Text[] present_MP = new Text[5];
    public Slider[] Scrollbar_HP = new Slider[5];
    public Slider[] Scrollbar_MP = new Slider[5];
    /// <summary>
    /// Labels of the five skill buttons. Skill compares this text, including the embedded line
    /// breaks, to pick the effect, so a label must match its string exactly for the skill to work.
    /// </summary>
    public Text[] Skill_Button_Text = new Text[5];
    /// <summary>
    /// Start points captured before a move begins: the target monster's anchored position to walk
    /// to, and the hero's own position to walk back to, so the return leg ends exactly where the
    /// hero started.
    /// </summary>
    private Vector2 Monster_Attack_position,Character_Attack_position;
    /// <summary>
    /// Shared taunt state: index 0 is the taunting hero and index 1 is a counter. Mode 7 adds 2 to
    /// the counter and Role takes 1 off each time that hero acts, so one taunt lasts two of that
    /// hero's later actions.
    /// </summary>
    public static int[] ridicule = new int[2];
    /// <summary>
    /// Phase of a walking attack, shared as a static: 0 while moving toward the target, 1 while
    /// returning. Each walking mode sets it back to 0 on arrival home, ready for the next action.
    /// </summary>
    public static int Character_Att_finish=0;
    /// <summary>
    /// The acting hero's stats copied from 資料存檔 in Role. Power and Magic are already scaled by
    /// Att_Buff and truncated, so Power 5 under a 1.5 buff becomes 7.
    /// </summary>
    private int Character_Physique, Character_Power, Character_Knowledge, Character_Magic;
    /// <summary>
    /// Position and size of the IMGUI pick window. Awake centres it, and OnGUI stores back what
    /// GUI.Window returns so that dragging moves it.
    /// </summary>
    private Rect windowRect;

    public int windowWidth = 400; // 視窗寬度

    public int windowHight = 150; // 視窗高度

    /// <summary>
    /// Window fade-in level. Revert_blood and Abnormal_state_release reset it to 0, and
    /// GUIAlphaColor_0_To_1 raises it toward 1.
    /// </summary>
    private float alpha = 1.0f;
    /// <summary>
    /// Which IMGUI window OnGUI draws: 1 for the heal pick, 2 for the status-clear pick, and any
    /// other value for none. A hero button in either window sets it back to 0.
    /// </summary>
    private int windowSwitch;
    /// <summary>
    /// Hides the taunt marker at scene start so it appears only after a taunt.
    /// </summary>
    void Start()
    {
        ridicule_image.gameObject.SetActive(false);
    }

    /// <summary>
    /// Maps the aim picture's local x to a monster index, then derives that monster's effective
    /// physical and magic defense. Update calls it every frame, so both values always follow the
    /// current aim and the monster's current statuses.
    /// </summary>
    void Which_monster_to_attack()
    {
        Vector3 Aim_position = Aim_picture.transform.localPosition;
        // The comparisons are exact float matches against fixed positions: 20, 70, 120, 150, 200,
        // 250 and 160 give slots 0 to 6. Any other x leaves Attack_monster at its previous value,
        // which starts at 0.
        if (Aim_position.x == 20) Attack_monster = 0;
        else if (Aim_position.x == 70) Attack_monster = 1;
        else if (Aim_position.x == 120) Attack_monster = 2;
        else if (Aim_position.x == 150) Attack_monster = 3;
        else if (Aim_position.x == 200) Attack_monster = 4;
        else if (Aim_position.x == 250) Attack_monster = 5;
        else if (Aim_position.x == 160) Attack_monster = 6;

        // Status slot 4 is tested first, so a monster with both slot 4 and slot 1 set gets 0.5,
        // not 1.5.
        if (戰鬥按鈕設置.Monster_buff[Attack_monster, 4] > 0)    Defense_Buff = 0.5f;
        else if (戰鬥按鈕設置.Monster_buff[Attack_monster, 1] > 0)    Defense_Buff = 1.5f;
        else if (戰鬥按鈕設置.Monster_buff[Attack_monster, 1] == 0 && 戰鬥按鈕設置.Monster_buff[Attack_monster, 4] == 0)    Defense_Buff = 1;

        // Truncated after scaling: a raw physical defense of 5 with slot 4 set gives (int)2.5 = 2,
        // and with slot 1 set gives (int)7.5 = 7.
        Monster_Physical_Defense= (int)(戰鬥按鈕設置.Monster_Physical_Defense[Attack_monster] * Defense_Buff);
        Monster_Knowledge_Defense = (int)(戰鬥按鈕設置.Monster_Mgic_Defense[Attack_monster] * Defense_Buff);
    }
    /// <summary>
    /// Loads the acting hero from 戰鬥按鈕設置.Executive_role into Executive and the stat fields, applies
    /// the attack buff, and advances the taunt counter. Attack, Defense and Skill call it before
    /// using Executive or the hero's stats.
    /// </summary>
    void Role()
    {
        Executive = 戰鬥按鈕設置.Executive_role;
        Character_Physique = 資料存檔.Character_Physique[Executive];
        Character_Power = 資料存檔.Character_Power[Executive];
        Character_Knowledge = 資料存檔.Character_Knowledge[Executive];
        Character_Magic = 資料存檔.Character_Magic[Executive];
        // Slot 3 wins over slot 0, mirroring the monster check: a hero with both set attacks at
        // half strength.
        if (資料存檔.Character_buff[Executive, 3] > 0)    Att_Buff = 0.5f;
        else if (資料存檔.Character_buff[Executive, 0] > 0)    Att_Buff = 1.5f;
        else if (資料存檔.Character_buff[Executive, 0] == 0 && 資料存檔.Character_buff[Executive, 3] == 0)    Att_Buff = 1;
        // Only Power and Magic are scaled. Physique and Knowledge stay raw because they cap HP at
        // Physique×2 and MP at Knowledge×2.
        Character_Power = (int)(Character_Power * Att_Buff);
        Character_Magic = (int)(Character_Magic * Att_Buff);
        // Counts down the taunt only when the taunting hero is the one acting and the counter is
        // above zero. The marker is hidden in Update once it reaches 0.
        if (Executive == ridicule[0] && ridicule[1]!=0)    ridicule[1]--;
    }
    /// <summary>
    /// Plain attack handler. It needs Stop at 1 and a target whose MD entry is 0; otherwise it does
    /// nothing and Stop is left unchanged.
    /// </summary>
    public void Attack()
    {
        Which_monster_to_attack();
        if (戰鬥按鈕設置.Stop == 1 && 戰鬥按鈕設置.MD[Attack_monster] == 0)
        {
            Role();
            // Snapshots both positions before Update starts moving the portrait, since the
            // portrait's own position changes every frame of the walk.
            Monster_Attack_position= Monster[Attack_monster].rectTransform.anchoredPosition;
            Character_Attack_position = Character_sideways[Executive].rectTransform.anchoredPosition;
            // Unity's integer Random.Range excludes its upper bound, so the roll is 1 to 6.
            // Example: roll 4 + Power 6 − defense 4 gives 6; with defense 10 it gives 0, which
            // Update shows as a blocked hit.
            Damage = Random.Range(1, 7) + Character_Power - Monster_Physical_Defense;
            // Setting Stop to 2 hands control to Update, which plays mode 1 from the next frame.
            戰鬥按鈕設置.Stop = 2;
            Attack_mode = 1;
        }
    }

    /// <summary>
    /// Defend handler: rolls a defense bonus of 1 to 6 for the acting hero and restores 1 HP and 1
    /// MP, each capped. It does not go through Update; Character_value_wait finishes the turn half
    /// a second later.
    /// </summary>
    public void Defense()
    {
        if (戰鬥按鈕設置.Stop == 1)
        {
            Role();
            // Stored in the shared 戰鬥按鈕設置.Character_Defense by hero index, where it stays until
            // something overwrites it.
            戰鬥按鈕設置.Character_Defense[Executive] = Random.Range(1, 7);
            Character_value[Executive].text = "防禦+" + 戰鬥按鈕設置.Character_Defense[Executive];
            print("進行防禦，防禦+" + 戰鬥按鈕設置.Character_Defense[Executive]);
            // The +1 is added first and then clamped, so a hero already at the cap of Physique×2
            // (for example 12 with Physique 6) stays at 12.
            資料存檔.Character_HP[Executive] += 1;
            if (資料存檔. Character_HP[Executive] > 資料存檔.Character_Physique[Executive] * 2)
                資料存檔.Character_HP[Executive] = 資料存檔.Character_Physique[Executive] * 2;
            資料存檔.Character_MP[Executive] += 1;
            if (資料存檔.Character_MP[Executive] > 資料存檔.Character_Knowledge[Executive] * 2)
                資料存檔.Character_MP[Executive] = 資料存檔.Character_Knowledge[Executive] * 2;
            present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
            present_HP[Executive].text = 資料存檔.Character_HP[Executive].ToString();
            Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
            Scrollbar_HP[Executive].value = 資料存檔.Character_HP[Executive];
            // Stop stays 1 during this half second. Character_value_wait then sets it to 3 and
            // clears the "防禦+" text.
            Invoke("Character_value_wait", 0.5f);
        }
    }
    /// <summary>
    /// Ends a defend or a defend-style skill: sets Stop to 3 and clears the acting hero's value
    /// text.
    /// </summary>
    void Character_value_wait()
    {
        戰鬥按鈕設置.Stop = 3;
        Character_value[Executive].text = "";
    }
    /// <summary>
    /// The five button handlers map button 1–5 to index 0–4 of Skill_Button_Text.
    /// </summary>
    public void Skill_Button_1()
    {
        Skill(0);
    }
    public void Skill_Button_2()
    {
        Skill(1);
    }
    public void Skill_Button_3()
    {
        Skill(2);
    }
    public void Skill_Button_4()
    {
        Skill(3);
    }
    public void Skill_Button_5()
    {
        Skill(4);
    }

    /// <summary>
    /// Looks up the skill by the pressed button's text, pays its MP cost, rolls damage where
    /// needed, and picks the Attack_mode that Update will play. Physical skills subtract physical
    /// defense, spells subtract magic defense, and some skip defense at this point.
    /// </summary>
    private void Skill(int button_number)
    {
        Which_monster_to_attack();
        // Same gate as Attack: Stop must be 1 and the aimed monster's MD entry must be 0. Even
        // healing and buff skills need a valid aimed monster.
        if (戰鬥按鈕設置.Stop == 1 && 戰鬥按鈕設置.MD[Attack_monster] == 0)
        {
            Role();
            Monster_Attack_position = Monster[Attack_monster].rectTransform.anchoredPosition;
            Character_Attack_position = Character_sideways[Executive].rectTransform.anchoredPosition;
            //獨立技能
            if (Skill_Button_Text[button_number].text == "二連斬"|| Skill_Button_Text[button_number].text == "雙重\n突擊")
            {
                // Each branch takes off its MP cost and then refreshes the MP text and slider from
                // the saved value. This one rolls two separate 1–6 hits, each less physical
                // defense, and Update applies them as Damage and Damage_2.
                資料存檔.Character_MP[Executive] -= 3;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Damage = Random.Range(1, 7) + Character_Power - Monster_Physical_Defense;
                Damage_2 = Random.Range(1, 7) + Character_Power - Monster_Physical_Defense;
                Attack_mode = 2;
            }
            if (Skill_Button_Text[button_number].text == "橫斬")
            {
                資料存檔.Character_MP[Executive] -= 4;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                // No defense is taken off here. Mode 3 takes each swept monster's own defense off
                // in Update, and mode 4 applies this raw value to the target.
                Damage = Random.Range(1, 7) + Character_Power;
                Attack_mode = 3;
            }
            if (Skill_Button_Text[button_number].text == "貫通斬")
            {
                資料存檔.Character_MP[Executive] -= 4;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Damage = Random.Range(1, 7) + Character_Power;
                Attack_mode = 4;
            }
            if (Skill_Button_Text[button_number].text == "力量\n提升")
            {
                資料存檔.Character_MP[Executive] -= 4;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                // Adds 3 to the hero's status slot 0, which Role reads to give a 1.5 attack
                // multiplier, and clears slot 3 so the halving branch in Role cannot take
                // precedence.
                資料存檔.Character_buff[Executive, 0] += 3;
                戰鬥按鈕設置.Character_Buff_Image[Executive, 0].sprite = Resources.Load("BUFF素材/火神加護", typeof(Sprite)) as Sprite;
                資料存檔.Character_buff[Executive, 3] = 0;
                Attack_mode = 5;
            }

            // Physical hit. On damage, mode 6 sets the target's status slot 4, which makes
            // Which_monster_to_attack halve that monster's defense afterwards.
            if (Skill_Button_Text[button_number].text == "石化\n突刺")
            {
                資料存檔.Character_MP[Executive] -= 3;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Damage = Random.Range(1, 7) + Character_Power - Monster_Physical_Defense;
                Attack_mode = 6;
            }
            // Taunt costs 4 MP and rolls nothing; mode 7 in Update sets the taunt state and points
            // every monster's Hate_value at this hero.
            if (Skill_Button_Text[button_number].text == "嘲諷")
            {
                資料存檔.Character_MP[Executive] -= 4;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Attack_mode = 7;
            }
            if (Skill_Button_Text[button_number].text == "少量\n恢復")
            {
                資料存檔.Character_MP[Executive] -= 4;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Attack_mode = 8;
                // Opens the single-target heal window right away. Mode 8 in Update only keeps
                // Back_btn disabled, and the window's hero button ends the turn.
                Revert_blood();
            }
            if (Skill_Button_Text[button_number].text == "防禦\n提升")
            {
                資料存檔.Character_MP[Executive] -= 4;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                // Adds 3 to status slot 1 and clears slot 4, with the image set in image slot 1.
                // The same pattern is used by 速度提升 with slots 2 and 5.
                資料存檔.Character_buff[Executive, 1] += 3;
                戰鬥按鈕設置.Character_Buff_Image[Executive, 1].sprite = Resources.Load("BUFF素材/大地庇護", typeof(Sprite)) as Sprite;
                資料存檔.Character_buff[Executive, 4] = 0;
                Attack_mode = 9;
            }
            if (Skill_Button_Text[button_number].text == "火球")
            {
                資料存檔.Character_MP[Executive] -= 3;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                // Spells 火球, 水爆, 風刃 and 土刺 share this formula: a 1–6 roll + Magic − magic defense.
                // Modes 10–13 then scale it by the target's attribute.
                Damage = Random.Range(1, 7) + Character_Magic- Monster_Knowledge_Defense;
                Attack_mode = 10;
            }
            if (Skill_Button_Text[button_number].text == "水爆")
            {
                資料存檔.Character_MP[Executive] -= 3;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Damage = Random.Range(1, 7) + Character_Magic - Monster_Knowledge_Defense;
                Attack_mode = 11;
            }
            if (Skill_Button_Text[button_number].text == "風刃")
            {
                資料存檔.Character_MP[Executive] -= 3;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Damage = Random.Range(1, 7) + Character_Magic - Monster_Knowledge_Defense;
                Attack_mode = 12;
            }
            if (Skill_Button_Text[button_number].text == "土刺")
            {
                資料存檔.Character_MP[Executive] -= 3;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Damage = Random.Range(1, 7) + Character_Magic - Monster_Knowledge_Defense;
                Attack_mode = 13;
            }
            if (Skill_Button_Text[button_number].text == "單體\n恢復")
            {
                資料存檔.Character_MP[Executive] -= 4;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Attack_mode = 8;
                // Reuses mode 8 and the same heal window as 少量恢復; the two skills differ only in
                // their text.
                Revert_blood();
            }
            if (Skill_Button_Text[button_number].text == "群體\n恢復")
            {
                資料存檔.Character_MP[Executive] -= 8;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                // Group heal costs 8 MP. Mode 14 heals every living hero by 3 in a single Update
                // pass.
                Attack_mode = 14;
            }
            if (Skill_Button_Text[button_number].text == "異常狀態解除")
            {
                資料存檔.Character_MP[Executive] -= 3;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Attack_mode = 15;
                // Opens the status-clear window. Mode 15 only keeps Back_btn disabled until a hero
                // is chosen there.
                Abnormal_state_release();
            }
            if (Skill_Button_Text[button_number].text == "無屬性\n魔法")
            {
                資料存檔.Character_MP[Executive] -= 3;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Damage = Random.Range(1, 7) + Character_Magic- Monster_Knowledge_Defense;
                Attack_mode = 16;
            }
            if (Skill_Button_Text[button_number].text == "疾風\n之箭")
            {
                資料存檔.Character_MP[Executive] -= 4;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Damage = Random.Range(1, 7) + Character_Magic - Monster_Knowledge_Defense;
                Attack_mode = 17;
            }
            if (Skill_Button_Text[button_number].text == "寒冰\n之箭")
            {
                資料存檔.Character_MP[Executive] -= 4;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Damage = Random.Range(1, 7) + Character_Magic - Monster_Knowledge_Defense;
                Attack_mode = 18;
            }
            if (Skill_Button_Text[button_number].text == "箭雨")
            {
                資料存檔.Character_MP[Executive] -= 4;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                // Smaller 1–4 roll plus Power with no defense taken off yet. Mode 19 takes each
                // monster's own defense off per target.
                Damage = Random.Range(1, 5) + Character_Power;
                Attack_mode = 19;
            }
            if (Skill_Button_Text[button_number].text == "速度\n提升")
            {
                資料存檔.Character_MP[Executive] -= 4;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                資料存檔.Character_buff[Executive, 2] += 3;
                戰鬥按鈕設置.Character_Buff_Image[Executive, 2].sprite = Resources.Load("BUFF素材/風之祝福", typeof(Sprite)) as Sprite;
                資料存檔.Character_buff[Executive, 5] = 0;
                Attack_mode = 20;
            }
            if (Skill_Button_Text[button_number].text == "重擊")
            {
                資料存檔.Character_MP[Executive] -= 4;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                // The product of two 1–4 rolls gives 1 to 16, weighted toward low values. For
                // example 3 × 4 = 12, plus Power 5 − defense 3 gives 14.
                Damage = Random.Range(1, 5) * Random.Range(1, 5);
                Damage = Damage + Character_Power - Monster_Physical_Defense;
                Attack_mode = 21;
            }
            if (Skill_Button_Text[button_number].text == "毒匕首")
            {
                資料存檔.Character_MP[Executive] -= 2;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Damage = Random.Range(1, 7) + Character_Power - Monster_Physical_Defense;
                Attack_mode = 22;
            }
            if (Skill_Button_Text[button_number].text == "速攻\n回防")
            {
                資料存檔.Character_MP[Executive] -= 4;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Damage = Random.Range(1, 7) + Character_Power- Monster_Physical_Defense;
                // The defense bonus is rolled here at 1 to 4; mode 23 shows it once the hero has
                // walked back.
                戰鬥按鈕設置.Character_Defense[Executive] = Random.Range(1, 5);
                Attack_mode = 23;
            }
            if (Skill_Button_Text[button_number].text == "火焰劍")
            {
                資料存檔.Character_MP[Executive] -= 5;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                // Adds Power and Magic but subtracts magic defense. 堅石衝撞 and 破空斬 use the same
                // formula, while 附魔杖擊 uses physical defense with two rolls.
                Damage = Random.Range(1, 7) + Character_Power+ Character_Magic - Monster_Knowledge_Defense;
                Attack_mode = 24;
            }
            if (Skill_Button_Text[button_number].text == "堅石\n衝撞")
            {
                資料存檔.Character_MP[Executive] -= 6;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Damage = Random.Range(1, 7) + Character_Power + Character_Magic- Monster_Knowledge_Defense;
                Attack_mode = 25;
            }
            if (Skill_Button_Text[button_number].text == "繁星\n之力")
            {
                資料存檔.Character_MP[Executive] -= 7;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                // No defense here. Mode 26 takes each monster's physical defense off per target
                // during its all-monster loop.
                Damage = Random.Range(1, 7) + Character_Power + Character_Magic;
                Attack_mode = 26;
            }
            if (Skill_Button_Text[button_number].text == "附魔\n杖擊")
            {
                資料存檔.Character_MP[Executive] -= 8;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Damage = Random.Range(1, 7)+ Random.Range(1, 7) + Character_Power + Character_Magic - Monster_Physical_Defense;
                Attack_mode = 27;
            }
            if (Skill_Button_Text[button_number].text == "會心\n一擊")
            {
                資料存檔.Character_MP[Executive] -= 7;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                // A 1–12 roll plus Power and Magic, with no defense taken off anywhere, so this
                // hit always lands above zero when both stats are non-negative.
                Damage = Random.Range(1, 13) + Character_Power + Character_Magic;
                Attack_mode = 28;
            }
            if (Skill_Button_Text[button_number].text == "破空斬")
            {
                資料存檔.Character_MP[Executive] -= 5;
                present_MP[Executive].text = 資料存檔.Character_MP[Executive].ToString();
                Scrollbar_MP[Executive].value = 資料存檔.Character_MP[Executive];
                Damage = Random.Range(1, 7) + Character_Power + Character_Magic- Monster_Knowledge_Defense;
                Attack_mode = 29;
            }

            // Reached whenever the gate passes. If the text matches no branch, no MP is spent and
            // Attack_mode keeps its last value, so Update replays that mode with the last Damage.
            戰鬥按鈕設置.Stop = 2;
        }
    }
    /// <summary>
    /// Plays the action picked by Attack or Skill while Stop is 2. Modes that walk advance a little
    /// each frame and finish on arrival; the others run their whole effect in one frame and move
    /// Stop away from 2 so that they run once.
    /// </summary>
    void Update()
    {
        // Called every frame so Attack_monster and the defense fields always follow the aim, even
        // while an action is playing.
        Which_monster_to_attack();
        // Hides the taunt marker once the counter is spent or the taunting hero is dead; the
        // second test indexes 資料存檔.Character_Dead with ridicule[0].
        if ((ridicule[1]==0 && ridicule_image != null )||資料存檔.Character_Dead[ridicule[0]]==1)    ridicule_image.gameObject.SetActive(false);
        if (戰鬥按鈕設置.Stop == 2)
        {
            
            // Mode 1 is the plain attack and the template for the walking modes: move toward
            // Monster_Attack_position at 300 units per second, apply the hit on arrival, then walk
            // back.
            if (Attack_mode == 1)
            {
                float speed = 300;
                if (Character_Att_finish == 0)
                {
                   
                    // Vector2.MoveTowards returns the target exactly once it is within one step,
                    // so the exact Equals test below does succeed. From 150 units away at 300 per
                    // second the walk takes half a second.
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Monster_Attack_position, speed * Time.deltaTime);
                    //當玩家走到目的地時
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Monster_Attack_position))

                    {
                        GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/普通物理攻擊");
                        // Suspend runs one second later and destroys every child of Animation,
                        // this effect included.
                        Instantiate(ejxplosion, Monster[Attack_monster].transform.position, new Quaternion(0, 90, 0, 0),Animation);
                            Invoke("Suspend", 1f);
                        // Records the acting hero as the one this monster's Hate_value points to.
                        戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                        // Zero or negative damage is shown as "防禦成功" and leaves the slider
                        // untouched, so a hit never heals the monster.
                        if (Damage > 0)
                        {
                            Monster_HP[Attack_monster].value -= Damage;
                            print("怪物受到傷害：" + Damage);
                            Monster_value[Attack_monster].text = "-" + Damage;
                        }
                        else
                        {
                            print("怪物防禦成功");
                            Monster_value[Attack_monster].text = "防禦成功";
                        }
                        // Flipping the phase to 1 makes the next frame start the walk home instead
                        // of repeating the hit.
                        Character_Att_finish = 1;

                    }
                }
                else if (Character_Att_finish == 1)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Character_Attack_position, speed * Time.deltaTime);
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Character_Attack_position))

                    {
                        // Resets the phase for the next action and hands the turn on with Stop 3.
                        Character_Att_finish = 0;
                        戰鬥按鈕設置.Stop = 3;
                        Monster_value[Attack_monster].text = "";
                        // The HP slider is clamped back to 0 only for the aimed monster, after the
                        // walk home.
                        if (Monster_HP[Attack_monster].value <= 0)
                            Monster_HP[Attack_monster].value = 0;
                    }
                }
            }
            // Double strike: both hits land on the same arrival frame. Each is checked on its own,
            // and the second result is appended on a new line of the same text.
            if (Attack_mode == 2)
            {
                float speed = 300;
                if (Character_Att_finish == 0)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Monster_Attack_position, speed * Time.deltaTime);
                    //當玩家走到目的地時
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Monster_Attack_position))
                    {

                        // The same effect prefab is spawned twice, once unrotated for the first
                        // hit and once rotated for the second; one Suspend clears both.
                        GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/普通物理攻擊");

                        Instantiate(ejxplosion, Monster[Attack_monster].transform.position, Quaternion.identity, Animation);
                        戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                        if (Damage > 0)
                        {
                            Monster_HP[Attack_monster].value -= Damage;
                            print("第一下怪物受到傷害：" + Damage);
                            Monster_value[Attack_monster].text = "-" + Damage;
                        }
                        else
                        {
                            print("第一下攻擊怪物防禦成功");
                            Monster_value[Attack_monster].text ="防禦成功";
                        }
                        Instantiate(ejxplosion, Monster[Attack_monster].transform.position, new Quaternion(0, 90, 0, 0),Animation);
                        Invoke("Suspend", 1f);
                        if (Damage_2 > 0)
                        {
                            Monster_HP[Attack_monster].value -= Damage_2;
                            print("第二下怪物受到傷害：" + Damage_2);
                            Monster_value[Attack_monster].text +=  "\n-" + Damage_2;
                        }
                        else
                        {
                            print("第二下攻擊怪物防禦成功");
                            Monster_value[Attack_monster].text += "\n防禦成功";
                        }
                        Character_Att_finish = 1;

                    }
                }
                else if (Character_Att_finish == 1)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Character_Attack_position, speed * Time.deltaTime);
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Character_Attack_position))

                    {
                        Character_Att_finish = 0;
                        戰鬥按鈕設置.Stop = 3;
                        Monster_value[Attack_monster].text = "";
                        if (Monster_HP[Attack_monster].value <= 0)
                            Monster_HP[Attack_monster].value = 0;
                    }
                }
            }
            // Sweep: the hero walks to the anchored origin (0,0) instead of a monster, and the
            // effect appears at monster 1. The hit loop then covers monster slots 0, 1 and 2.
            if (Attack_mode == 3)
            {
                float speed = 300;
                if (Character_Att_finish == 0)
                {

                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, new Vector2(0, 0), speed * Time.deltaTime);
                    //當玩家走到目的地時
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(new Vector2(0, 0)))

                    {
                        GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/橫斬");
                        Instantiate(ejxplosion, Monster[1].transform.position, ejxplosion.transform.rotation,Animation);
                        Invoke("Suspend", 1f);
                        // Each pass derives that monster's defense from its own statuses, the same
                        // way Which_monster_to_attack does. Damage thus holds the raw roll on
                        // entry and again after each pass.
                        for (int i = 0; i < 3; i++)
                        {
                            Defense_Buff = 1;
                            if (戰鬥按鈕設置.Monster_buff[i, 4] > 0)    Defense_Buff = 0.5f;
                            else if (戰鬥按鈕設置.Monster_buff[i, 1] > 0)    Defense_Buff = 1.5f;
                            else if (戰鬥按鈕設置.Monster_buff[i, 1] == 0)    Defense_Buff = 1;
                            Monster_Physical_Defense = (int)(戰鬥按鈕設置.Monster_Physical_Defense[i] * Defense_Buff);
                            // Each monster's own defense is taken off the roll here and given back
                            // after its hit, so every monster takes the roll less its own defense.
                            Damage = Damage - Monster_Physical_Defense;
                            戰鬥按鈕設置.Hate_value[i] = Executive;
                            // Monsters whose MD entry is 1 are skipped for damage and text, but
                            // their Hate_value is still set.
                            if (戰鬥按鈕設置.MD[i] != 1)
                            {
                                if (Damage > 0)
                                {
                                    Monster_HP[i].value -= Damage;
                                    print("怪物受到傷害：" + Damage);
                                    Monster_value[i].text = "-" + Damage;
                                }
                                else
                                {
                                    print("怪物防禦成功");
                                    Monster_value[i].text =  "防禦成功" ;
                                }
                            }
                            Damage += Monster_Physical_Defense;
                        }
                        Character_Att_finish = 1;
                    }
                }
                else if (Character_Att_finish == 1)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Character_Attack_position, speed * Time.deltaTime);
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Character_Attack_position))

                    {
                        Character_Att_finish = 0;
                        戰鬥按鈕設置.Stop = 3;
                        // Clears the value texts of the three swept slots; the HP clamp below
                        // still looks only at the aimed monster.
                        for (int i = 0; i < 3; i++)
                        {
                            Monster_value[i].text = "";
                        }
                        if (Monster_HP[Attack_monster].value <= 0)
                            Monster_HP[Attack_monster].value = 0;
                    }
                }
            }
            // Piercing strike: Damage carries no defense deduction, and there is no blocked-hit
            // text because a zero or negative value leaves the monster's text unchanged.
            if (Attack_mode == 4)
            {
                float speed = 300;
                if (Character_Att_finish == 0)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Monster_Attack_position, speed * Time.deltaTime);
                    //當玩家走到目的地時
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Monster_Attack_position))
                    {

                        GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/貫通斬");

                        Instantiate(ejxplosion, Monster[Attack_monster].transform.position, Quaternion.identity, Animation);
                        Invoke("Suspend", 1f);
                        戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                        if (Damage > 0)
                        {
                            Monster_HP[Attack_monster].value -= Damage;
                            print("怪物受到傷害：" + Damage);
                            Monster_value[Attack_monster].text =  "-" + Damage;
                        }
                        Character_Att_finish = 1;

                    }
                }
                else if (Character_Att_finish == 1)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Character_Attack_position, speed * Time.deltaTime);
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Character_Attack_position))

                    {
                        Character_Att_finish = 0;
                        戰鬥按鈕設置.Stop = 3;
                        Monster_value[Attack_monster].text = "";
                        if (Monster_HP[Attack_monster].value <= 0)
                            Monster_HP[Attack_monster].value = 0;
                    }
                }
            }
            // Buff skills 5, 9 and 20 play one effect on the hero and set Stop to 3 in the same
            // frame, so this block runs once.
            if (Attack_mode == 5 || Attack_mode == 9 ||Attack_mode == 20)
            {
                GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/能力提升");
                Instantiate(ejxplosion, Character_sideways[Executive].transform.position, ejxplosion.transform.rotation,Animation);
                Invoke("Suspend", 1f);
                戰鬥按鈕設置.Stop = 3;
            }

            // Walking physical hit that also adds 3 to the target's status slot 4 on damage.
            // Which_monster_to_attack reads that slot to halve the monster's defense.
            if (Attack_mode == 6)
            {
                float speed = 300;
                if (Character_Att_finish == 0)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Monster_Attack_position, speed * Time.deltaTime);
                    //當玩家走到目的地時
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Monster_Attack_position))
                    {

                        GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/石化突刺");

                        Instantiate(ejxplosion, Monster[Attack_monster].transform.position, ejxplosion.transform.rotation,Animation);
                        Invoke("Suspend", 1f);
                        戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                        if (Damage > 0)
                        {
                            Monster_HP[Attack_monster].value -= Damage;
                            print("怪物受到傷害：" + Damage);
                            Monster_value[Attack_monster].text =  "-" + Damage;

                            //怪物狀態
                            戰鬥按鈕設置.Monster_buff[Attack_monster, 4] += 3;
                            // Image slot 1 holds the icon for status slot 4; across this file
                            // image index = status index − 3.
                            戰鬥按鈕設置.Monster_Buff_Image[Attack_monster, 1].sprite = Resources.Load("BUFF素材/石化", typeof(Sprite)) as Sprite;
                        }
                        else
                        {
                            print("怪物防禦成功");
                            Monster_value[Attack_monster].text = "防禦成功";
                        }
                        Character_Att_finish = 1;
                    }
                }
                else if (Character_Att_finish == 1)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Character_Attack_position, speed * Time.deltaTime);
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Character_Attack_position))

                    {
                        Character_Att_finish = 0;
                        戰鬥按鈕設置.Stop = 3;
                        Monster_value[Attack_monster].text = "";
                        if (Monster_HP[Attack_monster].value <= 0)
                            Monster_HP[Attack_monster].value = 0;
                    }
                }
            }
            // Taunt runs in one frame: Stop is set to -2 inside, so Update does not repeat it, and
            // Wait sets Stop to 3 a second later.
            if (Attack_mode == 7)
            {
                GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/嘲諷");
                Instantiate(ejxplosion, Character_sideways[Executive].transform.position, ejxplosion.transform.rotation, Animation);
                Invoke("Suspend", 1f);
                {
                    ridicule[0] = Executive;
                    // Adds to the counter rather than setting it, so taunting again while it runs
                    // stacks the remaining uses.
                    ridicule[1] += 2;
                    ridicule_image.transform.localPosition = new Vector3(Character_sideways[ridicule[0]].transform.localPosition.x, Character_sideways[ridicule[0]].transform.localPosition.y + 50, 0);
                    // The marker is positioned from the portrait's local position plus 50 on y and
                    // then parented to the portrait, so it follows the portrait after that.
                    ridicule_image.transform.parent = Character_sideways[ridicule[0]].transform;
                    ridicule_image.gameObject.SetActive(true);
                    戰鬥按鈕設置.Stop = -2;
                    Invoke("Wait", 1);
                }
                // Points Hate_value for monster slots 0 to 5 at this hero.
                for (int i = 0; i < 6; i++) 戰鬥按鈕設置.Hate_value[i] = Executive;
            }
            // Healing skills wait here with Back_btn disabled while Stop stays 2; the IMGUI
            // window's hero button sets Stop to -2 and enables the button again.
            if (Attack_mode == 8)
            {
                Back_btn.enabled = false;
            }
            // Fire bolt. Like modes 11–13 and 16 it spawns a hit effect on the monster and a
            // circle on the caster, and finishes in one frame with Stop -2 and Wait.
            if (Attack_mode == 10)
            {
                GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/火普通攻擊");
                Instantiate(ejxplosion, Monster[Attack_monster].transform.position, Quaternion.identity, Animation);
                ejxplosion = (GameObject)Resources.Load("技能動畫/火施法陣");
                Instantiate(ejxplosion, Character_sideways[Executive].transform.position, Quaternion.identity, Animation);
                Invoke("Suspend", 1f);
                戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;

                if (Damage > 0)
                {
                    // Attribute scaling happens only on a positive hit and truncates: 7 against
                    // attribute 3 becomes (int)10.5 = 10, against attribute 1 becomes (int)3.5 =
                    // 3; other attributes leave it at 7.
                    if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 3)
                        Damage = (int)(Damage * 1.5f);
                    else if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 1)
                        Damage = (int)(Damage * 0.5f);
                    Monster_HP[Attack_monster].value -= Damage;
                    print("怪物受到傷害：" + Damage);
                    Monster_value[Attack_monster].text =  "-" + Damage;
                }
                else
                {
                    print("怪物防禦成功");
                    Monster_value[Attack_monster].text =  "防禦成功";
                }
                // Stop -2 stops Update from running this block again; Wait sets Stop to 3 and
                // clears all seven value texts one second later.
                戰鬥按鈕設置.Stop = -2;
                Invoke("Wait", 1);
            }
            // Water bolt: attribute 2 takes ×1.5 and attribute 4 takes ×0.5.
            if (Attack_mode == 11)
            {
                GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/水普通攻擊");
                Instantiate(ejxplosion, Monster[Attack_monster].transform.position, Quaternion.identity, Animation);
                ejxplosion = (GameObject)Resources.Load("技能動畫/水施法陣");
                Instantiate(ejxplosion, Character_sideways[Executive].transform.position, Quaternion.identity, Animation);
                Invoke("Suspend", 1f);
                戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                if (Damage > 0)
                {
                    if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 2)
                        Damage = (int)(Damage * 1.5f);
                    else if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 4)
                        Damage = (int)(Damage * 0.5f);
                    Monster_HP[Attack_monster].value -= Damage;
                    print("怪物受到傷害：" + Damage);
                    Monster_value[Attack_monster].text =  "-" + Damage;
                }
                else
                {
                    print("怪物防禦成功");
                    Monster_value[Attack_monster].text =  "防禦成功";
                }
                戰鬥按鈕設置.Stop = -2;
                Invoke("Wait", 1);
            }
            // Wind bolt: the reverse of water, so attribute 4 takes ×1.5 and attribute 2 takes
            // ×0.5.
            if (Attack_mode == 12)
            {
                GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/風普通攻擊");
                Instantiate(ejxplosion, Monster[Attack_monster].transform.position, Quaternion.identity, Animation);
                ejxplosion = (GameObject)Resources.Load("技能動畫/風施法陣");
                Instantiate(ejxplosion, Character_sideways[Executive].transform.position, Quaternion.identity, Animation);
                Invoke("Suspend", 1f);
                戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                if (Damage > 0)
                {
                    if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 4)
                        Damage = (int)(Damage * 1.5f);
                    else if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 2)
                        Damage = (int)(Damage * 0.5f);
                    Monster_HP[Attack_monster].value -= Damage;
                    print("怪物受到傷害：" + Damage);
                    Monster_value[Attack_monster].text = "-" + Damage;
                }
                else
                {
                    print("怪物防禦成功");
                    Monster_value[Attack_monster].text = "防禦成功";
                }
                戰鬥按鈕設置.Stop = -2;
                Invoke("Wait", 1);
            }
            // Earth bolt: attribute 1 takes ×1.5 and attribute 3 takes ×0.5, the reverse of fire.
            if (Attack_mode == 13)
            {
                GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/土普通攻擊");
                Instantiate(ejxplosion, Monster[Attack_monster].transform.position, Quaternion.identity, Animation);
                ejxplosion = (GameObject)Resources.Load("技能動畫/土施法陣");
                Instantiate(ejxplosion, Character_sideways[Executive].transform.position, Quaternion.identity, Animation);
                Invoke("Suspend", 1f);
                戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                if (Damage > 0)
                {
                    if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 1)
                        Damage = (int)(Damage * 1.5f);
                    else if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 3)
                        Damage = (int)(Damage * 0.5f);
                    Monster_HP[Attack_monster].value -= Damage;
                    print("怪物受到傷害：" + Damage);
                    Monster_value[Attack_monster].text = "-" + Damage;
                }
                else
                {
                    print("怪物防禦成功");
                    Monster_value[Attack_monster].text = "防禦成功";
                }
                戰鬥按鈕設置.Stop = -2;
                Invoke("Wait", 1);
            }

            // Group heal: one pass over all five heroes that plays the effect on each portrait and
            // refreshes each HP display, in one frame.
            if (Attack_mode == 14)
            {
                for (int i = 0; i < 5; i++)
                {
                    GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/回复");
                    Instantiate(ejxplosion, Character_sideways[i].transform.position, ejxplosion.transform.rotation,Animation);
                    Invoke("Suspend", 1f);
                    // Only living heroes gain 3 HP, but every hero is clamped to Physique×2 and
                    // redrawn.
                    if (資料存檔.Character_Dead[i] == 0)
                        資料存檔.Character_HP[i] += 3;
                    if (資料存檔.Character_HP[i] > 資料存檔.Character_Physique[i] * 2)
                        資料存檔.Character_HP[i] = 資料存檔.Character_Physique[i] * 2;
                    present_HP[i].text = 資料存檔.Character_HP[i].ToString();
                    Scrollbar_HP[i].value = 資料存檔.Character_HP[i];
                    // Stop -2 and the Wait and Suspend calls sit inside the loop, so each is
                    // scheduled five times for the same moment.
                    戰鬥按鈕設置.Stop = -2;
                    Invoke("Wait", 1);
                }
            }
            // Status-clear waits here the same way mode 8 does, until its window's hero button is
            // used.
            if (Attack_mode == 15)
            {
                Back_btn.enabled = false;
            }
            // Element-less spell: the same flow as modes 10–13 with no attribute scaling.
            if (Attack_mode == 16)
            {
                GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/無屬性普通攻擊");
                Instantiate(ejxplosion, Monster[Attack_monster].transform.position, Quaternion.identity, Animation);
                ejxplosion = (GameObject)Resources.Load("技能動畫/無屬性施法陣");
                Instantiate(ejxplosion, Character_sideways[Executive].transform.position, Quaternion.identity, Animation);
                Invoke("Suspend", 1f);
                戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                if (Damage > 0)
                {
                    Monster_HP[Attack_monster].value -= Damage;
                    print("怪物受到傷害：" + Damage);
                    Monster_value[Attack_monster].text =  "-" + Damage;
                }
                else
                {
                    print("怪物防禦成功");
                    Monster_value[Attack_monster].text =  "防禦成功";
                }
                戰鬥按鈕設置.Stop = -2;
                Invoke("Wait", 1);
            }
            // Wind arrow: uses wind's attribute table and on a hit adds 3 to status slot 3 with
            // its icon in image slot 0.
            if (Attack_mode == 17)
            {
                GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/疾風之箭");
                Instantiate(ejxplosion, Monster[Attack_monster].transform.position, Quaternion.identity, Animation);
                Invoke("Suspend", 1f);
                戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                if (Damage > 0)
                {
                    if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 4)
                        Damage = (int)(Damage * 1.5f);
                    else if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 2)
                        Damage = (int)(Damage * 0.5f);
                    Monster_HP[Attack_monster].value -= Damage;
                    print("怪物受到傷害：" + Damage);
                    Monster_value[Attack_monster].text =  "-" + Damage;

                    //怪物狀態

                    戰鬥按鈕設置.Monster_buff[Attack_monster, 3] += 3;
                    戰鬥按鈕設置.Monster_Buff_Image[Attack_monster, 0].sprite = Resources.Load("BUFF素材/虛弱", typeof(Sprite)) as Sprite;
                }
                else
                {
                    print("怪物防禦成功");
                    Monster_value[Attack_monster].text = "防禦成功";
                }
                戰鬥按鈕設置.Stop = -2;
                Invoke("Wait", 1);
            }
            // Ice arrow: uses water's attribute table and on a hit adds 3 to status slot 5, with
            // its icon in image slot 2.
            if (Attack_mode == 18)
            {
                GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/寒冰之箭");
                Instantiate(ejxplosion, Monster[Attack_monster].transform.position, Quaternion.identity, Animation);
                Invoke("Suspend", 1f);
                戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                if (Damage > 0)
                {
                    if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 2)
                        Damage = (int)(Damage * 1.5f);
                    else if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 4)
                        Damage = (int)(Damage * 0.5f);
                    Monster_HP[Attack_monster].value -= Damage;
                    print("怪物受到傷害：" + Damage);
                    Monster_value[Attack_monster].text =  "-" + Damage;

                    //怪物狀態
                    戰鬥按鈕設置.Monster_buff[Attack_monster, 5] += 3;
                    戰鬥按鈕設置.Monster_Buff_Image[Attack_monster, 2].sprite = Resources.Load("BUFF素材/潮濕", typeof(Sprite)) as Sprite;
                }
                else
                {
                    print("怪物防禦成功");
                    Monster_value[Attack_monster].text ="防禦成功";
                }
                戰鬥按鈕設置.Stop = -2;
                Invoke("Wait", 1);
            }
            // Arrow rain: one effect placed at local (140,0,0) under Animation, then a hit on
            // every monster slot that is not marked with MD 1.
            if (Attack_mode == 19)
            {
                GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/箭雨");
                GameObject ejxplosion_2;
                // Spawned at the world origin and then moved by localPosition, so the final spot
                // is relative to the Animation parent.
                ejxplosion_2 =  Instantiate(ejxplosion,new Vector3(0,0,0),Quaternion.identity,Animation);
                ejxplosion_2.transform.localPosition = new Vector3(140,0,0);
                Invoke("Suspend", 1f);
                // Hits all seven monsters, each for the roll less its own defense, as the sweep
                // does.
                for (int i = 0; i < 7; i++)
                {
                    Defense_Buff = 1;
                    if (戰鬥按鈕設置.Monster_buff[i, 4] > 0)    Defense_Buff = 0.5f;
                    else if (戰鬥按鈕設置.Monster_buff[i, 1] > 0)    Defense_Buff = 1.5f;
                    else if (戰鬥按鈕設置.Monster_buff[i, 1] == 0)    Defense_Buff = 1;
                    Monster_Physical_Defense = (int)(戰鬥按鈕設置.Monster_Physical_Defense[i] * Defense_Buff);
                    Damage = Damage - Monster_Physical_Defense;
                    戰鬥按鈕設置.Hate_value[i] = Executive;
                    if (戰鬥按鈕設置.MD[i] != 1)
                    {
                        if (Damage > 0)
                        {
                            Monster_HP[i].value -= Damage;
                            print("怪物受到傷害：" + Damage);
                            Monster_value[i].text =  "-" + Damage;
                        }
                        else
                        {
                            print("怪物防禦成功");
                            Monster_value[i].text =  "防禦成功";
                        }
                    }
                    Damage += Monster_Physical_Defense;
                    // As in the group heal, Stop -2 and Wait are repeated on each of the seven
                    // passes.
                    戰鬥按鈕設置.Stop = -2;
                    Invoke("Wait", 1);
                }
            }
            // Heavy blow: a walking hit like mode 1, with Suspend delayed to two seconds so its
            // effect stays longer.
            if (Attack_mode == 21)
            {
                float speed = 300;
                if (Character_Att_finish == 0)
                {
                    
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Monster_Attack_position, speed * Time.deltaTime);
                    //當玩家走到目的地時
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Monster_Attack_position))
                    {

                        GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/重擊");
                        Instantiate(ejxplosion, Monster[Attack_monster].transform.position, ejxplosion.transform.rotation,Animation);
                        Invoke("Suspend", 2f);
                        戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                        if (Damage > 0)
                        {
                            Monster_HP[Attack_monster].value -= Damage;
                            print("怪物受到傷害：" + Damage);
                            Monster_value[Attack_monster].text = "-" + Damage;
                        }
                        else
                        {
                            print("怪物防禦成功");
                            Monster_value[Attack_monster].text = "防禦成功";
                        }
                        Character_Att_finish = 1;

                    }
                }
                else if (Character_Att_finish == 1)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Character_Attack_position, speed * Time.deltaTime);
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Character_Attack_position))
                    {
                        Character_Att_finish = 0;
                        戰鬥按鈕設置.Stop = 3;
                        Monster_value[Attack_monster].text = "";
                        if (Monster_HP[Attack_monster].value <= 0)
                            Monster_HP[Attack_monster].value = 0;
                    }
                }
            }
            // Poison dagger: a walking hit that on damage sets status slot 6 to 5, replacing any
            // remaining count rather than adding to it.
            if (Attack_mode == 22)
            {
                float speed = 300;
                if (Character_Att_finish == 0)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Monster_Attack_position, speed * Time.deltaTime);
                    //當玩家走到目的地時
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Monster_Attack_position))
                    {

                        GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/毒匕首");
                        Instantiate(ejxplosion, Monster[Attack_monster].transform.position, ejxplosion.transform.rotation,Animation);
                        Invoke("Suspend", 1f);
                        戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                        if (Damage > 0)
                        {
                            Monster_HP[Attack_monster].value -= Damage;
                            print("怪物受到傷害：" + Damage);
                            Monster_value[Attack_monster].text = "-" + Damage;
                            //怪物狀態
                            戰鬥按鈕設置.Monster_buff[Attack_monster, 6] = 5;
                            戰鬥按鈕設置.Monster_Buff_Image[Attack_monster, 3].sprite = Resources.Load("BUFF素材/毒", typeof(Sprite)) as Sprite;
                        }
                        else
                        {
                            print("怪物防禦成功");
                            Monster_value[Attack_monster].text = "防禦成功";
                        }
                        Character_Att_finish = 1;

                    }
                }
                else if (Character_Att_finish == 1)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Character_Attack_position, speed * Time.deltaTime);
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Character_Attack_position))

                    {
                        Character_Att_finish = 0;
                        戰鬥按鈕設置.Stop = 3;
                        Monster_value[Attack_monster].text = "";
                        if (Monster_HP[Attack_monster].value <= 0)
                            Monster_HP[Attack_monster].value = 0;
                    }
                }
            }
            // Strike-and-guard: a walking hit whose defense bonus was rolled in Skill; it is shown
            // once the hero is back.
            if (Attack_mode == 23)
            {
                float speed = 300;
                if (Character_Att_finish == 0)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Monster_Attack_position, speed * Time.deltaTime);
                    //當玩家走到目的地時
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Monster_Attack_position))

                    {
                        GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/速攻回防");
                        Instantiate(ejxplosion, Monster[Attack_monster].transform.position, ejxplosion.transform.rotation,Animation);
                        Invoke("Suspend", 1f);
                        戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                        // Only logs the bonus here; the on-screen "防禦+" text is set after the walk
                        // home.
                        print("進行防禦，防禦+" + 戰鬥按鈕設置.Character_Defense[Executive]);
                        if (Damage > 0)
                        {
                            Monster_HP[Attack_monster].value -= Damage;
                            print("怪物受到傷害：" + Damage);
                            Monster_value[Attack_monster].text = "-" + Damage;
                        }
                        else
                        {
                            print("怪物防禦成功");
                            Monster_value[Attack_monster].text = "防禦成功";
                        }
                        Character_Att_finish = 1;

                    }
                }
                else if (Character_Att_finish == 1)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Character_Attack_position, speed * Time.deltaTime);
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Character_Attack_position))

                    {
                        Character_Att_finish = 0;
                        // Stop -2 keeps Update from replaying the mode; Character_value_wait half
                        // a second later clears the hero text and sets Stop to 3.
                        戰鬥按鈕設置.Stop = -2;
                        Monster_value[Attack_monster].text = "";
                        Character_value[Executive].text = "防禦+" + 戰鬥按鈕設置.Character_Defense[Executive];
                        Invoke("Character_value_wait", 0.5f);
                        if (Monster_HP[Attack_monster].value <= 0)
                            Monster_HP[Attack_monster].value = 0;
                    }
                }
            }
            // Flame sword: a walking hit with fire's attribute table that on damage adds 3 to
            // status slot 7, shown in image slot 4.
            if (Attack_mode == 24)
            {
                float speed = 300;
                if (Character_Att_finish == 0)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Monster_Attack_position, speed * Time.deltaTime);
                    //當玩家走到目的地時
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Monster_Attack_position))
                    {
                        GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/地獄火");
                        Instantiate(ejxplosion, Monster[Attack_monster].transform.position, new Quaternion(0, 90, 0, 0),Animation);
                        Invoke("Suspend", 1f);
                        戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                        if (Damage > 0)
                        {
                            if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 3)
                                Damage = (int)(Damage * 1.5f);
                            else if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 1)
                                Damage = (int)(Damage * 0.5f);
                            Monster_HP[Attack_monster].value -= Damage;
                            print("怪物受到傷害：" + Damage);
                            Monster_value[Attack_monster].text ="-" + Damage;
                            //怪物狀態
                            戰鬥按鈕設置.Monster_buff[Attack_monster, 7] += 3;
                            戰鬥按鈕設置.Monster_Buff_Image[Attack_monster, 4].sprite = Resources.Load("BUFF素材/燃燒", typeof(Sprite)) as Sprite;
                        }
                        else
                        {
                            print("怪物防禦成功");
                            Monster_value[Attack_monster].text = "防禦成功";
                        }
                        Character_Att_finish = 1;

                    }
                }
                else if (Character_Att_finish == 1)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Character_Attack_position, speed * Time.deltaTime);
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Character_Attack_position))

                    {
                        Character_Att_finish = 0;
                        // Ends like mode 23, with Character_value_wait setting Stop to 3 after
                        // half a second.
                        戰鬥按鈕設置.Stop = -2;
                        Monster_value[Attack_monster].text = "";
                        Invoke("Character_value_wait", 0.5f);
                        if (Monster_HP[Attack_monster].value <= 0)
                            Monster_HP[Attack_monster].value = 0;
                    }
                }
            }
            // Stone charge: a walking hit using earth's attribute table that adds to status slot 9
            // on damage.
            if (Attack_mode == 25)
            {
                float speed = 300;
                if (Character_Att_finish == 0)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Monster_Attack_position, speed * Time.deltaTime);
                    //當玩家走到目的地時
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Monster_Attack_position))

                    {
                        GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/堅石衝撞");
                        Instantiate(ejxplosion, Monster[Attack_monster].transform.position, new Quaternion(0, 0, 0, 0),Animation);
                        Invoke("Suspend", 1f);
                        戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                        if (Damage > 0)
                        {
                            // Uses earth's table. On a hit it adds 2 to monster status slot 9,
                            // shown in image slot 6: statuses count down before the stun is
                            // checked, so this costs the monster one turn.
                            if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 1)
                                Damage = (int)(Damage * 1.5f);
                            else if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 3)
                                Damage = (int)(Damage * 0.5f);
                            Monster_HP[Attack_monster].value -= Damage;
                            print("怪物受到傷害：" + Damage);
                            Monster_value[Attack_monster].text =  "-" + Damage;
                            //怪物狀態
                            戰鬥按鈕設置.Monster_buff[Attack_monster, 9] += 2;
                            戰鬥按鈕設置.Monster_Buff_Image[Attack_monster, 6].sprite = Resources.Load("BUFF素材/暈眩", typeof(Sprite)) as Sprite;
                        }
                        else
                        {
                            print("怪物防禦成功");
                            Monster_value[Attack_monster].text = "防禦成功";
                        }
                        Character_Att_finish = 1;

                    }
                }
                else if (Character_Att_finish == 1)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Character_Attack_position, speed * Time.deltaTime);
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Character_Attack_position))

                    {
                        Character_Att_finish = 0;
                        戰鬥按鈕設置.Stop = -2;
                        Monster_value[Attack_monster].text = "";
                        Invoke("Character_value_wait", 0.5f);
                        if (Monster_HP[Attack_monster].value <= 0)
                            Monster_HP[Attack_monster].value = 0;
                    }
                }
            }
            // Starlight: the same all-monster loop as arrow rain, using the Power + Magic roll
            // rolled in Skill.
            if (Attack_mode == 26)
            {
                GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/繁星之力");
                GameObject ejxplosion_2;
                ejxplosion_2 = Instantiate(ejxplosion, new Vector3(0, 0, 0), Quaternion.identity, Animation);
                ejxplosion_2.transform.localPosition = new Vector3(140, 0, 0);
                Invoke("Suspend", 1f);
                // Hits all seven monsters, each for the roll less its own defense, as the sweep does.
                for (int i = 0; i < 7; i++)
                {
                    Defense_Buff = 1;
                    if (戰鬥按鈕設置.Monster_buff[i, 4] > 0)    Defense_Buff = 0.5f;
                    else if (戰鬥按鈕設置.Monster_buff[i, 1] > 0)    Defense_Buff = 1.5f;
                    else if (戰鬥按鈕設置.Monster_buff[i, 1] == 0)    Defense_Buff = 1;
                    Monster_Physical_Defense = (int)(戰鬥按鈕設置.Monster_Physical_Defense[i] * Defense_Buff);
                    // Only physical defense is taken off here, even though the roll includes
                    // Magic.
                    Damage =  Damage - Monster_Physical_Defense;
                    戰鬥按鈕設置.Hate_value[i] = Executive;
                    if (戰鬥按鈕設置.MD[i] != 1)
                    {
                        if (Damage > 0)
                        {
                            Monster_HP[i].value -= Damage;
                            print("怪物受到傷害：" + Damage);
                            Monster_value[i].text = "-" + Damage;
                        }
                        else
                        {
                            print("怪物防禦成功");
                            Monster_value[i].text =  "防禦成功";
                        }
                    }
                    Damage += Monster_Physical_Defense;
                    戰鬥按鈕設置.Stop = -2;
                    Invoke("Wait", 1);
                }
            }
            // Enchanted staff: a walking hit built from two 1–6 rolls plus Power and Magic less
            // physical defense, for 2 to 12 before the stats.
            if (Attack_mode == 27)
            {
                float speed = 300;
                if (Character_Att_finish == 0)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Monster_Attack_position, speed * Time.deltaTime);
                    //當玩家走到目的地時
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Monster_Attack_position))
                    {
                        GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/附魔杖擊");
                        Instantiate(ejxplosion, Monster[Attack_monster].transform.position, ejxplosion.transform.rotation,Animation);
                        Invoke("Suspend", 1f);
                        戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                        if (Damage > 0)
                        {
                            Monster_HP[Attack_monster].value -= Damage;
                            print("怪物受到傷害：" + Damage);
                            Monster_value[Attack_monster].text = "-" + Damage;
                        }
                        else
                        {
                            print("怪物防禦成功");
                            Monster_value[Attack_monster].text = "防禦成功";
                        }
                        Character_Att_finish = 1;
                    }
                }
                else if (Character_Att_finish == 1)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Character_Attack_position, speed * Time.deltaTime);
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Character_Attack_position))

                    {
                        Character_Att_finish = 0;
                        戰鬥按鈕設置.Stop = 3;
                        Monster_value[Attack_monster].text = "";
                        if (Monster_HP[Attack_monster].value <= 0)
                            Monster_HP[Attack_monster].value = 0;
                    }
                }
            }
            // Critical strike: resolves in one frame at the target, with Suspend delayed two
            // seconds for a longer effect.
            if (Attack_mode == 28)
            {
                GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/會心一擊");
                Instantiate(ejxplosion, Monster[Attack_monster].transform.position, Quaternion.identity, Animation);
                Invoke("Suspend", 2f);
                戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                if (Damage > 0)
                {
                    Monster_HP[Attack_monster].value -= Damage;
                    print("怪物受到傷害：" + Damage);
                    Monster_value[Attack_monster].text = "-" + Damage;
                }
                else
                {
                    print("怪物防禦成功");
                    Monster_value[Attack_monster].text = "防禦成功";
                }
                戰鬥按鈕設置.Stop = -2;
                Invoke("Wait", 1);
            }
            // Sky-splitting slash: a walking hit with wind's attribute table that adds 3 to status
            // slot 3 on damage, the same status as the wind arrow.
            if (Attack_mode == 29)
            {
                float speed = 300;
                if (Character_Att_finish == 0)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Monster_Attack_position, speed * Time.deltaTime);
                    //當玩家走到目的地時
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Monster_Attack_position))
                    {

                        GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/破空刃");
                        Instantiate(ejxplosion, Monster[Attack_monster].transform.position, new Quaternion(0, 0, 0, 0),Animation);
                        Invoke("Suspend", 1f);
                        戰鬥按鈕設置.Hate_value[Attack_monster] = Executive;
                        if (Damage > 0)
                        {
                            if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 4)
                                Damage = (int)(Damage * 1.5f);
                            else if (戰鬥按鈕設置.Monster_Attributes[Attack_monster] == 2)
                                Damage = (int)(Damage * 0.5f);
                            Monster_HP[Attack_monster].value -= Damage;
                            print("怪物受到傷害：" + Damage);
                            Monster_value[Attack_monster].text =  "-" + Damage;
                            //怪物狀態
                            戰鬥按鈕設置.Monster_buff[Attack_monster, 3] += 3;
                            戰鬥按鈕設置.Monster_Buff_Image[Attack_monster, 0].sprite = Resources.Load("BUFF素材/虛弱", typeof(Sprite)) as Sprite;
                        }
                        else
                        {
                            print("怪物防禦成功");
                            Monster_value[Attack_monster].text =  "防禦成功";
                        }
                        Character_Att_finish = 1;

                    }
                }
                else if (Character_Att_finish == 1)
                {
                    Character_sideways[Executive].rectTransform.anchoredPosition = Vector2.MoveTowards(Character_sideways[Executive].rectTransform.anchoredPosition, Character_Attack_position, speed * Time.deltaTime);
                    if (Character_sideways[Executive].rectTransform.anchoredPosition.Equals(Character_Attack_position))

                    {
                        Character_Att_finish = 0;
                        戰鬥按鈕設置.Stop = -2;
                        Monster_value[Attack_monster].text = "";
                        Invoke("Character_value_wait", 0.5f);
                        if (Monster_HP[Attack_monster].value <= 0)
                            Monster_HP[Attack_monster].value = 0;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Finishes the one-frame and window actions: sets Stop to 3 and clears every monster's value
    /// text. Duplicate scheduled calls only repeat the same writes.
    /// </summary>
    void Wait()
    {
        戰鬥按鈕設置.Stop = 3;
        for (int i = 0; i < 7; i++)
        {
            Monster_value[i].text = "";
        }
    }
    /// <summary>
    /// Destroys every spawned effect under Animation. It counts down from the last child, and each
    /// caller schedules it one or two seconds after spawning.
    /// </summary>
    void Suspend()
    {
        for (int i = Animation.childCount - 1; i >= 0; i--)
        {
            Destroy(Animation.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Fades the IMGUI window in by raising alpha by the frame time on each call and applying it to
    /// GUI.color. OnGUI can run more than once per frame, so the fade may finish in under a second.
    /// </summary>
    private void GUIAlphaColor_0_To_1()
    {
        if (alpha < 1.0f)
        {
            alpha += Time.deltaTime;
            GUI.color = new Color(1f, 1f, 1f, alpha);
        }
    }
    /// <summary>
    /// Centres the window on the screen with integer division: a 1920×1080 screen with a 400×150
    /// window gives (760, 465).
    /// </summary>
    void Awake()
    {
        // 建立視窗Rect

        windowRect = new Rect((Screen.width - windowWidth) / 2, (Screen.height - windowHight) / 2, windowWidth, windowHight);
    }

    /// <summary>
    /// Revert_blood(恢復血量) 使用方式 : 綁按鈕
    /// </summary> 
    public void Revert_blood()
    {
        // Opening the heal window: OnGUI draws it while windowSwitch is 1, and alpha 0 restarts
        // the fade-in.
        windowSwitch = 1;
        alpha = 0;
    }
    /// <summary>
    /// Opens the status-clear window the same way, with windowSwitch 2.
    /// </summary>
    public void Abnormal_state_release()
    {
        windowSwitch = 2;
        alpha = 0;
    }

    /// <summary>
    /// Draws at most one pick window per GUI pass, chosen by windowSwitch; both use window ID 0 and
    /// share windowRect.
    /// </summary>
    void OnGUI()
    {
        // 開關開啟時
        if (windowSwitch == 1)
        {
            GUIAlphaColor_0_To_1();
            // Assigning the result back keeps the position GUI.DragWindow produced, so the window
            // stays where the player dragged it.
            windowRect = GUI.Window(0, windowRect, Revert_blood_windows, "技能施法中");
        }
        if (windowSwitch == 2)
        {
            GUIAlphaColor_0_To_1();
            windowRect = GUI.Window(0, windowRect, Abnormal_state_release_windows, "技能施法中");
        }
    }

    /// <summary>
    /// Window body for the single-target heal: five hero buttons labelled by class code; picking a
    /// living hero heals them by 5 and ends the turn.
    /// </summary>
    private void Revert_blood_windows(int windowID)
    {
        // The style is rebuilt on every GUI pass before the label is drawn.
        myStyle = new GUIStyle();
        myStyle.fontSize = 25;
        myStyle.normal.textColor = Color.white;
        GUI.Label(new Rect(80, 30, 300, 30), "選擇一名角色回复 5HP", myStyle);
        for (int i = 0; i < 5; i++)
        {
            string character_name = "";
            // Class codes 0 to 5 give the button label; any other code leaves the label empty but
            // the button still works.
            switch (資料存檔.Character[i])
            {
                case 0: character_name = "戰士"; break;
                case 1: character_name = "騎士"; break;
                case 2: character_name = "法師"; break;
                case 3: character_name = "牧師"; break;
                case 4: character_name = "弓手"; break;
                case 5: character_name = "盜賊"; break;
            }
            // A click on a dead hero's button passes the GUI.Button test but fails the
            // Character_Dead check, so nothing happens and the window stays open.
            if (GUI.Button(new Rect(20+i*75, 70, 60, 30),  character_name)&& 資料存檔.Character_Dead[i] == 0)
            {
                GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/無屬性施法陣");
                Instantiate(ejxplosion, Character_sideways[Executive].transform.position, ejxplosion.transform.rotation,Animation);
                Instantiate((GameObject)Resources.Load("技能動畫/回复"), Character_sideways[i].transform.position, ejxplosion.transform.rotation,Animation);
                Invoke("Suspend", 1f);
                // +5 then clamp: a hero at 9 HP with Physique 6 goes to 14, which is capped at 12.
                資料存檔.Character_HP[i] += 5;
                if (資料存檔.Character_HP[i] > 資料存檔.Character_Physique[i] * 2)
                    資料存檔.Character_HP[i] = 資料存檔.Character_Physique[i] * 2;
                present_HP[i].text = 資料存檔.Character_HP[i].ToString();
                Scrollbar_HP[i].value = 資料存檔.Character_HP[i];
                // Closing the window, setting Stop to -2 and scheduling Wait ends the turn;
                // Back_btn is enabled again because modes 8 and 15 disabled it.
                windowSwitch = 0;
                戰鬥按鈕設置.Stop = -2;
                Invoke("Wait", 1);
                Back_btn.enabled = true;
            }
        }
        // Lets the whole window area act as a drag handle.
        GUI.DragWindow();
    }
    /// <summary>
    /// Window body for status clearing: the same hero buttons as the heal window, but a pick resets
    /// the chosen hero's status slots 3 to 9 instead of healing.
    /// </summary>
    private void Abnormal_state_release_windows(int windowID)
    {
        myStyle = new GUIStyle();
        myStyle.fontSize = 25;
        myStyle.normal.textColor = Color.white;
        GUI.Label(new Rect(30, 30, 300, 30), "選擇一名角色進行異常狀態解除", myStyle);
        for (int i = 0; i < 5; i++)
        {
            string character_name = "";
            switch (資料存檔.Character[i])
            {
                case 0: character_name = "戰士"; break;
                case 1: character_name = "騎士"; break;
                case 2: character_name = "法師"; break;
                case 3: character_name = "牧師"; break;
                case 4: character_name = "弓手"; break;
                case 5: character_name = "盜賊"; break;
            }
            if (GUI.Button(new Rect(20+i*75, 70, 60, 30),  character_name) && 資料存檔.Character_Dead[i] == 0)
            {
                GameObject ejxplosion = (GameObject)Resources.Load("技能動畫/無屬性施法陣");
                Instantiate(ejxplosion, Character_sideways[Executive].transform.position, ejxplosion.transform.rotation,Animation);
                Instantiate((GameObject)Resources.Load("技能動畫/異常狀態解除"), Character_sideways[i].transform.position, ejxplosion.transform.rotation,Animation);

                Invoke("Suspend", 1f);
                // Clears the chosen hero's entries 3 to 9 and swaps in the transparent icon in slot
                // j - 3, the rule used when a status runs out.
                for (int j = 3; j < 10; j++)
                {
                    // Only non-zero slots are touched, so icons of slots already at 0 are left as
                    // they are.
                    if (資料存檔.Character_buff[i, j] != 0)
                    {
                        資料存檔.Character_buff[i, j] = 0;
                        戰鬥按鈕設置.Character_Buff_Image[i, j - 3].sprite = Resources.Load("BUFF素材/透明", typeof(Sprite)) as Sprite;
                    }
                }
                // Ends the turn exactly as the heal window does.
                windowSwitch = 0;
                戰鬥按鈕設置.Stop = -2;
                Invoke("Wait", 1);
                Back_btn.enabled = true;
            }
        }

        GUI.DragWindow();
    }
}
