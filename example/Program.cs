using System;
using UnityEngine;

/// <summary>
/// The start: loads scene 0 and runs the typed commands, one a line, until quit or the end of input.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Launcher.Boot();
        Console.WriteLine("Loaded " + Engine.ActiveSceneName + ". Commands: wait S, click NAME, drag NAME X Y, release NAME, key AXIS V, show, prefs, quit");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Launcher.Run(line)) break;
        }
    }
}
