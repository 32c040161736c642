using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Helpers for the game scene tests: the way from the start into a running round, and a player's
/// hands on the keys and the right stick.
/// </summary>
public abstract class GameSceneTest : ScreenTest
{
    private static readonly string[] ModeButtons = { "buttonJustSurvive", "buttonTakeAllYouCan", "buttonChopperRampage", "buttonLandFury", "buttonRunKidRun" };

    /// <summary>
    /// From the start through the menu and the help screen into the game scene; the mode is
    /// unlocked by the copper cup of the mode before it.
    /// </summary>
    protected void ToGame(int mode, params string[] saved)
    {
        Boot(saved.Append("gamemod" + mode + "_cup1=1").ToArray());
        Run(ToMenu, "click " + ModeButtons[mode], "wait 1.5", "click buttonPlay");
        Until(() => Engine.ActiveSceneIndex == 2, 2);
        Run("wait 0.1");
    }

    /// <summary>
    /// Into the mode's running round, past the tutorial and the countdown.
    /// </summary>
    protected void Play(int mode, params string[] saved)
    {
        ToGame(mode, saved);
        Run("click tapToContinue");
        Until(() => LevelManager.levelState == LevelManager.LevelState.Running, 4);
    }

    /// <summary>
    /// Waits a tenth of a second at a time until done, at most the given seconds.
    /// </summary>
    protected void Until(Func<bool> done, float seconds, Action step = null)
    {
        for (float t = 0; t < seconds && !done(); t += 0.1f)
        {
            step?.Invoke();
            Run("wait 0.1");
        }
        Assert.True(done(), "not reached in " + seconds + " s");
    }

    protected static GameObject[] All(string prefix) =>
        Engine.SceneObjects.Where(g => g.activeInHierarchy && g.name.StartsWith(prefix)).ToArray();

    protected static Player Saucer => UnityEngine.Object.FindObjectOfType<Player>();

    protected static Vector2 Where(Component c) => c.transform.position;

    private static string Num(float f) => f.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Holds the movement keys toward the target.
    /// </summary>
    protected void Steer(Vector2 target)
    {
        Vector2 d = target - Where(Saucer);
        Run("key Horizontalk " + Num(Math.Abs(d.x) < 5 ? 0 : Math.Sign(d.x)), "key Verticalk " + Num(Math.Abs(d.y) < 5 ? 0 : Math.Sign(d.y)));
    }

    /// <summary>
    /// Drags the right stick toward the target, so the saucer fires at it.
    /// </summary>
    protected void Aim(Vector2 target)
    {
        Vector2 d = (target - Where(Saucer)).normalized * 100;
        Run("drag joystickRight " + Num(d.x) + " " + Num(d.y));
    }

    /// <summary>
    /// Keeps the beam on and the saucer over the first person that matches: low in the BottomLine
    /// band, and up out of it again to switch the beam back on after a hit. Lost hearts are
    /// bought back with the life power-up.
    /// </summary>
    protected void Abduct(string person)
    {
        if (Saucer.getLife() < 3) Run("click buttonLife");
        GameObject target = All(person).FirstOrDefault();
        bool beam = GameObject.FindGameObjectWithTag("Ray") != null;
        Steer(new Vector2(target == null ? 0 : Where(target.transform).x, beam || Where(Saucer).y > -80 ? -200 : -60));
    }

    protected static bool HeartShown(int n) =>
        Engine.SceneObjects.First(g => g.name == "lifeHeart" + n).GetComponent<UnityEngine.UI.Image>().enabled;
}
