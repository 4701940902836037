/*
 * Pages through the boss notes the player has collected. Pages run 0–13: 0 and 13 are blank
 * background pages at either end, and each of 1–12 describes one floor's boss, shown only when
 * 資料存檔.Paper at that index is 1. Both page methods step in their direction, skip pages not
 * collected, and stop on the first collected page or the blank end. They also toggle the buttons
 * so the ends cannot be passed. page_number starts at 0, the blank front page.
 */
using UnityEngine;
using UnityEngine.UI;

public class 遺落的紙 : MonoBehaviour
{
    public Button Previous_page_btn;//上一頁
    public Button Next_page_btn;//下一頁
    public Image Boss_image;//BOSS名稱及圖片
    public Text Boss_des;//BOSS敘述
    int page_number;//頁面編號

    public void Paper_Previous_page()//上一頁
    {
        // For example, on page 5 with Paper[4] at 0 and Paper[3] at 1, the loop skips 4 and shows
        // 3; with no earlier collected page it falls to 0. Reaching 0 disables this button, which
        // keeps page_number from going below 0 and indexing Paper out of range.
        page_number--;//紙頁減1
        while (true)
        {
            // Stepping back always leaves a later page to return to, so Next is enabled on every
            // pass.
            Next_page_btn.interactable = true;//開啟下一頁按鈕
            //若頁面等於0，則是空白頁
            if (page_number == 0)
            {
                Next_page_btn.interactable = true;//開啟下一頁按鈕
                Boss_image.sprite = Resources.Load("Boss/背景紙", typeof(Sprite)) as Sprite;//套用頁面
                Boss_des.text = "";//清除敘述
                Previous_page_btn.interactable = false;//關閉上一頁按鈕
                break;
            }
            //若資料存檔的紙是1則為有撿到的紙
            else if(資料存檔.Paper[page_number] == 1)
            {
                // Logs the page reached to the Unity console.
                print("page_number=" + page_number);
                Boss(page_number);
                break;
            }
            //否則為遺留的紙
            else
            {
                page_number--;
            }
        }
    }

    public void Paper_Next_page()//下一頁
    {
        // This mirrors the previous-page walk: from 0 with only Paper[4] set, pages 1–3 are
        // skipped and 4 is shown. Paper is read only at indices 1–12, and disabling Next at 13
        // keeps the index from going past that.
        page_number++;//紙頁加1
        while (true)
        {
            Previous_page_btn.interactable = true;//開啟上一頁按鈕
            //若頁面等於13，則是空白頁
            if (page_number == 13)
            {
                Previous_page_btn.interactable = true;//開啟上一頁按鈕
                // The blank page reloads the plain background sprite from Resources and clears the
                // text, so no boss from the last page stays visible.
                Boss_image.sprite = Resources.Load("Boss/背景紙", typeof(Sprite)) as Sprite;//套用頁面
                Boss_des.text = "";//清除敘述
                Next_page_btn.interactable = false;//關閉下一頁按鈕
                break;
            }
            //若資料存檔的紙是1則為有撿到的紙
            else if (資料存檔.Paper[page_number] == 1)
            {
                print("page_number=" + page_number);
                Boss(page_number);
                break;
            }
            //否則為遺留的紙
            else
            {
                page_number++;
            }
        }
    }

