using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// Moves the party on the map and runs the map special skills. The floor's map (room sprites and
/// the hero marker) lives under mapRoot, kept across scenes and hidden while another scene shows.
/// Moves and skills act only while 資料存檔.execution is 3.
/// </summary>
public class 方向鍵 : MonoBehaviour
{
    public static int role_x, role_y;//角色所在格子
    public static int save_switch = 0;//1則自動儲存
    public static bool isHaveClone = false;//地圖是否已產生
    public static GameObject mapRoot;//地圖（房間、角色圖）

    void Start()
    {
        // A new floor (execution 1) replaces the old map; LevelGeneration puts its rooms under the
        // new root.
        if (isHaveClone == false || 資料存檔.execution == 1)
        {
            if (isHaveClone)
            {
                Destroy(mapRoot);
            }
            mapRoot = new GameObject("地圖");
            DontDestroyOnLoad(mapRoot);
            isHaveClone = true;
        }
        mapRoot.SetActive(true);//回到地圖時顯示
    }

    void Update()
    {
        // 進階地圖載入 puts the hero marker under its canvas, which goes with the scene; under
        // mapRoot it stays where it stood.
        if (進階地圖載入.CharacterImage != null && 進階地圖載入.CharacterImage.transform.parent != mapRoot.transform)
        {
            進階地圖載入.CharacterImage.transform.SetParent(mapRoot.transform);
        }
    }

    public void Up_btn()//上
    {
        Move(role_x, role_y + 1, 1);
    }
    public void Down_btn()//下
    {
        Move(role_x, role_y - 1, 2);
    }
    public void Left_btn()//左
    {
        Move(role_x - 1, role_y, 4);
    }
    public void Right_btn()//右
    {
        Move(role_x + 1, role_y, 8);
    }

    /// <summary>
    /// door is the Map_type bit of the side moved through (LevelGeneration sets it where a room
    /// stands). The skill flags are checked before the step's count-down, so a flag set to 3
    /// covers the next 3 steps.
    /// </summary>
    void Move(int x, int y, int door)
    {
        if (資料存檔.execution != 3 || (資料存檔.Map_type[role_x, role_y] & door) == 0)
        {
            return;
        }
        role_x = x;
        role_y = y;
        進階地圖載入.CharacterImage.transform.position = 資料存檔.Map_Points[x, y];
        Show(資料存檔.Map_mapper[x, y]);

        if (資料存檔.Map_size[x, y] == 3)//下樓梯
        {
            Stairs_down();
        }
        else if (資料存檔.Room_Whether_explore[x, y] == 0)//未探索的房間
        {
            資料存檔.Room_Whether_explore[x, y] = 1;
            switch (資料存檔.Map_size[x, y])
            {
                case 4://Boss
                case 7://怪物
                    Skill_buff();
                    Scene("戰鬥場景");
                    break;
                case 8://陷阱
                    if (資料存檔.Character_Skill_Remove_trap > 0)//拆除陷阱
                    {
                        資料存檔.Character_Skill_Remove_trap = 0;
                        Natural_recovery();
                    }
                    else
                    {
                        Scene("陷阱");
                    }
                    break;
                case 9://噴泉
                    Scene("噴泉");
                    break;
                case 10://特殊事件
                    Scene("特殊事件");
                    break;
                case 5://遺落的紙
                    資料存檔.Paper[資料存檔.Floor] = 1;
                    資料存檔.Get_paper = 1;
                    Natural_recovery();
                    break;
                case 6://安全房
                    Natural_recovery();
                    break;
            }
        }

        //技能冷卻、技能步數倒數
        for (int i = 0; i < 5; i++)
        {
            if (資料存檔.Character_Skill_CD[i] > 0) 資料存檔.Character_Skill_CD[i]--;
        }
        if (資料存檔.Character_Skill_Excommunicate > 0) 資料存檔.Character_Skill_Excommunicate--;
        if (資料存檔.Character_Skill_Defensive_posture > 0) 資料存檔.Character_Skill_Defensive_posture--;
        if (資料存檔.Character_Skill_Remove_trap > 0) 資料存檔.Character_Skill_Remove_trap--;
    }

    /// <summary>
    /// Marks the floor explored and revives the dead with half their HP and MP. After the 12th
    /// floor comes the ending; otherwise an unexplored floor is drawn, saved, and 換層 builds it.
    /// </summary>
    void Stairs_down()
    {
        資料存檔.Floor_explore[資料存檔.Floor] = 1;
        for (int i = 0; i < 5; i++)
        {
            if (資料存檔.Character_Dead[i] == 1)//到下一層時自動復活，回復50%的HP和MP
            {
                資料存檔.Character_Dead[i] = 0;
                資料存檔.Character_HP[i] = (int)(資料存檔.Character_Physique[i] * 2 * 0.5f);
                資料存檔.Character_MP[i] = (int)(資料存檔.Character_Knowledge[i] * 2 * 0.5f);
            }
        }
        int Floor_number = 0;
        for (int i = 1; i < 13; i++)
        {
            if (資料存檔.Floor_explore[i] == 1) Floor_number++;
        }
        if (Floor_number == 12)//12層都探索過
        {
            結局.what_event = 0;
            Scene("結局");
        }
        else
        {
            do
            {
                資料存檔.Floor = Random.Range(1, 13);
            } while (資料存檔.Floor_explore[資料存檔.Floor] != 0);
            save_switch = 1;//自動儲存
            Scene("換層");
        }
    }

