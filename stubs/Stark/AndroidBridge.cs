// Stand-in for the Stark ad network's Android bridge (a native plug-in and an ad service that cannot run here).
// A load makes the ad ready at once; a show of a ready ad plays it through (showed, rewarded for a reward ad, closed).
// Nobody taps an ad here, so the clicked listeners are never called. See README.
using System;

namespace Stark.Library
{
    public interface IBridge
    {
        void SetStarkConsentEnable(bool enable);
        bool GetStarkConsentEnable();
        bool IsInterstitialAdReady();
        bool IsRewardAdReady();
        void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail);
        void SetShowInterstitialAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed);
        void SetLoadRewardAdListener(Action onSuccess, Action<string> onFail);
        void SetShowRewardAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed, Action onAdReward);
        void LoadInterstitialAd();
        void ShowInterstitialAd();
        void LoadRewardAd();
        void ShowRewardAd();
        void Destroy();
    }

    public class AndroidBridge : IBridge
    {
        public static AndroidBridge Instance = new AndroidBridge();

        bool consent;
        bool interstitialReady;
        bool rewardReady;
        Action interstitialLoaded;
        Action interstitialShowed;
        Action interstitialClosed;
        Action rewardLoaded;
        Action rewardShowed;
        Action rewardClosed;
        Action rewardRewarded;

        public void SetStarkConsentEnable(bool enable) { consent = enable; }
        public bool GetStarkConsentEnable() { return consent; }
        public bool IsInterstitialAdReady() { return interstitialReady; }
        public bool IsRewardAdReady() { return rewardReady; }

        public void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail) { interstitialLoaded = onSuccess; }

        public void SetShowInterstitialAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed)
        {
            interstitialShowed = onAdShowed;
            interstitialClosed = onAdClosed;
        }

        public void SetLoadRewardAdListener(Action onSuccess, Action<string> onFail) { rewardLoaded = onSuccess; }

        public void SetShowRewardAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed, Action onAdReward)
        {
            rewardShowed = onAdShowed;
            rewardClosed = onAdClosed;
            rewardRewarded = onAdReward;
        }

        public void LoadInterstitialAd()
        {
            interstitialReady = true;
            interstitialLoaded?.Invoke();
        }

        public void LoadRewardAd()
        {
            rewardReady = true;
            rewardLoaded?.Invoke();
        }

        public void ShowInterstitialAd()
        {
            if (interstitialReady)
            {
                interstitialReady = false;
                interstitialShowed?.Invoke();
                interstitialClosed?.Invoke();
            }
        }

        public void ShowRewardAd()
        {
            if (rewardReady)
            {
                rewardReady = false;
                rewardShowed?.Invoke();
                rewardRewarded?.Invoke();
                rewardClosed?.Invoke();
            }
        }

        public void Destroy()
        {
            interstitialReady = false;
            rewardReady = false;
        }
    }

    /// <summary>Moves the bridge's callbacks onto Unity's main thread; here they already arrive on it.</summary>
    public static class Loom
    {
        public static void Init() { }
    }
}
