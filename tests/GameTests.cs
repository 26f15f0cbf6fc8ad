/*
 * Checks game behaviour across the whole app: the loading bar and save restore, boost expiry while
 * offline, currency clamping and analytics, map and ship changes, crew unlocks, game reset,
 * settings, touch, idle timers, ads, tips, ship effects and camera zoom. Each test starts with
 * Game.Start. Game.Restart quits and starts again on the same prefs file, so values that come back
 * after it were saved. Analytics are checked as strings in ObdetecSDK.Events, either directly or
 * counted through Game.Count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Stark.Library;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    static PlayerInfo Player { get { return Game.Player; } }

    static T Module<T>() where T : new() { return Singletons<DataModuleManger>.Instance.GetDataModule<T>(); }

    [Fact]
    public void StartFillsTheLoadingBarAndLoadsTheSavedProgress()
    {
        Game.Start();
        Player.NowMapLevel = 2;
        Player.EarningBonus = 4;
        Player.NowTaskID = 2;
        Player.EarningsMultiple = 3;
        Player.EarningsMultipleTime = 100;
        Player.MaxShipLevel = 3;
        Player.ExpMultiple = 1;
        Player.GameResetCount = 2;
        // This extra fish count is written straight into prefs; after the restart it must add two
        // fish shadows above GameConfigs.FishShadowNumber.
        PlayerPrefsTools.SetData("PlayerInfo_AddFishNumber_", 2f);

        Game.Restart();

        // The bar must be sampled on at least three frames and end higher than it started.
        Assert.True(Game.LoadingBar.Count >= 3 && Game.LoadingBar.Last() > Game.LoadingBar.First());
        Assert.True(ViewManager.Instance.UIRoot.Find("MainView(Clone)").gameObject.activeInHierarchy);
        // Boxed values compare by type as well as value, so ExpMultiple is expected as 1f while
        // the rest are ints.
        Assert.Equal(new object[] { 2, 4, 2, 3, 100, 3, 1f, 2 }, new object[] { Player.NowMapLevel,
            Player.EarningBonus, Player.NowTaskID, Player.EarningsMultiple, Player.EarningsMultipleTime,
            Player.MaxShipLevel, Player.ExpMultiple, Player.GameResetCount });
        Assert.Equal(GameConfigs.FishShadowNumber + 2, FishPointManager.instance.transform.childCount);
    }

    [Fact]
    public void BoostRunsOutWhileOffline()
    {
        Game.Start();
        Player.EarningsMultiple = 3;
        Player.EarningsMultipleTime = 600;
        EngineLoop.Quit();
        // The quit time is written in Unix seconds, 700 before now. The 600 second boost therefore
        // ran out while offline, so the multiplier returns to 1 and the time to 0.
        PlayerPrefsTools.SetData(GameTools.QuitTimeKey, (DateTime.UtcNow - DateTime.UnixEpoch).TotalSeconds - 700);
        // Saved after Quit so that Start(true) reads this quit time and not the one Quit wrote.
        PlayerPrefs.Save();

        Game.Start(true);

        Assert.Equal(1, Player.EarningsMultiple);
        Assert.Equal(0, Player.EarningsMultipleTime);
    }

    [Fact]
    public void GoldAndDiamondsAreClampedReportedAndKeptAcrossARestart()
    {
        Game.Start();
        object shown = null;
        EventDispatcher.Instance.AddListenerTrigger("OnGoldChange", value => shown = value);
        // A negative amount clamps to 0.
        Player.Gold = -5;
        Assert.Equal(0.0, Player.Gold);
        Player.Gold = 12.6;
        // 12.6 is stored and reported as 13.0. The event value must be a boxed double to equal
        // 13.0, and the same 13.0 comes back after the restart.
        Assert.Equal(13.0, shown);
        Player.Diamond = 10;
        Player.Diamond = 4;
        Assert.Contains("LogByFlurry(AddDianmondNum, 10=10)", ObdetecSDK.Events);
        // Lowering diamonds from 10 to 4 logs a consumption of 6.
        Assert.Contains("LogByFlurry(ConsumeDiamondNum, 6=6)", ObdetecSDK.Events);

        Game.Restart();

        Assert.Equal(13.0, Player.Gold);
        Assert.Equal(4, Player.Diamond);
    }

    [Fact]
    public void MapChangeOpensCrewColoursTheSeaAndBringsTheBoss()
    {
        Game.Start();
        // Turned off first, so seeing it active later proves the map change turned it on.
        GameManager.instance.Ship.trailingEffect.SetActive(false);
        Player.NowMapLevel = 2;

        Assert.Equal(2, Player.MaxMapLevel);
        Assert.True(Module<CrewDataModule>().GetDataByID(2).IsOpen);
        // Compares the colour as its string, formatted to three decimals.
        Assert.Equal("RGBA(0.169, 0.702, 0.694, 1.000)", Camera.main.backgroundColor.ToString());
        Assert.Contains("LogByFlurry(MapLevel, 2=2)", ObdetecSDK.Events);
        Assert.True(GameManager.instance.Ship.trailingEffect.activeSelf);
        Assert.NotNull(FishPointManager.instance.transform.Find("BossFish_5"));
    }

    [Fact]
    public void ShipChangeRebuildsSkillsZoomsAndIsKeptAcrossARestart()
    {
        Game.Start();
        Player.NowShipLevel = 3;
        // The 1.5 seconds let the camera zoom to size 6 finish.
        Game.Run(1.5f);

        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Player.listSkill.Select(skill => skill.Data.SkillID));
        Assert.Equal(3, Player.MaxShipLevel);
        Assert.Equal(6f, Camera.main.orthographicSize);

        Game.Restart();

        Assert.Equal(3, Player.NowShipLevel);
    }

    [Fact]
    public void HundredCatchesUnlockTheFirstCrewWhoseGuideOpensItsBox()
    {
        Game.Start();
        object crewVideo = null;
        EventDispatcher.Instance.AddListenerTrigger("CrewVideo", value => crewVideo = value);
        // Each catch is set separately so the game handles every count. At 100 the first crew
        // unlocks, CrewVideo carries 100, the task shows progress 100, and NowFishExp is 1 to
        // three places.
        for (int i = 1; i <= 100; i++)
        {
            Player.FishingNumber = i;
        }

        Assert.True(Module<CrewDataModule>().listData[0].IsUnLock);
        Assert.Equal(100, crewVideo);
        Assert.Equal(100, Module<TaskDataModule>().GetNowTaskData().NowProgress);
        Assert.Equal(1f, Player.NowFishExp, 3);

        // The guide's button opens the crew box for the unlocked crew and hides that crew's entry
        // on the main view.
        Game.Click(NewUserGuideView.instance, "GuideItem5");

        Assert.True(Game.Box<CrewInfoView>().gameObject.activeInHierarchy);
        Assert.Equal("Tom", Game.Text(Game.Box<CrewInfoView>(), "GameObject/Root/lblName"));
        Assert.False(Game.View<MainView>().groupCrew.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void GameResetBanksExperienceTimesStarsAndStartsOver()
    {
        Game.Start();
        Module<FishDataModule>().listData[0].IsGet = true;
        Module<FishDataModule>().listData[4].IsGet = true;
        Player.NowShipLevel = 2;
        Player.NowMapLevel = 2;
        Player.Gold = 999;
        Player.NowFishExp = 2.5f;
        Module<SkillDataModule>().GetDataByID(3).Level = 2;

        // The expected bonus is written as 2 * 6. Six matches the stars of fish 1 and 5 (1 + 5, as
        // the star box test counts), and the reset must bank them into EarningBonus.
        Player.GameReset();

        Assert.Equal(2 * 6, Player.EarningBonus);
        // Ship, map, gold and skill levels go back to their start values, the shadows back to
        // their base count, and the map list marks map 1 as current.
        Assert.Equal(new object[] { 1, 1, 0.0, 0 }, new object[] { Player.NowShipLevel, Player.NowMapLevel, Player.Gold, Module<SkillDataModule>().GetDataByID(3).Level });
        Assert.Equal(GameConfigs.FishShadowNumber, FishPointManager.instance.transform.childCount);
        RectTransform maps = Game.View<MainView>().mapView.content;
        Assert.True(maps.Find("MapItem1/picNow").gameObject.activeSelf);
        Assert.False(maps.Find("MapItem2/picNow").gameObject.activeSelf);
    }

    [Fact]
    public void SettingsTurnTheMusicOffForGoodAndSetTheVolume()
    {
        Game.Start();
        ViewManager.Instance.OpenView<SettingView>();
        SettingView settings = Game.View<SettingView>();
        // All audio sources on the sound manager's object, so the volume check covers every one.
        AudioSource[] sources = PlaySoundManager.Instance.GetComponent<Transform>().gameObject.GetComponents<AudioSource>();
        Assert.Equal("MUSIC:ON", Game.Text(settings, "GameObject/btnMusic/Text"));

        Game.Click(settings, "GameObject/btnMusic");
        // Setting the slider raises onValueChanged because 0.3 differs from the current value, and
        // that is how the volume reaches every source.
        Game.At<Slider>(settings, "GameObject/Slider").value = 0.3f;

        Assert.Equal("MUSIC:OFF", Game.Text(settings, "GameObject/btnMusic/Text"));
        Assert.True(sources[0].mute);
        Assert.All(sources, source => Assert.Equal(0.3f, source.volume));
        Game.Restart();
        Assert.True(PlaySoundManager.Instance.GetComponent<AudioSource>().mute);
        Assert.Equal(0.3f, PlaySoundManager.Instance.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void TouchRaisesItsWorldPointDragsTheColliderAndRestartsTheIdleTimers()
    {
        Game.Start();
        object touched = null;
        EventDispatcher.Instance.AddListenerTrigger("OnTouchStart", value => touched = value);
        GameObject collider = GameObject.Find("TouchManager").transform.Find("Collider").gameObject;
        // Five idle seconds run the interstitial timer down, so the touch must set it back near
        // its full value.
        Game.Run(5);

        // Screen point 540, 960 maps to world zero.
        EngineLoop.Touch(TouchPhase.Began, new Vector2(540, 960));
        Game.Run(0.1f);
        Assert.Equal(Vector2.zero, touched);
        Assert.True(GameManager.instance.NoOptInterstitialTime > GameConfigs.NoOptInterstitialTime - 0.5f);
        EngineLoop.Touch(TouchPhase.Moved, new Vector2(1080, 1920));
        Game.Run(0.1f);
        // The screen corner 1080, 1920 maps to a half-height of 5 and a half-width of 5 × 1080 /
        // 1920 = 2.8125.
        Assert.Equal(new Vector3(5f * 1080 / 1920, 5, 0), collider.transform.position);
        EngineLoop.Touch(TouchPhase.Ended, Vector2.zero);
        Game.Run(0.1f);
        Assert.False(collider.activeSelf);

        // Clearing isTouch blocks new touches: no event is raised and the collider stays off.
        TouchManager.isTouch = false;
        touched = null;
        EngineLoop.Touch(TouchPhase.Began, new Vector2(540, 960));
        Game.Run(0.1f);
        Assert.Null(touched);
        Assert.False(collider.activeSelf);
    }

    [Fact]
    public void IdleBringsANewShoalThenAnInterstitial()
    {
        Game.Start();
        // One shadow is removed. Within 10.5 idle seconds a new shoal restores the full count, but
        // no ad has opened yet.
        UnityEngine.Object.Destroy(FishPointManager.instance.transform.GetChild(0).gameObject);
        Game.Run(10.5f);
        Assert.Equal(GameConfigs.FishShadowNumber, FishPointManager.instance.transform.childCount);
        Assert.Equal(0, Game.Count("LogAdvOpen"));

        // This brings the idle time to just past NoOptInterstitialTime (10.5 +
        // NoOptInterstitialTime − 10), and exactly one interstitial opens.
        Game.Run(GameConfigs.NoOptInterstitialTime - 10);

        Assert.Equal(1, Game.Count("LogAdvOpen(, INTERSTITIAL)"));
    }

    [Fact]
    public void RewardVideoWhenNoneIsReadyTipsAndReloadsElseRewardsTheBoxThatAsked()
    {
        Game.Start();
        // With the ad manager destroyed, no video is ready: the request shows the tip and a reload
        // makes a video ready again.
        StarkADManager.Destroy();
        SDKManager.Instance.ShowRewardAd(VideoEvent.freeTurntable);
        Assert.Equal("No more viedo, try later please", Game.Text(ViewManager.Instance.UIRoot, "TipsView(Clone)/lblText"));
        Assert.True(StarkADManager.IsRewardAdReady());

        Game.Open(MessageBoxViewType.SpinInfo, Game.BoardItem());
        // Now the open boost box receives the reward: one click is logged, one reward, and a
        // multiplier from 2 to 5.
        SDKManager.Instance.ShowRewardAd(VideoEvent.freeTurntable);

        Assert.Equal(1, Game.Count("LogClick(TurntableClickADCount)"));
        Assert.Equal(1, Game.Count("LogAdvRewarded"));
        Assert.InRange(Player.EarningsMultiple, 2, 5);
        Assert.True(StarkADManager.IsRewardAdReady());
    }

    [Fact]
    public void InterstitialReportsShowsPaysAPlayersActionAndReloads()
    {
        Game.Start();
        Player.SecondGold = 10;

        // The expected 600.0 is sixty times the SecondGold of 10. Passing true makes the
        // interstitial pay for a player's action, and the ad reloads afterwards.
        SDKManager.Instance.ShowInterstitialAd(true);

        Assert.Equal(1, Game.Count("LogAdvReady(, INTERSTITIAL, True)"));
        Assert.Equal(1, Game.Count("LogAdvContentShow(, INTERSTITIAL)"));
        Assert.Equal(600.0, Player.Gold);
        Assert.True(StarkADManager.IsInterstitialAdReady());
    }

    [Fact]
    public void NoticesShowForTwoSecondsAndLevelUpTipsOnTop()
    {
        Game.Start();
        TipsView.ShowTips("Hello");
        Transform tips = ViewManager.Instance.UIRoot.Find("TipsView(Clone)");
        Game.Run(1.5f);
        Assert.Equal("Hello", Game.Text(tips, "lblText"));
        // A new notice restarts the two seconds: one second after "Again" the tip is still up,
        // although 2.5 seconds have passed since "Hello", and 2.1 seconds after it the tip is
        // hidden.
        TipsView.ShowTips("Again");
        Game.Run(1);
        Assert.True(tips.gameObject.activeSelf);
        Game.Run(1.1f);
        Assert.False(tips.gameObject.activeSelf);

        LevelUpTip tip = UnityEngine.Object.Instantiate(ResourceManager.Load<LevelUpTip>("Prefab/Game/UI/LevelUpTip"), ViewManager.Instance.UIRoot);
        TipsView.ShowTips("Above");
        // ShowTip moves the level-up tip to UIRoot's last child, so it is drawn above the TipsView
        // opened just before.
        tip.ShowTip("Level 2");
        Assert.Equal("Level 2", tip.lblText.text);
        Assert.Equal(tip.transform, ViewManager.Instance.UIRoot.GetChild(ViewManager.Instance.UIRoot.childCount - 1));
    }

    [Fact]
    public void ShipPlaysItsAnimationsAndEffects()
    {
        Game.Start();
        GameShip ship = GameManager.instance.Ship;
        ship.PlayBucketAni();
        ship.PlayLevelUpEffect();
        Assert.True(ship.bucketAni.GetCurrentAnimatorStateInfo(0).IsName("Ferry_Box_An03"));
        Assert.Single(ship.transform.Cast<Transform>(), child => child.name == "EF_Ship_UP01(Clone)");
        Assert.True(ship.twnScale.transform.localScale.x < 1);

        // After 1.1 seconds the level-up effect is removed and the scale tween is back at 1.
        Game.Run(1.1f);

        Assert.DoesNotContain(ship.transform.Cast<Transform>(), child => child.name == "EF_Ship_UP01(Clone)");
        Assert.Equal(1f, ship.twnScale.transform.localScale.x);
        ship.ShowTrailingEffect(true);
        Game.Run(4.1f);
        Assert.False(ship.trailingEffect.activeSelf);
        Game.Run(3);
        // After the earlier trail ends, a new one lasts about four seconds: still active at 3.8
        // seconds and off by 4.1.
        ship.ShowTrailingEffect(true);
        Game.Run(3.8f);
        Assert.True(ship.trailingEffect.activeSelf);
        Game.Run(0.3f);
        Assert.False(ship.trailingEffect.activeSelf);
    }

    [Fact]
    public void CameraZoomsToTheSizeEitherWayAndScalesTheFish()
    {
        Game.Start();
        Transform fish = FishPointManager.instance.transform.GetChild(0);
        Vector3 start = fish.localPosition;

        // Zooming from 5 to 10 passes through sizes 6 to 9 at 0.5 seconds and ends at 10. Fish
        // positions scale with the size, so x doubles.
        CameraShake.instance.SetSize(10);
        Game.Run(0.5f);
        Assert.InRange(Camera.main.orthographicSize, 6f, 9f);
        Game.Run(0.6f);
        Assert.Equal(10f, Camera.main.orthographicSize);
        Assert.Equal(start.x * 2, fish.localPosition.x, 3);

        // Zooming back down passes through the same range and returns the fish to where they
        // started.
        CameraShake.instance.SetSize(5);
        Game.Run(0.5f);
        Assert.InRange(Camera.main.orthographicSize, 6f, 9f);
        Game.Run(1.5f);
        Assert.Equal(5f, Camera.main.orthographicSize);
        Assert.Equal(start.x, fish.localPosition.x, 3);
    }
}
