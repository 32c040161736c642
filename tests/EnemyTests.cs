/*
 * Plays chopper mode or truck mode and steers the saucer into the first enemy of that kind. Each
 * test then checks that a heart is gone, the enemy is removed and its point is counted once. A
 * last test follows a truck until it stops.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Touching an enemy, chopper or truck, costs a heart and kills the enemy once.
/// </summary>
public class EnemyTests : GameSceneTest
{
    [Fact]
    public void TouchingAChopperCostsAHeartAndKillsIt()
    {
        Play(2);
        Until(() => All("chopper").Any(), 5);
        GameObject chopper = All("chopper").First();
        // Steer is reissued every tenth of a second because the enemy moves; Until fails the test
        // after 20 s.
        Until(() => LevelManager.chopperPoints == 1, 20, () => Steer(Where(chopper.transform)));
        Assert.False(HeartShown(3));
        Run("wait 0.1");
        Assert.True(chopper == null);
        Assert.Equal(1, LevelManager.chopperPoints);
    }

    [Fact]
    public void TouchingATruckCostsAHeartAndKillsIt()
    {
        Play(3);
        Until(() => All("greenTruck").Any(), 8);
        GameObject truck = All("greenTruck").First();
        Until(() => LevelManager.tankPoints == 1, 20, () => Steer(Where(truck.transform)));
        Assert.Equal(2, Saucer.getLife());
        Run("wait 0.1");
        Assert.True(truck == null);
        Assert.Equal(1, LevelManager.tankPoints);
    }

    [Fact]
    public void ATruckDrivesToThePointItIsSentTo()
    {
        Play(3);
        Until(() => All("greenTruck").Any(), 8);
        EnemyTruck truck = All("greenTruck").First().GetComponent<EnemyTruck>();
        Run("wait 12");
        // After 12 s the truck counts as arrived, and an x unchanged over the next second shows it
        // has stopped.
        float x = Where(truck).x;
        Run("wait 1");
        Assert.Equal(x, Where(truck).x);
        // Sent somewhere between -400 and 400, not to about 0.
        Assert.InRange(Mathf.Abs(x), 20, 400);
    }
}
