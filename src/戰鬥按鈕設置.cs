/*
 * Runs one turn-based battle on a vertical timeline. Each frame, Update raises the turn marker of
 * every living party member and monster, and the first to reach y = 200 acts. Start reads party
 * values and status counters from 資料存檔, then fills the monster slots. The room at the party's map
 * position selects random minions from 怪物.Monsters or a boss from 怪物.BOSS, and the final boss is
 * used once both exploration counts reach 12. A member at the top sets Stop to 1 and waits for the
 * player. A monster at the top rolls its action in Monster_attack or BOSS_Skill, which hands over
 * to the Stop -1 melee animation or to a Stop -2 pause that Wait ends. Update also detects deaths,
 * wins and a party wipe, and back_map applies recovery and experience before returning to the map.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Battle screen controller. The static Stop field drives the battle. At 0 the turn bars advance.
/// At 1 the player picks an action. At 3 the player's turn is closing. At -1 a monster runs its
/// melee animation. At -2 the screen waits after an effect. At -3 a help dialog is open. At 4 the
/// battle is won or the whole party is dead.
/// </summary>
public class 戰鬥按鈕設置 : MonoBehaviour
{
    /// <summary>
    /// Static, so every script reading it sees the same phase; Start resets it to 0 when a battle
    /// begins.
    /// </summary>
    public static int Stop = 0;
    public Button Paper;
    public GameObject Paper_Windows;
    public Text Win;
    public Image Background;
    /// <summary>
    /// Start picks one of these two entries at random for the backdrop.
    /// </summary>
    public Sprite[] Background_sprite = new Sprite[2];
    /// <summary>
    /// Turn-marker sprites: monster slot x gets entry x, and the boss slot gets entry 6.
    /// </summary>
    public Sprite[] Monster_seq = new Sprite[7];

    /// <summary>
    /// 7 for a minion room and 4 for a boss room. It stays 0 for the final boss, which Update
    /// recognises through Paper_BOSS and Floor_BOSS instead.
    /// </summary>
    int ROOM;
    /// <summary>
    /// Counts of entries 1..12 of 資料存檔.Paper and 資料存檔.Floor_explore that equal 1. Both at 12 select
    /// the final boss.
    /// </summary>
    int Paper_BOSS;
    int Floor_BOSS;

    public Button Skill_description_btn, Skill_X, change_page;
    public Image Skill_description_image;
    public Text Skill_description_text;

    /// <summary>
    /// All monster arrays share one layout: slots 0..5 hold minions and slot 6 holds the boss.
    /// </summary>
    public Image[] Monster = new Image[7];
    public Text[] Monster_value = new Text[7];
    public Image[] Monster_sequence = new Image[7];
    public Slider[] Monster_HP = new Slider[7];
    int[] Monster_Physical_Atk = new int[7];
    int[] Monster_Mgic_Atk = new int[7];
    int[] Monster_Speed = new int[7];
    int[] Monster_Number = new int[7];
    public Text[] Character_value = new Text[5];

    /// <summary>
    /// Identity index tables handed to Sequence_position and Monster_position, which return the
    /// acting index through their out parameter.
    /// </summary>
    int[] number = { 0, 1, 2, 3, 4 };
    int[] Monster_number = { 0, 1, 2, 3, 4, 5, 6 };
    public Text[] Character_number_Text = new Text[5];

    public Text[] present_HP = new Text[5];
    public Text[] present_MP = new Text[5];
    public Text[] HP = new Text[5];
    public Text[] MP = new Text[5];
    public Slider[] Scrollbar_HP = new Slider[5];
    public Slider[] Scrollbar_MP = new Slider[5];

    public Text[] Skill_Button_Text = new Text[5];
    public Text[] Skill_MP = new Text[5];
    public Button[] Skill_Button = new Button[5];
    public Button Att, def;
    public Button Back_Map;
    public Transform Animation;
    /// <summary>
    /// Each field's child Images become that slot's seven status icons in Start.
    /// </summary>
    public Transform[] Monster_Buff_Field = new Transform[7];
    public Transform[] Character_Buff_Field = new Transform[5];
    /// <summary>
    /// Set to 1 on the first frame a member's HP is 0 and not cleared during the battle. Targeting
    /// and the ridicule check read it.
    /// </summary>
    int[] D = new int[5];
    /// <summary>
    /// Element per monster slot, 0 to 4. It selects the cast and hit effects of a magic attack.
    /// </summary>
    public static int[] Monster_Attributes = new int[7];

    public Image[] Character_sideways = new Image[5];
    public Image[] Character_Avatar = new Image[5];
    public Image[] Character_sequence = new Image[5];
    /// <summary>
    /// Stop value saved by Paper_btn and restored by Paper_btn_X.
    /// </summary>
    int Number_Suspend;
    public Image Aim_picture;

    int Random_monster;
    /// <summary>
    /// 1 while a boss skill is resolved through the melee path, so that Update adds the skill's hit
    /// effect and extra status. Reset to 0 when that action ends.
    /// </summary>
    int BOSS_Skill_Execute;
    /// <summary>
    /// Slot of the monster whose action is running, written through Monster_position's out
    /// parameter.
    /// </summary>
    int Executive_Monster;
    public Sprite warrior_Avatar, knight_Avatar, mage_Avatar, Priest_Avatar, archer_Avatar, robber_Avatar,
    warrior_sideways, knight_sideways, mage_sideways, Priest_sideways, archer_sideways, robber_sideways;
    public static int[] Monster_Physical_Defense = new int[7];
    public static int[] Monster_Mgic_Defense = new int[7];
    /// <summary>
    /// Damage rolled for the current monster action. Zero or less leaves HP unchanged and shows the
    /// defence text.
    /// </summary>
    int Damage;
    /// <summary>
    /// Party index hit by the current single-target action.
    /// </summary>
    int Attacked_character;
    /// <summary>
    /// Party index each monster targets. 7 means no target has been chosen yet, as Start sets it.
    /// </summary>
    public static int[] Hate_value = new int[7];
    /// <summary>
    /// 1 for the melee approach with physical damage, 2 for an instant magic hit. Monster_attack
    /// chooses it, and some boss skills force 1.
    /// </summary>
    int Attack_mode;
    /// <summary>
    /// 0 while the monster moves toward its target, 1 while it walks back.
    /// </summary>
    int Monster_Att_finish;
    /// <summary>
    /// Return point of the melee animation, in anchored UI coordinates.
    /// </summary>
    Vector2 Monster_Attack_position;
    /// <summary>
    /// Stop point of the melee animation: the target's side image, shifted 20 units to the right.
    /// </summary>
    Vector2 Character_Attack_position;
    /// <summary>
    /// Number of minions drawn in Start, 1 to 6. back_map scales experience by it.
    /// </summary>
    public static int monster_quantity = 0;
    float firstSpeed;
    /// <summary>
    /// Ten status counters per monster slot. Each one drops by one every time that monster acts,
    /// and Start zeroes them all.
    /// </summary>
    public static int[,] Monster_buff = new int[7, 10];
    /// <summary>
    /// Seven icon slots per monster. Counters 0/3, 1/4 and 2/5 share slots 0, 1 and 2, and counters
    /// 6..9 use slots 3..6.
    /// </summary>
    public static Image[,] Monster_Buff_Image = new Image[7, 7];
    /// <summary>
    /// Extra defence per member, subtracted from every monster hit. It is reset to 0 when that
    /// member's turn begins.
    /// </summary>
    public static int[] Character_Defense = new int[5];
    public static Image[,] Character_Buff_Image = new Image[5, 7];
    /// <summary>
    /// Party index whose turn is active. The Stop 3 branch of Update uses it to close that turn.
    /// </summary>
    public static int Executive_role = 0;
    /// <summary>
    /// Per monster slot, 1 when the monster is dead or the slot is unused. The win checks need
    /// slots 0..5, or slot 6, all at 1.
    /// </summary>
    public static int[] MD = new int[7];

    /// <summary>
    /// Opens the paper window over the battle. It saves Stop, then sets -3, which matches no branch
    /// in Update, so bars and animations freeze. Buttons are turned off through enabled rather than
    /// interactable, so the MP-based interactable state set by Skill_Name is still there when the
    /// window closes.
    /// </summary>
    public void Paper_btn()
    {
        Number_Suspend = Stop;
        Stop = -3;
        // Moves the window to the end of its sibling list so it draws above the rest of the battle
        // UI.
        Paper_Windows.transform.SetAsLastSibling();
        Paper_Windows.gameObject.SetActive(true);
        Att.enabled = false;
        def.enabled = false;
        for (int i = 0; i < 5; i++)
        {
            Skill_Button[i].enabled = false;
        }
    }
    /// <summary>
    /// Reverses Paper_btn by restoring the saved Stop and re-enabling the buttons. Whether a skill
    /// button can be pressed still depends on its interactable flag.
    /// </summary>
    public void Paper_btn_X()
    {
        Paper_Windows.gameObject.SetActive(false);
        Stop = Number_Suspend;
        Att.enabled = true;
        def.enabled = true;
        for (int i = 0; i < 5; i++)
        {
            Skill_Button[i].enabled = true;
        }
    }
    /// <summary>
    /// Builds the battle. It restores status icons from the saved counters, clears every slot,
    /// loads the party's portraits and bars, and fills monster slots for the room type. Stop is
    /// left at 0, so the bars start moving on the first Update.
    /// </summary>
    void Start()
    {
        // Integer Range excludes its upper bound, so this is 0 or 1.
        int Random_background = UnityEngine.Random.Range(0, 2);
        Background.sprite = Background_sprite[Random_background];
        Win.gameObject.SetActive(false);
        Skill_description_image.gameObject.SetActive(false);
        Paper_Windows.gameObject.SetActive(false);
        //設置角色BUFF圖示
        for (int BUFF_x = 0; BUFF_x < 7; BUFF_x++)
        {
            for (int BUFF_y = 0; BUFF_y < 7; BUFF_y++)
            {
                // The field's child Images, in hierarchy order, become icon slots 0..6, and every
                // slot starts with the 透明 sprite.
                Monster_Buff_Image[BUFF_x, BUFF_y] = Monster_Buff_Field[BUFF_x].GetComponentsInChildren<Image>()[BUFF_y];
                Monster_Buff_Image[BUFF_x, BUFF_y].sprite = Resources.Load("BUFF素材/透明", typeof(Sprite)) as Sprite;
                // The party has only five rows, so the character grid is filled in the same pass
                // for rows 0..4.
                if (BUFF_x < 5)
                {
                    Character_Buff_Image[BUFF_x, BUFF_y] = Character_Buff_Field[BUFF_x].GetComponentsInChildren<Image>()[BUFF_y];
                    Character_Buff_Image[BUFF_x, BUFF_y].sprite = Resources.Load("BUFF素材/透明", typeof(Sprite)) as Sprite;
                }
            }
            // Counters 0/3, 1/4 and 2/5 are opposing pairs that share one icon slot. The larger
            // side wins: its icon is shown and the other counter is zeroed. Equal counters leave
            // the slot blank. Example: [x,0] = 2 and [x,3] = 1 show 火神加護 and set [x,3] to 0.
            if (BUFF_x < 5)
            {
                //防禦
                if (資料存檔.Character_buff[BUFF_x, 0] > 資料存檔.Character_buff[BUFF_x, 3])
                {
                    Character_Buff_Image[BUFF_x, 0].sprite = Resources.Load("BUFF素材/火神加護", typeof(Sprite)) as Sprite;
                    資料存檔.Character_buff[BUFF_x, 3] = 0;
                }
                else if (資料存檔.Character_buff[BUFF_x, 0] < 資料存檔.Character_buff[BUFF_x, 3])
                {
                    Character_Buff_Image[BUFF_x, 0].sprite = Resources.Load("BUFF素材/虛弱", typeof(Sprite)) as Sprite;
                    資料存檔.Character_buff[BUFF_x, 0] = 0;
                }

                if (資料存檔.Character_buff[BUFF_x, 1] > 資料存檔.Character_buff[BUFF_x, 4])
                {
                    Character_Buff_Image[BUFF_x, 1].sprite = Resources.Load("BUFF素材/大地庇護", typeof(Sprite)) as Sprite;
                    資料存檔.Character_buff[BUFF_x, 4] = 0;
                }
                else if (資料存檔.Character_buff[BUFF_x, 1] < 資料存檔.Character_buff[BUFF_x, 4])
                {
                    Character_Buff_Image[BUFF_x, 1].sprite = Resources.Load("BUFF素材/石化", typeof(Sprite)) as Sprite;
                    資料存檔.Character_buff[BUFF_x, 1] = 0;
                }

                if (資料存檔.Character_buff[BUFF_x, 2] > 資料存檔.Character_buff[BUFF_x, 5])
                {
                    Character_Buff_Image[BUFF_x, 2].sprite = Resources.Load("BUFF素材/風之祝福", typeof(Sprite)) as Sprite;
                    資料存檔.Character_buff[BUFF_x, 5] = 0;
                }
                else if (資料存檔.Character_buff[BUFF_x, 2] < 資料存檔.Character_buff[BUFF_x, 5])
                {
                    Character_Buff_Image[BUFF_x, 2].sprite = Resources.Load("BUFF素材/潮濕", typeof(Sprite)) as Sprite;
                    資料存檔.Character_buff[BUFF_x, 2] = 0;
                }
            }
            // Clears every monster counter. For party rows it shows the icon of each nonzero
            // counter 6..9 in slots 3..6.
            for (int No = 0; No < 10; No++)
            {
                Monster_buff[BUFF_x, No] = 0;
                if (BUFF_x < 5)
                {
                    if (資料存檔.Character_buff[BUFF_x, No] != 0)
                    {
                        if (No == 6)
                        {
                            Character_Buff_Image[BUFF_x, 3].sprite = Resources.Load("BUFF素材/毒", typeof(Sprite)) as Sprite;
                        }
                        if (No == 7)
                        {
                            Character_Buff_Image[BUFF_x, 4].sprite = Resources.Load("BUFF素材/燃燒", typeof(Sprite)) as Sprite;
                        }
                        if (No == 8)
                        {
                            Character_Buff_Image[BUFF_x, 5].sprite = Resources.Load("BUFF素材/技能封印", typeof(Sprite)) as Sprite;
                        }
                        if (No == 9)
                        {
                            Character_Buff_Image[BUFF_x, 6].sprite = Resources.Load("BUFF素材/暈眩", typeof(Sprite)) as Sprite;
                        }
                    }
                }
            }
        }
        // The bars start moving on the next Update.
        Stop = 0;
        // The map button stays disabled until a win enables it.
        Back_Map.interactable = false;
        // Label style used by QuitWindow.
        myStyle = new GUIStyle();
        myStyle.fontSize = 25;
        myStyle.normal.textColor = Color.white;
        // Resets all seven slots so nothing carries over from the scene. Zeroing MD here also
        // covers the final boss branch, which does not set MD itself.
        for (int x = 0; x <= 6; x++)
        {
            MD[x] = 0;
            Monster[x].gameObject.SetActive(true);
            Monster_sequence[x].gameObject.SetActive(true);
            Monster_sequence[x].sprite = null;
            Monster[x].sprite = null;
            Monster_HP[x].maxValue = 0;
            Monster_HP[x].value = 0;
            Monster_Physical_Atk[x] = 0;
            Monster_Mgic_Atk[x] = 0;
            Monster_Physical_Defense[x] = 0;
            Monster_Mgic_Defense[x] = 0;
            Monster_Speed[x] = 0;
            Monster_Attributes[x] = 0;
            Monster_value[x].text = "";
        }
        // Loads each member's portraits and bars, then places the turn marker by speed. Dead
        // members start at the bottom.
        for (int x = 0; x < 5; x++)
        {
            Character_value[x].text = "";
            Character(資料存檔.Character[x], Character_sideways[x], Character_number_Text[x], 資料存檔.Character_Physique[x],
            資料存檔.Character_Knowledge[x], HP[x], MP[x], 資料存檔.Character_HP[x], 資料存檔.Character_MP[x],
            present_HP[x], present_MP[x], Character_sequence[x], Character_Avatar[x], Scrollbar_HP[x], Scrollbar_MP[x]);
            Character_sequence[x].rectTransform.anchoredPosition = new Vector2(-10, 0);
            First_position(x, 資料存檔.Character_Speed[x], Character_sequence[x], 資料存檔.Character_Dead[x]);
        }
        // Skill buttons start disabled. Skill_Name enables them when a member's turn begins.
        for (int x = 0; x < 5; x++)
        {
            Skill_Button_Text[x].text = "X";
            Skill_MP[x].text = "";
            Skill_Button[x].interactable = false;
        }
        // Entries 1..12 are counted, and entry 0 is not read.
        for (int i = 1; i < 13; i++)
        {
            if (資料存檔.Paper[i] == 1)
            {
                Paper_BOSS += 1;
            }
            if (資料存檔.Floor_explore[i] == 1)
            {
                Floor_BOSS += 1;
            }
        }
        // With fewer than 12 explored floors, the room comes from the map cell at the party's
        // position: 7 for minions, 4 for a boss. With both counts at 12, the final boss is loaded.
        if (Floor_BOSS != 12)
        {
            if (資料存檔.Map_size[方向鍵.role_x, 方向鍵.role_y] == 7)
            {
                ROOM = 7;
                // Minion rooms never use the boss slot.
                Monster[6].gameObject.SetActive(false);
                Monster_sequence[6].gameObject.SetActive(false);
                Monster_HP[6].gameObject.SetActive(false);
                // Integer Range excludes the top, so there are 1 to 6 minions.
                monster_quantity = UnityEngine.Random.Range(1, 7);
                for (int x = 0; x < monster_quantity; x++)
                {
                    MD[x] = 0;
                    // Picks one of templates 0..74 for each slot, so the same template can appear
                    // more than once.
                    Random_monster = UnityEngine.Random.Range(0, 75);
                    Monster_Number[x] = 怪物.Monsters[Random_monster].Number;
                    Monster[x].sprite = 怪物.Monsters[Random_monster].Image;
                    Monster_HP[x].maxValue = 怪物.Monsters[Random_monster].Hp;
                    Monster_HP[x].value = 怪物.Monsters[Random_monster].Hp;
                    Monster_Physical_Atk[x] = 怪物.Monsters[Random_monster].Physical_Atk;
                    Monster_Mgic_Atk[x] = 怪物.Monsters[Random_monster].Mgic_Atk;
                    Monster_Physical_Defense[x] = 怪物.Monsters[Random_monster].Physical_Defense;
                    Monster_Mgic_Defense[x] = 怪物.Monsters[Random_monster].Mgic_Defense;
                    Monster_Speed[x] = 怪物.Monsters[Random_monster].Speed;
                    Monster_Attributes[x] = 怪物.Monsters[Random_monster].Attributes;
                    Monster_sequence[x].sprite = Monster_seq[x];
                    // The starting height is speed × 20. A speed 5 monster starts at y = 100 and
                    // has 100 units left before it acts.
                    Monster_sequence[x].rectTransform.anchoredPosition = new Vector2(10, Monster_Speed[x] * 20);
                    // 7 means no target yet, so Monster_attack picks one the first time this
                    // monster attacks.
                    Hate_value[x] = 7;
                }
                // Unused slots count as dead so the win check over slots 0..5 can pass. Example:
                // with 4 minions, slots 5 and 4 are hidden and marked 1.
                for (int x = 5; x >= monster_quantity; x--)
                {
                    Monster[x].gameObject.SetActive(false);
                    Monster_sequence[x].gameObject.SetActive(false);
                    MD[x] = 1;
                }
                Aim_picture.rectTransform.anchoredPosition = new Vector2(20, 25);
                print("小怪");
            }
            else if (資料存檔.Map_size[方向鍵.role_x, 方向鍵.role_y] == 4)
            {
                // Boss room: slots 0..5 are hidden and only slot 6 fights.
                ROOM = 4;
                資料存檔.BGM_Scene = 2;
                for (int x = 0; x <= 5; x++)
                {
                    Monster[x].gameObject.SetActive(false);
                    Monster_sequence[x].gameObject.SetActive(false);
                }
                MD[6] = 0;
                // The boss table is indexed by floor minus one, so floor 1 reads entry 0.
                Monster_Number[6] = 怪物.BOSS[資料存檔.Floor - 1].Number;
                Monster[6].sprite = 怪物.BOSS[資料存檔.Floor - 1].Image;
                Monster_HP[6].maxValue = 怪物.BOSS[資料存檔.Floor - 1].Hp;
                Monster_HP[6].value = 怪物.BOSS[資料存檔.Floor - 1].Hp;
                Monster_Physical_Atk[6] = 怪物.BOSS[資料存檔.Floor - 1].Physical_Atk;
                Monster_Mgic_Atk[6] = 怪物.BOSS[資料存檔.Floor - 1].Mgic_Atk;
                Monster_Physical_Defense[6] = 怪物.BOSS[資料存檔.Floor - 1].Physical_Defense;
                Monster_Mgic_Defense[6] = 怪物.BOSS[資料存檔.Floor - 1].Mgic_Defense;
                Monster_Speed[6] = 怪物.BOSS[資料存檔.Floor - 1].Speed;
                Monster_Attributes[6] = 怪物.BOSS[資料存檔.Floor - 1].Attributes;
                Monster_sequence[6].sprite = Monster_seq[6];
                // Same starting rule as minions: speed × 20.
                Monster_sequence[6].rectTransform.anchoredPosition = new Vector2(10, Monster_Speed[6] * 20);
                Hate_value[6] = 7;
                Monster_value[6].text = "";
                Aim_picture.rectTransform.anchoredPosition = new Vector2(160, -90);
                print("BOSS");
            }
        }
        else if (Paper_BOSS == 12 && Floor_BOSS == 12)
        {
            資料存檔.BGM_Scene = 2;
            for (int x = 0; x <= 5; x++)
            {
                Monster[x].gameObject.SetActive(false);
                Monster_sequence[x].gameObject.SetActive(false);
            }
            // Uses the fixed entry 12 rather than the floor-based index.
            Monster_Number[6] = 怪物.BOSS[12].Number;
            Monster[6].sprite = 怪物.BOSS[12].Image;
            Monster_HP[6].maxValue = 怪物.BOSS[12].Hp;
            Monster_HP[6].value = 怪物.BOSS[12].Hp;
            Monster_Physical_Atk[6] = 怪物.BOSS[12].Physical_Atk;
            Monster_Mgic_Atk[6] = 怪物.BOSS[12].Mgic_Atk;
            Monster_Physical_Defense[6] = 怪物.BOSS[12].Physical_Defense;
            Monster_Mgic_Defense[6] = 怪物.BOSS[12].Mgic_Defense;
            Monster_Speed[6] = 怪物.BOSS[12].Speed;
            Monster_Attributes[6] = 怪物.BOSS[12].Attributes;
            Monster_sequence[6].sprite = Monster_seq[6];
            Monster_sequence[6].rectTransform.anchoredPosition = new Vector2(10, Monster_Speed[6] * 20);
            Hate_value[6] = 7;
            Monster_value[6].text = "";
            Aim_picture.rectTransform.anchoredPosition = new Vector2(160, -90);
            print("最終BOSS");
        }
    }
    /// <summary>
    /// Fills one member's UI. Class values 0..5 select the name text and the three portrait
    /// sprites, and any other value leaves them as they are. Maximum HP is Physique × 2 and maximum
    /// MP is Knowledge × 2, so Physique 7 shows "/14" and gives the bar a maximum of 14.
    /// </summary>
    void Character(int number, Image Character_sideways, Text number_Text, int Physique,
    int Knowledge, Text HP_text, Text MP_text, int HP, int MP, Text present_HP_text,
    Text present_MP_text, Image Character_sequence, Image Character_Avatar, Slider Scrollbar_HP, Slider Scrollbar_MP)
    {
        switch (number)
        {
            case 0:
                number_Text.text = "戰\n士";
                Character_sequence.sprite = warrior_Avatar;
                Character_Avatar.sprite = warrior_Avatar;
                Character_sideways.sprite = warrior_sideways;
                break;
            case 1:
                number_Text.text = "騎\n士";
                Character_sequence.sprite = knight_Avatar;
                Character_Avatar.sprite = knight_Avatar;
                Character_sideways.sprite = knight_sideways;
                break;
            case 2:
                number_Text.text = "法\n師";
                Character_sequence.sprite = mage_Avatar;
                Character_Avatar.sprite = mage_Avatar;
                Character_sideways.sprite = mage_sideways;
                break;
            case 3:
                number_Text.text = "牧\n師";
                Character_sequence.sprite = Priest_Avatar;
                Character_Avatar.sprite = Priest_Avatar;
                Character_sideways.sprite = Priest_sideways;
                break;
            case 4:
                number_Text.text = "弓\n手";
                Character_sequence.sprite = archer_Avatar;
                Character_Avatar.sprite = archer_Avatar;
                Character_sideways.sprite = archer_sideways;
                break;
            case 5:
                number_Text.text = "盜\n賊";
                Character_sequence.sprite = robber_Avatar;
                Character_Avatar.sprite = robber_Avatar;
                Character_sideways.sprite = robber_sideways;
                break;
        }
        HP_text.text = "/" + (Physique * 2).ToString();
        MP_text.text = "/" + (Knowledge * 2).ToString();
        present_HP_text.text = HP.ToString();
        present_MP_text.text = MP.ToString();
        // Each maximum is set before its value because a Slider clamps value to its range, and the
        // old maximum could otherwise cut the current HP or MP.
        Scrollbar_HP.maxValue = Physique * 2;
        Scrollbar_MP.maxValue = Knowledge * 2;
        Scrollbar_HP.value = HP;
        Scrollbar_MP.value = MP;
    }
    /// <summary>
    /// Sets a member's starting marker height to speed × status factor × 20, truncated to int.
    /// Counter 5 above 0 halves speed; otherwise counter 2 above 0 multiplies it by 1.5. Example:
    /// speed 5 with counter 2 active gives (int)7.5 = 7, so y = 140. A dead member sits at y = 0.
    /// </summary>
    void First_position(int number, int speed, Image Character, int Dead)
    {
        float Status_efficiency = 1f;
        if (資料存檔.Character_buff[number, 5] > 0)//虛弱
        {
            Status_efficiency = 0.5f;
        }
        else if (資料存檔.Character_buff[number, 2] > 0)//優勢
        {
            Status_efficiency = 1.5f;
        }
        else if (資料存檔.Character_buff[number, 2] == 0 && 資料存檔.Character_buff[number, 5] == 0)
        {
            Status_efficiency = 1f;
        }
        speed = (int)(speed * Status_efficiency);
        if (Dead == 0)
        {
            Character.rectTransform.anchoredPosition = new Vector2(-10, speed * 20);
        }
        else if (Dead == 1)
        {
            Character.rectTransform.anchoredPosition = new Vector2(-10, 0);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Six passes let one loop cover five party members and six minion slots. The pass with x =
        // 5 only reaches the monster part.
        for (int x = 0; x < 6; x++)
        {
            if (x < 5)
            {
                // Clamps negative HP from any hit back to 0 and refreshes the text and bar.
                if (資料存檔.Character_HP[x] <= 0)
                {
                    資料存檔.Character_HP[x] = 0;
                    present_HP[x].text = 資料存檔.Character_HP[x].ToString();
                    Scrollbar_HP[x].value = 資料存檔.Character_HP[x];
                }
                // D makes this run once per member. The marker drops to the bottom, and
                // Character_Dead keeps the member off the timeline from then on.
                if (資料存檔.Character_HP[x] == 0 && D[x] == 0)
                {
                    資料存檔.Character_Dead[x] = 1;
                    D[x] = 1;
                    Character_sequence[x].rectTransform.anchoredPosition = new Vector2(-10, 0);
                }
            }
            if (ROOM == 7)
            {
                // A minion is marked dead and hidden once its HP value is 0.
                if (Monster_HP[x].value == 0)
                {
                    MD[x] = 1;
                    Monster[x].gameObject.SetActive(false);
                }
            }
        }
        // && binds tighter than ||, so this means the boss room or the final boss.
        if (ROOM == 4 || Paper_BOSS == 12 && Floor_BOSS == 12)
        {
            if (Monster_HP[6].value <= 0)
            {
                MD[6] = 1;
                Monster[6].gameObject.SetActive(false);
            }
        }
        // When the member whose index is in ridicule[0] is dead, ridicule[1] is cleared, so
        // monsters are no longer forced onto that member.
        if (D[技能按鍵設定.ridicule[0]] == 1)
        {
            技能按鍵設定.ridicule[1] = 0;
        }
        if (資料存檔.Character_Dead[0] == 1 && 資料存檔.Character_Dead[1] == 1 && 資料存檔.Character_Dead[2] == 1 && 資料存檔.Character_Dead[3] == 1 && 資料存檔.Character_Dead[4] == 1)
        {
            // Triggered on every frame while the whole party is dead. The bars stop, as on a win,
            // so no monster looks for a living target. Each frame queues another GAME_OVER call,
            // and the first one loads the scene.
            Stop = 4;
            Invoke("GAME_OVER", 2f);
        }
        //判斷（窗戶勝利條件）
        if (ROOM == 7)
        {
            // A minion room is won when every slot 0..5, including hidden unused ones, is marked
            // and Character_Att_finish is 0.
            if (MD[0] == 1 && MD[1] == 1 && MD[2] == 1 && MD[3] == 1 && MD[4] == 1 && MD[5] == 1 && 技能按鍵設定.Character_Att_finish == 0)
            {
                // Stop 4 halts the bars and turn handling. Ridicule is cleared and the map button
                // becomes usable.
                Stop = 4;
                技能按鍵設定.ridicule[1] = 0;
                Back_Map.interactable = true;
                Win.gameObject.SetActive(true);
            }

        }

        if (ROOM == 4 || Paper_BOSS == 12 && Floor_BOSS == 12)
        {
            if (MD[6] == 1 && 技能按鍵設定.Character_Att_finish == 0)
            {
                // A floor boss leads back to the map. The final boss, reached only with both
                // counts at 12, leads to the ending after 1 s and never enables the map button.
                if (Floor_BOSS != 12)
                {
                    Stop = 4;
                    技能按鍵設定.ridicule[1] = 0;
                    Back_Map.interactable = true;
                    Win.gameObject.SetActive(true);
                    if (資料存檔.BGM_Scene == 2 || 資料存檔.BGM_Scene == 5)
                    {
                        資料存檔.BGM_Scene = 1;
                    }
                }
                else if (Paper_BOSS == 12 && Floor_BOSS == 12)
                {
                    Stop = 4;
                    技能按鍵設定.ridicule[1] = 0;
                    Win.gameObject.SetActive(true);
                    if (資料存檔.BGM_Scene == 2 || 資料存檔.BGM_Scene == 5)
                    {
                        資料存檔.BGM_Scene = 0;
                    }
                    // Update keeps running while MD[6] is 1, so END is queued every frame until
                    // the first call loads the scene.
                    Invoke("END", 1f);
                }
            }
        }
        // Bars advance only while Stop is 0. Once one member reaches the top and sets Stop to 1,
        // members later in the loop, and every monster, stay still this frame.
        for (int x = 0; x < 5; x++)
        {
            if (Stop == 0)
            {
                Sequence_position(資料存檔.Character_Speed[x], Character_sequence[x], 資料存檔.Character_Dead[x], number[x], out Executive_role);
            }
        }

        // Monsters move after the party, so when a member and a monster both cross y = 200 in the
        // same frame, the member acts first.
        if (ROOM == 7)
        {
            for (int x = 0; x < 6; x++)
            {
                if (Stop == 0)
                {
                    Monster_position(Monster_Speed[x], Monster_sequence[x], MD[x], Monster_number[x], out Executive_Monster);
                }
            }
        }
        if (ROOM == 4 || Paper_BOSS == 12 && Floor_BOSS == 12)
        {
            if (Stop == 0)
            {
                Monster_position(Monster_Speed[6], Monster_sequence[6], MD[6], Monster_number[6], out Executive_Monster);
            }

        }
        // Closes a member's turn. The marker returns to the bottom at normal size, the member
        // regains 1 MP up to Knowledge × 2, and all skill buttons are reset to disabled. Example:
        // Knowledge 6 caps MP at 12, so MP 12 becomes 13 and is cut back to 12.
        if (Stop == 3)
        {
            Character_sequence[Executive_role].rectTransform.anchoredPosition = new Vector2(-10, 0);
            Character_sequence[Executive_role].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(15, 15);
            資料存檔.Character_MP[Executive_role] += 1;
            if (資料存檔.Character_MP[Executive_role] > 資料存檔.Character_Knowledge[Executive_role] * 2)
            {
                資料存檔.Character_MP[Executive_role] = 資料存檔.Character_Knowledge[Executive_role] * 2;
            }
            present_MP[Executive_role].text = 資料存檔.Character_MP[Executive_role].ToString();
            present_HP[Executive_role].text = 資料存檔.Character_HP[Executive_role].ToString();
            Scrollbar_MP[Executive_role].value = 資料存檔.Character_MP[Executive_role];
            Scrollbar_HP[Executive_role].value = 資料存檔.Character_HP[Executive_role];
            Stop = 0;
            for (int x = 0; x < 5; x++)
            {
                Skill_Button_Text[x].text = "X";
                Skill_MP[x].text = "";
                Skill_Button[x].interactable = false;
            }
        }
        if (Stop == -1)
        {
            // Melee movement speed in UI units per second.
            float speed = 300;
            if (Attack_mode == 1)
            {
                if (Monster_Att_finish == 0)
                {
                    // MoveTowards returns the target exactly once it is within one step, so the
                    // Equals check below can succeed.
                    Monster[Executive_Monster].rectTransform.anchoredPosition = Vector2.MoveTowards(Monster[Executive_Monster].rectTransform.anchoredPosition, Character_Attack_position, speed * Time.deltaTime);
                    if (Monster[Executive_Monster].rectTransform.anchoredPosition.Equals(Character_Attack_position))
                    {
                        // Only bosses 3, 5, 7, 9 and 11 use this melee path for skills, each with
                        // its own hit effect. The flag is cleared when the monster returns, or
                        // after the hit when the skill went out as magic.
                        if (ROOM == 4 && BOSS_Skill_Execute == 1 && Monster_Number[6] == 3)
                        {
                            Instantiate(Resources.Load("技能動畫/裂地崩擊"), Character_sideways[Attacked_character].transform.position,
                              Quaternion.identity, Animation);
                        }
                        else if (ROOM == 4 && BOSS_Skill_Execute == 1 && Monster_Number[6] == 5)
                        {
                            Instantiate(Resources.Load("技能動畫/地獄火"), Character_sideways[Attacked_character].transform.position,
                              Quaternion.identity, Animation);
                        }
                        else if (ROOM == 4 && BOSS_Skill_Execute == 1 && Monster_Number[6] == 7)
                        {
                            Instantiate(Resources.Load("技能動畫/破空刃"), Character_sideways[Attacked_character].transform.position,
                              Quaternion.identity, Animation);
                        }
                        else if (ROOM == 4 && BOSS_Skill_Execute == 1 && Monster_Number[6] == 9)
                        {
                            GameObject ejxplosion = Resources.Load("技能動畫/蝕咬") as GameObject;
                            Instantiate(ejxplosion, Character_sideways[Attacked_character].transform.position,
                              ejxplosion.transform.rotation, Animation);
                        }
                        else if (ROOM == 4 && BOSS_Skill_Execute == 1 && Monster_Number[6] == 11)
                        {
                            Instantiate(Resources.Load("技能動畫/死亡侵蝕"), Character_sideways[Attacked_character].transform.position,
                              Quaternion.identity, Animation);
                        }
                        else
                        {
                            Instantiate(Resources.Load("技能動畫/普通物理攻擊"), Character_sideways[Attacked_character].transform.position,
                             Quaternion.identity, Animation);
                        }


                        // Monster_Att_finish is set in both branches, so the hit effect, damage
                        // and any extra status happen on a single frame.
                        if (Damage > 0)
                        {
                            Monster_Att_finish = 1;
                            Scrollbar_HP[Attacked_character].value -= Damage;
                            資料存檔.Character_HP[Attacked_character] -= Damage;
                            present_HP[Attacked_character].text = 資料存檔.Character_HP[Attacked_character].ToString();
                            print("角色受到傷害：" + Damage);
                            Character_value[Attacked_character].text = "-" + Damage;
                            // Extra boss statuses on a hit. Rolls run 1..100: above 90 is a 10%
                            // chance, above 50 is 50%, and == 100 is 1%.
                            if (ROOM == 4 && BOSS_Skill_Execute == 1 && Monster_Number[6] == 3)
                            {
                                // 10% chance to add 2 to counter 9, shown in icon slot 6. A
                                // nonzero counter 9 makes Sequence_position skip the member's
                                // turn.
                                int random_BOSS = UnityEngine.Random.Range(1, 101);
                                if (random_BOSS > 90)
                                {
                                    資料存檔.Character_buff[Attacked_character, 9] += 2;
                                    Character_Buff_Image[Attacked_character, 6].sprite = Resources.Load("BUFF素材/暈眩", typeof(Sprite)) as Sprite;
                                }

                            }
                            else if (ROOM == 4 && BOSS_Skill_Execute == 1 && Monster_Number[6] == 5)
                            {
                                // 50% chance for counter 7 to gain 3, shown in icon slot 4. Each
                                // turn the member then loses 2 HP and 1 MP until it runs out.
                                int random_BOSS = UnityEngine.Random.Range(1, 101);
                                if (random_BOSS > 50)
                                {
                                    資料存檔.Character_buff[Attacked_character, 7] += 3;
                                    Character_Buff_Image[Attacked_character, 4].sprite = Resources.Load("BUFF素材/燃燒", typeof(Sprite)) as Sprite;
                                }
                            }
                            else if (ROOM == 4 && BOSS_Skill_Execute == 1 && Monster_Number[6] == 9)
                            {
                                // Two independent 50% rolls. First, counter 4 gains 3 and the
                                // opposing counter 1 is cleared. Second, counter 6 gains 2.
                                int random_BOSS = UnityEngine.Random.Range(1, 101);
                                if (random_BOSS > 50)
                                {
                                    資料存檔.Character_buff[Attacked_character, 4] += 3;
                                    Character_Buff_Image[Attacked_character, 1].sprite = Resources.Load("BUFF素材/石化", typeof(Sprite)) as Sprite;
                                    資料存檔.Character_buff[Attacked_character, 1] = 0;
                                }
                                random_BOSS = UnityEngine.Random.Range(1, 101);
                                if (random_BOSS > 50)
                                {
                                    資料存檔.Character_buff[Attacked_character, 6] += 2;
                                    Character_Buff_Image[Attacked_character, 3].sprite = Resources.Load("BUFF素材/毒", typeof(Sprite)) as Sprite;
                                }

                            }
                            else if (ROOM == 4 && BOSS_Skill_Execute == 1 && Monster_Number[6] == 11)
                            {
                                // 1% chance to set the target's HP to 0. Update marks the death on
                                // the next frame.
                                int random_BOSS = UnityEngine.Random.Range(1, 101);
                                if (random_BOSS == 100)
                                {
                                    Scrollbar_HP[Attacked_character].value = 0;
                                    資料存檔.Character_HP[Attacked_character] = 0;
                                    present_HP[Attacked_character].text = 資料存檔.Character_HP[Attacked_character].ToString();
                                }
                            }
                        }
                        else
                        {
                            // Damage of 0 or less leaves HP unchanged and shows the defence text
                            // instead.
                            print("角色防禦成功");
                            Character_value[Attacked_character].text = "防禦成功";
                            Monster_Att_finish = 1;
                        }
                    }
                }
                else if (Monster_Att_finish == 1)
                {
                    // Walking back. The monster's marker already drops to the bottom during the
                    // return.
                    Monster[Executive_Monster].rectTransform.anchoredPosition = Vector2.MoveTowards(Monster[Executive_Monster].rectTransform.anchoredPosition, Monster_Attack_position, speed * Time.deltaTime);
                    Monster_sequence[Executive_Monster].rectTransform.anchoredPosition = new Vector2(10, 0);
                    Monster_sequence[Executive_Monster].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(15, 15);
                    // On arrival the bars resume, effects are removed 1 s later, and the melee
                    // state is reset for the next attack.
                    if (Monster[Executive_Monster].rectTransform.anchoredPosition.Equals(Monster_Attack_position))
                    {
                        Stop = 0;
                        Invoke("Suspend", 1f);
                        Monster_Att_finish = 0;
                        BOSS_Skill_Execute = 0;
                        Character_value[Attacked_character].text = "";
                    }
                }
            }
            // Magic resolves within one frame: cast effects chosen by element 0..4, then damage,
            // then Stop -2 so this block does not run again. Wait puts Stop back to 0 after 1 s.
            if (Attack_mode == 2)
            {
                if (Monster_Attributes[Executive_Monster] == 0)
                {
                    Instantiate(Resources.Load("技能動畫/無屬性普通攻擊"), Character_sideways[Attacked_character].transform.position, Quaternion.identity, Animation);
                    Instantiate(Resources.Load("技能動畫/無屬性施法陣"), Monster[Executive_Monster].transform.position, Quaternion.identity, Animation);
                    print("特效");
                }
                else if (Monster_Attributes[Executive_Monster] == 1)
                {
                    Instantiate(Resources.Load("技能動畫/水普通攻擊"), Character_sideways[Attacked_character].transform.position, Quaternion.identity, Animation);
                    Instantiate(Resources.Load("技能動畫/水施法陣"), Monster[Executive_Monster].transform.position, Quaternion.identity, Animation);
                    print("特效");
                }
                else if (Monster_Attributes[Executive_Monster] == 2)
                {
                    Instantiate(Resources.Load("技能動畫/火普通攻擊"), Character_sideways[Attacked_character].transform.position, Quaternion.identity, Animation);
                    Instantiate(Resources.Load("技能動畫/火施法陣"), Monster[Executive_Monster].transform.position, Quaternion.identity, Animation);
                    print("特效");
                }
                else if (Monster_Attributes[Executive_Monster] == 3)
                {
                    Instantiate(Resources.Load("技能動畫/風普通攻擊"), Character_sideways[Attacked_character].transform.position, Quaternion.identity, Animation);
                    Instantiate(Resources.Load("技能動畫/風施法陣"), Monster[Executive_Monster].transform.position, Quaternion.identity, Animation);
                    print("特效");
                }
                else if (Monster_Attributes[Executive_Monster] == 4)
                {
                    Instantiate(Resources.Load("技能動畫/土普通攻擊"), Character_sideways[Attacked_character].transform.position, Quaternion.identity, Animation);
                    Instantiate(Resources.Load("技能動畫/土施法陣"), Monster[Executive_Monster].transform.position, Quaternion.identity, Animation);
                    print("特效");
                }

                // Magic hits apply no extra boss status here; only the melee path adds them.
                if (Damage > 0)
                {
                    Scrollbar_HP[Attacked_character].value -= Damage;
                    資料存檔.Character_HP[Attacked_character] -= Damage;
                    present_HP[Attacked_character].text = 資料存檔.Character_HP[Attacked_character].ToString();
                    print("受到傷害：" + Damage);
                    Character_value[Attacked_character].text = "-" + Damage;
                }
                else
                {
                    print("防禦成功");
                    Character_value[Attacked_character].text = "防禦成功";
                }
                Monster_sequence[Executive_Monster].rectTransform.anchoredPosition = new Vector2(10, 0);
                Monster_sequence[Executive_Monster].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(15, 15);
                // Cleared here because a boss skill sent out as magic never reaches the melee
                // return.
                BOSS_Skill_Execute = 0;
                Invoke("Suspend", 1f);
                Stop = -2;
                Invoke("Wait", 1f);
            }
        }

    }

    /// <summary>
    /// Ends the Stop -2 pause started by a magic hit or a boss skill, and clears the target's
    /// damage text. For boss 1 it also clears the heal text, and for boss 2 every member's text.
    /// </summary>
    void Wait()
    {
        Stop = 0;
        Character_value[Attacked_character].text = "";
        if (ROOM == 4)
        {
            if (Monster_Number[6] == 1)
            {
                Monster_value[6].text = "";
            }
            if (Monster_Number[6] == 2)
            {
                for (int x = 0; x < 5; x++)
                {
                    Character_value[x].text = "";
                }
            }

        }
    }

    /// <summary>
    /// Removes every spawned effect under Animation. Destroy takes effect at the end of the frame,
    /// so childCount does not change while the loop runs.
    /// </summary>
    void Suspend()
    {
        for (int i = Animation.childCount - 1; i >= 0; i--)
        {
            Destroy(Animation.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Advances one member's marker by speed × status factor × 10 units per second, and starts that
    /// member's turn at y = 200. Example: speed 5 with no status moves 50 units per second, so a
    /// marker at y = 100 reaches the top 2 s later.
    /// </summary>
    void Sequence_position(int speed, Image Character, int Dead, int number, out int Executive_role)
    {
        // Defaults to 0 so the caller reads 0 unless this member acts.
        Executive_role = 0;

        float Status_efficiency = 1f;
        //設置角色BUFF
        if (資料存檔.Character_buff[number, 5] > 0)//虛弱
        {
            Status_efficiency = 0.5f;
        }
        else if (資料存檔.Character_buff[number, 2] > 0)//優勢
        {
            Status_efficiency = 1.5f;
        }
        else if (資料存檔.Character_buff[number, 2] == 0 && 資料存檔.Character_buff[number, 5] == 0)
        {
            Status_efficiency = 1f;
        }
        // Truncated to int: speed 5 with the 0.5 factor gives 2, so the bar moves 20 units per
        // second.
        int Executive_speed = (int)(資料存檔.Character_Speed[number] * Status_efficiency);
        if (Dead == 0)
        {
            Character.rectTransform.anchoredPosition = Character.rectTransform.anchoredPosition + new Vector2(0, Time.deltaTime * Executive_speed * 10);

            if (Character.rectTransform.anchoredPosition.y >= 200)
            {
                Executive_role = number;
                // Sets the button labels, costs and usable buttons for this member before the
                // statuses tick.
                Skill_Name(Executive_role);
                // Damage over time at the start of the turn: counter 6 costs 1 HP, and counter 7
                // costs 2 HP and 1 MP.
                if (資料存檔.Character_buff[Executive_role, 6] != 0)
                {
                    資料存檔.Character_HP[Executive_role] -= 1;
                    present_HP[Executive_role].text = 資料存檔.Character_HP[Executive_role].ToString();
                }
                if (資料存檔.Character_buff[Executive_role, 7] != 0)
                {
                    資料存檔.Character_HP[Executive_role] -= 2;
                    present_HP[Executive_role].text = 資料存檔.Character_HP[Executive_role].ToString();
                    資料存檔.Character_MP[Executive_role] -= 1;
                    present_MP[Executive_role].text = 資料存檔.Character_MP[Executive_role].ToString();
                }
                // Every nonzero counter drops by 1. One that reaches 0 clears its icon slot: pairs
                // 0/3, 1/4 and 2/5 map to slots 0, 1 and 2, and counters 6..9 to slots 3..6.
                // Example: counter 8 at 1 drops to 0 and slot 5 is cleared.
                for (int i = 0; i < 10; i++)//判定狀態值
                {
                    if (資料存檔.Character_buff[Executive_role, i] != 0)
                    {
                        資料存檔.Character_buff[Executive_role, i] -= 1;
                        if (資料存檔.Character_buff[Executive_role, i] == 0)
                        {
                            int x = 0;
                            if (i == 0 || i == 3)//防禦
                            {
                                x = 0;
                            }
                            else if (i == 1 || i == 4)//大地
                            {
                                x = 1;
                            }
                            else if (i == 2 || i == 5)//風
                            {
                                x = 2;
                            }
                            else
                            {
                                x = i - 3;
                            }
                            Character_Buff_Image[Executive_role, x].sprite = Resources.Load("BUFF素材/透明", typeof(Sprite)) as Sprite;
                        }

                    }
                }
                // Only a member still alive after the ticks takes the turn. The marker grows to 30
                // and moves to the top centre, and Character_Defense resets to 0.
                if (資料存檔.Character_HP[Executive_role] > 0)
                {
                    Character.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(30, 30);
                    Character.rectTransform.anchoredPosition = new Vector2(0, 200);
                    Character_Defense[Executive_role] = 0;
                    // A stunned member loses the turn: the marker returns to the bottom and Stop
                    // stays 0, so the bars keep running. Otherwise Stop 1 waits for the player.
                    if (資料存檔.Character_buff[Executive_role, 9] != 0 || 資料存檔.Character_HP[Executive_role] <= 0)
                    {
                        Character.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(15, 15);
                        Character.rectTransform.anchoredPosition = new Vector2(-10, 0);
                        Stop = 0;
                    }
                    else
                    {
                        Stop = 1;

                    }
                }
            }
        }
        // Dead members stay at the bottom.
        if (Dead == 1)
        {
            Character.rectTransform.anchoredPosition = new Vector2(-10, 0);
        }
    }

    /// <summary>
    /// Fills the five skill buttons for class 0..5 with label and MP cost, and enables a button
    /// when current MP covers its cost. Slot 4 also needs level 10. Buttons are only switched on
    /// here, so the code relies on Start and the Stop 3 branch having disabled them all first.
    /// Example: a mage with 5 MP gets slots 0..3 but not slot 4, which costs 8.
    /// </summary>
    void Skill_Name(int Executive)
    {
        if (資料存檔.Character[Executive] == 0)//戰士
        {
            Skill_MP[0].text = "3MP";
            Skill_Button_Text[0].text = "二連斬";
            if (資料存檔.Character_MP[Executive] >= 3)
            {
                Skill_Button[0].interactable = true;
            }
            Skill_MP[1].text = "4MP";
            Skill_Button_Text[1].text = "橫斬";
            // This warrior skill also needs ROOM 7, so it stays off in boss fights.
            if (資料存檔.Character_MP[Executive] >= 4 && ROOM == 7)
            {
                Skill_Button[1].interactable = true;
            }
            Skill_MP[2].text = "4MP";
            Skill_Button_Text[2].text = "貫通斬";
            if (資料存檔.Character_MP[Executive] >= 4)
            {
                Skill_Button[2].interactable = true;
            }
            Skill_MP[3].text = "4MP";
            Skill_Button_Text[3].text = "力量\n提升";
            if (資料存檔.Character_MP[Executive] >= 4)
            {
                Skill_Button[3].interactable = true;
            }
            Skill_MP[4].text = "5MP";
            Skill_Button_Text[4].text = "火焰劍";
            if (資料存檔.Character_Level[Executive] >= 10 && 資料存檔.Character_MP[Executive] >= 5)
            {
                Skill_Button[4].interactable = true;
            }
        }
        else if (資料存檔.Character[Executive] == 1)//騎士
        {
            Skill_MP[0].text = "3MP";
            Skill_Button_Text[0].text = "石化\n突刺";
            if (資料存檔.Character_MP[Executive] >= 3)
            {
                Skill_Button[0].interactable = true;
            }
            Skill_MP[1].text = "4MP";
            Skill_Button_Text[1].text = "嘲諷";
            if (資料存檔.Character_MP[Executive] >= 4)
            {
                Skill_Button[1].interactable = true;
            }
            Skill_MP[2].text = "4MP";
            Skill_Button_Text[2].text = "少量\n恢復";
            if (資料存檔.Character_MP[Executive] >= 4)
            {
                Skill_Button[2].interactable = true;
            }
            Skill_MP[3].text = "4MP";
            Skill_Button_Text[3].text = "防禦\n提升";
            if (資料存檔.Character_MP[Executive] >= 4)
            {
                Skill_Button[3].interactable = true;
            }
            Skill_MP[4].text = "6MP";
            Skill_Button_Text[4].text = "堅石\n衝撞";
            if (資料存檔.Character_Level[Executive] >= 10 && 資料存檔.Character_MP[Executive] >= 6)
            {
                Skill_Button[4].interactable = true;
            }
        }
        else if (資料存檔.Character[Executive] == 2)//法師
        {
            Skill_MP[0].text = "3MP";
            Skill_Button_Text[0].text = "火球";
            if (資料存檔.Character_MP[Executive] >= 3)
            {
                Skill_Button[0].interactable = true;
            }
            Skill_MP[1].text = "3MP";
            Skill_Button_Text[1].text = "水爆";
            if (資料存檔.Character_MP[Executive] >= 3)
            {
                Skill_Button[1].interactable = true;
            }
            Skill_MP[2].text = "3MP";
            Skill_Button_Text[2].text = "風刃";
            if (資料存檔.Character_MP[Executive] >= 3)
            {
                Skill_Button[2].interactable = true;
            }
            Skill_MP[3].text = "3MP";
            Skill_Button_Text[3].text = "土刺";
            if (資料存檔.Character_MP[Executive] >= 3)
            {
                Skill_Button[3].interactable = true;
            }
            Skill_MP[4].text = "8MP";
            Skill_Button_Text[4].text = "附魔\n杖擊";
            if (資料存檔.Character_Level[Executive] >= 10 && 資料存檔.Character_MP[Executive] >= 8)
            {
                Skill_Button[4].interactable = true;
            }
        }
        else if (資料存檔.Character[Executive] == 3)//牧師
        {
            Skill_MP[0].text = "4MP";
            Skill_Button_Text[0].text = "單體\n恢復";
            if (資料存檔.Character_MP[Executive] >= 4)
            {
                Skill_Button[0].interactable = true;
            }
            Skill_MP[1].text = "8MP";
            Skill_Button_Text[1].text = "群體\n恢復";
            if (資料存檔.Character_MP[Executive] >= 8)
            {
                Skill_Button[1].interactable = true;
            }
            Skill_MP[2].text = "3MP";
            Skill_Button_Text[2].text = "異常狀態解除";
            if (資料存檔.Character_MP[Executive] >= 3)
            {
                Skill_Button[2].interactable = true;
            }
            Skill_MP[3].text = "3MP";
            Skill_Button_Text[3].text = "無屬性\n魔法";
            if (資料存檔.Character_MP[Executive] >= 3)
            {
                Skill_Button[3].interactable = true;
            }
            Skill_MP[4].text = "7MP";
            Skill_Button_Text[4].text = "繁星\n之力";
            if (資料存檔.Character_Level[Executive] >= 10 && 資料存檔.Character_MP[Executive] >= 7)
            {
                Skill_Button[4].interactable = true;
            }
        }
        else if (資料存檔.Character[Executive] == 4)//弓手
        {
            Skill_MP[0].text = "4MP";
            Skill_Button_Text[0].text = "疾風\n之箭";
            if (資料存檔.Character_MP[Executive] >= 4)
            {
                Skill_Button[0].interactable = true;
            }
            Skill_MP[1].text = "4MP";
            Skill_Button_Text[1].text = "寒冰\n之箭";
            if (資料存檔.Character_MP[Executive] >= 4)
            {
                Skill_Button[1].interactable = true;
            }
            Skill_MP[2].text = "4MP";
            Skill_Button_Text[2].text = "箭雨";
            if (資料存檔.Character_MP[Executive] >= 4)
            {
                Skill_Button[2].interactable = true;
            }
            Skill_MP[3].text = "4MP";
            Skill_Button_Text[3].text = "速度\n提升";
            if (資料存檔.Character_MP[Executive] >= 4)
            {
                Skill_Button[3].interactable = true;
            }
            Skill_MP[4].text = "7MP";
            Skill_Button_Text[4].text = "會心\n一擊";
            if (資料存檔.Character_Level[Executive] >= 10 && 資料存檔.Character_MP[Executive] >= 7)
            {
                Skill_Button[4].interactable = true;
            }
        }
        else if (資料存檔.Character[Executive] == 5)//盜賊
        {
            Skill_MP[0].text = "4MP";
            Skill_Button_Text[0].text = "重擊";
            if (資料存檔.Character_MP[Executive] >= 4)
            {
                Skill_Button[0].interactable = true;
            }
            Skill_MP[1].text = "3MP";
            Skill_Button_Text[1].text = "雙重\n突擊";
            if (資料存檔.Character_MP[Executive] >= 3)
            {
                Skill_Button[1].interactable = true;
            }
            Skill_MP[2].text = "2MP";
            Skill_Button_Text[2].text = "毒匕首";
            if (資料存檔.Character_MP[Executive] >= 2)
            {
                Skill_Button[2].interactable = true;
            }
            Skill_MP[3].text = "4MP";
            Skill_Button_Text[3].text = "速攻\n回防";
            if (資料存檔.Character_MP[Executive] >= 4)
            {
                Skill_Button[3].interactable = true;
            }
            Skill_MP[4].text = "5MP";
            Skill_Button_Text[4].text = "破空斬";
            if (資料存檔.Character_Level[Executive] >= 10 && 資料存檔.Character_MP[Executive] >= 5)
            {
                Skill_Button[4].interactable = true;
            }
        }

        // A nonzero counter 8 switches off slots 0 to 3.
        if (資料存檔.Character_buff[Executive, 8] != 0)//技能封印
        {
            for (int i = 0; i < 4; i++)
            {
                Skill_Button[i].interactable = false;
            }
        }
    }

    /// <summary>
    /// Same timeline rule as for party members, in the other direction. The marker rises by speed ×
    /// 10 units per second (half while 潮濕), acts at y = 200, and ticks the monster's statuses first.
    /// </summary>
    void Monster_position(int speed, Image Monster, int Dead, int number, out int Executive)
    {
        // Defaults to 0 so the caller reads 0 unless this monster acts.
        Executive = 0;
        if (Monster_buff[number, 5] > 0)//潮濕
        {
            // Truncates: speed 5 becomes 2.
            speed = (int)(speed * 0.5f);
        }
        if (Dead == 0)
        {
            Monster.rectTransform.anchoredPosition = Monster.rectTransform.anchoredPosition + new Vector2(0, Time.deltaTime * speed * 10);

            if (Monster.rectTransform.anchoredPosition.y >= 200)
            {
                Executive = number;
                // Damage over time on monsters: counter 6 costs 1 HP and counter 7 costs 2 HP.
                if (Monster_buff[Executive, 6] != 0)
                {
                    Monster_HP[Executive].value -= 1;
                }
                if (Monster_buff[Executive, 7] != 0)
                {
                    Monster_HP[Executive].value -= 2;
                }
                // Counter ticking and icon clearing use the same slot mapping as for party
                // members.
                for (int i = 0; i < 10; i++)//判定狀態值
                {
                    if (Monster_buff[Executive, i] != 0)
                    {
                        Monster_buff[Executive, i] -= 1;
                        if (Monster_buff[Executive, i] == 0)
                        {
                            int x = 0;
                            if (i == 0 || i == 3)//防禦
                            {
                                x = 0;
                            }
                            else if (i == 1 || i == 4)//大地
                            {
                                x = 1;
                            }
                            else if (i == 2 || i == 5)//風
                            {
                                x = 2;
                            }
                            else
                            {
                                x = i - 3;
                            }
                            Monster_Buff_Image[Executive, x].sprite = Resources.Load("BUFF素材/透明", typeof(Sprite)) as Sprite;
                        }

                    }
                }
                // A monster whose ticks drained its HP does not act.
                if (Monster_HP[Executive].value > 0)
                {
                    Monster.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(25, 25);
                    Monster.rectTransform.anchoredPosition = new Vector2(0, 200);
                    // Stun skips the action: the marker returns to the bottom and Stop stays 0.
                    if (Monster_buff[Executive, 9] != 0)
                    {
                        Monster.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(15, 15);
                        Monster.rectTransform.anchoredPosition = new Vector2(10, 0);
                        Stop = 0;
                        return;
                    }
                    // Minions only use Monster_attack. The boss rolls 1..100: values below 65
                    // (64%) give a normal attack, and the rest (36%) a skill.
                    if (Executive != 6)
                    {
                        Monster_attack();
                    }
                    else if (Executive == 6)
                    {
                        int random = UnityEngine.Random.Range(1, 101);
                        if (random < 65)
                        {
                            Monster_attack();
                        }
                        else
                        {
                            BOSS_Skill();
                        }
                    }
                }
            }
        }
        else if (Dead == 1)
        {
            Monster.rectTransform.anchoredPosition = new Vector2(10, 0);
        }
    }
    /// <summary>
    /// Prepares a single-target attack for the slot in Executive_Monster. It chooses the target,
    /// applies status factors to defence and attack, rolls damage and stores the movement
    /// endpoints. The damage itself is applied in Update: on arrival for mode 1, or in the same
    /// pass for mode 2.
    /// </summary>
    void Monster_attack()
    {
        Damage = 0;
        // Picks a new target when none is set yet or the current one is dead. The loop needs at
        // least one living member, and it runs only while someone is alive because the bars stop
        // when the whole party dies.
        if (Hate_value[Executive_Monster] == 7 || D[Hate_value[Executive_Monster]] == 1)
        {
            Hate_value[Executive_Monster] = UnityEngine.Random.Range(0, 5);
            while (D[Hate_value[Executive_Monster]] == 1)
            {
                Hate_value[Executive_Monster] = UnityEngine.Random.Range(0, 5);
            }
        }
        // An active ridicule forces the target to party index ridicule[0], whatever was chosen
        // above.
        if (技能按鍵設定.ridicule[1] != 0)
        {
            Hate_value[Executive_Monster] = 技能按鍵設定.ridicule[0];
        }
        Attacked_character = Hate_value[Executive_Monster];
        // Target defence: counter 4 halves it; otherwise counter 1 multiplies it by 1.5,
        // truncated.
        float Status_efficiency = 1f;
        //設置角色BUFF
        if (資料存檔.Character_buff[Attacked_character, 4] > 0)//石化
        {
            Status_efficiency = 0.5f;
        }
        else if (資料存檔.Character_buff[Attacked_character, 1] > 0)//大地
        {
            Status_efficiency = 1.5f;
        }
        else if (資料存檔.Character_buff[Attacked_character, 1] == 0 && 資料存檔.Character_buff[Attacked_character, 4] == 0)
        {
            Status_efficiency = 1f;
        }
        int character_Physical_Defense = (int)(資料存檔.Character_Physique[Attacked_character] * Status_efficiency);
        int character_Magic_Defense = (int)(資料存檔.Character_Knowledge[Attacked_character] * Status_efficiency);
        print("character_Physical_Defense=" + character_Physical_Defense);

        // Monster attack: counter 3 halves it; otherwise counter 0 multiplies it by 1.5.
        Status_efficiency = 1f;
        //設置怪物BUFF
        if (Monster_buff[Executive_Monster, 3] > 0)//虛弱
        {
            Status_efficiency = 0.5f;
        }
        else if (Monster_buff[Executive_Monster, 0] > 0)//優勢
        {
            Status_efficiency = 1.5f;
        }
        else if (Monster_buff[Executive_Monster, 0] == 0 && Monster_buff[Executive_Monster, 3] == 0)
        {
            Status_efficiency = 1f;
        }

        int Monster_Physical_Attack = (int)(Monster_Physical_Atk[Executive_Monster] * Status_efficiency);
        int Monster_Mgic_Attack = (int)(Monster_Mgic_Atk[Executive_Monster] * Status_efficiency);

        // Randomly 1 or 2. A monster with one attack value at 0 always uses the other.
        Attack_mode = UnityEngine.Random.Range(1, 3);
        if (Monster_Physical_Atk[Executive_Monster] == 0)
        {
            Attack_mode = 2;
        }
        else if (Monster_Mgic_Atk[Executive_Monster] == 0)
        {
            Attack_mode = 1;
        }
        // Damage = d6 + attack − matching defence − Character_Defense. Example: physical attack 8,
        // Physique 5 with no status, Character_Defense 0 and a roll of 3 give 3 + 8 − 5 = 6.
        if (Attack_mode == 1)
        {
            Damage = UnityEngine.Random.Range(1, 7);
            Damage += Monster_Physical_Attack - character_Physical_Defense - Character_Defense[Attacked_character];
        }
        else if (Attack_mode == 2)
        {
            Damage = UnityEngine.Random.Range(1, 7);
            Damage += Monster_Mgic_Attack - character_Magic_Defense - Character_Defense[Attacked_character];
        }
        // The monster returns to where it stood, and stops 20 units right of the target's side
        // image.
        Monster_Attack_position = Monster[Executive_Monster].rectTransform.anchoredPosition;
        Character_Attack_position = Character_sideways[Attacked_character].rectTransform.anchoredPosition;
        Character_Attack_position.x += 20;
        // Hands over to the Stop -1 branch of Update.
        Stop = -1;
    }

    /// <summary>
    /// Runs the boss skill selected by Monster_Number[6], 1 to 13. It is reached only from the boss
    /// slot, so Executive_Monster is 6. Skills 3, 5, 7, 9 and 11 prepare a melee action and leave
    /// damage to Update. The others apply effects and damage immediately, then pause with Stop -2
    /// until Wait runs 1 s later.
    /// </summary>
    void BOSS_Skill()
    {
        if (Monster_Number[6] == 1)//發酵臭液
        {
            Damage = 0;
            // A target is chosen only when none is set yet; an active ridicule then overrides it.
            if (Hate_value[Executive_Monster] == 7)
            {
                Hate_value[Executive_Monster] = UnityEngine.Random.Range(0, 5);
                while (D[Hate_value[Executive_Monster]] == 1)
                {
                    Hate_value[Executive_Monster] = UnityEngine.Random.Range(0, 5);
                }
            }
            if (技能按鍵設定.ridicule[1] != 0)
            {
                Hate_value[Executive_Monster] = 技能按鍵設定.ridicule[0];
            }
            Attacked_character = Hate_value[Executive_Monster];
            float Status_efficiency = 1f;
            //設置角色BUFF
            if (資料存檔.Character_buff[Attacked_character, 4] > 0)//石化
            {
                Status_efficiency = 0.5f;
            }
            else if (資料存檔.Character_buff[Attacked_character, 1] > 0)//大地
            {
                Status_efficiency = 1.5f;
            }
            else if (資料存檔.Character_buff[Attacked_character, 1] == 0 && 資料存檔.Character_buff[Attacked_character, 4] == 0)
            {
                Status_efficiency = 1f;
            }
            int character_Magic_Defense = (int)(資料存檔.Character_Knowledge[Attacked_character] * Status_efficiency);

            // In this skill only the weaken counter 3 changes the boss's multiplier.
            Status_efficiency = 1f;
            //設置怪物BUFF
            if (Monster_buff[6, 3] > 0)//虛弱
            {
                Status_efficiency = 0.5f;
            }
            else if (Monster_buff[6, 0] == 0 && Monster_buff[6, 3] == 0)
            {
                Status_efficiency = 1f;
            }
            int Monster_Magic_Attack = (int)(Monster_Mgic_Atk[6] * Status_efficiency);

            // Damage = d4 + magic attack − magic defence − Character_Defense.
            Damage = UnityEngine.Random.Range(1, 5) + Monster_Magic_Attack - character_Magic_Defense - Character_Defense[Attacked_character];
            Instantiate(Resources.Load("技能動畫/黏液吸血"), Character_sideways[Attacked_character].transform.position, Quaternion.identity, Animation);
            if (Damage > 0)
            {
                Scrollbar_HP[Attacked_character].value -= Damage;
                資料存檔.Character_HP[Attacked_character] -= Damage;
                present_HP[Attacked_character].text = 資料存檔.Character_HP[Attacked_character].ToString();
                print("受到傷害：" + Damage);
                Character_value[Attacked_character].text = "-" + Damage;
                // The boss heals half the damage, truncated, so 7 damage restores 3 HP.
                Monster_HP[6].value += (int)(Damage * 0.5f);
                Monster_value[6].text = "+" + (int)(Damage * 0.5f);
                int random_BOSS = UnityEngine.Random.Range(1, 101);
                // 30% chance: counter 3 is set to 2 and the opposing counter 0 is cleared, shown
                // in icon slot 0.
                if (random_BOSS > 70)
                {
                    資料存檔.Character_buff[Attacked_character, 3] = 2;
                    Character_Buff_Image[Attacked_character, 0].sprite = Resources.Load("BUFF素材/虛弱", typeof(Sprite)) as Sprite;
                    資料存檔.Character_buff[Attacked_character, 0] = 0;
                }
            }
            else
            {
                print("防禦成功");
                Character_value[Attacked_character].text = "防禦成功";
            }
            Monster_sequence[6].rectTransform.anchoredPosition = new Vector2(10, 0);
            Monster_sequence[6].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(15, 15);
            Invoke("Suspend", 1f);
            Stop = -2;
            Invoke("Wait", 1f);
        }

        // Area skill. Every index 0..4 is hit, dead members included. Their HP goes below 0, and
        // Update clamps it back to 0. Each hit has a 10% chance to add 2 to counter 9.
        if (Monster_Number[6] == 2)//真空力場
        {
            Instantiate(Resources.Load("技能動畫/風施法陣"), Monster[6].transform.position,
               Quaternion.identity, Animation);
            GameObject Effects_name = Instantiate(Resources.Load("技能動畫/真空力場"), new Vector3(0, 0, 0),
            Quaternion.identity, Animation) as GameObject;
            // The area effect is placed at a fixed local position under Animation, not at a
            // member.
            Effects_name.transform.localPosition = new Vector3(-264, -78, 0);
            for (int Character = 0; Character < 5; Character++)
            {
                Damage = 0;
                float Status_efficiency = 1f;
                //設置角色BUFF
                if (資料存檔.Character_buff[Character, 4] > 0)//石化
                {
                    Status_efficiency = 0.5f;
                }
                else if (資料存檔.Character_buff[Character, 1] > 0)//大地
                {
                    Status_efficiency = 1.5f;
                }
                else if (資料存檔.Character_buff[Character, 1] == 0 && 資料存檔.Character_buff[Character, 4] == 0)
                {
                    Status_efficiency = 1f;
                }
                int character_Magic_Defense = (int)(資料存檔.Character_Knowledge[Character] * Status_efficiency);

                Status_efficiency = 1f;
                //設置怪物BUFF
                if (Monster_buff[6, 3] > 0)//虛弱
                {
                    Status_efficiency = 0.5f;
                }
                else if (Monster_buff[6, 0] == 0 && Monster_buff[6, 3] == 0)
                {
                    Status_efficiency = 1f;
                }
                int Monster_Magic_Attack = (int)(Monster_Mgic_Atk[6] * Status_efficiency);
                // Same d4 magic formula as skill 1, computed separately for each member.
                Damage = UnityEngine.Random.Range(1, 5) + Monster_Magic_Attack - character_Magic_Defense - Character_Defense[Character];
                if (Damage > 0)
                {
                    Scrollbar_HP[Character].value -= Damage;
                    資料存檔.Character_HP[Character] -= Damage;
                    present_HP[Character].text = 資料存檔.Character_HP[Character].ToString();
                    print("受到傷害：" + Damage);
                    Character_value[Character].text = "-" + Damage;
                    int random_BOSS = UnityEngine.Random.Range(1, 101);
                    if (random_BOSS > 90)
                    {
                        資料存檔.Character_buff[Character, 9] += 2;
                        Character_Buff_Image[Character, 6].sprite = Resources.Load("BUFF素材/暈眩", typeof(Sprite)) as Sprite;
                    }
                }
                else
                {
                    print("防禦成功");
                    Character_value[Character].text = "防禦成功";
                }
                // Dead members show no text.
                if (資料存檔.Character_Dead[Character] == 1)
                {
                    Character_value[Character].text = "";
                }
                // These closing steps sit inside the loop, so they repeat once per member; the
                // queued Suspend and Wait calls all fire about 1 s later.
                Monster_sequence[6].rectTransform.anchoredPosition = new Vector2(10, 0);
                Monster_sequence[6].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(15, 15);
                Invoke("Suspend", 1f);
                Stop = -2;
                Invoke("Wait", 1f);
            }
        }

        // Skills 3, 5 and 9 are a normal attack with BOSS_Skill_Execute set, so Update adds their
        // hit effect and extra status.
        if (Monster_Number[6] == 3)//裂地崩擊
        {
            BOSS_Skill_Execute = 1;
            Monster_attack();
        }

        // Area water skill with the d4 magic formula. Each hit has a 50% chance to add 2 to
        // counter 5, clear counter 2 and show icon slot 2.
        if (Monster_Number[6] == 4)//洪川聖域
        {
            Instantiate(Resources.Load("技能動畫/水施法陣"), Monster[6].transform.position,
                 Quaternion.identity, Animation);
            GameObject Effects_name = Instantiate(Resources.Load("技能動畫/洪川聖域"), new Vector3(0, 0, 0),
            Quaternion.identity, Animation) as GameObject;
            Effects_name.transform.localPosition = new Vector3(-264, -78, 0);
            for (int Character = 0; Character < 5; Character++)
            {
                Damage = 0;
                float Status_efficiency = 1f;
                //設置角色BUFF
                if (資料存檔.Character_buff[Character, 4] > 0)//石化
                {
                    Status_efficiency = 0.5f;
                }
                else if (資料存檔.Character_buff[Character, 1] > 0)//大地
                {
                    Status_efficiency = 1.5f;
                }
                else if (資料存檔.Character_buff[Character, 1] == 0 && 資料存檔.Character_buff[Character, 4] == 0)
                {
                    Status_efficiency = 1f;
                }
                int character_Magic_Defense = (int)(資料存檔.Character_Knowledge[Character] * Status_efficiency);

                Status_efficiency = 1f;
                //設置怪物BUFF
                if (Monster_buff[6, 3] > 0)//虛弱
                {
                    Status_efficiency = 0.5f;
                }
                else if (Monster_buff[6, 0] == 0 && Monster_buff[6, 3] == 0)
                {
                    Status_efficiency = 1f;
                }
                int Monster_Magic_Attack = (int)(Monster_Mgic_Atk[6] * Status_efficiency);

                Damage = UnityEngine.Random.Range(1, 5) + Monster_Magic_Attack - character_Magic_Defense - Character_Defense[Character];
                if (Damage > 0)
                {
                    Scrollbar_HP[Character].value -= Damage;
                    資料存檔.Character_HP[Character] -= Damage;
                    present_HP[Character].text = 資料存檔.Character_HP[Character].ToString();
                    print("受到傷害：" + Damage);
                    Character_value[Character].text = "-" + Damage;
                    int random_BOSS = UnityEngine.Random.Range(1, 101);
                    if (random_BOSS > 50)
                    {
                        資料存檔.Character_buff[Character, 5] += 2;
                        Character_Buff_Image[Character, 2].sprite = Resources.Load("BUFF素材/潮濕", typeof(Sprite)) as Sprite;
                        資料存檔.Character_buff[Character, 2] = 0;
                    }
                }
                else
                {
                    print("防禦成功");
                    Character_value[Character].text = "防禦成功";
                }
                if (資料存檔.Character_Dead[Character] == 1)
                {
                    Character_value[Character].text = "";
                }
                Monster_sequence[6].rectTransform.anchoredPosition = new Vector2(10, 0);
                Monster_sequence[6].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(15, 15);
                Invoke("Suspend", 1f);
                Stop = -2;
                Invoke("Wait", 1f);
            }
        }

        if (Monster_Number[6] == 5)//地獄火
        {
            BOSS_Skill_Execute = 1;
            Monster_attack();
        }

        // Area fire skill with the d4 magic formula. A roll above 60 on 1..100 (40%) adds 2 to
        // counter 7.
        if (Monster_Number[6] == 6)//炎爆
        {
            Instantiate(Resources.Load("技能動畫/火施法陣"), Monster[6].transform.position,
               Quaternion.identity, Animation);
            GameObject Effects_name = Instantiate(Resources.Load("技能動畫/炎爆"), new Vector3(0, 0, 0),
            Quaternion.identity, Animation) as GameObject;
            Effects_name.transform.localPosition = new Vector3(-225, -64, 0);
            for (int Character = 0; Character < 5; Character++)
            {
                Damage = 0;
                float Status_efficiency = 1f;
                //設置角色BUFF
                if (資料存檔.Character_buff[Character, 4] > 0)//石化
                {
                    Status_efficiency = 0.5f;
                }
                else if (資料存檔.Character_buff[Character, 1] > 0)//大地
                {
                    Status_efficiency = 1.5f;
                }
                else if (資料存檔.Character_buff[Character, 1] == 0 && 資料存檔.Character_buff[Character, 4] == 0)
                {
                    Status_efficiency = 1f;
                }
                int character_Magic_Defense = (int)(資料存檔.Character_Knowledge[Character] * Status_efficiency);

                Status_efficiency = 1f;
                //設置怪物BUFF
                if (Monster_buff[6, 3] > 0)//虛弱
                {
                    Status_efficiency = 0.5f;
                }
                else if (Monster_buff[6, 0] == 0 && Monster_buff[6, 3] == 0)
                {
                    Status_efficiency = 1f;
                }
                int Monster_Magic_Attack = (int)(Monster_Mgic_Atk[6] * Status_efficiency);

                Damage = UnityEngine.Random.Range(1, 5) + Monster_Magic_Attack - character_Magic_Defense - Character_Defense[Character];
                if (Damage > 0)
                {
                    Scrollbar_HP[Character].value -= Damage;
                    資料存檔.Character_HP[Character] -= Damage;
                    present_HP[Character].text = 資料存檔.Character_HP[Character].ToString();
                    print("受到傷害：" + Damage);
                    Character_value[Character].text = "-" + Damage;
                    int random_BOSS = UnityEngine.Random.Range(1, 101);
                    if (random_BOSS > 60)
                    {
                        資料存檔.Character_buff[Character, 7] += 2;
                        Character_Buff_Image[Character, 4].sprite = Resources.Load("BUFF素材/燃燒", typeof(Sprite)) as Sprite;
                    }
                }
                else
                {
                    print("防禦成功");
                    Character_value[Character].text = "防禦成功";
                }
                if (資料存檔.Character_Dead[Character] == 1)
                {
                    Character_value[Character].text = "";
                }
                Monster_sequence[6].rectTransform.anchoredPosition = new Vector2(10, 0);
                Monster_sequence[6].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(15, 15);
                Invoke("Suspend", 1f);
                Stop = -2;
                Invoke("Wait", 1f);
            }
        }

        // Forced melee. Damage = d6 + physical attack − Character_Defense. Example: attack 10,
        // Character_Defense 2 and a roll of 4 give 12.
        if (Monster_Number[6] == 7)//破空刃
        {
            BOSS_Skill_Execute = 1;
            Damage = 0;
            if (Hate_value[Executive_Monster] == 7)
            {
                Hate_value[Executive_Monster] = UnityEngine.Random.Range(0, 5);
                while (D[Hate_value[Executive_Monster]] == 1)
                {
                    Hate_value[Executive_Monster] = UnityEngine.Random.Range(0, 5);
                }
            }
            if (技能按鍵設定.ridicule[1] != 0)
            {
                Hate_value[Executive_Monster] = 技能按鍵設定.ridicule[0];
            }
            Attacked_character = Hate_value[Executive_Monster];
            float Status_efficiency = 1f;
            //設置角色BUFF
            if (資料存檔.Character_buff[Attacked_character, 4] > 0)//石化
            {
                Status_efficiency = 0.5f;
            }
            else if (資料存檔.Character_buff[Attacked_character, 1] > 0)//大地
            {
                Status_efficiency = 1.5f;
            }
            else if (資料存檔.Character_buff[Attacked_character, 1] == 0 && 資料存檔.Character_buff[Attacked_character, 4] == 0)
            {
                Status_efficiency = 1f;
            }
            int character_Physical_Defense = (int)(資料存檔.Character_Physique[Attacked_character] * Status_efficiency);

            Status_efficiency = 1f;
            //設置怪物BUFF
            if (Monster_buff[Executive_Monster, 3] > 0)//虛弱
            {
                Status_efficiency = 0.5f;
            }
            else if (Monster_buff[Executive_Monster, 0] > 0)//優勢
            {
                Status_efficiency = 1.5f;
            }
            else if (Monster_buff[Executive_Monster, 0] == 0 && Monster_buff[Executive_Monster, 3] == 0)
            {
                Status_efficiency = 1f;
            }
            int Monster_Physical_Attack = (int)(Monster_Physical_Atk[Executive_Monster] * Status_efficiency);

            // Fixing the mode at 1 makes Update run the melee approach.
            Attack_mode = 1;
            if (Attack_mode == 1)
            {
                Damage = UnityEngine.Random.Range(1, 7);
                Damage += Monster_Physical_Attack - Character_Defense[Attacked_character];
            }
            Monster_Attack_position = Monster[Executive_Monster].rectTransform.anchoredPosition;
            Character_Attack_position = Character_sideways[Attacked_character].rectTransform.anchoredPosition;
            Character_Attack_position.x += 20;
            Stop = -1;
        }

        // Self buff: counter 1 gains 5 and the opposing counter 4 is cleared, shown in icon slot
        // 1. Monster_position lowers it by one on each boss turn.
        if (Monster_Number[6] == 8)//地之堅盾
        {
            Instantiate(Resources.Load("技能動畫/地之堅盾"), Monster[6].transform.position,
               Quaternion.identity, Animation);
            Monster_buff[6, 1] += 5;
            Monster_Buff_Image[6, 1].sprite = Resources.Load("BUFF素材/大地庇護", typeof(Sprite)) as Sprite;
            Monster_buff[6, 4] = 0;
            Monster_sequence[6].rectTransform.anchoredPosition = new Vector2(10, 0);
            Monster_sequence[6].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(15, 15);
            Invoke("Suspend", 1f);
            Stop = -2;
            Invoke("Wait", 1f);
        }

        if (Monster_Number[6] == 9)//蝕咬
        {
            BOSS_Skill_Execute = 1;
            Monster_attack();
        }

        // Area skill that rolls a physical and a magic half separately for each member.
        if (Monster_Number[6] == 10)//迷惑之音
        {
            Instantiate(Resources.Load("技能動畫/水施法陣"), Monster[6].transform.position,
             Quaternion.identity, Animation);
            GameObject Effects_name = Instantiate(Resources.Load("技能動畫/迷惑之音"), new Vector3(0, 0, 0),
            Quaternion.identity, Animation) as GameObject;
            Effects_name.transform.localPosition = new Vector3(-200, -78, 0);
            for (int Character = 0; Character < 5; Character++)
            {
                Damage = 0;
                int Damage1 = 0;
                float Status_efficiency = 1f;
                //設置角色BUFF
                if (資料存檔.Character_buff[Character, 4] > 0)//石化
                {
                    Status_efficiency = 0.5f;
                }
                else if (資料存檔.Character_buff[Character, 1] > 0)//大地
                {
                    Status_efficiency = 1.5f;
                }
                else if (資料存檔.Character_buff[Character, 1] == 0 && 資料存檔.Character_buff[Character, 4] == 0)
                {
                    Status_efficiency = 1f;
                }
                int character_Physical_Defense = (int)(資料存檔.Character_Physique[Character] * Status_efficiency);
                int character_Magic_Defense = (int)(資料存檔.Character_Knowledge[Character] * Status_efficiency);

                Status_efficiency = 1f;
                //設置怪物BUFF
                if (Monster_buff[6, 3] > 0)//虛弱
                {
                    Status_efficiency = 0.5f;
                }
                else if (Monster_buff[6, 0] == 0 && Monster_buff[6, 3] == 0)
                {
                    Status_efficiency = 1f;
                }
                int Monster_Physical_Attack = (int)(Monster_Physical_Atk[Executive_Monster] * Status_efficiency);
                int Monster_Magic_Attack = (int)(Monster_Mgic_Atk[6] * Status_efficiency);

                // Each half, physical and magic, lands on its own 50% roll. If their sum is above
                // 0, both are applied together, so a negative half lowers the other.
                int Random50 = UnityEngine.Random.Range(1, 101);
                if (Random50 > 50)
                {
                    Damage = UnityEngine.Random.Range(1, 5) + Monster_Physical_Attack - character_Physical_Defense - Character_Defense[Character];
                }
                int Random50_1 = UnityEngine.Random.Range(1, 101);
                if (Random50_1 > 50)
                {
                    Damage1 = UnityEngine.Random.Range(1, 5) + Monster_Magic_Attack - character_Magic_Defense - Character_Defense[Character];
                }
                if (Damage + Damage1 > 0)
                {
                    Scrollbar_HP[Character].value -= (Damage + Damage1);
                    資料存檔.Character_HP[Character] -= (Damage + Damage1);
                    present_HP[Character].text = 資料存檔.Character_HP[Character].ToString();
                    print("受到傷害：" + (Damage + Damage1));
                    // Shows both halves, for example "-5-0" when only the physical half hit, for
                    // 5.
                    Character_value[Character].text = "-" + Damage + "-" + Damage1;
                }
                else
                {
                    print("防禦成功");
                    Character_value[Character].text = "防禦成功";
                }
                if (資料存檔.Character_Dead[Character] == 1)
                {
                    Character_value[Character].text = "";
                }
                Monster_sequence[6].rectTransform.anchoredPosition = new Vector2(10, 0);
                Monster_sequence[6].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(15, 15);
                Invoke("Suspend", 1f);
                Stop = -2;
                Invoke("Wait", 1f);
            }
        }

        // Forced melee with a d12: damage is 1..12 + physical attack − Character_Defense. The 1%
        // instant kill is rolled in Update when the hit lands.
        if (Monster_Number[6] == 11)//死亡侵蝕
        {
            BOSS_Skill_Execute = 1;
            Damage = 0;
            if (Hate_value[Executive_Monster] == 7)
            {
                Hate_value[Executive_Monster] = UnityEngine.Random.Range(0, 5);
                while (D[Hate_value[Executive_Monster]] == 1)
                {
                    Hate_value[Executive_Monster] = UnityEngine.Random.Range(0, 5);
                }
            }
            if (技能按鍵設定.ridicule[1] != 0)
            {
                Hate_value[Executive_Monster] = 技能按鍵設定.ridicule[0];
            }
            Attacked_character = Hate_value[Executive_Monster];
            float Status_efficiency = 1f;
            //設置角色BUFF
            if (資料存檔.Character_buff[Attacked_character, 4] > 0)//石化
            {
                Status_efficiency = 0.5f;
            }
            else if (資料存檔.Character_buff[Attacked_character, 1] > 0)//大地
            {
                Status_efficiency = 1.5f;
            }
            else if (資料存檔.Character_buff[Attacked_character, 1] == 0 && 資料存檔.Character_buff[Attacked_character, 4] == 0)
            {
                Status_efficiency = 1f;
            }
            int character_Physical_Defense = (int)(資料存檔.Character_Physique[Attacked_character] * Status_efficiency);

            Status_efficiency = 1f;
            //設置怪物BUFF
            if (Monster_buff[Executive_Monster, 3] > 0)//虛弱
            {
                Status_efficiency = 0.5f;
            }
            else if (Monster_buff[Executive_Monster, 0] > 0)//優勢
            {
                Status_efficiency = 1.5f;
            }
            else if (Monster_buff[Executive_Monster, 0] == 0 && Monster_buff[Executive_Monster, 3] == 0)
            {
                Status_efficiency = 1f;
            }
            int Monster_Physical_Attack = (int)(Monster_Physical_Atk[Executive_Monster] * Status_efficiency);

            Attack_mode = 1;
            if (Attack_mode == 1)
            {
                Damage = UnityEngine.Random.Range(1, 13);
                Damage += Monster_Physical_Attack - Character_Defense[Attacked_character];
            }
            Monster_Attack_position = Monster[Executive_Monster].rectTransform.anchoredPosition;
            Character_Attack_position = Character_sideways[Attacked_character].rectTransform.anchoredPosition;
            Character_Attack_position.x += 20;
            Stop = -1;
        }

        // Area magic. Each hit has a 30% chance to add 2 to counter 8, which makes Skill_Name
        // switch off skill slots 0 to 3.
        if (Monster_Number[6] == 12)//混亂之眼
        {
            Instantiate(Resources.Load("技能動畫/無屬性施法陣"), Monster[6].transform.position,
                Quaternion.identity, Animation);
            GameObject Effects_name = Instantiate(Resources.Load("技能動畫/混亂之眼"), new Vector3(0, 0, 0),
            Quaternion.identity, Animation) as GameObject;
            Effects_name.transform.localPosition = new Vector3(-250, -64, 0);
            for (int Character = 0; Character < 5; Character++)
            {
                Damage = 0;
                float Status_efficiency = 1f;
                //設置角色BUFF
                if (資料存檔.Character_buff[Character, 4] > 0)//石化
                {
                    Status_efficiency = 0.5f;
                }
                else if (資料存檔.Character_buff[Character, 1] > 0)//大地
                {
                    Status_efficiency = 1.5f;
                }
                else if (資料存檔.Character_buff[Character, 1] == 0 && 資料存檔.Character_buff[Character, 4] == 0)
                {
                    Status_efficiency = 1f;
                }
                int character_Magic_Defense = (int)(資料存檔.Character_Knowledge[Character] * Status_efficiency);

                Status_efficiency = 1f;
                //設置怪物BUFF
                if (Monster_buff[6, 3] > 0)//虛弱
                {
                    Status_efficiency = 0.5f;
                }
                else if (Monster_buff[6, 0] == 0 && Monster_buff[6, 3] == 0)
                {
                    Status_efficiency = 1f;
                }
                int Monster_Magic_Attack = (int)(Monster_Mgic_Atk[6] * Status_efficiency);

                Damage = UnityEngine.Random.Range(1, 5) + Monster_Magic_Attack - character_Magic_Defense - Character_Defense[Character];
                if (Damage > 0)
                {
                    Scrollbar_HP[Character].value -= Damage;
                    資料存檔.Character_HP[Character] -= Damage;
                    present_HP[Character].text = 資料存檔.Character_HP[Character].ToString();
                    print("受到傷害：" + Damage);
                    Character_value[Character].text = "-" + Damage;
                    int random_BOSS = UnityEngine.Random.Range(1, 101);
                    if (random_BOSS > 70)
                    {
                        資料存檔.Character_buff[Character, 8] += 2;
                        Character_Buff_Image[Character, 5].sprite = Resources.Load("BUFF素材/技能封印", typeof(Sprite)) as Sprite;
                    }
                }
                else
                {
                    print("防禦成功");
                    Character_value[Character].text = "防禦成功";
                }
                if (資料存檔.Character_Dead[Character] == 1)
                {
                    Character_value[Character].text = "";
                }
                Monster_sequence[6].rectTransform.anchoredPosition = new Vector2(10, 0);
                Monster_sequence[6].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(15, 15);
                Invoke("Suspend", 1f);
                Stop = -2;
                Invoke("Wait", 1f);
            }
        }

        // Area magic with three independent 30% rolls: weaken (3), petrify (4) and wet (5), each
        // clearing its opposing counter and setting its icon.
        if (Monster_Number[6] == 13)//暗滅
        {
            Instantiate(Resources.Load("技能動畫/無屬性施法陣"), Monster[6].transform.position,
               Quaternion.identity, Animation);
            GameObject Effects_name = Instantiate(Resources.Load("技能動畫/暗滅"), new Vector3(0, 0, 0),
            Quaternion.identity, Animation) as GameObject;
            Effects_name.transform.localPosition = new Vector3(-264, -78, 0);
            for (int Character = 0; Character < 5; Character++)
            {
                Damage = 0;
                float Status_efficiency = 1f;
                //設置角色BUFF
                if (資料存檔.Character_buff[Character, 4] > 0)//石化
                {
                    Status_efficiency = 0.5f;
                }
                else if (資料存檔.Character_buff[Character, 1] > 0)//大地
                {
                    Status_efficiency = 1.5f;
                }
                else if (資料存檔.Character_buff[Character, 1] == 0 && 資料存檔.Character_buff[Character, 4] == 0)
                {
                    Status_efficiency = 1f;
                }
                int character_Magic_Defense = (int)(資料存檔.Character_Knowledge[Character] * Status_efficiency);

                Status_efficiency = 1f;
                //設置怪物BUFF
                if (Monster_buff[6, 3] > 0)//虛弱
                {
                    Status_efficiency = 0.5f;
                }
                else if (Monster_buff[6, 0] == 0 && Monster_buff[6, 3] == 0)
                {
                    Status_efficiency = 1f;
                }
                int Monster_Magic_Attack = (int)(Monster_Mgic_Atk[6] * Status_efficiency);

                Damage = UnityEngine.Random.Range(1, 5) + Monster_Magic_Attack - character_Magic_Defense - Character_Defense[Character];
                if (Damage > 0)
                {
                    Scrollbar_HP[Character].value -= Damage;
                    資料存檔.Character_HP[Character] -= Damage;
                    present_HP[Character].text = 資料存檔.Character_HP[Character].ToString();
                    print("受到傷害：" + Damage);
                    Character_value[Character].text = "-" + Damage;
                    int random_BOSS = UnityEngine.Random.Range(1, 101);
                    if (random_BOSS > 70)
                    {
                        資料存檔.Character_buff[Character, 3] += 2;
                        Character_Buff_Image[Character, 0].sprite = Resources.Load("BUFF素材/虛弱", typeof(Sprite)) as Sprite;
                        資料存檔.Character_buff[Character, 0] = 0;
                    }
                    random_BOSS = UnityEngine.Random.Range(1, 101);
                    if (random_BOSS > 70)
                    {
                        資料存檔.Character_buff[Character, 4] += 2;
                        Character_Buff_Image[Character, 1].sprite = Resources.Load("BUFF素材/石化", typeof(Sprite)) as Sprite;
                        資料存檔.Character_buff[Character, 1] = 0;
                    }
                    random_BOSS = UnityEngine.Random.Range(1, 101);
                    if (random_BOSS > 70)
                    {
                        資料存檔.Character_buff[Character, 5] += 2;
                        Character_Buff_Image[Character, 2].sprite = Resources.Load("BUFF素材/潮濕", typeof(Sprite)) as Sprite;
                        資料存檔.Character_buff[Character, 2] = 0;
                    }

                }
                else
                {
                    print("防禦成功");
                    Character_value[Character].text = "防禦成功";
                }
                if (資料存檔.Character_Dead[Character] == 1)
                {
                    Character_value[Character].text = "";
                }
                Monster_sequence[6].rectTransform.anchoredPosition = new Vector2(10, 0);
                Monster_sequence[6].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(15, 15);
                Invoke("Suspend", 1f);
                Stop = -2;
                Invoke("Wait", 1f);
            }
        }
    }
    /// <summary>
    /// Sets 結局.what_event to 6 and loads the 結局 scene. Update queues it 1 s after the final boss
    /// falls.
    /// </summary>
    void END()
    {
        結局.what_event = 6;
        SceneManager.LoadScene("結局");
    }
    /// <summary>
    /// Moves the aim marker 55 units below the given monster while a member chooses an action. A
    /// monster at local (100, 40) puts it at (100, -15). Outside Stop 1 the call does nothing.
    /// </summary>
    public void Aim(Image monster)
    {
        if (Stop == 1)
        {
            Vector3 target = monster.transform.localPosition;
            Aim_picture.rectTransform.anchoredPosition = new Vector2(target.x, target.y - 55);
        }
    }
    /// <summary>
    /// Update queues it 2 s after the whole party is dead.
    /// </summary>
    void GAME_OVER()
    {
        SceneManager.LoadScene("GAME OVER");
    }

    //提示UI
    public Button Back_btn;
    private Rect windowRect;
    public int windowWidth = 400;
    public int windowHight = 150;
    /// <summary>
    /// 1 while the quit confirmation window is shown.
    /// </summary>
    private int windowSwitch = 0;
    /// <summary>
    /// Window opacity. OnBack sets it to 0 and GUIAlphaColor_0_To_1 raises it.
    /// </summary>
    private float alpha = 1f;
    private GUIStyle myStyle;
    /// <summary>
    /// Stop value saved by Skill_description and restored by Skill_X_btn.
    /// </summary>
    int stop_wait;
    /// <summary>
    /// Adds Time.deltaTime to alpha on each call and applies it to GUI.color, which tints the GUI
    /// drawn after it. Once alpha reaches 1, GUI.color is no longer changed here.
    /// </summary>
    void GUIAlphaColor_0_To_1()
    {
        if (alpha < 1f)
        {
            alpha += Time.deltaTime;
            GUI.color = new Color(1f, 1f, 1f, alpha);
        }
    }
    void Awake()
    {
        // Centres the window. On a 1920 × 1080 screen the 400 × 150 window starts at (760, 465),
        // and integer division drops half-pixels.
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


    void OnGUI()
    {
        if (windowSwitch == 1)
        {
            GUIAlphaColor_0_To_1();
            // GUI.Window returns the rect after any drag, and storing it keeps the window where
            // the player moved it.
            windowRect = GUI.Window(0, windowRect, QuitWindow, "提 醒");
        }
    }
    /// <summary>
    /// Back_btn stays disabled while the window is drawn. The second button closes the window and
    /// enables Back_btn again. The first loads 起始畫面, clears 方向鍵.isHaveClone and destroys
    /// 方向鍵.mapRoot.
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
        // Called last so the buttons above get their clicks before the rest of the window acts as
        // a drag handle.
        GUI.DragWindow();
    }
    /// <summary>
    /// Returns to the map after a win. Each member regains 1 HP and 1 MP, capped by
    /// Natural_recovery, and dead members drop to 0. Living members gain experience and level up as
    /// many times as it allows. Stop is reset to 0 at the end.
    /// </summary>
    public void back_map()
    {
        // LoadScene does not switch scenes before this method returns, so the updates below still
        // run in this call.
        SceneManager.LoadScene("遊戲畫面");
        for (int x = 0; x < 5; x++)
        {
            資料存檔.Character_HP[x] += 1;
            資料存檔.Character_MP[x] += 1;
            // Value arguments are read before the call, so each out target receives the capped
            // value of its own entry.
            Natural_recovery(out 資料存檔.Character_HP[x], 資料存檔.Character_HP[x], 資料存檔.Character_Physique[x], out 資料存檔.Character_MP[x], 資料存檔.Character_MP[x], 資料存檔.Character_Knowledge[x]);
            if (資料存檔.Character_Dead[x] == 1)
            {
                資料存檔.Character_HP[x] = 0;
                資料存檔.Character_MP[x] = 0;
            }
            // A boss room gives 20 experience, and a minion room gives 2 per minion, so 4 minions
            // give 8.
            if (ROOM == 4)
            {
                if (資料存檔.Character_Dead[x] == 0)
                {
                    資料存檔.Character_Experience[x] += 20;
                }
            }
            else if (ROOM == 7)
            {
                if (資料存檔.Character_Dead[x] == 0)
                {
                    資料存檔.Character_Experience[x] += 2 * (monster_quantity);
                }
            }

            // Below level 5 a level costs 2^(level + 1), compared with >=. Example: level 1 with 5
            // experience pays 4 and reaches level 2; then 1 < 8 ends the loop. Reaching level 5
            // adds 1 to Physique, Knowledge, Power and Magic.
            while (true)
            {
                if (資料存檔.Character_Level[x] < 5)
                {
                    if (資料存檔.Character_Experience[x] >= Mathf.Pow(2, 資料存檔.Character_Level[x] + 1))
                    {
                        資料存檔.Character_Experience[x] -= (int)Mathf.Pow(2, 資料存檔.Character_Level[x] + 1);
                        資料存檔.Character_Level[x] += 1;
                        if (資料存檔.Character_Level[x] == 5)
                        {
                            資料存檔.Character_Physique[x] += 1;
                            資料存檔.Character_Knowledge[x] += 1;
                            資料存檔.Character_Power[x] += 1;
                            資料存檔.Character_Magic[x] += 1;
                        }
                    }
                    else
                    {
                        break;
                    }

                }
                else if (資料存檔.Character_Level[x] >= 5)
                {
                    // From level 5 a level costs 50 + 15 × (level − 6), and experience must exceed
                    // it: level 5 needs more than 35, level 6 more than 50. Every new level that
                    // is a multiple of 5 adds 1 to the four stats. Above level 50 the loop ends.
                    if (資料存檔.Character_Level[x] <= 50)//上限
                    {
                        if (資料存檔.Character_Experience[x] > 50 + 15 * (資料存檔.Character_Level[x] - 6))
                        {
                            資料存檔.Character_Experience[x] -= 50 + 15 * (資料存檔.Character_Level[x] - 6);
                            資料存檔.Character_Level[x] += 1;
                            if (資料存檔.Character_Level[x] % 5 == 0)
                            {
                                資料存檔.Character_Physique[x] += 1;
                                資料存檔.Character_Knowledge[x] += 1;
                                資料存檔.Character_Power[x] += 1;
                                資料存檔.Character_Magic[x] += 1;
                            }
                        }
                        else
                        {
                            break;
                        }

                    }
                    else
                    {
                        break;
                    }
                }
            }
        }
        Stop = 0;
    }

    /// <summary>
    /// Copies HP and MP, caps them at Physique × 2 and Knowledge × 2, and raises negative MP to 0;
    /// HP below 0 is left as it is. Example: Physique 6 and HP 13 give 12.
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






    /// <summary>
    /// Opens the skill help image over the battle and saves Stop in stop_wait. Like Paper_btn, it
    /// turns buttons off through enabled so their interactable state survives.
    /// </summary>
    public void Skill_description()
    {
        stop_wait = Stop;
        Stop = -3;
        Skill_description_image.transform.SetAsLastSibling();
        Skill_description_image.gameObject.SetActive(true);
        Att.enabled = false;
        def.enabled = false;
        for (int i = 0; i < 5; i++)
        {
            Skill_Button[i].enabled = false;
        }
    }
    /// <summary>
    /// Restores Stop from stop_wait and re-enables the buttons.
    /// </summary>
    public void Skill_X_btn()
    {
        Stop = stop_wait;
        Skill_description_image.gameObject.SetActive(false);
        Att.enabled = true;
        def.enabled = true;
        for (int i = 0; i < 5; i++)
        {
            Skill_Button[i].enabled = true;
        }
    }
    /// <summary>
    /// Page the next press switches away from. Each press writes the text of the page it switches
    /// to.
    /// </summary>
    int page_number = 1;
    /// <summary>
    /// Toggles between two help texts. From 1 it writes the priest, archer and thief page and sets
    /// 2. From 2 it writes the formulas and the warrior, knight and mage page, and sets 1. The text
    /// shown before the first press comes from the scene.
    /// </summary>
    public void chang_page_btn()
    {
        if (page_number == 1)
        {
            page_number = 2;
            Skill_description_text.text = "牧師:\n群體恢復：回复所有角色3HP" +
            "\n異常狀態解除：解除1名角色所有負面狀態" +
            "\n無屬性魔法：造成無屬性屬性魔法傷害，擲1顆6面股" +
            "\n*繁星之力*：對場上所有怪物造成物理傷害，擲1顆6面股" +
            "\n\n弓手:\n疾風之箭：造成風屬性魔法傷害，擲1顆6面股，若攻擊成功，對怪物造成虛弱3回合" +
            "\n寒冰之箭：造成水屬性魔法傷害，擲1顆6面股，若攻擊成功，對怪物造成潮濕3回合" +
            "\n箭雨：對場上所有怪物造成傷害，擲1顆4面股" +
            "\n速度提升：提升自身速度50%" +
            "\n*會心一擊*：無視怪物防禦，擲1顆12面股" +
            "\n\n盜賊:\n毒匕首：擲1顆6面股，若攻擊成功，對怪物造成潮濕3回合" +
            "\n重擊：擲2顆4面股，將數值相乘 = 最終擲出的數值" +
            "\n速攻回防：攻擊完後進行防禦，分別擲1顆6面股代表攻擊，1顆4面股代表防禦" +
            "\n*破空斬*：造成風屬性魔法傷害，擲1顆6面股，若攻擊成功，對怪物造成虛弱3回合" +
            "\n\n";
        }
        else if (page_number == 2)
        {
            page_number = 1;
            Skill_description_text.text =
            "傷害 = 擲出的數值 + 角色力量/魔力數值 × BUFF – 怪物物理/魔法防禦" +
            "\n防禦 = 擲出的數值 + 角色體質 / 知識數值 × BUFF" +
            "\n*進階技能* 角色 level 10 開放" +
            "\n傷害 = 擲出的數值 + 角色（力量+魔力）數值 × BUFF – 怪物物理/魔法防禦" +
            "\n\n戰士:\n二連擊 / 雙重突擊：普通攻擊兩次（擲1顆6面股兩次）" +
            "\n橫斬：攻擊第一排所有怪物，擲1顆6面股" +
            "\n貫通斬：無視怪物防禦，擲1顆6面股" +
            "\n力量提升：提升自身力量50 %" +
            "\n*火焰劍*：造成火屬性魔法傷害，擲1顆6面股，若攻擊成功，對怪物造成燃燒3回合" +
            "\n\n騎士:\n石化突刺：擲1顆6面股，若攻擊成功，對怪物造成石化3回合" +
            "\n嘲諷：所有怪物攻擊自身2回合" +
            "\n少量恢復 / 單體恢復：回复1名角色HP" +
            "\n防禦提升：提升自身防禦50 %" +
            "\n*堅石衝撞*：造成土性魔法傷害，擲1顆6面股，若攻擊成功，對怪物造成暈眩1回合" +
            "\n\n法師:\n火球：造成火屬性魔法傷害，擲1顆6面股" +
            "\n水爆：造成水屬性魔法傷害，擲1顆6面股" +
            "\n風刃：造成風屬性魔法傷害，擲1顆6面股" +
            "\n土刺：造成土屬性魔法傷害，擲1顆6面股" +
            "\n*附魔杖擊*：擲2顆6面股，將數值相加 = 最終擲出的數值";
        }
    }
}
