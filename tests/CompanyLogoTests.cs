/*
 * Checks the start screen: a first launch saves 34 progress values, all zero, and about four
 * seconds in fades to the main menu, while values saved before launch keep their numbers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CompanyLogoTests : ScreenTest
{
    [Fact]
    public void FirstLaunchWritesDefaultProgressThenFadesToTheMenu()
    {
        Boot();
        // The prefs command prints a key=value line for each saved value; a trailing carriage
        // return is trimmed before the =0 check.
        string[] saved = Run("wait 3.9", "prefs").Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(34, saved.Length);
        Assert.All(saved, kv => Assert.EndsWith("=0", kv.TrimEnd('\r')));
        Animator fade = Find("fadeOut").GetComponent<Animator>();
        Assert.Equal(0, fade.GetInteger("state"));
        Run("wait 0.2");
        Assert.Equal(1, fade.GetInteger("state"));
        Assert.Contains("scene 0 CompanyLogo", Run("wait 0.7", "show"));
        Assert.Contains("scene 1 MainMenuScreen", Run("wait 0.4", "show"));
    }

    [Fact]
    public void SavedProgressIsKept()
    {
        Boot("coins=750", "item_skin3=1", "gamemod2_cup1=1", "TimeScore=90");
        Run("wait 0.1");
        Assert.Equal(new[] { 750, 1, 1, 90 }, new[] { "coins", "item_skin3", "gamemod2_cup1", "TimeScore" }.Select(Pref));
    }
}
