/*
 * Opens, uses and closes the debug console through swipes, keys and its own buttons, and checks
 * how the cameras are letterboxed for wide and tall screens.
 */
using UnityEngine;
using Xunit;

public class ConsoleTests
{
    [Fact]
    public void AnUpwardSwipeOfThirtyPixelsOpensTheConsoleAndAShortOrSidewaysOneDoesNot()
    {
        Scene.Launch();

        // 29 px up is one short of thirty, 100 by 40 is sideways, and -100 is downward, so none of
        // them opens the console.
        Assert.DoesNotContain("Debug Console", Scene.Do("swipe 0 29", "wait 0.1", "swipe 100 40", "wait 0.1", "swipe 0 -100", "wait 0.1", "look"));
        // Thirty pixels up opens it, even with 5 px of sideways drift.
        Assert.Contains("== Debug Console ==", Scene.Do("swipe 5 30", "wait 0.1", "look"));
    }

    [Fact]
    public void SpaceTogglesTheConsoleWhichListsTheMessagesInTheirColours()
    {
        Scene.Launch();
        Debug.LogWarning("careful");

        string shown = Scene.Do("key Space", "wait 0.1", "look");

        Assert.Contains("| Setting BehaviourComponentFactory", shown);
        // A warning is listed with the yellow colour's text before it.
        Assert.Contains("| " + Color.yellow + " careful", shown);
        Assert.DoesNotContain("Debug Console", Scene.Do("key Space", "wait 0.1", "look"));
    }

    [Fact]
    public void ATypedLineIsLoggedByEnterAndAnEmptyOneIsNot()
    {
        Scene.Launch();
        Scene.Do("key Space", "wait 0.1");

        // Enter, given either as the console's button or as the Return key, writes the typed line
        // to the output.
        Assert.Contains("\nhello\n", Scene.Do("type hello", "button Enter", "wait 0.1"));
        Assert.Contains("\nagain\n", Scene.Do("type again", "wait 0.1", "key Return", "wait 0.1"));
        string screen = Scene.Do("button Enter", "key Return", "wait 0.1", "look");
        // An empty line leaves the field empty and logs no empty message.
        Assert.Contains("| text field: \n", screen);
        Assert.DoesNotContain("| \n", screen);
        // The field shows the text as it is typed, before Enter.
        Assert.Contains("| text field: big world\n", Scene.Do("type big world", "wait 0.1", "look"));

        Assert.DoesNotContain("| hello", Scene.Do("button Clear ALL", "wait 0.1", "look"));
        Assert.DoesNotContain("Debug Console", Scene.Do("button X", "wait 0.1", "look"));
    }

    [Fact]
    public void TheCamerasAreLetterboxedForAWideAndATallScreen()
    {
        Scene.Launch();

        string wide = Scene.Do("screen 1280 960", "wait 0.1", "look");
        // At 1280 by 960 the view keeps a 2:3 shape: 960 px high gives 640 px wide, which is half
        // the screen, centred at x 0.25.
        Assert.Contains("camera 2dUICamera rect (x:0.25, y:0.00, width:0.50, height:1.00)", wide);
        Assert.Contains("camera Camera rect (x:0.25, y:0.00, width:0.50, height:1.00)", wide);

        // Turning on the debug info adds the height and display-rect lines checked below.
        ScreenAdjust.Instance.ShowDebugInfo = true;
        string tall = Scene.Do("screen 640 1280", "wait 0.1", "look");
        // At 640 by 1280 the width is the limit: 640 px wide gives 960 px high, or 0.75 of the
        // height. That leaves (1280 - 960) / 2 = 160 px above, printed as y 0.12.
        Assert.Contains("camera Camera rect (x:0.00, y:0.12, width:1.00, height:0.75)", tall);
        Assert.Contains("| Height:960", tall);
        Assert.Contains("| disp rect:(x:0.00, y:160.00, width:640.00, height:960.00)", tall);
    }
}
