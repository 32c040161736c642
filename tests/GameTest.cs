using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the start does, with its own prefs file, and types commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly StringWriter output = new StringWriter();
    private readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    protected GameTest()
    {
        PlayerPrefs.FilePath = prefs;
        Engine.Out = output;
    }

    /// <summary>
    /// Starts from scene 0, after the saved values given as "key=value".
    /// </summary>
    protected void Boot(params string[] saved)
    {
        foreach (string kv in saved)
            PlayerPrefs.SetInt(kv.Split('=')[0], int.Parse(kv.Split('=')[1]));
        // A new run: what the game keeps in statics starts as on launch.
        LevelManager.tutorialPass = false;
        Constants.BFBOMBSHOT = false;
        MainMenuTitleController.soundEnable = MainMenuTitleController.musicEnable = true;
        Launcher.Boot();
        UnityEngine.Random.InitState(7);
    }

    /// <summary>
    /// Runs the commands and returns what they printed.
    /// </summary>
    protected string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string c in commands) Launcher.Run(c);
        return output.ToString().Substring(start);
    }

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);

    public void Dispose()
    {
        Engine.Out = Console.Out;
        File.Delete(prefs);
    }
}
