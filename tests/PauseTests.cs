/*
 * Checks that pausing freezes the level timer and the saucer, that continue restarts the countdown
 * at 3, that restart resets the level to its first-play state, and that home returns to scene 1.
 */
using UnityEngine;
using Xunit;

public class PauseTests : GameSceneTest
{
    [Fact]
    public void PauseContinueRestartAndHome()
    {
        Play(0);
        Run("click buttonPause", "wait 0.5");
        Assert.Equal(GameManager.GameState.GamePause, GameManager.gameState);
        Assert.Equal(Vector3.one, Find("pauseScreen").transform.localScale);
        int seconds = LevelManager.timePoints;
        Vector2 at = Where(Saucer);
        // Holding the horizontal key for 2 s while paused must move nothing and add no time.
        Run("key Horizontalk 1", "wait 2", "key Horizontalk 0");
        Assert.Equal(seconds, LevelManager.timePoints);
        Assert.Equal(at, Where(Saucer));

        Assert.Contains("countDown text=\"3\"", Run("click buttonContinue", "wait 0.1", "show"));
        Assert.DoesNotContain("  pauseScreen", Run("show"));
        Until(() => LevelManager.levelState == LevelManager.LevelState.Running, 4);

        Run("wait 2", "click buttonPause", "wait 0.5", "click buttonRestart", "wait 0.1");
        // Restart sets time points back to 0 and leaves exactly one player.
        Assert.Equal(0, LevelManager.timePoints);
        Assert.Equal(LevelManager.LevelState.FirstPlayTime, LevelManager.levelState);
        Assert.Single(All("player"));
        Until(() => LevelManager.levelState == LevelManager.LevelState.Running, 4);

        Run("click buttonPause", "wait 0.5", "click buttonHome", "wait 0.1");
        Assert.Equal(1, Engine.ActiveSceneIndex);
    }
}
