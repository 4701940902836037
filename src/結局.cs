/*
 * Plays an ending sequence as a small state machine held in the static what_event, which Button
 * advances one step per press. Start counts collected papers and, when what_event is 6, jumps
 * straight to the forest wake-up text. From 0 the magic circle is shown; from 1, holding all 12
 * papers leads to the battle text and then the battle scene, while fewer papers lead to the forest
 * wake-up at 2. Steps 3 and 6 return to the title scene. Update fades out the white overlay during
 * steps 3 and 6.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class 結局 : MonoBehaviour
{
    /// <summary>
    /// Being static, this value survives scene loads; Start treats 6 as a separate entry point.
    /// </summary>
    public static int what_event = 0;
    int Paper=0;
    public Button btn;
    public Text btn_text;
    public Text text1,text2, text3;
    public Image Background;
    public Image white;
    public Sprite Magic_circle, Forest;
    void Start()
    {
        white.gameObject.SetActive(false);
        text2.gameObject.SetActive(false);
        text3.gameObject.SetActive(false);
        // Only indices 1–12 are counted, so Paper reaches 12 only when every one of them is 1.
        for (int i = 1; i < 13; i++) {
            if (資料存檔.Paper[i] == 1) Paper++;
        }
        if (what_event == 6) {
            white.gameObject.SetActive(true);
            Background.sprite = Forest;
            text2.gameObject.SetActive(false);
            text3.gameObject.SetActive(false);
            text1.gameObject.SetActive(true);
            text1.text = "　“啾啾～啾啾～”\n　你醒來了，渾身是傷，而且覺得腦袋有些難受，好像忘記了些什麼…………\n　你怎麼樣都想不起，決定先回冒險者公會，畢竟這裡什麼特殊或值錢的東西都沒有，就只是普通的森林……";
            btn_text.text = "回到主畫面";
        }
    }
    /// <summary>
    /// Alpha runs on a 0–255 scale and drops by 2 per frame: 255 → 1 after 127 frames and −1 on the
    /// 128th, when the fade stops. It therefore depends on frame rate.
    /// </summary>
    float alpha = 255;
    void Update()
    {
        if (what_event == 6 || what_event == 3)
        {
            if (alpha > 0)
            {
                alpha -= 2f;
                white.color = new Color(1, 1, 1, alpha / 255.0f);
            }
        }
    }
    public void Button() {
        if (what_event == 0) {
            text1.gameObject.SetActive(false);
            text2.gameObject.SetActive(true);
            // With fewer than 12 papers, text2 keeps whatever text it already had.
            if (Paper == 12) { text2.text = "　你拿出了遺落的捲軸，發現大小剛剛好，便將捲軸放入凹槽，數量剛剛好12個，你思考接下來要怎麼樣時，魔法陣發出了刺眼的白光。"; }
            Background.sprite = Magic_circle;
            what_event++;
        }
        else if (what_event == 1) {
            Background.sprite = null;
            text2.gameObject.SetActive(false);
            text3.gameObject.SetActive(true);
            if (Paper == 12) {
                text3.text = "　刺眼的白光讓你閉上了眼睛，並且開始覺得頭暈難受，你大聲呼喊冒險者們的名字，卻沒有人回應。" +
                    "\n　　突然，你聽見一個奇怪且讓人難受的聲音，就像是許多人聲交雜在一起，在你耳邊說：" +
                    "\n　“對了，終於成功了，這麼多次的時光倒流終於讓我自由了，你，可以去死了！”" +
                    "\n　　你感覺到殺意，強忍疼痛睜開眼睛，閃開了攻擊。";
btn_text.text = "進入戰鬥";
                // Set to 4 so that the increment below makes it 5, and the next press loads the
                // battle scene.
                what_event = 4;
}
            // Without all papers this moves 1 → 2, which leads to the forest wake-up.
            what_event++;
        }
        else if (what_event == 2) {
            white.gameObject.SetActive(true);
            Background.sprite = Forest;
            text2.gameObject.SetActive(false);
            text3.gameObject.SetActive(false);
            text1.gameObject.SetActive(true);
            text1.text = "　“啾啾～啾啾～”\n　你醒來了，渾身是傷，而且覺得腦袋有些難受，好像忘記了些什麼…………\n　啊！你想起來了，你發現了那個傳說中的地下城的入口，你決定把這消息告訴冒險者公會……";
            btn_text.text = "回到主畫面";

            what_event++;
        }
        else if (what_event == 3 || what_event == 6)
        {
            SceneManager.LoadScene("起始畫面");
        }
        else if (what_event == 5) { SceneManager.LoadScene("戰鬥場景"); }
    }
}
