/*
 * Singleton MonoBehaviour that connects game code to the StarkADManager ad bridge and the
 * ObdetecSDK analytics calls. Awake keeps the first instance and initialises both SDKs, and Start
 * then preloads one reward and one interstitial ad. Each show method checks readiness first. If no
 * ad is ready, it requests a load and returns. Otherwise it registers this class's callbacks and
 * shows the ad. Those callbacks log analytics, hand results back to the game, and preload the next
 * ad on close. The static helpers at the end forward event names to ObdetecSDK's Flurry, Branch
 * and click channels.
 */
using System.Collections.Generic;
using Stark.Library;
using UnityEngine;

public class SDKManager : MonoBehaviour
{
    /// <summary>
    /// Static so other classes can read it without Instance; set to true when a reward ad starts
    /// showing and reset to false in OnAdReward.
    /// </summary>
    public static bool isRewardVideo = false;
    /// <summary>
    /// Holds the isOpt argument of the latest ShowInterstitialAd call, so OnInterstitialClose can
    /// pass it on to GameManager.InterstitialReward.
    /// </summary>
    private bool isShowInterstitialAdOpt = false;
    /// <summary>
    /// Event code of the pending reward video, read by GamePoint and OnAdReward; reset to 0 once
    /// the reward has been dispatched.
    /// </summary>
    private int videoEvent = 0;

    /// <summary>
    /// Set by the first Awake to run; any later copy destroys itself.
    /// </summary>
    public static SDKManager Instance = null;

    void Awake()
    {
        // The early return keeps a duplicate object from initialising the SDKs a second time.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        // StarkADManager calls do nothing while its bridge is null, so this must run before the
        // loads in Start.
        StarkADManager.Init();

        ObdetecSDK.Init();
        ObdetecSDK.SetPersonalizedAdAgree(true);
    }

    private void Start()
    {
        // Start runs after Awake, so the bridge is already set when these loads are requested.
        LoadRewardAd();
        LoadInterstitialAd();
    }

    private void Update()
    {

    }

    #region IntertialAd

    /// <summary>
    /// Besides returning the bridge result (false if the bridge is uninitialised), every call logs
    /// readiness and a Show_interstitial_request event on four channels, so a plain UI check also
    /// counts as a request.
    /// </summary>
    public bool IsInterstitialAdReady()
    {
        bool ADReady = StarkADManager.IsInterstitialAdReady();

        ObdetecSDK.LogAdvReady(string.Empty, ADVType.INTERSTITIAL, ADReady);
        LogByFlurry(ZALBEDORPoint.Show_interstitial_request);
        LogByBranch(ZALBEDORPoint.Show_interstitial_request);

        LogClickZALBEDOR(ZALBEDORPoint.Show_interstitial_request);

        return ADReady;
    }

    public void LoadInterstitialAd()
    {
        StarkADManager.LoadInterstitialAd();
    }

    /// <summary>
    /// If no ad is ready, this only queues a load and returns; the caller gets no signal and no
    /// InterstitialReward call follows.
    /// </summary>
    public void ShowInterstitialAd(bool isOpt)
    {
        isShowInterstitialAdOpt = isOpt;
        if (!IsInterstitialAdReady())
        {
            LoadInterstitialAd();
            return;
        }
        ObdetecSDK.LogAdvOpen(string.Empty, ADVType.INTERSTITIAL);

        // Listeners are registered on every show so the callbacks below receive this ad's events.
        StarkADManager.SetShowInterstitialAdListener(OnInterstitialShow, OnInterstitialClick, OnInterstitialClose);
        StarkADManager.ShowInterstitialAd();
    }

    private void OnInterstitialShow()
    {
        LogClickZALBEDOR(ZALBEDORPoint.Show_interstitial);
        LogByBranch(ZALBEDORPoint.Show_interstitial);
        LogByFlurry(ZALBEDORPoint.Show_interstitial);

        ObdetecSDK.LogAdvContentShow(string.Empty, ADVType.INTERSTITIAL);
    }

    private void OnInterstitialClick()
    {
        ObdetecSDK.LogAdvContentClick(string.Empty, ADVType.INTERSTITIAL);
    }

