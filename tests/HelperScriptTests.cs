/*
 * Checks the helper scripts of the first scenes: the camera size, the menu camera's scroll, the
 * logo and title fade, and the gradient on the store's coin text.
 */
using UnityEngine;
using Xunit;

public class HelperScriptTests : ScreenTest
{
    [Fact]
    public void CameraScaleKeepsTheCamera960Wide()
    {
        Boot();
        Run("wait 0.02");
        // The camera is 960 wide on the 1920 by 1080 screen: width is 2 × size × aspect, so size
        // is 960 / (16/9) / 2 = 270.
        Assert.Equal(270, Find("Main Camera").GetComponent<Camera>().orthographicSize);
    }

    [Fact]
    public void MenuCameraScrollsLeftUntilTheEnd()
    {
        Boot();
        Run("wait 6");
        Transform cam = Find("Main Camera").transform;
        float x = cam.position.x;
        Run("wait 1");
        // The camera moves 300 units a second, checked to one decimal place.
        Assert.Equal(x - 300, cam.position.x, 1);
        Run("wait 32");
        Assert.Equal(-9600, cam.position.x);
    }

    [Fact]
    public void LogoAndTitleFadeAfterTheirMustFadeEvent()
    {
        Boot();
        Run("wait 1.9");
        Material logo = Find("companyLogo").GetComponent<SpriteRenderer>().material;
        Material title = Find("title").GetComponent<SpriteRenderer>().material;
        Assert.Equal(1, logo.color.a);
        Assert.Equal(1, title.color.a);
        Run("wait 1");
        Assert.InRange(logo.color.a, 0.1f, 0.5f);
        Assert.InRange(title.color.a, 0.1f, 0.5f);
    }

    [Fact]
    public void GradientColoursTheCoinTextFromBottomToTop()
    {
        string shown = OpenStore();
        // Colours follow Graphic.Mesh's corner order (bottom-left, top-left, top-right,
        // bottom-right), so both bottom corners share one colour and both top corners the other.
        Assert.EndsWith("colours=#FF7800FF,#FFE600FF,#FFE600FF,#FF7800FF", Line(shown, "coinValue"));
    }
}
