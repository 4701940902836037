using System;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Battle (job 8), hero actions (job 9), then the battle rules they rest on.</summary>
public class BattleTests
{
    /// <summary>A new party stands in a room set up by hand (7 monsters, 4 the floor's boss) and enters the battle.</summary>
    static Play Battle(int room, int floor, int[] classes, Action setup = null, int seed = 1)
    {
        Play play = new Play(seed);
        play.NewGame(classes);
        for (int i = 1; i < 13; i++) 資料存檔.Paper[i] = 資料存檔.Floor_explore[i] = 0;
        Array.Clear(資料存檔.Character_buff, 0, 資料存檔.Character_buff.Length);
        Array.Clear(資料存檔.Character_Dead, 0, 5); // a new game keeps the last party's deaths
        資料存檔.Floor = floor;
        方向鍵.role_x = 方向鍵.role_y = 0;
        資料存檔.Map_size[0, 0] = room;
        setup?.Invoke();
        UnityEngine.Random.InitState(seed);
        play.Enter("戰鬥場景");
        return play;
    }

    /// <summary>Monsters can't hurt this party.</summary>
    static void Strong()
    {
        for (int i = 0; i < 5; i++) 資料存檔.Character_Physique[i] = 資料存檔.Character_Knowledge[i] = 40;
    }

    static T Get<T>(Play play, string name) where T : Component { return play.Session.Find(name).GetComponent<T>(); }
    static Slider MonsterHP(Play play, int i) { return Get<Slider>(play, "Monster_HP[" + i + "]"); }

    /// <summary>Gives monster i this much HP (0 kills it).</summary>
    static void SetHP(Play play, int i, int hp) { MonsterHP(play, i).maxValue = hp; MonsterHP(play, i).value = hp; }
    static int Stop { get { return 戰鬥按鈕設置.Stop; } }

    /// <summary>
    /// Runs frames until done; each hero whose turn comes does act(hero) (defends by default).
    /// Returns what was printed.
    /// </summary>
    static string Until(Play play, Func<bool> done, Func<int, string[]> act = null, float seconds = 300)
    {
        int from = play.Output.Length;
        bool asked = false;
        for (int f = 0; !done(); f++)
        {
            Assert.True(f < seconds / Session.Step, "not within " + seconds + " s");
            if (Stop == 1 && !asked)
            {
                asked = true;
                play.Run(act == null ? new[] { "call 技能按鍵設定.Defense" } : act(戰鬥按鈕設置.Executive_role));
            }
            else play.Session.Frame();
            if (Stop != 1) asked = false;
        }
        return play.Output.Substring(from);
    }

    static int Turn(Play play)
    {
        Until(play, () => Stop == 1);
        return 戰鬥按鈕設置.Executive_role;
    }

    /// <summary>A hero's turn: aim at the first monster standing and attack it.</summary>
    static Func<int, string[]> Strike(Play play)
    {
        return hero =>
        {
            int m = Enumerable.Range(0, 7).First(i => 戰鬥按鈕設置.MD[i] == 0 && play.Session.Find("Monster[" + i + "]").activeSelf);
            return new[] { "call 戰鬥按鈕設置.Aim Monster[" + m + "]", "call 技能按鍵設定.Attack" };
        };
    }

    [Fact]
    public void BattleIsWonForExpAndLevelsAndLostToGameOver()
    {
        using (Play play = Battle(7, 1, new[] { 0, 1, 2, 3, 4 }, () =>
        {
            for (int i = 0; i < 5; i++) { 資料存檔.Character_Level[i] = 1; 資料存檔.Character_Experience[i] = 3; }
        }, 2))
        {
            int q = 戰鬥按鈕設置.monster_quantity;
            Assert.Equal(q, Enumerable.Range(0, 6).Count(i => 戰鬥按鈕設置.MD[i] == 0));
            // The bars run; heroes defend until a monster has struck.
            string fight = Until(play, () => Enumerable.Range(0, 5).Any(i => 資料存檔.Character_HP[i] < 資料存檔.Character_Physique[i] * 2));
            Assert.Contains("進行防禦", fight);
            Assert.Matches(@"\[Character_value\[\d\]\] -\d", fight);
            for (int i = 0; i < 5; i++) 資料存檔.Character_Power[i] = 100;
            Until(play, () => Stop == 4, Strike(play));
            Assert.True(play.Session.Find("Win").activeSelf);
            Assert.True(Get<Button>(play, "Back_Map").interactable);
            Assert.Contains("== 遊戲畫面", play.Run("call 戰鬥按鈕設置.back_map"));
            // 3 + 2 per monster: level 1 costs 4 EXP.
            Assert.Equal(2, 資料存檔.Character_Level[0]);
            Assert.Equal(3 + 2 * q - 4, 資料存檔.Character_Experience[0]);

            // The whole party falls just before a monster's turn: the bars stop and GAME OVER follows.
            play.Enter("戰鬥場景");
            Get<Image>(play, "Monster_sequence[0]").rectTransform.anchoredPosition = new Vector2(10, 195);
            for (int i = 0; i < 5; i++) 資料存檔.Character_HP[i] = 0;
            Assert.Contains("== GAME OVER", play.Run("wait 2.1"));
            // The title asks for its own track again.
            Assert.Matches("== 起始畫面[^♪]*♪ audios\\[0\\]", play.Run("call over.Back", "wait 0.02"));
        }
    }

