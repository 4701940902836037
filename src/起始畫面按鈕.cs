using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Title screen buttons. 繼續遊戲 needs a real save (讀取資料.ContinueGame == 1, read when the title
/// opens); the saved party then goes on from a new floor of the saved Floor.
/// </summary>
public class 起始畫面按鈕 : MonoBehaviour
{
    void Start()
    {
        // 回到標題時換回標題音樂（BGM_Scene 3 表示標題音樂已在播放）
        if (資料存檔.BGM_Scene != 3) 資料存檔.BGM_Scene = 0;
    }
    public void OnNewGame()//開始遊戲按鈕
    {
        SceneManager.LoadScene("人物選單");
    }
    public void OnContinueGame()//繼續遊戲按鈕
    {
        if (讀取資料.ContinueGame == 1)//有存檔才繼續
        {
            // LevelGeneration builds the new floor once execution is 1 and the room count is 0.
            資料存檔.MapSpriteSelector_n = 0;
            資料存檔.execution = 1;
            資料存檔.BGM_Scene = 1;
            SceneManager.LoadScene("遊戲畫面");
        }
    }
    public void OnHelp()//遊戲說明按鈕
    {
        SceneManager.LoadScene("說明");
    }
    public void OnSource()//素材來源按鈕
    {
        SceneManager.LoadScene("素材來源");
    }
    public void OnMusic()//音樂開關按鈕
    {
        資料存檔.BGN_stop = 資料存檔.BGN_stop == 0 ? 1 : 0;
    }
}
