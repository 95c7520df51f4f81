/*
 * Plays rounds through the Scene commands and checks what the battle shows and keeps. "found"
 * makes Go appear, and Go starts a round with ducks. A shot duck falls and scores once, and a
 * timed-out round ends on the clear window with the record list updated. Each test begins from a
 * fresh launch, so statics and records set here reach no other test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// Gives the first duck whose animator's base layer is in the Dead state, or null when none has
    /// fallen.
    /// </summary>
    static Duck FallingDuck()
    {
        return Object.FindObjectsOfType<Duck>().FirstOrDefault(duck => duck.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Dead"));
    }

    [Fact]
    public void FoundThenGoStartsTheRoundWithDucks()
    {
        Scene.ToWaitWindow();
        Assert.Contains("button btnGo", Scene.Do("found", "wait 0.1", "look"));

        string screen = Scene.Do("click btnGo", "wait 1", "look");

        Assert.Contains("window Panel_Battle", screen);
        Assert.Contains("lbTimeTotal: 30", screen);
        Assert.Contains("lbScore: 0", screen);
        Assert.NotEmpty(Object.FindObjectsOfType<Duck>());
        // About a second after Go the round may be in either status, so both pass.
        Assert.Contains(HKGameEngine.GameCtrl.GetProcBattle().GetGameStatus(), new[] { TimeManager.Status.GAME, TimeManager.Status.MAKE_DUCK });
    }

    [Fact]
    public void LostHidesGoWhileWaiting()
    {
        Scene.ToWaitWindow();
        Scene.Do("found", "wait 0.1");

        string screen = Scene.Do("lost", "wait 0.1", "look");

        Assert.DoesNotContain("btnGo", screen);
        Assert.Contains("window Panel_Wait", screen);
    }

    [Fact]
    public void AHitDuckFallsAndScoresOnlyOnce()
    {
        Scene.ToWaitWindow();
        // The 0.4 s wait gives the hit duck's animator time to reach the Dead state that
        // FallingDuck looks for.
        Scene.Do("found", "wait 0.1", "click btnGo", "wait 0.3", "aim", "click btnAttack", "wait 0.4");

        Duck duck = FallingDuck();
        Assert.NotNull(duck);
        int score = HKGameEngine.GameCtrl.GetScore();
        // The hit duck may be a plain one or a gift one, so either score value passes.
        Assert.Contains(score, new[] { Controller.DUCK_SCORE_NORMAL, Controller.DUCK_SCORE_GIFT });
        Assert.Contains("lbScore: " + score, Scene.Do("look"));

        // Shooting the same falling duck again must leave the score unchanged.
        Shell.Aim(duck);
        Scene.Do("click btnAttack", "wait 0.3");

        Assert.Equal(score, HKGameEngine.GameCtrl.GetScore());
        // By about 1.9 s after the hit, the fallen duck has been switched off.
        Scene.Do("wait 1.2");
        Assert.False(duck.gameObject.activeSelf);
    }

    [Fact]
    public void TheRoundEndsOnTheClearWindowWithTheTwoBestScores()
    {
        Scene.ToWaitWindow();
        // A one-second round ends within the 1.2 s wait below, and Scene.Launch restores this
        // static for the next test.
        Controller.GAME_TIME_SEC = 1;
        PlayerPrefs.SetInt("Record_1", 80);
        PlayerPrefs.SetInt("Record_2", 40);
        Scene.Do("found", "wait 0.1", "click btnGo", "wait 0.1");
        HKGameEngine.GameCtrl.AddScore(60);

        string screen = Scene.Do("wait 1.2", "look");

        Assert.Contains("window Panel_Clear", screen);
        Assert.Contains("lbScore: 60", screen);
        Assert.Contains("lbLastScore_1: 80", screen);
        // With records of 80 and 40, a score of 60 ranks second. It replaces 40, and 80 stays
        // first.
        Assert.Contains("lbLastScore_2: 60", screen);
        Assert.Equal(60, PlayerPrefs.GetInt("Record_2", 0));
    }
}
