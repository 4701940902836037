/*
 * Builds two static lookup tables when the scene starts: 75 regular monsters and 13 bosses. Each
 * entry has a name, a number, an attribute group, six combat stats and a sprite loaded from
 * Resources. Start constructs every MonsterData and BOSSData, then copies them in order into the
 * shared arrays Monsters and BOSS. Other scripts can then read stats through 怪物.Monsters[k] or
 * 怪物.BOSS[k] once Start has run. The record classes only store constructor values and expose them
 * through get-only properties, so no entry changes after creation.
 */
using UnityEngine;

public class 怪物 : MonoBehaviour
{
    /// <summary>
    /// Shared by every script and every 怪物 instance. Its 75 slots match the 75 entries in Start's
    /// list exactly, and each slot stays null until Start fills it. Slot k holds the monster whose
    /// Number is k, so Monsters[47] is number 47.
    /// </summary>
    public static MonsterData[] Monsters = new MonsterData[75];
    /// <summary>
    /// Unlike monster numbers, boss numbers start at 1, so BOSS[k] holds the boss numbered k+1:
    /// BOSS[0] is number 1 and BOSS[12] is number 13.
    /// </summary>
    public static BOSSData[] BOSS = new BOSSData[13];

    /// <summary>
    /// Write cursors for the two copy loops. As instance fields they start at 0 for each new 怪物
    /// component, so a second instance refills the shared arrays from the start instead of running
    /// past their end.
    /// </summary>
    int i, j;
    /// <summary>
    /// Unity calls Start once, before the component's first Update, and every Resources.Load here
    /// runs synchronously.
    /// </summary>
    void Start()
    {
        // Arguments follow the constructor order: name, number, attribute group, Hp, physical
        // attack, magic attack, physical defense, magic defense, speed, sprite. For 牛頭人 that gives
        // Hp 18, physical attack 7, magic attack 0, physical defense 9, magic defense 0 and speed
        // 3. Attribute groups run in blocks of fifteen, so for these entries Number / 15 equals
        // Attributes: 47 / 15 = 3 for 紅帽哥布林. Resources.Load returns null when no sprite exists at
        // that path under a Resources folder.
        MonsterData[] MonsterInfo ={   //怪物基礎數值
          new MonsterData("牛頭人",0,0,18,7,0,9,0,3,Resources.Load<Sprite>("怪物圖片/00牛頭人")), 
          new MonsterData("骷髏衛兵",1,0,10,5,0,5,2,4,Resources.Load<Sprite>("怪物圖片/01骷髏衛兵")),
          new MonsterData("木乃伊",2,0,12,4,4,4,2,5,Resources.Load<Sprite>("怪物圖片/02木乃伊")), 

          new MonsterData("骷髏",3,0,10,6,0,3,0,6,Resources.Load<Sprite>("怪物圖片/03骷髏")), 
          new MonsterData("殭屍",4,0,15,7,0,5,1,3,Resources.Load<Sprite>("怪物圖片/04殭屍")), 
          new MonsterData("骷髏神官",5,0,12,0,6,2,4,5,Resources.Load<Sprite>("怪物圖片/05骷髏神官")),

          new MonsterData("骷髏騎士",6,0,15,6,0,6,0,6,Resources.Load<Sprite>("怪物圖片/06骷髏騎士")), 
          new MonsterData("幽靈",7,0,8,3,3,100,2,7,Resources.Load<Sprite>("怪物圖片/07幽靈")), 
          new MonsterData("骷髏王",8,0,20,5,3,4,4,5,Resources.Load<Sprite>("怪物圖片/08骷髏王")),

          new MonsterData("無頭戰士",9,0,15,7,0,6,0,4,Resources.Load<Sprite>("怪物圖片/09無頭戰士")), 
          new MonsterData("骨蟲",10,0,13,5,0,5,0,6,Resources.Load<Sprite>("怪物圖片/10骨蟲")), 
          new MonsterData("骷髏劍客",11,0,15,6,0,3,2,6,Resources.Load<Sprite>("怪物圖片/11骷髏劍客")),

          new MonsterData("骷髏戰士",12,0,13,5,0,5,0,5,Resources.Load<Sprite>("怪物圖片/12骷髏戰士")), 
          new MonsterData("無頭騎士",13,0,18,6,0,5,0,7,Resources.Load<Sprite>("怪物圖片/13無頭騎士")), 
          new MonsterData("木乃伊法師",14,0,12,0,7,0,5,3,Resources.Load<Sprite>("怪物圖片/14木乃伊法師")), 

          new MonsterData("人魚",15,1,12,0,6,0,5,5,Resources.Load<Sprite>("怪物圖片/15人魚")), 
          new MonsterData("黏液",16,1,7,3,3,10,2,4,Resources.Load<Sprite>("怪物圖片/16黏液")), 
          new MonsterData("水精靈",17,1,14,0,4,3,3,7,Resources.Load<Sprite>("怪物圖片/17水精靈")),

          new MonsterData("水怪",18,1,17,6,0,4,2,4,Resources.Load<Sprite>("怪物圖片/18水怪")), 
          new MonsterData("鮫人",19,1,10,4,4,2,2,6,Resources.Load<Sprite>("怪物圖片/19鮫人")), 
          new MonsterData("水蟲人",20,1,15,5,2,3,2,5,Resources.Load<Sprite>("怪物圖片/20水蟲人")), 

          new MonsterData("海獸",21,1,20,7,0,4,2,4,Resources.Load<Sprite>("怪物圖片/21海獸")), 
          new MonsterData("單眼水母",22,1,10,0,5,2,6,6,Resources.Load<Sprite>("怪物圖片/22單眼水母")), 
          new MonsterData("水鬼",23,1,15,0,4,6,3,4,Resources.Load<Sprite>("怪物圖片/23水鬼")), 

          new MonsterData("水噬蟲",24,1,11,3,0,4,4,6,Resources.Load<Sprite>("怪物圖片/24水噬蟲")), 
          new MonsterData("毒蛙人",25,1,16,3,5,4,4,4,Resources.Load<Sprite>("怪物圖片/25毒蛙人")), 
          new MonsterData("河妖",26,1,15,5,3,2,3,5,Resources.Load<Sprite>("怪物圖片/26河妖")), 

          new MonsterData("河童",27,1,15,3,5,3,2,5,Resources.Load<Sprite>("怪物圖片/27河童")), 
          new MonsterData("鯊人",28,1,18,2,4,4,3,5,Resources.Load<Sprite>("怪物圖片/28鯊人")), 
          new MonsterData("馬頭魚",29,1,20,0,7,2,6,3,Resources.Load<Sprite>("怪物圖片/29馬頭魚")), 

          new MonsterData("惡魔",30,2,6,6,6,3,3,4,Resources.Load<Sprite>("怪物圖片/30惡魔")), 
          new MonsterData("火精靈",31,2,14,2,5,2,4,6,Resources.Load<Sprite>("怪物圖片/31火精靈")), 
          new MonsterData("惡魔狗",32,2,10,3,3,1,3,7,Resources.Load<Sprite>("怪物圖片/32惡魔狗")),

          new MonsterData("火妖",33,2,12,0,6,0,3,5,Resources.Load<Sprite>("怪物圖片/33火妖")), 
          new MonsterData("焰蟹",34,2,15,5,0,4,4,4,Resources.Load<Sprite>("怪物圖片/34焰蟹")), 
          new MonsterData("熾蜥",35,2,20,0,7,2,6,3,Resources.Load<Sprite>("怪物圖片/35熾蜥")),

          new MonsterData("焰騎士",36,2,13,3,4,3,5,5,Resources.Load<Sprite>("怪物圖片/36焰騎士")),
          new MonsterData("牛娘",37,2,18,3,5,3,3,5,Resources.Load<Sprite>("怪物圖片/37牛娘")), 
          new MonsterData("四臂牛戰士",38,2,20,7,0,6,0,4,Resources.Load<Sprite>("怪物圖片/38四臂牛戰士")),

          new MonsterData("惡魔鳥",39,2,10,3,3,1,1,7,Resources.Load<Sprite>("怪物圖片/39惡魔鳥")), 
          new MonsterData("火鳥",40,2,13,4,5,3,4,6,Resources.Load<Sprite>("怪物圖片/40火鳥")), 
          new MonsterData("惡魔法師",41,2,15,0,6,1,4,4,Resources.Load<Sprite>("怪物圖片/41惡魔法師")),

          new MonsterData("惡魔騎士",42,2,18,5,2,4,2,5,Resources.Load<Sprite>("怪物圖片/42惡魔騎士")), 
          new MonsterData("焦屍",43,2,18,6,0,0,4,4,Resources.Load<Sprite>("怪物圖片/43焦屍")), 
          new MonsterData("惡魔龍",44,2,25,3,5,2,4,5,Resources.Load<Sprite>("怪物圖片/44惡魔龍")), 

          new MonsterData("半人馬",45,3,15,4,4,2,2,6,Resources.Load<Sprite>("怪物圖片/45半人馬")),
          new MonsterData("蝙蝠",46,3,7,1,0,2,0,9,Resources.Load<Sprite>("怪物圖片/46蝙蝠")),
          new MonsterData("紅帽哥布林",47,3,10,3,0,4,2,7,Resources.Load<Sprite>("怪物圖片/47紅帽哥布林")),

          new MonsterData("風精靈",48,3,14,3,3,1,1,8,Resources.Load<Sprite>("怪物圖片/48風精靈")),
          new MonsterData("變異蟲",49,3,10,2,0,4,0,8,Resources.Load<Sprite>("怪物圖片/49變異蟲")), 
          new MonsterData("迅猛蜥",50,3,14,4,0,5,2,7,Resources.Load<Sprite>("怪物圖片/50迅猛蜥")),

          new MonsterData("妖鏡",51,3,15,0,5,0,6,6,Resources.Load<Sprite>("怪物圖片/51妖鏡")), 
          new MonsterData("馬頭獅",52,3,18,5,0,4,3,5,Resources.Load<Sprite>("怪物圖片/52馬頭獅")), 
          new MonsterData("翅獅",53,3,15,0,5,2,3,6,Resources.Load<Sprite>("怪物圖片/53翅獅")),

          new MonsterData("虎人",54,3,20,5,5,3,1,5,Resources.Load<Sprite>("怪物圖片/54虎人")), 
          new MonsterData("報喪女妖",55,3,10,0,4,2,4,7,Resources.Load<Sprite>("怪物圖片/55報喪女妖")), 
          new MonsterData("絨獸",56,3,12,2,2,2,2,8,Resources.Load<Sprite>("怪物圖片/56絨獸")),

          new MonsterData("蜥蜴人",57,3,18,6,0,3,3,7,Resources.Load<Sprite>("怪物圖片/57蜥蜴人")), 
          new MonsterData("花豹",58,3,12,5,0,6,0,7,Resources.Load<Sprite>("怪物圖片/58花豹")), 
          new MonsterData("龍人",59,3,22,3,3,4,5,7,Resources.Load<Sprite>("怪物圖片/59龍人")),

          new MonsterData("樹精",60,4,20,0,5,4,6,4,Resources.Load<Sprite>("怪物圖片/60樹精")), 
          new MonsterData("石像",61,4,30,6,3,5,3,2,Resources.Load<Sprite>("怪物圖片/61石像")), 
          new MonsterData("鼠人",62,4,13,4,0,2,2,6,Resources.Load<Sprite>("怪物圖片/62鼠人")),

          new MonsterData("土精靈",63,4,14,5,0,3,1,5,Resources.Load<Sprite>("怪物圖片/63土精靈")), 
          new MonsterData("豬人",64,4,15,5,0,5,5,4,Resources.Load<Sprite>("怪物圖片/64豬人")), 
          new MonsterData("鹿人",65,4,17,4,2,4,4,5,Resources.Load<Sprite>("怪物圖片/65鹿人")),

          new MonsterData("蘑菇人",66,4,15,2,4,3,4,4,Resources.Load<Sprite>("怪物圖片/66蘑菇人")), 
          new MonsterData("藤球",67,4,18,4,0,5,5,4,Resources.Load<Sprite>("怪物圖片/67藤球")), 
          new MonsterData("大蒜妖",68,4,17,0,4,3,3,5,Resources.Load<Sprite>("怪物圖片/68大蒜妖")),

          new MonsterData("地底人",69,4,12,3,0,3,2,6,Resources.Load<Sprite>("怪物圖片/69地底人")), 
          new MonsterData("樹妖",70,4,25,3,5,4,4,3,Resources.Load<Sprite>("怪物圖片/70樹妖")), 
          new MonsterData("泥漿怪",71,4,20,6,2,100,3,3,Resources.Load<Sprite>("怪物圖片/71泥漿怪")),

          new MonsterData("肉球",72,4,16,5,0,5,3,5,Resources.Load<Sprite>("怪物圖片/72肉球")), 
          new MonsterData("半獸人",73,4,18,4,0,4,4,5,Resources.Load<Sprite>("怪物圖片/73半獸人")), 
          new MonsterData("鳥頭蛇",74,4,25,0,6,2,5,4,Resources.Load<Sprite>("怪物圖片/74鳥頭蛇"))
        };

        // Copies in list order, so array position follows list position, not the Number argument.
        // Inserting an entry anywhere but the end shifts every later index, and a 76th entry would
        // throw IndexOutOfRangeException because Monsters has 75 slots.
        foreach (MonsterData m in MonsterInfo)
        {
            怪物.Monsters[i] = m;
            i++;
        }

        // Same argument order as MonsterData. Boss attribute values are not grouped by number, and
        // boss stats run larger, for example Hp 100 with both defenses 15 for the entry numbered
        // 13.
        BOSSData[] BOSSInfo = {    //BOSS基礎數值
            new BOSSData("史萊姆王",1,0,60,0,10,2,8,4,Resources.Load<Sprite>("BOSS/01史萊姆王")),
            new BOSSData("暴風龍",2,3,55,5,10,4,6,6,Resources.Load<Sprite>("BOSS/02暴風龍")),
            new BOSSData("獨眼巨人",3,4,72,15,0,12,0,4,Resources.Load<Sprite>("BOSS/03獨眼巨人")),
            new BOSSData("墮天使",4,1,54,0,10,0,12,5,Resources.Load<Sprite>("BOSS/04墮天使")),
            new BOSSData("惡魔領主",5,2,66,8,6,6,6,7,Resources.Load<Sprite>("BOSS/05惡魔領主")),
            new BOSSData("黑法師",6,2,66,5,10,3,7,5,Resources.Load<Sprite>("BOSS/06黑法師")),
            new BOSSData("獅鷲",7,3,55,10,5,7,3,6,Resources.Load<Sprite>("BOSS/07獅鷲")),
            new BOSSData("石像魔",8,4,72,5,7,7,7,4,Resources.Load<Sprite>("BOSS/08石像魔")),
            new BOSSData("毒蛇王",9,0,66,10,0,7,7,6,Resources.Load<Sprite>("BOSS/09毒蛇王")),
            new BOSSData("水妖",10,1,50,8,8,3,3,5,Resources.Load<Sprite>("BOSS/10水妖")),
            new BOSSData("雙角馬",11,0,60,8,5,10,2,7,Resources.Load<Sprite>("BOSS/11雙角馬")),
            new BOSSData("九尾",12,0,66,4,8,4,6,6,Resources.Load<Sprite>("BOSS/12九尾")),
            new BOSSData("最終BOSS",13,0,100,0,10,15,15,5,Resources.Load<Sprite>("BOSS/13最終BOSS"))
        };

        // Same in-order copy as for monsters; a 14th entry would overflow the 13-slot BOSS array.
        foreach (BOSSData b in BOSSInfo)
        {
            BOSS[j] = b;
            j++;
        }
        
    }
}

