/*
 * Runs whenever its object is enabled and makes sure a save file exists and is reflected in 資料存檔.
 * If save.json is missing, it writes a snapshot of the current statics with save set to 0, so
 * later loads find a file that shows no progress. Otherwise it reads the whole file, parses it
 * into ReadData_Player and copies each field back into the statics, rebuilding the 5×10 buff grid
 * from five row arrays. The save flag goes into ContinueGame for the continue button. Paper uses
 * indices 1–12 on both the write and read paths, so index 0 is never touched.
 */
using UnityEngine;
using System.IO;
/// <summary>
/// Mirrors Player field for field, because JsonUtility matches JSON keys to field names; a field
/// renamed on only one side would not be filled from the file.
/// </summary>
public class ReadData_Player
{
    public int Floor;
    public int[] Floor_explore;
    public int save;
    public int[] Character = new int[5];
    public int[] Character_Level = new int[5];
    public int[] Character_Experience = new int[5];
    public int[] Character_Physique = new int[5];
    public int[] Character_Power = new int[5];
    public int[] Character_Knowledge = new int[5];
    public int[] Character_Magic = new int[5];
    public int[] Character_Speed = new int[5];
    public int[] Character_HP = new int[5];
    public int[] Character_MP = new int[5];
    public int[] Character_Dead = new int[5];
    public int[] Character_Skill_CD = new int[5];
    public int[] Character1_buff = new int[10];
    public int[] Character2_buff = new int[10];
    public int[] Character3_buff = new int[10];
    public int[] Character4_buff = new int[10];
    public int[] Character5_buff = new int[10];
    public int[] Paper = new int[13];
}
public class 讀取資料 : MonoBehaviour
{
    public static int ContinueGame;      //0為沒有檔案讀取，1則為有檔案讀取，用來判斷按下繼續遊戲時有沒有存檔
    void Start()
    {
        Debug.Log(Application.persistentDataPath);
    }
    private void OnEnable()
    {      //此函數在任何Update之前自腳本初始化後呼叫，每次重新激活此對象時都會呼叫它。
        if (!File.Exists(Application.persistentDataPath + "/save.json"))    //Application.persistentDataPath屬性屬於 Application類,它返回著當前平台使用的數據存儲目錄（只讀類型）。
        {
            Player save = new Player();
            save.Floor = 資料存檔.Floor;
            save.Floor_explore = 資料存檔.Floor_explore;
            // Zero marks a file that holds no progress yet; this branch does not assign
            // ContinueGame, so it keeps its current value.
            save.save = 0;
            for (int i = 1; i < 13; i++)
            {
                save.Paper[i] = 資料存檔.Paper[i];
            }
            for (int i = 0; i < 5; i++)
            {
                save.Character[i] = 資料存檔.Character[i];
                save.Character_Level[i] = 資料存檔.Character_Level[i];
                save.Character_Experience[i] = 資料存檔.Character_Experience[i];
                save.Character_Physique[i] = 資料存檔.Character_Physique[i];
                save.Character_Power[i] = 資料存檔.Character_Power[i];
                save.Character_Knowledge[i] = 資料存檔.Character_Knowledge[i];
                save.Character_Magic[i] = 資料存檔.Character_Magic[i];
                save.Character_Speed[i] = 資料存檔.Character_Speed[i];
                save.Character_HP[i] = 資料存檔.Character_HP[i];
                save.Character_MP[i] = 資料存檔.Character_MP[i];
                save.Character_Dead[i] = 資料存檔.Character_Dead[i];
                save.Character_Skill_CD[i] = 資料存檔.Character_Skill_CD[i];
            }
            for (int i = 0; i < 10; i++)
            {
                save.Character1_buff[i] = 資料存檔.Character_buff[0, i];
                save.Character2_buff[i] = 資料存檔.Character_buff[1, i];
                save.Character3_buff[i] = 資料存檔.Character_buff[2, i];
                save.Character4_buff[i] = 資料存檔.Character_buff[3, i];
                save.Character5_buff[i] = 資料存檔.Character_buff[4, i];
            }

            string Data = JsonUtility.ToJson(save);

            // Same folder and name that 自動儲存 writes, so both scripts share one file.
            StreamWriter streamWriter = new StreamWriter(Path.Combine(Application.persistentDataPath, "save.json"));

            streamWriter.Write(Data);
            streamWriter.Close();
        }
        else
        {
            print("?");
            Debug.Log(Application.persistentDataPath);
            // The whole file is read and the reader closed before parsing, so no handle stays
            // open.
            StreamReader readData = new StreamReader(Path.Combine(Application.persistentDataPath, "save.json"));
            string Data = readData.ReadToEnd();
            readData.Close();
            // Arrays come back at whatever length the file holds, and the loops below read indices
            // 0–4 and 0–9.
            ReadData_Player player = JsonUtility.FromJson<ReadData_Player>(Data); 

            資料存檔.Floor = player.Floor;
            // Takes the parsed array instance itself, replacing the static's reference; its length
            // is whatever the file held.
            資料存檔.Floor_explore = player.Floor_explore;
            // This becomes 1 after any autosave, and stays 0 if only the initial blank file was
            // ever written.
            ContinueGame = player.save;
            for (int i = 0; i < 5; i++)
            {
                資料存檔.Character[i] = player.Character[i];
                資料存檔.Character_Level[i] = player.Character_Level[i];
                資料存檔.Character_Experience[i] = player.Character_Experience[i];
                資料存檔.Character_Physique[i] = player.Character_Physique[i];
                資料存檔.Character_Power[i] = player.Character_Power[i];
                資料存檔.Character_Knowledge[i] = player.Character_Knowledge[i];
                資料存檔.Character_Magic[i] = player.Character_Magic[i];
                資料存檔.Character_Speed[i] = player.Character_Speed[i];
                資料存檔.Character_HP[i] = player.Character_HP[i];
                資料存檔.Character_MP[i] = player.Character_MP[i];
                資料存檔.Character_Dead[i] = player.Character_Dead[i];
                資料存檔.Character_Skill_CD[i] = player.Character_Skill_CD[i];
                print(資料存檔.Character_Dead[i]);
            }
            for (int i = 0; i < 10; i++)
            {
                // Rebuilds the grid: row n comes from Character(n+1)_buff.
                資料存檔.Character_buff[0, i] = player.Character1_buff[i];
                資料存檔.Character_buff[1, i] = player.Character2_buff[i];
                資料存檔.Character_buff[2, i] = player.Character3_buff[i];
                資料存檔.Character_buff[3, i] = player.Character4_buff[i];
                資料存檔.Character_buff[4, i] = player.Character5_buff[i];
            }
            // Index 0 of 資料存檔.Paper is left as it was.
            for (int i = 1; i < 13; i++)
            {
                資料存檔.Paper[i] = player.Paper[i];
            }
        }
    }
}
