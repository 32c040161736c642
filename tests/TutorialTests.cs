/*
 * Enters level 0 and checks the first-round tutorial: the shoot indicator moves while the move
 * indicator stays within 5 units and the countdown is empty, and tapping removes the prompt and
 * starts the countdown at 3.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : GameSceneTest
{
    [Fact]
    public void TheFirstRoundShowsTheBobbingTutorialUntilTapped()
    {
        ToGame(0);
        float y = Find("moveIndicator").transform.position.y;
        Run("wait 0.2");
        float up = Find("shootIndicator").transform.position.y;
        Run("wait 0.5");
        Assert.InRange(Find("moveIndicator").transform.position.y, y - 5, y + 5);
        Assert.NotEqual(up, Find("shootIndicator").transform.position.y);
        Assert.Contains("countDown text=\"\"", Run("show"));
        Assert.Equal(LevelManager.LevelState.FirstPlayTime, LevelManager.levelState);

        string shown = Run("click tapToContinue", "wait 0.1", "show");
        Assert.DoesNotContain("  tapToContinue", shown);
        Assert.Contains("countDown text=\"3\"", shown);
    }
}
