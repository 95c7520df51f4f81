/*
 * Pauses a round by its button, by lost focus and by a lost picture. Checks what continuing,
 * restarting and returning to the start screen do, and the ads shown on the way.
 */
using UnityEngine;
using Xunit;

public class PauseTests
{
    [Fact]
    public void PauseHidesTheDucksAndContinueLeavesThePausedSpanOut()
    {
        Scene.ToBattle();
        Scene.Do("wait 1");

        // Two seconds pass while paused, so that the next checks can show they are not counted.
        string paused = Scene.Do("click btnPause", "wait 2", "look");

        Assert.Contains("window Panel_Pause", paused);
        Assert.Contains("ducks: 0 walking", paused);
        Assert.Equal(TimeManager.Status.PAUSE_ING, HKGameEngine.GameCtrl.GetProcBattle().GetGameStatus());

        // Continue returns to the Go button rather than straight to play.
        Assert.Contains("button btnGo", Scene.Do("click btnContinue", "wait 0.1", "look"));
        string resumed = Scene.Do("click btnGo", "wait 0.5", "look");

        Assert.Contains("window Panel_Battle", resumed);
        // Play ran 0.2 + 1 s before the pause and 0.5 s after Go, about 1.7 s, so the clock shows
        // 1. Had the paused 2 s counted, it would show at least 3.
        Assert.Contains("lbTime: 1", resumed);
    }

    [Fact]
    public void RestartFromPauseStartsAgainWithNoScore()
    {
        Scene.ToBattle();
        HKGameEngine.GameCtrl.AddScore(25);
        Scene.Do("click btnPause", "wait 0.1");

        string waiting = Scene.Do("click btnRestart", "wait 0.1", "look");

        Assert.Contains("window Panel_Wait", waiting);
        // Restart drops the 25 points, and the clock starts again from 0.
        Assert.Equal(0, HKGameEngine.GameCtrl.GetScore());
        Assert.Contains("lbTime: 0", Scene.Do("click btnGo", "wait 0.2", "look"));
    }

    [Fact]
    public void ReturnShowsTheStartScreenAndAnInterstitialEachTime()
    {
        Scene.ToBattle();
        Scene.Do("click btnPause", "wait 0.1");

        string first = Scene.Do("click btnReturn", "wait 0.1", "look");

        Assert.Contains("window Panel_Start", first);
        // An interstitial opens and closes during the return.
        Assert.Contains("VIAdOpened\nVIAdClosing\nVIAdClosed", first);
        Scene.Do("click btnStart", "wait 0.1", "click btnGo", "wait 0.1", "click btnPause", "wait 0.1");
        // A second return shows an interstitial again.
        Assert.Contains("VIAdClosed", Scene.Do("click btnReturn"));
    }

    [Fact]
    public void LosingFocusOrThePictureDuringPlayPauses()
    {
        Scene.ToBattle();

        Assert.Contains("window Panel_Pause", Scene.Do("focus off", "wait 0.1", "look"));
        Assert.DoesNotContain("Panel_Pause", Scene.Do("focus on", "click btnContinue", "wait 0.1", "click btnGo", "wait 0.1", "look"));
        // After resuming, losing the picture also pauses.
        Assert.Contains("window Panel_Pause", Scene.Do("lost", "wait 0.1", "look"));
    }

    [Fact]
    public void TheFirstBattleWindowStartsTheBanner()
    {
        Scene.ToWaitWindow();
        // No banner is registered before the first battle window.
        Assert.False(AdBanner.Register);

        string output = Scene.Do("found", "wait 0.1", "click btnGo", "wait 0.1");

        Assert.Contains("AdCallbackBase Banner register", output);
        Assert.True(AdBanner.Loaded);
    }
}
