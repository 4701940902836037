/*
 * Autosaves progress: Player is a serializable snapshot of the statics in 資料存檔. 自動儲存 polls two
 * flags every frame, and when either is 1 it copies the statics into its Player and writes them as
 * JSON to save.json in persistentDataPath. It then clears both flags, so each request produces one
 * write. The 5×10 buff grid is split into five row arrays for the file, and 讀取資料 rebuilds it when
 * loading.
 */
using UnityEngine;
using System.IO;

[System.Serializable]
public class Player
{
    public int Floor;
    /// <summary>
    /// This array is not allocated here; the save routines assign 資料存檔.Floor_explore to it by
    /// reference.
    /// </summary>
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
    /// <summary>
    /// Sized 13 to match 資料存檔.Paper; the copy loops use indices 1–12 only, so slot 0 is never
    /// saved.
    /// </summary>
    public int[] Paper = new int[13];
}
public class 自動儲存 : MonoBehaviour
{
    /// <summary>
    /// A single instance is reused for every save; each save overwrites its fields.
    /// </summary>
    Player save = new Player();
    void Start()
    {
       

    }
    void Update()
    {
        if (資料存檔.first_save == 1 || 方向鍵.save_switch == 1)
        {
            print("save");
            save.Floor = 資料存檔.Floor;
            // This shares the array instance with 資料存檔 rather than copying it, so the JSON
            // reflects its contents at write time.
            save.Floor_explore = 資料存檔.Floor_explore;
            // A value of 1 marks the file as a real save; on load it becomes 讀取資料.ContinueGame.
            save.save = 1;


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
                // Each row of the 5×10 grid goes to its own array: row 0 → Character1_buff, row 4
                // → Character5_buff.
                save.Character1_buff[i] = 資料存檔.Character_buff[0, i];
                save.Character2_buff[i] = 資料存檔.Character_buff[1, i];
                save.Character3_buff[i] = 資料存檔.Character_buff[2, i];
                save.Character4_buff[i] = 資料存檔.Character_buff[3, i];
                save.Character5_buff[i] = 資料存檔.Character_buff[4, i];
            }
            // StreamWriter with a path replaces any existing file, so the file always holds only
            // the latest snapshot.
            StreamWriter streamWriter = new StreamWriter(Path.Combine(Application.persistentDataPath, "save.json"));
            string Data = JsonUtility.ToJson(save);

            streamWriter.Write(Data);
            streamWriter.Close();

            // Clearing both flags stops the save from repeating on the next frame.
            資料存檔.first_save = 0;
            方向鍵.save_switch = 0;

        }
    }
}
