/*
 * Holds game-wide state as public static fields that the music, save, load and ending scripts read
 * and write directly. Start and Update are empty, so the values persist because they are static,
 * not because of any component lifecycle. Array sizes here must agree with the save classes, which
 * copy 5 characters, 10 buff slots and paper indices 1–12.
 */
using UnityEngine;

public class 資料存檔 : MonoBehaviour
{
    public static int execution = 0;       //判斷是否在遊戲場景
    public static bool BGM = false,BGM_ON_or_OFF=false;
    /// <summary>
    /// BGM_Scene 0–2 requests a music group and 3–5 means it was applied; BGN_stop 1 asks the music
    /// player to stop, and BGM_ON_or_OFF then latches true.
    /// </summary>
    public static int BGM_Scene=0,BGN_stop=0;
    public static int Floor = 0;
    public static int[] Floor_explore = new int[13];
    /// <summary>
    /// Setting this to 1 triggers a single autosave, after which 自動儲存 resets it to 0.
    /// </summary>
    public static int first_save = 0;


    //地圖
    public static int Map_x, Map_y;
    /// <summary>
    /// A table of 40 rows with two ints each; every value lies in 0–9, the index range of the 10×10
    /// room grids below.
    /// </summary>
    public static int[,] Map_size = new int[40, 2] { { 3, 1 }, { 4, 1 }, { 5, 1 }, { 5, 2 }, { 5, 3 }, { 4, 3 }, { 3, 3 }, { 2, 3 }, { 2, 2 }, { 2, 1 }, { 1, 1 }, { 0, 1 }, { 0, 2 }, { 0, 3 }, { 0, 4 }, { 0, 5 }, { 0, 6 }, { 0, 7 }, { 0, 8 }, { 0, 9 }, { 1, 9 }, { 2, 9 }, { 3, 9 }, { 3, 8 }, { 4, 9 }, { 5, 9 }, { 5, 8 }, { 5, 7 }, { 5, 6 }, { 5, 5 }, { 6, 5 }, { 6, 4 }, { 7, 4 }, { 8, 4 }, { 8, 5 }, { 8, 6 }, { 9, 6 }, { 8, 7 }, { 9, 8 }, { 9, 9 } };
    public static UnityEngine.Vector3[,] Map_Points = new UnityEngine.Vector3[40, 40];
    //房間
    public static int[,] Map_type = new int[10, 10];
    public static int[,] Room_Whether_explore = new int[10, 10];
    public static SpriteRenderer[,] Map_mapper = new SpriteRenderer[10, 10];
    public static int[,] x_y = new int[40, 2] { { 0, 5 }, { 0, 6 }, { 0, 7 }, { 0, 8 }, { 0, 9 }, { 1, 9 }, { 2, 9 }, { 3, 9 }, { 4, 9 }, { 5, 9 }, { 5, 8 }, { 5, 7 }, { 5, 6 }, { 5, 5 }, { 5, 4 }, { 5, 3 }, { 4, 3 }, { 3, 3 }, { 2, 3 }, { 2, 2 }, { 2, 1 }, { 1, 1 }, { 0, 1 }, { 0, 2 }, { 0, 3 }, { 0, 4 }, { 1, 5 }, { 2, 5 }, { 3, 5 }, { 4, 5 }, { 5, 0 }, { 5, 1 }, { 6, 1 }, { 7, 1 }, { 8, 1 }, { 9, 1 }, { 9, 2 }, { 9, 3 }, { 9, 4 }, { 9, 5 } };

    public static int Get_paper = 0;       //判斷玩家是否拿到遺失的捲軸
    public static int MapSpriteSelector_n = 0;
    public static int[] Character = new int[5];
    public static int[] Character_Level = new int[5];
    public static int[] Character_Experience = new int[5];
    public static int[] Character_Physique = new int[5];
    public static int[] Character_Power = new int[5];
    public static int[] Character_Knowledge = new int[5];
    public static int[] Character_Magic = new int[5];
    public static int[] Character_Speed = new int[5];
    public static int[] Character_HP = new int[5];
    public static int[] Character_MP = new int[5];
    public static int[] Character_Skill_CD = new int[5];
    /// <summary>
    /// Row per character, 10 buff slots each; the save file stores each row as its own array.
    /// </summary>
    public static int[,] Character_buff = new int[5, 10];
    /// <summary>
    /// The shown code only uses indices 1–12, and an ending counts all 12 being 1.
    /// </summary>
    public static int[] Paper = new int[13];
    public static int Character_Skill_Excommunicate=0, Character_Skill_Defensive_posture=0, Character_Skill_Remove_trap=0;
    public static int[] Character_Dead = new int[5];

    void Start()
    {
        
    }
    void Update()
    {

    }
}
