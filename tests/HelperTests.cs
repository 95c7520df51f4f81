/*
 * Checks small game helpers: prefab lookup by name or enum, the timeout test, random ints and
 * percent chances, and the advertising height for a screen.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class HelperTests
{
    [Fact]
    public void ResourcePrefabGivesWhatItLoadedAndNullForWhatItDidNot()
    {
        Scene.Launch();
        ResourcePrefab prefabs = HKGameEngine.GameCtrl.ResPrefab;

        Assert.NotNull(prefabs.GetAtlasPrefab("Mobile Cartoon GUI Green"));
        // An atlas name that was not loaded gives null rather than throwing.
        Assert.Null(prefabs.GetAtlasPrefab("Mobile Cartoon GUI Red"));
        Assert.Equal("Panel_Start", prefabs.GetWndPrefab(WndDefine.START).name);
        // NONE and DUCK_MAX_NUM have no prefab and give null.
        Assert.Null(prefabs.GetWndPrefab(WndDefine.NONE));
        Assert.Equal("ZomBunny", prefabs.GetDuckPrefab(DuckDefine.GIFT).name);
        Assert.Null(prefabs.GetDuckPrefab(DuckDefine.DUCK_MAX_NUM));
        Assert.Equal("e_hit", prefabs.GetMusicEffectPrefab(MusicEffect.HIT).name);
        Assert.Null(prefabs.GetMusicEffectPrefab(MusicEffect.NONE));
    }

    [Fact]
    public void TimeoutProbabilityAndRandomIntKeepTheirBounds()
    {
        Assert.True(HKGameEngine.IsTimeout(DateTime.Now.AddSeconds(-2), 1.5f));
        Assert.False(HKGameEngine.IsTimeout(DateTime.Now, 1.5f));

        int[] draws = Enumerable.Range(0, 300).Select(i => HKGameEngine.RandomInt(0, 3)).ToArray();
        // The upper bound is exclusive: 300 draws from (0, 3) give 0, 1 and 2 and nothing else.
        Assert.Equal(new[] { 0, 1, 2 }, draws.Distinct().OrderBy(n => n));
        // A chance of 0 never passes, and a chance of 100 always does.
        Assert.DoesNotContain(Enumerable.Range(0, 300), i => HKGameEngine.IsProb100(0));
        Assert.All(Enumerable.Range(0, 300), i => Assert.True(HKGameEngine.IsProb100(100)));
    }

    [Fact]
    public void TheAdvertiseHeightFollowsTheScreen()
    {
        Scene.Launch();
        // Screen's static height and dpi are set directly here, and Scene.Launch restores them for
        // the next test.
        Screen.height = 1920;
        Screen.dpi = 420;
        Assert.Equal(150f, CommonToolUnity.GetAdvertisePixel());

        Screen.height = 800;
        Assert.Equal(96f, CommonToolUnity.GetAdvertisePixel());
    }
}
