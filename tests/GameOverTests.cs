/*
 * Plays Just Survive past 100 seconds, waits for game over and reads the shown screen and the
 * saved prefs. A second round of Take All You Can scores nothing against a saved best of 99.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Game over shows the score, the cup and the coins, and saves the cup, the best score and the
/// coins once.
/// </summary>
public class GameOverTests : GameSceneTest
{
    [Fact]
    public void GameOverShowsTheScoreCupAndCoinsAndSavesThemOnce()
    {
        Play(0, "coins=50", "item_lives=40");
        // Abduct keeps the saucer over people and buys back lost hearts until the survival time
        // passes 100.
        Until(() => LevelManager.timePoints > 100, 150, () => Abduct("human_"));
        // With both keys released the saucer stops moving, and the round is left to end within 60
        // s.
        Run("key Horizontalk 0", "key Verticalk 0");
        Until(() => GameManager.gameState == GameManager.GameState.GameOver, 60);
        Run("wait 2");

        string shown = Run("show");
        Assert.True(LevelManager.coinsPoints > 0);
        Assert.Contains("text=\"" + LevelManager.timePoints + "\"", Line(shown, "youScore"));
        Assert.Contains("text=\"" + LevelManager.coinsPoints + "\"", Line(shown, "youGet"));
        Assert.Contains("  gameover_clock", shown);
        // A score past 100 reaches the copper target of 100'' that the help screen shows for Just
        // Survive, but not the silver one of 400''.
        Assert.Contains("  gameover_coppercup", shown);
        Assert.DoesNotContain("  gameover_silvercup", shown);
        // Just Survive's cups are saved as gamemod1, so its copper cup is the key that unlocks the
        // next mode.
        Assert.Equal(1, Pref("gamemod1_cup1"));
        Assert.Equal(0, Pref("gamemod1_cup2"));
        Assert.Equal(LevelManager.timePoints, Pref("TimeScore"));
        // Earned coins add to the 50 saved before; for example, 120 earned leaves 170 saved.
        Assert.Equal(50 + LevelManager.coinsPoints, Pref("coins"));
    }

    [Fact]
    public void ALowerScoreKeepsTheBestScoreAndEarnsNoCup()
    {
        Play(1, "PersonScore=99");
        Until(() => GameManager.gameState == GameManager.GameState.GameOver, 90);
        string shown = Run("show");
        Assert.Contains("text=\"0\"", Line(shown, "youScore"));
        Assert.Contains("  gameover_person", shown);
        Assert.DoesNotContain("cup", shown);
        // A score of 0 is under the saved 99, so the best stays 99.
        Assert.Equal(99, Pref("PersonScore"));
        Assert.Equal(0, Pref("gamemod2_cup1"));
    }
}
