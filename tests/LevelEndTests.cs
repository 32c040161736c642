/*
 * Plays level 2 to its end with forty saved lives, pressing the life button on each retry so the
 * saucer survives, then checks the ending sequence and the switch to the next theme's background
 * and enemies.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelEndTests : GameSceneTest
{
    [Fact]
    public void AfterAMinuteFireworksTheSaucerBeamsAwayAndTheNextThemeFollows()
    {
        Play(2, "item_lives=40");
        Until(() => LevelManager.levelState == LevelManager.LevelState.CompletePreparation, 70, () => Run("click buttonLife"));
        Assert.Single(All("fireworks"));
        Assert.Empty(All("chopper"));
        Until(() => All("playerDisappear").Any(), 5);
        // The saucer sits at the origin while it vanishes and is hidden 0.6 s later.
        Assert.Equal(Vector2.zero, Where(Saucer));
        Run("wait 0.6");
        Assert.False(Saucer.GetComponent<SpriteRenderer>().enabled);

        Until(() => All("bkgEgipt").Any(), 3);
        Assert.Empty(All("bkgForest"));
        Assert.True(Saucer.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(LevelManager.LevelState.Continue, LevelManager.levelState);
        Until(() => All("brownChopper").Any(), 10);
    }
}