//怪物產生
public class MonsterBase
{
    /// <summary>
    /// MonsterBase holds only protected storage, and within this code MonsterData's constructor is
    /// the only place that assigns it.
    /// </summary>
    protected string Monster_Name;
    /// <summary>
    /// Attributes is a plain int, 0 to 4 in Start's monster list; no enum restricts its range.
    /// </summary>
    protected int Monster_Number, Monster_Attributes, Monster_Hp, Monster_Physical_Atk, Monster_Mgic_Atk,
        Monster_Physical_Defense, Monster_Mgic_Defense, Monster_Speed;
    /// <summary>
    /// Null when Resources.Load found no matching sprite, and Image passes that null on unchanged.
    /// </summary>
    protected Sprite Monster_Image;
}

/// <summary>
/// Every value is set once in the constructor and read through get-only properties. The class
/// offers no way to change an entry after construction, so readers of the shared array cannot alter
/// it through this type.
/// </summary>
public class MonsterData : MonsterBase
{
    public MonsterData(string MonsterName, int Number, int Attributes, int Hp, int Physical_Atk,
        int Mgic_Atk, int Physical_Defense, int Mgic_Defense, int Speed, Sprite image)
    {
        this.Monster_Name = MonsterName;
        this.Monster_Number = Number;
        this.Monster_Attributes = Attributes;
        this.Monster_Hp = Hp;
        this.Monster_Physical_Atk = Physical_Atk;
        this.Monster_Mgic_Atk = Mgic_Atk;
        this.Monster_Physical_Defense = Physical_Defense;
        this.Monster_Mgic_Defense = Mgic_Defense;
        this.Monster_Speed = Speed;
        this.Monster_Image = image;
    }

