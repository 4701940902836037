using UnityEngine;
using UnityEngine.UI;

public class 角色設定 : MonoBehaviour
{
    //角色名字
    public Text[] Character_number_Text = new Text[5];
    //角色種類
    public Text[] Character_Text = new Text[5];
    //技能說明
    public Text[] Skill_description = new Text[5];
    //現在HP
    public Text[] present_HP = new Text[5];
    //現在MP
    public Text[] present_MP = new Text[5];
    //角色HP
    public Text[] HP = new Text[5];
    //角色MP
    public Text[] MP = new Text[5];

    //角色HP
    public Slider[] Scrollbar_HP = new Slider[5];
    //角色MP
    public Slider[] Scrollbar_MP = new Slider[5];

    //角色影格
    public Image[] Role_Avatar = new Image[5];

    //角色圖像
    public Sprite warrior_Avatar;
    //角色圖像
    public Sprite knight_Avatar;
    //角色圖像
    public Sprite mage_Avatar;
    //角色圖像
    public Sprite Priest_Avatar;
    //角色圖像
    public Sprite archer_Avatar;
    //角色圖像
    public Sprite robber_Avatar;

    void Start()
    {
        for (int I = 0; I < 5; I++)
        {
            Character(資料存檔.Character[I],Role_Avatar[I], Character_number_Text[I], Character_Text[I], Skill_description[I], 資料存檔.Character_Physique[I], 資料存檔.Character_Knowledge[I], HP[I], MP[I],資料存檔.Character_HP[I], 資料存檔.Character_MP[I],present_HP[I], present_MP[I], Scrollbar_HP[I], Scrollbar_MP[I]);
        }
    }

    void Character(int Num,Image Role_Avatar,Text number, Text Skill,Text Skill_description,int Physique, int Knowledge, Text HP_text, Text MP_text, int HP,int MP, Text present_HP_text, Text present_MP_text, Slider Scrollbar_HP, Slider Scrollbar_MP)
    {
        // Class ids 0–5 pick the portrait and texts. Any other id matches no case and leaves the
        // portrait and the three texts as they were, while the maxima and values below still
        // update.
        switch (Num)
        {
            case 0:
                Role_Avatar.sprite = warrior_Avatar;
                number.text = "戰士";
                Skill.text = "破門精通";
                Skill_description.text = "如果3步內觸發戰鬥\n全員攻擊力提升50%\n只觸發一次冷卻10回合";
                break;
            case 1:
                Role_Avatar.sprite = knight_Avatar;
                number.text = "騎士";
                Skill.text = "防禦姿態";
                Skill_description.text = "如果3步內觸發戰鬥\n全員防禦力提升50%\n只觸發一次冷卻10回合";
                break;
            case 2:
                Role_Avatar.sprite = mage_Avatar;
                number.text = "法師";
                Skill.text = "探測眼";
                Skill_description.text = "隨機探測出地圖上\n3間安全房\n冷卻10回合";
                break;
            case 3:
                Role_Avatar.sprite = Priest_Avatar;
                number.text = "牧師";
                Skill.text = "單體復活";
                Skill_description.text = "可以復活一名死亡角色\n恢復HP、MP 80%\n冷卻10回合";
                break;
            case 4:
                Role_Avatar.sprite = archer_Avatar;
                number.text = "弓手";
                Skill.text = "探測陷阱";
                Skill_description.text = "隨機探測出地圖上\n3間陷阱房\n冷卻10回合";
                break;
            case 5:
                Role_Avatar.sprite = robber_Avatar;
                number.text = "盜賊";
                Skill.text = "拆除陷阱";
                Skill_description.text = "如果3步內觸發陷阱\n則跳過陷阱\n只觸發一次冷卻10回合";
                break;
        }
        // Each maximum is twice its stat: Physique 15 gives the label "/30" and an HP slider
        // maximum of 30, and Knowledge 10 gives "/20" for MP.
        HP_text.text = "/" + (Physique * 2).ToString();
        MP_text.text = "/" + (Knowledge * 2).ToString();
        present_HP_text.text = HP.ToString();
        present_MP_text.text = MP.ToString();
        // The maximum is set before the value because a Slider clamps its value into its min–max
        // range, so setting the value first would clamp it against the old maximum.
        Scrollbar_HP.maxValue = (Physique * 2);
        Scrollbar_MP.maxValue = (Knowledge * 2);
        Scrollbar_HP.value = HP;
        Scrollbar_MP.value = MP;
    }

    void Update()
    {
        // Maxima are set only in Start, so a later change to Physique or Knowledge does not reach
        // the labels or slider ranges until the scene starts again.
        for (int I = 0; I < 5; I++)
        {
            // Negative HP is written back as 0 into the shared 資料存檔 store, so every other reader
            // also sees the clamped value; MP is passed through unchanged.
            if (資料存檔.Character_HP[I] < 0)//HP小於0則為0
            {
                資料存檔.Character_HP[I] = 0;
            }
            HP_MP_Update(資料存檔.Character_HP[I], 資料存檔.Character_MP[I], present_HP[I], present_MP[I], Scrollbar_HP[I], Scrollbar_MP[I]);
        }
    }

    void HP_MP_Update(int HP,int MP,Text present_HP_text,Text present_MP_text,Slider Scrollbar_HP,Slider Scrollbar_MP)
    {
        present_HP_text.text = HP.ToString();
        present_MP_text.text = MP.ToString();
        Scrollbar_HP.value = HP;
        Scrollbar_MP.value = MP;
    }
}