    [Fact]
    public void WetMonstersMoveAtHalfSpeed()
    {
        using (Play play = Battle(7, 1, new[] { 0, 1, 2, 3, 4 }, () => Array.Clear(資料存檔.Character_Speed, 0, 5)))
        {
            int m = Array.IndexOf(戰鬥按鈕設置.MD, 0);
            RectTransform bar = Get<Image>(play, "Monster_sequence[" + m + "]").rectTransform;
            float Rise() { bar.anchoredPosition = new Vector2(10, 0); play.Run("wait 0.2"); return bar.anchoredPosition.y; }
            int speed = (int)Math.Round(Rise() / 2);
            戰鬥按鈕設置.Monster_buff[m, 5] = 3;
            Assert.Equal(speed / 2 * 2, Rise(), 2);
        }
    }

    [Fact]
    public void HeroesAimAttackDefendCastAndPickTargets()
    {
        using (Play play = Battle(7, 1, new[] { 0, 1, 2, 3, 4 }, () =>
        {
            Strong();
            for (int i = 0; i < 5; i++) 資料存檔.Character_Power[i] = 20;
            for (int j = 3; j < 10; j++) 資料存檔.Character_buff[1, j] = 9; // the knight: every bad status
        }, 4))
        {
            for (int i = 0; i < 6; i++) SetHP(play, i, 戰鬥按鈕設置.MD[i] == 0 ? 100 : 0);
            Assert.Equal("BUFF素材/暈眩", 戰鬥按鈕設置.Character_Buff_Image[1, 6].sprite.name);
            int last = Array.LastIndexOf(戰鬥按鈕設置.MD, 0, 5);
            Until(play, () => Stop == 1 && 戰鬥按鈕設置.Executive_role == 0);
            play.Run("call 戰鬥按鈕設置.Aim Monster[" + last + "]");
            Assert.Equal(Get<Image>(play, "Monster[" + last + "]").transform.localPosition.x, Get<Image>(play, "Aim_picture").transform.localPosition.x);
            play.Run("call 技能按鍵設定.Attack");
            Until(play, () => MonsterHP(play, last).value < 100);
            int h = Turn(play);
            string defended = play.Run("call 技能按鍵設定.Defense");
            Assert.Contains("[Character_value[" + h + "]] 防禦+" + 戰鬥按鈕設置.Character_Defense[h], defended);

            // 箭雨: each monster takes the roll less its own defence.
            for (int i = 0; i < 6; i++) 戰鬥按鈕設置.Monster_Physical_Defense[i] = i;
            float[] before = Enumerable.Range(0, 6).Select(i => MonsterHP(play, i).value).ToArray();
            Until(play, () => Stop == 1 && 戰鬥按鈕設置.Executive_role == 4);
            play.Run("call 技能按鍵設定.Skill_Button_3", "wait 1");
            int[] roll = Enumerable.Range(0, 6).Where(i => 戰鬥按鈕設置.MD[i] == 0).Select(i => (int)(before[i] - MonsterHP(play, i).value) + i).Distinct().ToArray();
            Assert.Single(roll);

            // The priest's heal and cleanse pickers.
            資料存檔.Character_HP[0] = 1;
            Until(play, () => Stop == 1 && 戰鬥按鈕設置.Executive_role == 3);
            Assert.Contains("[window] 技能施法中", play.Run("call 技能按鍵設定.Skill_Button_1", "wait 0.1"));
            int hp = 資料存檔.Character_HP[0];
            play.Run("gui 戰士");
            Assert.Equal(hp + 5, 資料存檔.Character_HP[0]);
            Until(play, () => Stop == 1 && 戰鬥按鈕設置.Executive_role == 3);
            Assert.Contains("選擇一名角色進行異常狀態解除", play.Run("call 技能按鍵設定.Skill_Button_3", "wait 0.1"));
            play.Run("gui 騎士");
            for (int j = 3; j < 10; j++) Assert.Equal(0, 資料存檔.Character_buff[1, j]);
            for (int j = 0; j < 7; j++) Assert.Equal("BUFF素材/透明", 戰鬥按鈕設置.Character_Buff_Image[1, j].sprite.name);
        }
    }

