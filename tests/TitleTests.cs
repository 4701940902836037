using Xunit;

public class TitleTests
{
    [Fact]
    public void CharacterSelectWarnsOnDuplicateClassesAndStartsWithFive()
    {
        using (Play play = new Play())
        {
            play.Run("call 起始畫面按鈕.OnNewGame", "call 人物選單按鈕.ConsoleResult2 2");
            string warned = play.Run("call 人物選單按鈕.OnStartGame");
            Assert.Contains("[window] 警 告", warned);
            Assert.Equal("人物選單", play.Session.Scene);
            play.Run("gui 返回");
            play.Run("call 人物選單按鈕.ConsoleResult3 4", "call 人物選單按鈕.ConsoleResult4 5", "call 人物選單按鈕.ConsoleResult5 3");
            Assert.Contains("== 開頭過場", play.Run("call 人物選單按鈕.OnStartGame"));
            Assert.Equal(new[] { 0, 2, 4, 5, 3 }, 資料存檔.Character);
        }
    }
}
