/*
 * Sets the message box's title, button names and callback through its static fields, then shows it
 * over the start window. Each button closes the box, left answers true and right answers false,
 * and the callback is cleared after an answer.
 */
using System.Collections.Generic;
using Xunit;

public class MessageBoxTests
{
    [Fact]
    public void TheBoxShowsOverTheWindowAndEachButtonAnswersThenCloses()
    {
        Scene.Launch();
        Scene.Do("wait 1.2");
        HKGameEngine.HideMessageWnd();
        List<bool> answers = new List<bool>();
        aMsgBoxWnd.TitleName = "Leave the round?";
        aMsgBoxWnd.LBtnName = "Yes";
        aMsgBoxWnd.RBtnName = "No";
        aMsgBoxWnd.callbackFunction = answers.Add;

        HKGameEngine.ShowMessageWnd();
        string shown = Scene.Do("look");

        Assert.Contains("window Panel_Start", shown);
        // The button lines are cut out so that the title and both labels can be checked in order.
        Assert.Contains("window Panel_MsgBox(Clone)\n  title: Leave the round?\n  label: Yes\n  label: No", shown.Replace("  button btLeft\n", "").Replace("  button btRight\n", ""));
        Assert.DoesNotContain("Panel_MsgBox", Scene.Do("click btLeft", "look"));
        Assert.Equal(new[] { true }, answers);
        // The callback is cleared after an answer, so the next box must set it again.
        Assert.Null(aMsgBoxWnd.callbackFunction);

        HKGameEngine.ShowMessageWnd();
        // With no callback set, the right button still closes the box.
        Assert.DoesNotContain("Panel_MsgBox", Scene.Do("click btRight", "look"));
        aMsgBoxWnd.callbackFunction = answers.Add;
        HKGameEngine.ShowMessageWnd();
        Scene.Do("click btRight");
        Assert.Equal(new[] { true, false }, answers);
    }
}
