/*
 * Boots the game with chosen saved preferences, then drives the main menu through scripted waits,
 * clicks and show dumps. The tests check the intro's final layout, and the cups, best scores and
 * locks drawn from saved progress. They also cover the sound and music toggles and the link and
 * exit buttons. Each test boots anew with its own saved values.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : ScreenTest
{
    [Fact]
    public void IntroPlaysThenTheButtonsAcceptPresses()
    {
        Boot();
        // Clicking buttonJustSurvive at 5.2 s, during the intro, must not leave the menu; the
        // asserts after it pin the end scale and position of each animated element.
        Assert.Contains("scene 1 MainMenuScreen", Run("wait 5.2", "click buttonJustSurvive", "wait 1.3", "show"));
        Assert.Equal(new Vector3(1, 1, 0), Find("imageLogo").transform.localScale);
        Assert.Equal(35, ((RectTransform)Find("buttonTwitter").transform).anchoredPosition.y);
        Assert.Equal(new Vector3(1, 0.85f, 0), Find("hologram").transform.localScale);
        Assert.Equal(new Vector3(1, 1, 0), Find("buttonRunKidRun").transform.localScale);
        Assert.Equal(new Vector3(1.5f, 1.5f, 0), Find("buttonExit").transform.localScale);
        // Once the intro is over, the same button leads to the help screen, scene 4.
        Assert.Contains("scene 4 HelpScreenScene", Run("click buttonJustSurvive", "wait 1.5", "show"));
    }

    [Fact]
    public void CupsBestScoresAndLocksFollowTheSavedProgress()
    {
        // Mode 1 has its copper and gold cups saved but not the plate cup, and mode 3 has a copper
        // cup while mode 2 has none.
        Boot("gamemod1_cup1=1", "gamemod1_cup3=1", "TimeScore=95", "gamemod3_cup1=1");
        string shown = Run(ToMenu, "show");
        Assert.Contains("image=on", Line(shown, "ui_gamemode1_coppercup_image"));
        Assert.Contains("image=off", Line(shown, "ui_gamemode1_platecup_image"));
        Assert.Contains("image=on", Line(shown, "ui_gamemode1_goldcup_image"));
        Assert.Contains("text=\"95\"", Line(shown, "ui_gamemode1_bestscore_text"));
        Assert.Contains("text(off)", Line(shown, "ui_gamemode2_bestscore_text"));
        // A mode opens with the copper cup of the mode before it.
        Assert.Contains("button audio", Line(shown, "buttonTakeAllYouCan"));
        Assert.Contains("image=off", Line(shown, "ui_gamemode2_lock_image"));
        Assert.Contains("image=on", Line(shown, "ui_gamemode2_emptygoldcup_image"));
        // Mode 3 stays locked because mode 2 has no copper cup, even though mode 3 holds one of
        // its own, and the locked button rejects clicks.
        Assert.Contains("button(locked)", Line(shown, "buttonChopperRampage"));
        Assert.Contains("image=on", Line(shown, "ui_gamemode3_lock_image"));
        Assert.Contains("image=off", Line(shown, "ui_gamemode3_emptygoldcup_image"));
        Assert.Contains("button audio", Line(shown, "buttonLandFury"));
        Assert.Contains("buttonChopperRampage is not interactable", Run("click buttonChopperRampage"));
    }

    [Fact]
    public void SoundAndMusicButtonsSwitchTheSettingItsOverlayAndTheMusic()
    {
        Boot();
        string shown = Run(ToMenu, "click buttonSound", "click buttonMusic", "wait 0.1", "show");
        // One press of each button stores 0 for its pref, shows its cancel overlay and turns the
        // menu's audio off.
        Assert.Equal(0, Pref("Sound"));
        Assert.Equal(0, Pref("Music"));
        Assert.Contains("  buttonSoundCancel", shown);
        Assert.Contains("  buttonMusicCancel", shown);
        Assert.Equal("  menu audio(off)", Line(shown, "menu"));
        shown = Run("click buttonSound", "click buttonMusic", "wait 0.1", "show");
        Assert.Equal(1, Pref("Sound"));
        Assert.Equal(1, Pref("Music"));
        Assert.DoesNotContain("Cancel", shown);
        Assert.Equal("  menu audio", Line(shown, "menu"));
    }

    [Fact]
    public void SavedSoundAndMusicOffShowAtLoad()
    {
        Boot("Sound=0", "Music=0");
        string shown = Run(ToMenu, "show");
        Assert.Contains("  buttonSoundCancel", shown);
        Assert.Contains("  buttonMusicCancel", shown);
        Assert.Equal("  menu audio(off)", Line(shown, "menu"));
        // Saved off values show at load without any click, and the store button's audio is muted
        // as well.
        Assert.Contains("audio(muted)", Line(shown, "buttonStore"));
    }

    [Fact]
    public void FacebookAndTwitterPrintTheirAddressAndExitEndsTheRun()
    {
        Boot();
        string links = Run(ToMenu, "click buttonFacebook", "click buttonTwitter");
        Assert.Contains("OpenURL https://www.facebook.com/welrolio", links);
        Assert.Contains("OpenURL https://twitter.com/examplestudio", links);
        Assert.Contains("Application.Quit", Run("click buttonExit"));
        // After exit the launcher reports false for further commands, so the run has ended.
        Assert.False(Launcher.Run("wait 1"));
    }
}
