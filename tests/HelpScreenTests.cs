/*
 * Opens the help screen from each mode button of the main menu and checks which mode picture and
 * text are on and the three cup targets shown. It then checks that Play hides itself and fades
 * into the game scene.
 */
using Xunit;

public class HelpScreenTests : ScreenTest
{
    private static readonly string[] modes = { "JustSurvive", "TakeAllYouCan", "ChopperRampage", "LandFury", "RunKidRun" };

    [Theory]
    [InlineData("JustSurvive", "100''", "400''", "800''")]
    [InlineData("TakeAllYouCan", "20", "60", "100")]
    [InlineData("ChopperRampage", "15", "30", "60")]
    [InlineData("LandFury", "15", "30", "60")]
    [InlineData("RunKidRun", "20", "40", "80")]
    public void ModeButtonShowsThatModesPictureTextAndCupTargets(string mode, string copper, string plate, string gold)
    {
        // The copper cups of modes 1 to 4 unlock modes 2 to 5, so every mode button can be
        // clicked.
        Boot("gamemod1_cup1=1", "gamemod2_cup1=1", "gamemod3_cup1=1", "gamemod4_cup1=1");
        string shown = Run(ToMenu, "click button" + mode, "wait 1.5", "show");
        Assert.Contains("scene 4 HelpScreenScene", shown);
        foreach (string m in modes)
        {
            // The shown image line reads image=on or image=off, while a hidden text line carries
            // text(off); only the clicked mode's pair is on.
            Assert.Contains(m == mode ? "image=on" : "image=off", Line(shown, "image" + m));
            Assert.Equal(m == mode, !Line(shown, "text" + m).Contains("text(off)"));
        }
        Assert.Contains("text=\"" + copper + "\"", Line(shown, "copperCupText"));
        Assert.Contains("text=\"" + plate + "\"", Line(shown, "plateCupText"));
        Assert.Contains("text=\"" + gold + "\"", Line(shown, "goldCupText"));
    }

    [Fact]
    public void PlayButtonFadesIntoTheGame()
    {
        Boot();
        Run(ToMenu, "click buttonJustSurvive", "wait 1.5");
        // The button hides once pressed, so it cannot start the fade twice.
        Assert.DoesNotContain("buttonPlay", Run("click buttonPlay", "show"));
        // After 1.1 s of fade the game scene, index 2, is loaded.
        Assert.Contains("scene 2 GameScene", Run("wait 1.1", "show"));
    }
}
