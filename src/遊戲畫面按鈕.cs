/*
 * Drives the in-game overlay buttons: a party status panel, the collected-paper panel and a quit
 * confirmation dialog. Opening either panel sets 資料存檔.execution to 4 and disables the four
 * direction buttons and five kill buttons. Closing it sets execution to 3 and re-enables them,
 * whatever the value was before. The quit dialog uses immediate-mode GUI: OnBack opens it, OnGUI
 * fades it in and draws it on each GUI pass, and QuitWindow handles its two buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class 遊戲畫面按鈕 : MonoBehaviour
{
    public Button Back_btn;//返回首頁按鈕
    public Button Paper;//紙按鈕

    public GameObject Paper_Windows;//遺落的紙View
    private Rect windowRect;//窗格矩形
    public int windowWidth = 400;//窗格寬
    public int windowHight = 150;//窗格高
    private int windowSwitch;//窗口開關0是關，1是開
    private float alpha = 1;//Color.A值

    public Image Role_value;//角色介面
    string Role;//角色數值，為一個可以隨時更換內容的物件
    public Text Role_value_text;//角色數值內容

    public Button up;//方向鍵
    public Button down;//方向鍵
    public Button right;//方向鍵
    public Button left;//方向鍵

    public Button kill_btn1;//異常狀態清除鍵
    public Button kill_btn2;//異常狀態清除鍵
    public Button kill_btn3;//異常狀態清除鍵
    public Button kill_btn4;//異常狀態清除鍵
    public Button kill_btn5;//異常狀態清除鍵

    GUIStyle myStyle;//窗格文字字體
    void Start()
    {
        myStyle = new GUIStyle();
        myStyle.fontSize = 25;
        myStyle.normal.textColor = Color.white;

        Role_value.gameObject.SetActive(false); //角色介面
        Paper_Windows.gameObject.SetActive(false); //紙的書面
    }

    public void Role_value_btn()//角色狀態視窗開啟
    {
        資料存檔.execution = 4; //操作停止

        //鍵盤停止
        up.enabled = false;
        down.enabled = false;
        right.enabled = false;
        left.enabled = false;

        kill_btn1.enabled = false;
        kill_btn2.enabled = false;
        kill_btn3.enabled = false;
        kill_btn4.enabled = false;
        kill_btn5.enabled = false;

        Role_value.transform.SetAsLastSibling();//將Role_value移到同層最後，讓Role_value介面在最前方出現
        Role = ""; //初始化Role
        Role_value.gameObject.SetActive(true); //顯示Role_value介面

        for (int I = 0; I < 5; I++)
        {
            int Next_Level = 0;
            // The experience needed for the next level has two rules. Below level 6 it is 2 to the
            // power level+1, so level 3 needs 16. From level 6 on it is 50 plus 15 per level above
            // 6, so level 8 needs 80. Exactly one of the two conditions holds for any level.
            if (資料存檔.Character_Level[I] < 6) //若未達level6，執行公式
            {
                Next_Level = (int)Mathf.Pow(2, 資料存檔.Character_Level[I] + 1);//2的等級＋1次方
            }
            if(資料存檔.Character_Level[I] >= 6)//若超達level6，執行公式
            {
                Next_Level = 50 + (15 * (資料存檔.Character_Level[I]-6));//50+15*（等級-6）
            }
            // Character_name appends straight into Role, so it must run after Role is cleared and
            // before this slot's stats are appended; an unknown class id adds no name.
            Character_name(資料存檔.Character[I]);//選擇角色名稱
            //將角色的所有數值加入Role裡，Level、角色經驗值、角色生命點數、角色魔力點數、角色體質、角色力量、角色知識、角色魔力、角色速度
            Role += "Level:"+ 資料存檔.Character_Level[I] + "　經驗值：" + 資料存檔.Character_Experience[I]+"/"+Next_Level+
                "\nHP:"+ 資料存檔.Character_HP[I] +"/"+ 資料存檔.Character_Physique[I] * 2
                +"　MP:"+ 資料存檔.Character_MP[I]+"/"+ 資料存檔.Character_Knowledge[I] * 2 

                +"\n體質："+ 資料存檔.Character_Physique[I]
                +"　力量："+ 資料存檔.Character_Power[I]
                + "　知識：" + 資料存檔.Character_Knowledge[I] 
                +"\n魔力："+ 資料存檔.Character_Magic[I]
                +"　速度：" + 資料存檔.Character_Speed[I] + "\n\n";
        }
        Role_value_text.text = Role;//將角色介面裡的Text內容與Role內容同步
    }

    void Character_name(int value)//角色名稱選擇
    {
        switch (value)
        {
            case 0:
                Role += "戰士　";
                break;
            case 1:
                Role += "騎士　";
                break;
            case 2:
                Role += "法師　";
                break;
            case 3:
                Role += "牧師　";
                break;
            case 4:
                Role += "弓手　";
                break;
            case 5:
                Role += "盜賊　";
                break;
        }
    }

    public void Role_value_X()//角色狀態視窗關閉
    {
        Role_value.gameObject.SetActive(false); //隱藏角色介面
        資料存檔.execution = 3; //操作開啟

        //鍵盤開啟
        up.enabled = true;
        down.enabled = true;
        right.enabled = true;
        left.enabled = true;

        kill_btn1.enabled = true;
        kill_btn2.enabled = true;
        kill_btn3.enabled = true;
        kill_btn4.enabled = true;
        kill_btn5.enabled = true;
    }

    public void Paper_btn()//紙視窗開啟
    {
        資料存檔.execution = 4; //操作停止

        //鍵盤停止
        up.enabled = false;
        down.enabled = false;
        right.enabled = false;
        left.enabled = false;

        kill_btn1.enabled = false;
        kill_btn2.enabled = false;
        kill_btn3.enabled = false;
        kill_btn4.enabled = false;
        kill_btn5.enabled = false;

        Paper_Windows.transform.SetAsLastSibling();//將Paper_Windows移到同層最後，讓紙的介面在最前方出現

        Paper_Windows.gameObject.SetActive(true);//顯示Paper_Windows介面
    }

    public void Paper_btn_X()//紙視窗關閉
    {
        Paper_Windows.gameObject.SetActive(false); //隱藏紙的介面
        資料存檔.execution = 3; //操作開啟

        //鍵盤開啟
        up.enabled = true;
        down.enabled = true;
        right.enabled = true;
        left.enabled = true;

        kill_btn1.enabled = true;
        kill_btn2.enabled = true;
        kill_btn3.enabled = true;
        kill_btn4.enabled = true;
        kill_btn5.enabled = true;
    }

    void GUIAlphaColor_0_To_1()//窗格開啟色值漸變
    {
        if (alpha < 1)//若窗格alpha(A值)小於1則色值加上流逝時間
        {
            // Alpha rises by the frame time on each call, so the dialog fades in from 0 to 1 over
            // roughly one second; once alpha reaches 1, this method stops setting GUI.color.
            alpha += Time.deltaTime;
            GUI.color = new Color(1, 1, 1, alpha);
        }
    }

    void Awake()//窗格矩形初始化
    {
        // The rectangle is centered on the screen size at Awake, using the width and height set on
        // the component.
        windowRect = new Rect((Screen.width - windowWidth) / 2, (Screen.height - windowHight) / 2, windowWidth, windowHight);
    }

    public void OnBack()
    {
        windowSwitch = 1;//窗口開關0是關，1是開
        alpha = 0;//色值歸零
    }

    void OnGUI()//繪圖
    {
        if (windowSwitch == 1)//如果窗格打開
        {
            GUIAlphaColor_0_To_1();//窗格開啟色值漸變
            // GUI.Window returns the rectangle after any drag, and storing it back keeps the
            // window where it was dragged to; QuitWindow draws the window's contents.
            windowRect = GUI.Window(0, windowRect, QuitWindow, "提 醒");//窗格顯示
        }
    }

    void QuitWindow(int windowID)//顯示窗口內容
    {
        GUI.Label(new Rect(80, 30, 300, 30), "該樓層進度不會儲存", myStyle);
        GUI.Label(new Rect(80, 70, 300, 30), "你確定返回遊戲首頁?", myStyle);

        // This runs on every draw while the dialog is open, and only the continue button
        // re-enables the back button.
        Back_btn.enabled = false;//關閉返回首頁按鈕
        if (GUI.Button(new Rect(80, 110, 90, 30), "返回"))//返回首頁按鈕
        {
            // LoadScene takes effect after this frame, so the two statements below still run; they
            // clear the map generator's clone flag and destroy the shared map root.
            SceneManager.LoadScene("起始畫面");
            方向鍵.isHaveClone = false;//地圖產生器清除
            Destroy(方向鍵.mapRoot);
        }
        if (GUI.Button(new Rect(220, 110, 90, 30), "繼續遊戲"))//關閉窗格
        {
            windowSwitch = 0;//窗口再關閉
            Back_btn.enabled = true;//開啟返回首頁按鈕
        }

        GUI.DragWindow();
    }
}
