/*
 * Checks three plugin-side components through their public calls: a sprite progress bar, a status
 * collector that fills a Java map from registered callbacks, and a static ad manager. Each test
 * asserts only on values the component exposes after the calls.
 */
using System;
using System.Collections.Generic;
using obdetec;
using Stark.Library;
using UnityEngine;
using Xunit;

public class PluginTests
{
    [Fact]
    public void ProcessBarIsClampedAndSizedFromItsLeftEdge()
    {
        Process bar = new GameObject("Process").AddComponent<Process>();
        bar.sp = new GameObject("sp").AddComponent<SpriteRenderer>();
        bar.min = 1;
        bar.max = 5;
        // 0.5 is below min 1, yet the bar gets width 2. The x offset of 1 is half that width,
        // which matches a bar that grows from its left edge.
        bar.SetValue(0.5f);
        Assert.Equal(2f, bar.sp.size.x);
        Assert.Equal(1f, bar.transform.localPosition.x);
        // A value of 3 widens the bar to 4.
        bar.SetValue(3f);
        Assert.Equal(4f, bar.sp.size.x);
    }

    [Fact]
    public void StatusCollectorPutsEachCallbacksPairsIntoTheSdksMap()
    {
        StatusCollectorImpl collector = new StatusCollectorImpl();
        int seenBySecond = -1;
        collector.SetStatusCollector(map => { map.Add("UnitySellerId", "7"); map.Add("UnityVersion", "1"); return map; });
        // Records the map size this callback sees. A size of 0 means it gets a map without the
        // first callback's pairs.
        collector.SetStatusCollector(map => { seenBySecond = map.Count; map.Add("UnityVersion", "2"); return map; });
        AndroidJavaObject hashMap = new AndroidJavaObject("java.util.HashMap");

        // Calls the callback by name. Pairs from both callbacks must land in hashMap, and for the
        // shared key UnityVersion the second callback's "2" wins.
        collector.Invoke("onCollectStatus", new object[] { hashMap });

        Assert.Equal(0, seenBySecond);
        Assert.Equal("7", hashMap.Call<string>("get", "UnitySellerId"));
        Assert.Equal("2", hashMap.Call<string>("get", "UnityVersion"));
    }

    [Fact]
    public void AdManagerReachesTheAdNetworkOnlyAfterInit()
    {
        Game.Fresh();
        // Before Init, these calls must have no effect: no ad becomes ready and consent stays off.
        StarkADManager.LoadRewardAd();
        StarkADManager.SetStarkConsentEnable(true);
        Assert.False(StarkADManager.IsRewardAdReady());
        Assert.False(StarkADManager.GetStarkConsentEnable());

        StarkADManager.Init();
        List<string> calls = new List<string>();
        StarkADManager.SetLoadRewardAdListener(() => calls.Add("loaded"), error => calls.Add(error));
        StarkADManager.SetShowRewardAdListener(() => calls.Add("showed"), () => calls.Add("clicked"), () => calls.Add("closed"), () => calls.Add("rewarded"));
        StarkADManager.SetStarkConsentEnable(true);
        StarkADManager.LoadRewardAd();
        Assert.True(StarkADManager.IsRewardAdReady());
        Assert.True(StarkADManager.GetStarkConsentEnable());
        // Showing the ad must fire the listeners in the order loaded, showed, rewarded, closed,
        // with no click. Afterwards the ad is no longer ready.
        StarkADManager.ShowRewardAd();
        Assert.Equal(new[] { "loaded", "showed", "rewarded", "closed" }, calls);
        Assert.False(StarkADManager.IsRewardAdReady());

        StarkADManager.LoadInterstitialAd();
        // Destroy after a load must leave the interstitial not ready.
        StarkADManager.Destroy();
        Assert.False(StarkADManager.IsInterstitialAdReady());
    }
}