    /// <summary>
    /// Maps pages 1–12 to that floor's boss sprite under Resources/Boss and a fixed text giving
    /// element, HP, attacks, defenses, speed and skill; any other page number changes nothing.
    /// </summary>
    void Boss(int page_number)//BOSS圖片及文字
    {
        if (page_number == 1)
        {
            Boss_image.sprite = Resources.Load("Boss/01紙史萊姆王", typeof(Sprite)) as Sprite;
            Boss_des.text = "第一層\n史萊姆王：\n  屬性：無\n  血量60\n  物攻0\n  魔攻10\n  物防0\n  魔防8\n  速度4\n" +
                " 技能：黏液吸血，回复對角色造成傷害的50%HP，30%機率造成虛弱 兩回合";
        }
        else if (page_number == 2)
        {
            Boss_image.sprite = Resources.Load("Boss/02紙暴風龍", typeof(Sprite)) as Sprite;
            Boss_des.text = "第二層\n暴風龍：\n  屬性：風\n  血量55\n  物攻5\n  魔攻10\n  物防4\n  魔防6\n  速度6\n" +
                " 技能：真空力場，群體傷害，10%的機率造成角色暈眩 一回合";
        }
        else if (page_number == 3)
        {
            Boss_image.sprite = Resources.Load("Boss/03紙獨眼巨人", typeof(Sprite)) as Sprite;
            Boss_des.text = "第三層\n獨眼巨人：\n  屬性：土\n  血量72\n  物攻15\n  魔攻0\n  物防12\n  魔防0\n  速度3\n" +
                " 技能：裂地崩擊，單體傷害，10%的機率造成角色暈眩 一回合";
        }
        else if (page_number == 4)
        {
            Boss_image.sprite = Resources.Load("Boss/04紙墮天使", typeof(Sprite)) as Sprite;
            Boss_des.text = "第四層\n墮天使：\n  屬性：水\n  血量54\n  物攻0\n  魔攻10\n  物防0\n  魔防12\n  速度5\n" +
                " 技能：洪川聖域，群體傷害，50%機率造成角色潮濕 兩回合";
        }
        else if (page_number == 5)
        {
            Boss_image.sprite = Resources.Load("Boss/05紙惡魔領主", typeof(Sprite)) as Sprite;
            Boss_des.text = "第五層\n惡魔領主：\n  屬性：火\n  血量66\n  物攻8\n  魔攻5\n  物防5\n  魔防5\n  速度7\n" +
                " 技能：地獄火，單體攻擊，50%機率造成角色燃燒 三回合";
        }
        else if (page_number == 6)
        {
            Boss_image.sprite = Resources.Load("Boss/06紙黑法師", typeof(Sprite)) as Sprite;
            Boss_des.text = "第六層\n黑法師：\n  屬性：火\n  血量66\n  物攻5\n  魔攻10\n  物防3\n  魔防7\n  速度5\n" +
                " 技能：炎爆，群體傷害，40%機率造成角色燃燒 兩回合";
        }
        else if (page_number == 7)
        {
            Boss_image.sprite = Resources.Load("Boss/07紙獅鷲", typeof(Sprite)) as Sprite;
            Boss_des.text = "第七層\n獅鷲：\n  屬性：風\n  血量55\n  物攻10\n  魔攻5\n  物防7\n  魔防3\n  速度6\n" +
                " 技能：破空刃，單體傷害，無視角色防禦直接對造成傷害";
        }
        else if (page_number == 8)
        {
            Boss_image.sprite = Resources.Load("Boss/08紙石像魔", typeof(Sprite)) as Sprite;
            Boss_des.text = "第八層\n石像魔：\n  屬性：土\n  血量72\n  物攻5\n  魔攻7\n  物防7\n  魔防7\n  速度4\n" +
                " 技能：地之堅盾，給予自身大地庇護BUFF 四回合";
        }
        else if (page_number == 9)
        {
            Boss_image.sprite = Resources.Load("Boss/09紙毒蛇王", typeof(Sprite)) as Sprite;
            Boss_des.text = "第九層\n毒蛇王：\n  屬性：無\n  血量66\n  物攻10\n  魔攻0\n  物防7\n  魔防7\n  速度6\n" +
                " 技能：蝕咬，單體傷害，50%機率造成石化兩回合且50%機率造成中毒兩回合";
        }
        else if (page_number == 10)
        {
            Boss_image.sprite = Resources.Load("Boss/10紙水妖", typeof(Sprite)) as Sprite;
            Boss_des.text = "第十層\n水妖：\n  屬性：水\n  血量50\n  物攻8\n  魔攻8\n  物防3\n  魔防3\n  速度5\n" +
                " 技能：迷惑之音，群體傷害，50%對角色造成物理傷害且50%對角色造成魔法傷害";
        }
        else if (page_number == 11)
        {
            Boss_image.sprite = Resources.Load("Boss/11紙雙角馬", typeof(Sprite)) as Sprite;
            Boss_des.text = "第十一層\n雙角馬：\n  屬性：無\n  血量60\n  物攻8\n  魔攻5\n  物防10\n  魔防2\n  速度7\n" +
                " 技能：死亡侵蝕，單體傷害，給予巨大傷害（擲1顆12面股）且有1%機率造成立即死亡";
        }
        else if (page_number == 12)
        {
            Boss_image.sprite = Resources.Load("Boss/12紙九尾", typeof(Sprite)) as Sprite;
            Boss_des.text = "第十二層\n九尾：\n  屬性：無\n  血量66\n  物攻4\n  魔攻8\n  物防4\n  魔防6\n  速度6\n" +
                " 技能：混亂之眼，群體攻擊，30%機率造成技能封印兩回合";
        }
    }
}
