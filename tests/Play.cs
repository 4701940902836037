using System;
using System.IO;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A host session as a player runs it: commands in, what the game prints out. Each one starts the
/// game anew at the title, with its own save folder (HOME) and a fixed seed.
/// </summary>
public sealed class Play : IDisposable
{
    public readonly Session Session = new Session();
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    public readonly string Home = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    public Play(int seed = 1, bool keepSave = false, string home = null)
    {
        if (home != null) Home = home;
        Environment.SetEnvironmentVariable("HOME", Home);
        Console.SetOut(output);
        方向鍵.isHaveClone = false;
        資料存檔.BGN_stop = 0;
        資料存檔.BGM_ON_or_OFF = false;
        資料存檔.BGM_Scene = 0;
        讀取資料.ContinueGame = 0;
        UnityEngine.Random.InitState(seed);
        Session.Start();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string c in commands) Session.Execute(c);
        return output.ToString().Substring(from);
    }

    public string Output { get { return output.ToString(); } }

    /// <summary>Opens a scene as the scripts open it (SceneManager.LoadScene), for a room set up by the test.</summary>
    public string Enter(string scene)
    {
        int from = output.GetStringBuilder().Length;
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        Session.Frame();
        return output.ToString().Substring(from);
    }

    /// <summary>Title → character select with five different classes → the map.</summary>
    public string NewGame(params int[] classes)
    {
        if (classes.Length == 0) classes = new[] { 0, 1, 2, 3, 4 };
        Run("call 起始畫面按鈕.OnNewGame");
        for (int i = 0; i < 5; i++) Run("call 人物選單按鈕.ConsoleResult" + (i + 1) + " " + classes[i]);
        return Run("call 人物選單按鈕.OnStartGame", "call 開頭過場.In", "wait 0.1");
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.Empty(Session.Errors);
    }
}
