/*
 * Checks the opening screens: the logo gives way to the start screen once its fade ends, and Start
 * leads to the wait window, which shows the picture's address and no Go button yet.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void LogoGivesWayToTheStartScreenWhenItsFadeEnds()
    {
        Scene.Launch();
        Assert.Contains("window Panel_Logo", Scene.Do("look"));

        // The 1.2 s wait covers the logo's fade.
        string screen = Scene.Do("wait 1.2", "look");

        Assert.DoesNotContain("Panel_Logo", screen);
        Assert.Contains("window Panel_Start", screen);
        Assert.Contains("button btnStart", screen);
    }

    [Fact]
    public void StartLeadsToTheWaitWindowWithTheAddressAndNoGo()
    {
        Scene.ToWaitWindow();

        string screen = Scene.Do("look");

        Assert.Contains("window Panel_Wait", screen);
        Assert.Contains("lbHttp: http://picture.example/target", screen);
        Assert.DoesNotContain("btnGo", screen);
        Assert.DoesNotContain("Panel_Start", screen);
    }
}