    //破門精通、防禦姿態：3步內觸發戰鬥，活著的角色攻擊或防禦提升3回合（同噴泉）
    void Skill_buff()
    {
        for (int i = 0; i < 5; i++)
        {
            if (資料存檔.Character_Dead[i] == 0)
            {
                if (資料存檔.Character_Skill_Excommunicate > 0)
                {
                    資料存檔.Character_buff[i, 0] = 3;
                    資料存檔.Character_buff[i, 3] = 0;
                }
                if (資料存檔.Character_Skill_Defensive_posture > 0)
                {
                    資料存檔.Character_buff[i, 1] = 3;
                    資料存檔.Character_buff[i, 4] = 0;
                }
            }
        }
        資料存檔.Character_Skill_Excommunicate = 0;
        資料存檔.Character_Skill_Defensive_posture = 0;
    }

    //探索完一間房，每位角色回復1HP1MP，上限同back_map，死亡的角色無法回復
    void Natural_recovery()
    {
        for (int i = 0; i < 5; i++)
        {
            資料存檔.Character_HP[i]++;
            資料存檔.Character_MP[i]++;
            if (資料存檔.Character_HP[i] > 資料存檔.Character_Physique[i] * 2) 資料存檔.Character_HP[i] = 資料存檔.Character_Physique[i] * 2;
            if (資料存檔.Character_MP[i] > 資料存檔.Character_Knowledge[i] * 2) 資料存檔.Character_MP[i] = 資料存檔.Character_Knowledge[i] * 2;
            if (資料存檔.Character_MP[i] <= 0) 資料存檔.Character_MP[i] = 0;
            if (資料存檔.Character_Dead[i] == 1)
            {
                資料存檔.Character_HP[i] = 0;
                資料存檔.Character_MP[i] = 0;
            }
        }
    }

    //離開地圖時隱藏地圖
    void Scene(string name)
    {
        mapRoot.SetActive(false);
        SceneManager.LoadScene(name);
    }

    //房間顯示（進階地圖載入 hides every room but the stairs up）
    void Show(SpriteRenderer mapper)
    {
        Color color = mapper.color;
        color.a = 1;
        mapper.color = color;
    }

    //特殊技能，角色面板按鈕（遊戲畫面按鈕.kill_btn1～5）
    public void Skill1_btn()
    {
        Special_skill(0);
    }
    public void Skill2_btn()
    {
        Special_skill(1);
    }
    public void Skill3_btn()
    {
        Special_skill(2);
    }
    public void Skill4_btn()
    {
        Special_skill(3);
    }
    public void Skill5_btn()
    {
        Special_skill(4);
    }

    /// <summary>
    /// The class skill of party slot i, as 角色設定 describes it. It acts only while the hero is
    /// alive and off cool-down, then cools down 10 steps. 單體復活 with nobody dead does nothing.
    /// </summary>
    void Special_skill(int i)
    {
        if (資料存檔.execution != 3 || 資料存檔.Character_Dead[i] == 1 || 資料存檔.Character_Skill_CD[i] != 0)
        {
            return;
        }
        switch (資料存檔.Character[i])
        {
            case 0://破門精通
                資料存檔.Character_Skill_Excommunicate = 3;
                break;
            case 1://防禦姿態
                資料存檔.Character_Skill_Defensive_posture = 3;
                break;
            case 2://探測眼
                Detect(6);
                break;
            case 3://單體復活
                if (Resurrection() == false) return;
                break;
            case 4://探測陷阱
                Detect(8);
                break;
            case 5://拆除陷阱
                資料存檔.Character_Skill_Remove_trap = 3;
                break;
        }
        資料存檔.Character_Skill_CD[i] = 10;
    }

    //隨機顯示3間未探索、未顯示的此種房間
    void Detect(int Room_type)
    {
        List<SpriteRenderer> rooms = new List<SpriteRenderer>();
        for (int n = 0; n < 資料存檔.MapSpriteSelector_n; n++)
        {
            int x = 資料存檔.x_y[0, n], y = 資料存檔.x_y[1, n];
            if (資料存檔.Map_size[x, y] == Room_type && 資料存檔.Room_Whether_explore[x, y] == 0 && 資料存檔.Map_mapper[x, y].color.a < 1)
            {
                rooms.Add(資料存檔.Map_mapper[x, y]);
            }
        }
        for (int k = 0; k < 3 && rooms.Count > 0; k++)
        {
            int r = Random.Range(0, rooms.Count);
            Show(rooms[r]);
            rooms.RemoveAt(r);
        }
    }

    //復活第一名死亡角色，恢復HP、MP 80%
    bool Resurrection()
    {
        for (int i = 0; i < 5; i++)
        {
            if (資料存檔.Character_Dead[i] == 1)
            {
                資料存檔.Character_Dead[i] = 0;
                資料存檔.Character_HP[i] = (int)(資料存檔.Character_Physique[i] * 2 * 0.8f);
                資料存檔.Character_MP[i] = (int)(資料存檔.Character_Knowledge[i] * 2 * 0.8f);
                return true;
            }
        }
        return false;
    }
}
