/*
 * Plays game scenes with saved power-up counts and checks that the bomb clears every chopper and
 * green truck and scores a point for each. It also checks that the life button refills a heart,
 * that the shield holds for ten seconds and that a pickup flying past takes effect on contact.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The power-ups bought in the store, used in the game, and the pickups flying by.
/// </summary>
public class PowerUpTests : GameSceneTest
{
    [Fact]
    public void TheBombFallsFlashesWhiteAndDestroysEveryEnemy()
    {
        Play(0, "item_landattack=2");
        Until(() => All("chopper").Length + All("greenTruck").Length >= 3, 15);
        string shown = Run("click buttonBomb", "click buttonPause", "wait 0.1", "show");
        Assert.Equal(1, Pref("item_landattack"));
        Assert.Contains("text=\"1\"", Line(shown, "bombQuantity"));
        Assert.Single(All("bfbomb"));
        // No pause while the bomb falls.
        Assert.DoesNotContain("  pauseScreen", shown);

        Until(() => Find("fadeInWhite").activeInHierarchy, 5);
        // The enemies and points are counted once the white flash appears. 0.1 s later every enemy
        // is gone and the points have grown by one per enemy, so 2 choppers and 1 truck add 3.
        int enemies = All("chopper").Length + All("greenTruck").Length;
        int points = LevelManager.chopperPoints + LevelManager.tankPoints;
        Run("wait 0.1");
        Assert.Empty(All("chopper"));
        Assert.Empty(All("greenTruck"));
        Assert.Equal(points + enemies, LevelManager.chopperPoints + LevelManager.tankPoints);
        Run("wait 0.5");
        Assert.False(Find("fadeInWhite").activeInHierarchy);
    }

    [Fact]
    public void TheLifePowerUpRefillsTheHearts()
    {
        ToGame(2, "item_lives=2");
        // Pressed in the countdown, before the button has looked up the saucer.
        Run("click tapToContinue", "click buttonLife");
        Assert.Equal(1, Pref("item_lives"));
        Until(() => LevelManager.levelState == LevelManager.LevelState.Running, 4);
        // Right after the countdown the button is not interactable, and it is pressed again only
        // once the saucer is down to two hearts.
        Assert.Contains("not interactable", Run("click buttonLife"));
        Until(() => Saucer.getLife() == 2, 30);
        Run("wait 0.1", "click buttonLife", "wait 0.1");
        Assert.Equal(3, Saucer.getLife());
        Assert.True(HeartShown(3));
        Assert.Equal(0, Pref("item_lives"));
    }

    [Fact]
    public void TheShieldPowerUpKeepsTheHeartsForTenSeconds()
    {
        Play(2, "item_shields=1");
        Run("click buttonShield", "wait 0.1");
        Assert.Equal(0, Pref("item_shields"));
        Assert.True(Saucer.isShieldOn());
        Assert.Equal(1, Saucer.GetComponent<Animator>().GetInteger("state"));
        Assert.Contains("not interactable", Run("click buttonShield"));
        // At 9.5 s the shield still keeps all three hearts, and by 10 s it is off with the
        // animator state back at 0.
        Run("wait 9.5");
        Assert.Equal(3, Saucer.getLife());
        Run("wait 0.5");
        Assert.False(Saucer.isShieldOn());
        Assert.Equal(0, Saucer.GetComponent<Animator>().GetInteger("state"));
    }

    [Fact]
    public void APickupFlyingByWorksWhenTheSaucerTouchesIt()
    {
        Play(2, "item_lives=10");
        Until(() => All("itemLife").Any() || All("itemShield").Any(), 30, () => Run("click buttonLife"));
        bool shield = All("itemShield").Any();
        GameObject item = All(shield ? "itemShield" : "itemLife").First();
        if (!shield) Until(() => Saucer.getLife() < 3, 10);
        int life = Saucer.getLife();
        // The saucer is steered toward the item on each step until the item is destroyed, and life
        // is recorded before each step, so the gain is measured against the last value before the
        // pickup.
        Until(() => item == null, 10, () => { life = Saucer.getLife(); Steer(Where(item.transform)); });
        Assert.True(shield ? Saucer.isShieldOn() : Saucer.getLife() == life + 1);
    }
}