    /// <summary>
    /// The stored opt flag reaches the game only here, and the next interstitial is preloaded
    /// afterwards.
    /// </summary>
    private void OnInterstitialClose()
    {
        ObdetecSDK.LogAdvClose(string.Empty, ADVType.INTERSTITIAL);
        GameManager.instance.InterstitialReward(isShowInterstitialAdOpt);

        LoadInterstitialAd();
    }

    #endregion

    #region RewardVideoAd

    /// <summary>
    /// Logging is opt-in so repeated UI polling doesn't record readiness; ShowRewardAd passes true.
    /// </summary>
    public bool IsRewardAdReady(bool isLogEvent = false)
    {
        bool ADReady = StarkADManager.IsRewardAdReady();
        if (isLogEvent)
        {
            ObdetecSDK.LogAdvReady(string.Empty, ADVType.REWARD, ADReady);
        }
        return ADReady;
    }

    public void LoadRewardAd()
    {
        StarkADManager.LoadRewardAd();
    }

    public void ShowRewardAd(int videoEvent)
    {
        // Stored before the ready check, so the code stays set even when no ad is shown.
        this.videoEvent = videoEvent;
        if (!IsRewardAdReady(true))
        {
            // On failure the player sees a tip, a new load is requested and no callback fires.
            TipsView.ShowTips("No more viedo, try later please");
            LoadRewardAd();
            return;
        }

        // Click analytics are logged before the flag is set and the ad is shown.
        GamePoint();
        isRewardVideo = true;

        StarkADManager.SetShowRewardAdListener(OnAdShow, OnAdClick, OnRewardClose, OnAdReward);
        StarkADManager.ShowRewardAd();
    }

    /// <summary>
    /// Maps the stored event code to an analytics name and logs it on three channels. Some codes
    /// share one name, e.g. levelUpBoat1 and levelUpBoat2 both log AD_CrewlvlupClickCount. Codes
    /// that are not listed log nothing.
    /// </summary>
    private void GamePoint()
    {
        switch (videoEvent)
        {
            case VideoEvent.levelUpBoat1:
                LogClickZALBEDOR(ZALBEDORPoint.AD_CrewlvlupClickCount);
                LogByFlurry(ZALBEDORPoint.AD_CrewlvlupClickCount);
                LogByBranch(ZALBEDORPoint.AD_CrewlvlupClickCount);
                break;
            case VideoEvent.levelUpBoat2:
                LogClickZALBEDOR(ZALBEDORPoint.AD_CrewlvlupClickCount);
                LogByFlurry(ZALBEDORPoint.AD_CrewlvlupClickCount);
                LogByBranch(ZALBEDORPoint.AD_CrewlvlupClickCount);
                break;
            case VideoEvent.openDiamondBox:
                LogClickZALBEDOR(ZALBEDORPoint.DiamondBoxClickADCount);
                LogByFlurry(ZALBEDORPoint.DiamondBoxClickADCount);
                LogByBranch(ZALBEDORPoint.DiamondBoxClickADCount);
                break;
            case VideoEvent.openGameBox:
                LogClickZALBEDOR(ZALBEDORPoint.GoldBoxClickADCount);
                LogByFlurry(ZALBEDORPoint.GoldBoxClickADCount);
                LogByBranch(ZALBEDORPoint.GoldBoxClickADCount);
                break;
            case VideoEvent.reward:
                LogClickZALBEDOR(ZALBEDORPoint.AD_OfflineClickCount);
                LogByFlurry(ZALBEDORPoint.AD_OfflineClickCount);
                LogByBranch(ZALBEDORPoint.AD_OfflineClickCount);
                break;
            case VideoEvent.freeTurntable:
                LogClickZALBEDOR(ZALBEDORPoint.TurntableClickADCount);
                LogByFlurry(ZALBEDORPoint.TurntableClickADCount);
                LogByBranch(ZALBEDORPoint.TurntableClickADCount);
                break;
            case VideoEvent.turntableRewardDouble:
                LogClickZALBEDOR(ZALBEDORPoint.TurntableClickADCount);
                LogByFlurry(ZALBEDORPoint.TurntableClickADCount);
                LogByBranch(ZALBEDORPoint.TurntableClickADCount);
                break;
            case VideoEvent.turntableRewardAhosit:
                LogClickZALBEDOR(ZALBEDORPoint.AD_seagullClickCount);
                LogByFlurry(ZALBEDORPoint.AD_seagullClickCount);
                LogByBranch(ZALBEDORPoint.AD_seagullClickCount);
                break;
            case VideoEvent.turntableRewardBuff:
                LogClickZALBEDOR(ZALBEDORPoint.AD_ItemBoxClickCount);
                LogByFlurry(ZALBEDORPoint.AD_ItemBoxClickCount);
                LogByBranch(ZALBEDORPoint.AD_ItemBoxClickCount);
                break;
            case VideoEvent.killBoss:
                LogClickZALBEDOR(ZALBEDORPoint.AD_BOSSfishClickCount);
                LogByFlurry(ZALBEDORPoint.AD_BOSSfishClickCount);
                LogByBranch(ZALBEDORPoint.AD_BOSSfishClickCount);
                break;
            case VideoEvent.skip:
                LogClickZALBEDOR(ZALBEDORPoint.AD_SkipClickCount);
                LogByFlurry(ZALBEDORPoint.AD_SkipClickCount);
                LogByBranch(ZALBEDORPoint.AD_SkipClickCount);
                break;
        }
    }

