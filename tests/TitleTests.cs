/*
 * These tests cover the title-screen flows through Play. They check that character select warns
 * and stays put when the chosen classes repeat, that a valid party starts the game with reset
 * state, that the description panel follows the mouse while dragged, and that a save written by
 * one session is loaded when the next one starts with the same home directory.
 */
using System.IO;
using Xunit;

public class TitleTests
{
    [Fact]
    public void CharacterSelectWarnsOnDuplicateClassesAndStartsWithFive()
    {
        // The dead flags are set before Play starts, so that starting the game can be shown to
        // clear them to zeros.
        資料存檔.Character_Dead = new[] { 1, 1, 1, 1, 1 };   // a party lost in an earlier game
        using (Play play = new Play())
        {
            play.Run("call 起始畫面按鈕.OnNewGame", "call 人物選單按鈕.ConsoleResult2 2");
            Assert.Contains("[window] 警 告", play.Run("call 人物選單按鈕.OnStartGame"));
            Assert.Equal("人物選單", play.Session.Scene);
            // The other slots are then set so that the five chosen classes differ, which lets the
            // start go through to the opening scene.
            play.Run("gui 返回", "call 人物選單按鈕.ConsoleResult3 4", "call 人物選單按鈕.ConsoleResult4 5", "call 人物選單按鈕.ConsoleResult5 3");
            Assert.Contains("== 開頭過場", play.Run("call 人物選單按鈕.OnStartGame"));
            Assert.Equal(new[] { 0, 2, 4, 5, 3 }, 資料存檔.Character);
            // The HP and MP values follow the chosen classes slot by slot.
            Assert.Equal(new[] { 14, 6, 10, 6, 10 }, 資料存檔.Character_HP);
            Assert.Equal(new[] { 6, 18, 8, 8, 14 }, 資料存檔.Character_MP);
            Assert.Equal(new int[5], 資料存檔.Character_Dead);
            Assert.Contains("== 遊戲畫面", play.Run("call 開頭過場.In"));
        }
    }

    [Fact]
    public void DescriptionPanelOpensDragsAndCloses()
    {
        using (Play play = new Play())
        {
            play.Run("call 起始畫面按鈕.OnNewGame", "call 拖曳[1].btn");
            Assert.Contains("hidden", play.Run("show Description2"));
            // The mouse goes down at (100, 100) and is dragged to (130, 90), so the panel should
            // move by (30, -10).
            play.Run("call 人物選單按鈕.Description2_Active", "mouse 100 100", "call 拖曳[1].OnMouseDown", "mouse 130 90", "call 拖曳[1].OnMouseDrag");
            Assert.Contains("active at (30, -10, 0)", play.Run("show Description2"));
            // Pressing the button again hides the panel and puts it back at the origin.
            play.Run("call 拖曳[1].btn");
            Assert.Contains("hidden at (0, 0, 0)", play.Run("show Description2"));
        }
    }

    [Fact]
    public void SaveIsReadBackAndContinues()
    {
        string home;
        using (Play play = new Play())
        {
            play.NewGame(5, 4, 3, 2, 1);
            // The home directory is kept after the first session is disposed, so the second
            // session can read the same save file.
            home = play.Home;
            Assert.True(File.Exists(Path.Combine(home, ".local/share/dungeon/save.json")));
        }
        // Character is cleared, so the values checked next can only have come from the save file.
        資料存檔.Character = new int[5];
        using (Play play = new Play(home: home))
        {
            // ContinueGame is already 1 when the session starts, which shows the save was found
            // and loaded at startup.
            Assert.Equal(1, 讀取資料.ContinueGame);
            Assert.Equal(new[] { 5, 4, 3, 2, 1 }, 資料存檔.Character);
            play.Run("call 起始畫面按鈕.OnContinueGame");
            Assert.Equal("遊戲畫面", play.Session.Scene);
        }
    }

    [Fact]
    public void ContinueWithoutSaveStaysOnTitle()
    {
        using (Play play = new Play())
        {
            // With no save file, ContinueGame stays 0 and continuing leaves the scene on the
            // title.
            Assert.Equal(0, 讀取資料.ContinueGame);
            play.Run("call 起始畫面按鈕.OnContinueGame");
            Assert.Equal("起始畫面", play.Session.Scene);
        }
    }
}
