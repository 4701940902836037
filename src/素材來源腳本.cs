/*
 * Drives a credits screen: each category method writes a source list into the text field, stores
 * up to three URLs in link, and shows only as many buttons as it filled. The handlers btn1–btn3
 * open link slots 0–2, so button order must match slot order. statement shows a notice with no
 * links and hides every button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class 素材來源腳本 : MonoBehaviour {
    public Button[] btn = new Button[3];
    public Text text;
    /// <summary>
    /// Slots are only overwritten by the category that fills them, so a slot can still hold a URL
    /// from an earlier category; hiding the unused buttons keeps those stale slots out of reach.
    /// </summary>
    private string[] link = new string[3];

    /// <summary>
    /// All three buttons start hidden until a category is chosen.
    /// </summary>
    void Start() {
        for (int i = 0; i < 3; i++) {
            btn[i].gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// The scene to load comes from the string argument set on the UI event.
    /// </summary>
    public void OnBack(string 起始畫面) {
        SceneManager.LoadScene(起始畫面);
    }

    public void statement() {
        text.text = "所有素材皆確認無違法使用" +
"\n\n遊戲無盈利行為" +
"\n\n素材版權歸製作素材的人所有" +
"\n\n感謝他們願意免費提供素材";
        // The notice has no links, so every button is hidden.
        for (int i = 0; i < 3; i++) {
            btn[i].gameObject.SetActive(false);
        }
    }
    public void Beginning() {
        text.text = "1. Background Site A \n http://background-a.example/ \n\n2. Legend Background Caves Treasure BY artist-b \n http://artist-b.example/ \n\n";
        link[0] = "http://background-a.example/";
        link[1] = "http://artist-b.example/";
        btn[0].gameObject.SetActive(true);
        btn[1].gameObject.SetActive(true);
        btn[2].gameObject.SetActive(false);

    }
    public void Monster() {
        text.text = "1. Monster Site C\n http://monster-c.example/info.shtml \n\n2. Monster Site D\n http://monster-d.example/index.html \n\n3. Monster Site E http://monster-e.example/index.htm \n";
        link[0] = "http://monster-c.example/info.shtml";
        link[1] = "http://monster-d.example/index.html";
        link[2] = "http://monster-e.example/index.htm";
        for (int i = 0; i < 3; i++) {
            btn[i].gameObject.SetActive(true);
        }
    }
    public void Skill() {
        text.text = "1. Effect Site F \n https://effect-f.example/ \n\n2. Asset（素材 | Effect Site G https://effect-g.example/";

        link[0] = "https://effect-f.example/";
        link[1] = "https://effect-g.example/";
        btn[0].gameObject.SetActive(true);
        btn[1].gameObject.SetActive(true);
        btn[2].gameObject.SetActive(false);
    }
    public void Buff() {
        text.text = "1. Icon Site H \n http://icon-h.example/";

        link[0] = "http://icon-h.example/";
        btn[0].gameObject.SetActive(true);
        btn[1].gameObject.SetActive(false);
        btn[2].gameObject.SetActive(false);
    }
    public void Music() {
        text.text = "1. ♪Music Site I♪ \n http://music-i.example/ \n\n";

        link[0] = "http://music-i.example/";
        btn[0].gameObject.SetActive(true);
        btn[1].gameObject.SetActive(false);
        btn[2].gameObject.SetActive(false);
    }
    /// <summary>
    /// Opens slot 0; btn2 and btn3 open slots 1 and 2 the same way.
    /// </summary>
    public void btn1() {
        Application.OpenURL(link[0]);
    }
    public void btn2() {
        Application.OpenURL(link[1]);
    }
    public void btn3() {
        Application.OpenURL(link[2]);
    }
}