    /// <summary>
    /// Returns the first constructor argument, the Chinese monster name in Start's list.
    /// </summary>
    public string GameName
    {
        get { return Monster_Name; }
    }

    /// <summary>
    /// Equals the monster's index in 怪物.Monsters, because Start lists monsters in number order from
    /// 0.
    /// </summary>
    public int Number
    {
        get { return Monster_Number; }
    }

    public int Attributes
    {
        get { return Monster_Attributes; }
    }

    public int Hp
    {
        get { return Monster_Hp; }
    }

    public int Physical_Atk
    {
        get { return Monster_Physical_Atk; }
    }

    public int Mgic_Atk
    {
        get { return Monster_Mgic_Atk; }
    }

    public int Physical_Defense
    {
        get { return Monster_Physical_Defense; }
    }

    public int Mgic_Defense
    {
        get { return Monster_Mgic_Defense; }
    }

    public int Speed
    {
        get { return Monster_Speed; }
    }

    /// <summary>
    /// May be null if the sprite path did not resolve at load time.
    /// </summary>
    public Sprite Image
    {
        get { return Monster_Image; }
    }
}

//BOSS產生
public class BOSSBase
{
    /// <summary>
    /// Same layout as MonsterBase but an unrelated type, so code handling both monsters and bosses
    /// cannot hold them through one shared base type.
    /// </summary>
    protected string BOSS_Name;
    protected int BOSS_Number, BOSS_Attributes, BOSS_Hp, BOSS_Physical_Atk, BOSS_Mgic_Atk,
        BOSS_Physical_Defense, BOSS_Mgic_Defense, BOSS_Speed;
    protected Sprite BOSS_Image;
}

