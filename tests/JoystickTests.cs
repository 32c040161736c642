/*
 * Plays Just Survive and drags each stick: the left one moves the saucer up without firing, and
 * the right one fires bullets along the drag at 650 units a second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class JoystickTests : GameSceneTest
{
    [Fact]
    public void TheRightStickFiresInTheDragDirectionAndTheLeftOneOnlyMoves()
    {
        Play(0);
        float y = Where(Saucer).y;
        Run("drag joystickLeft 0 100", "wait 1", "release joystickLeft");
        Assert.True(Where(Saucer).y > y + 50);
        Assert.Empty(All("ufoBullet"));

        // About six shots a second.
        Run("drag joystickRight 100 0", "wait 0.5", "release joystickRight");
        GameObject[] bullets = All("ufoBullet");
        Assert.InRange(bullets.Length, 3, 4);
        Assert.All(bullets, b => Assert.Equal(new Vector2(650, 0), b.GetComponent<Rigidbody2D>().velocity));
        int fired = bullets.Length;
        Run("key Horizontalk 1", "wait 0.5");
        // After the stick is released, the bullet count must not grow while the saucer moves.
        Assert.True(All("ufoBullet").Length <= fired);
    }
}