    [Fact]
    public void SkillsTakeTheirLabelledMpAndTheStunCostsOneTurn()
    {
        // The rogue's 2 MP and the priest's 3 sit between gates that were off by one.
        int[] classes = { 2, 3, 5, 1, 0 }, mp = { 3, 3, 2, 6, 3 }, cast = { 1, 4, 3, 5, 1 }; // 火球 無屬性魔法 毒匕首 堅石衝撞 二連斬
        using (Play play = Battle(7, 1, classes, () =>
        {
            Strong();
            mp.CopyTo(資料存檔.Character_MP, 0);
            資料存檔.Character_Level[3] = 10;
            資料存檔.Character_Power[3] = 30;
        }))
        {
            for (int i = 0; i < 6; i++) SetHP(play, i, i == 0 ? 100 : 0);
            bool[] acted = new bool[5];
            while (acted.Contains(false))
            {
                int h = Turn(play);
                if (acted[h]) { play.Run("call 技能按鍵設定.Defense", "wait 0.5"); continue; }
                acted[h] = true;
                int[] cost = Enumerable.Range(0, 5).Select(b => int.Parse(Get<Text>(play, "Skill_MP[" + b + "]").text.Replace("MP", ""))).ToArray();
                for (int b = 0; b < 5; b++)
                    Assert.Equal(mp[h] >= cost[b] && (b < 4 || h == 3), Get<Button>(play, "Skill_Button[" + b + "]").interactable);
                play.Run("call 技能按鍵設定.Skill_Button_" + cast[h]);
                Assert.Equal(mp[h] - cost[cast[h] - 1], 資料存檔.Character_MP[h]);
            }
            // The knight, slowest, acted last: 堅石衝撞 stunned the monster. Its next turn is lost, the one after is not.
            Until(play, () => 戰鬥按鈕設置.Monster_buff[0, 9] != 0);
            int stun = 戰鬥按鈕設置.Monster_buff[0, 9];
            Until(play, () => 戰鬥按鈕設置.Monster_buff[0, 9] != stun);
            Assert.Equal(0, Stop);
            Until(play, () => 戰鬥按鈕設置.Monster_buff[0, 9] == 0);
            Assert.True(Stop < 0);
        }
    }

    [Fact]
    public void BossesEndTheGameStunAndWaitTheirTurn()
    {
        int[] classes = { 0, 1, 2, 3, 4 };
        // The final boss: all 12 scrolls and floors explored; winning leads to the forest ending.
        using (Play play = Battle(7, 1, classes, () =>
        {
            for (int i = 1; i < 13; i++) 資料存檔.Paper[i] = 資料存檔.Floor_explore[i] = 1;
            for (int i = 0; i < 5; i++) 資料存檔.Character_Power[i] = 500;
        }))
        {
            string end = Until(play, () => play.Session.Scene == "結局", Strike(play), 60);
            Assert.Contains("普通的森林", end);
        }
        // Boss 3's 裂地崩擊 stuns its target now and then.
        // The heroes strike it in vain, which, unlike defending, leaves their HP above the cap.
        using (Play play = Battle(4, 3, classes, () =>
        {
            for (int i = 0; i < 5; i++) { 資料存檔.Character_HP[i] = 10000; 資料存檔.Character_Power[i] = 0; }
        }, 2))
            Until(play, () => Enumerable.Range(0, 5).Any(i => 資料存檔.Character_buff[i, 9] > 0), Strike(play), 900);
        // Boss 8's 地之堅盾 ends its turn: it does not act again as soon as the effect is over.
        using (Play play = Battle(4, 8, classes, Strong))
        {
            Until(play, () => 戰鬥按鈕設置.Monster_buff[6, 1] > 0);
            float end = Engine.Now + 3;
            Until(play, () => Engine.Now >= end);
            Assert.Equal(5, 戰鬥按鈕設置.Monster_buff[6, 1]);
        }
        // Boss 5's 地獄火 cast as magic leaves no skill effect for the boss's next attack.
        using (Play play = Battle(4, 5, classes, Strong))
        {
            戰鬥按鈕設置 battle = Get<戰鬥按鈕設置>(play, "戰鬥按鈕設置");
            FieldInfo skill = typeof(戰鬥按鈕設置).GetField("BOSS_Skill_Execute", BindingFlags.NonPublic | BindingFlags.Instance);
            float end = Engine.Now + 120;
            Until(play, () => { Assert.True(Stop != 0 || (int)skill.GetValue(battle) == 0); return Engine.Now >= end; });
        }
        // Boss 10's 迷惑之音: a blocked half lowers the other half's damage, never to a heal.
        using (Play play = Battle(4, 10, classes, () =>
        {
            for (int i = 0; i < 5; i++) { 資料存檔.Character_HP[i] = 10000; 資料存檔.Character_Physique[i] = 1000; 資料存檔.Character_Knowledge[i] = 0; }
        }))
        {
            int[] hp = (int[])資料存檔.Character_HP.Clone();
            Until(play, () =>
            {
                for (int i = 0; i < 5; i++) { Assert.True(資料存檔.Character_HP[i] <= hp[i]); hp[i] = 資料存檔.Character_HP[i]; }
                return Engine.Objects.Any(g => g.name == "技能動畫/迷惑之音(Clone)");
            });
        }
        for (int i = 1; i < 13; i++) 資料存檔.Paper[i] = 資料存檔.Floor_explore[i] = 0;
    }
}
