using System.Linq;
using UnityEngine;

/// <summary>
/// Helpers for the menu, store and help screen tests: the way to each screen, and what show
/// printed for one object.
/// </summary>
public abstract class ScreenTest : GameTest
{
    /// <summary>
    /// The logo fades into the menu after about 5 s, and the menu's intro takes about 1 s more.
    /// </summary>
    protected const string ToMenu = "wait 6.5";

    protected string OpenStore(params string[] saved)
    {
        Boot(saved);
        return Run(ToMenu, "click buttonStore", "wait 1.5", "show");
    }

    /// <summary>
    /// The line that show printed for the named object.
    /// </summary>
    protected static string Line(string shown, string name) =>
        shown.Split('\n').Select(l => l.TrimEnd('\r')).Single(l => l == "  " + name || l.StartsWith("  " + name + " "));

    protected static GameObject Find(string name) => Engine.SceneObjects.Single(g => g.name == name);
}
