/*
 * Sets 資料存檔.BGM_Scene to 1 and loads the 遊戲畫面 scene when In is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class 開頭過場 : MonoBehaviour
{
    /// <summary>
    /// 在segue由開頭過場跳到進入遊戲
    /// </summary>
    public void In()
    {
        資料存檔.BGM_Scene = 1;
        SceneManager.LoadScene("遊戲畫面");
    }
}
