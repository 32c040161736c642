using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each mode plays from the start: countdown, moving, firing, enemies firing back, people taken,
/// and the mode's points.
/// </summary>
public class GameModeTests : GameSceneTest
{
    [Fact]
    public void JustSurviveCountsTheSecondsWhileTheSaucerMoves()
    {
        Play(0);
        float x = Where(Saucer).x;
        Run("key Horizontalk 1", "wait 2", "key Horizontalk 0");
        Assert.True(Where(Saucer).x > x + 100);
        Assert.InRange(LevelManager.timePoints, 2, 3);
        Until(() => All("chopper").Any() && All("greenTruck").Any(), 10);
    }

    [Fact]
    public void TakeAllYouCanCountsEveryPersonTaken()
    {
        Play(1, "item_lives=20");
        Until(() => LevelManager.personPoints == 1, 40, () => Abduct("human_"));
        Assert.InRange(LevelManager.coinsPoints, 100, 200);
    }

    [Fact]
    public void ChopperRampageCountsChoppersShotThreeTimesAndHasNoTrucks()
    {
        Play(2);
        Until(() => All("chopper").Any(), 5);
        Until(() => LevelManager.chopperPoints == 1, 20, () => Aim(Where(All("chopper").First().transform)));
        Assert.True(LevelManager.bulletsHit >= 3);
        Assert.NotEmpty(All("explosion"));
        Assert.Empty(All("greenTruck"));
    }

    [Fact]
    public void LandFuryCountsTrucksAndHasNoChoppers()
    {
        Play(3);
        Until(() => All("greenTruck").Any(), 8);
        Until(() => LevelManager.tankPoints == 1, 20, () => Aim(Where(All("greenTruck").First().transform)));
        Assert.Empty(All("chopper"));
    }

    [Fact]
    public void RunKidRunCountsOnlyKids()
    {
        Play(4, "item_lives=20");
        Until(() => LevelManager.kidPoints == 1, 60, () => Abduct("human_ForestBoy"));
        Assert.Equal(0, LevelManager.personPoints);
    }

    [Fact]
    public void EnemiesFireBackAndAHitCostsAHeart()
    {
        Play(2);
        // Fires down and to the left, below the choppers, so its bullets stay on screen a while.
        Run("drag joystickRight -100 -50");
        Until(() => All("enemyBullet").Any(), 10);
        Until(() => !HeartShown(3), 30);
        Assert.True(HeartShown(2));
        Assert.Equal(2, Saucer.getLife());
        // The hit clears the saucer's bullets; at most two are fired since.
        Run("wait 0.1");
        Assert.InRange(All("ufoBullet").Length, 0, 2);
    }
}