    private void OnAdShow()
    {
        ObdetecSDK.LogAdvContentShow(string.Empty, ADVType.REWARD);
    }

    private void OnAdClick()
    {
        ObdetecSDK.LogAdvContentClick(string.Empty, ADVType.REWARD);
    }

    /// <summary>
    /// The stored code is dispatched with VideoCallBack.Reward before being reset to 0; swapping
    /// those two lines would send 0 to listeners.
    /// </summary>
    private void OnAdReward()
    {
        isRewardVideo = false;
        EventDispatcher.Instance.InvokeTrigger("OnViewVideoCallBack", videoEvent, VideoCallBack.Reward);
        videoEvent = 0;
        ObdetecSDK.LogAdvRewarded(string.Empty);
    }

    /// <summary>
    /// Preloads the next reward ad on every close, whether or not a reward was granted.
    /// </summary>
    private void OnRewardClose()
    {
        LoadRewardAd();
        ObdetecSDK.LogAdvClose(string.Empty, ADVType.REWARD);
    }

    #endregion



    #region ZALBEDOR

    /// <summary>
    /// Flurry打点
    /// </summary>
    public static void LogByFlurry(string eventName)
    {
        ObdetecSDK.LogByFlurry(eventName);
    }

    /// <summary>
    /// Flurry打点附加参数值
    /// </summary>
    public static void LogByFlurry(string eventName, string mEventValue)
    {
        // The single value is used as both key and value of the pair, e.g. "3" gives ("3", "3").
        ObdetecSDK.LogByFlurry(eventName, new KeyValuePair<string, string>(mEventValue, mEventValue));
    }

    /// <summary>
    /// Branch打点
    /// </summary>
    public static void LogByBranch(string eventName)
    {
        ObdetecSDK.LogByBranch(eventName);
    }

    /// <summary>
    /// Branch打点附加参数值
    /// </summary>
    public static void LogByBranch(string eventName, string mEventValue)
    {
        ObdetecSDK.LogByBranch(eventName, new KeyValuePair<string, string>(mEventValue, mEventValue));
    }

    public static void LogClickZALBEDOR(string eventName)
    {
        ObdetecSDK.LogClick(eventName);
    }

    /// <summary>
    /// 主线任务打点
    /// </summary>
    public static void LogQuest(int questIndex, QuestStatus questStatus, string questName)
    {
        // The quest type is always MAIN, with an empty string and two zeros passed for the
        // remaining arguments.
        ObdetecSDK.LogQuest(questIndex, questStatus, QuestType.MAIN, string.Empty, questName, 0, 0);
    }

    #endregion
}