/// <summary>
/// Mirrors MonsterData property for property, so a boss reads with the same member names as a
/// monster even though the two classes share no base.
/// </summary>
public class BOSSData : BOSSBase
{
    public BOSSData(string BOSSName, int Number, int Attributes, int Hp, int Physical_Atk,
        int Mgic_Atk, int Physical_Defense, int Mgic_Defense, int Speed, Sprite image)
    {
        this.BOSS_Name = BOSSName;
        this.BOSS_Number = Number;
        this.BOSS_Attributes = Attributes;
        this.BOSS_Hp = Hp;
        this.BOSS_Physical_Atk = Physical_Atk;
        this.BOSS_Mgic_Atk = Mgic_Atk;
        this.BOSS_Physical_Defense = Physical_Defense;
        this.BOSS_Mgic_Defense = Mgic_Defense;
        this.BOSS_Speed = Speed;
        this.BOSS_Image = image;
    }

    public string GameName
    {
        get { return BOSS_Name; }
    }

    /// <summary>
    /// One higher than the boss's index in 怪物.BOSS: number 1 sits at BOSS[0].
    /// </summary>
    public int Number
    {
        get { return BOSS_Number; }
    }

    public int Attributes
    {
        get { return BOSS_Attributes; }
    }

    public int Hp
    {
        get { return BOSS_Hp; }
    }

    public int Physical_Atk
    {
        get { return BOSS_Physical_Atk; }
    }

    public int Mgic_Atk
    {
        get { return BOSS_Mgic_Atk; }
    }

    public int Physical_Defense
    {
        get { return BOSS_Physical_Defense; }
    }

    public int Mgic_Defense
    {
        get { return BOSS_Mgic_Defense; }
    }

    public int Speed
    {
        get { return BOSS_Speed; }
    }

    /// <summary>
    /// Null when the BOSS/ path had no sprite under a Resources folder.
    /// </summary>
    public Sprite Image
    {
        get { return BOSS_Image; }
    }

}
