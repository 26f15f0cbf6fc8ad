using System;
using UnityEngine;

namespace Stark.Library
{
    /// <summary>
    /// Ad Manager
    /// </summary>
    public static class StarkADManager
    {
        /// <summary>
        /// Class that communicates with the android side
        /// </summary>
        private static IBridge _bridge;
        /// <summary>
        /// Initialize the bridge
        /// </summary>
        public static void Init()
        {
            // Until Init runs, _bridge is null. Every command below then does nothing and every
            // query returns false.
            _bridge = AndroidBridge.Instance;

            Loom.Init();
        }

        /// <summary>
        /// Set consent enable
        /// </summary>
        public static void SetStarkConsentEnable(bool enable)
        {
            if (_bridge != null)
            {
                _bridge.SetStarkConsentEnable(enable);
            }
        }

        /// <summary>
        /// Get whether consent is enabled
        /// </summary>
        public static bool GetStarkConsentEnable()
        {
            // A false result cannot tell "not initialised" apart from "disabled".
            return _bridge != null ? _bridge.GetStarkConsentEnable() : false;
        }

        /// <summary>
        /// Check if the interstitial ad state
        /// </summary>
        public static bool IsInterstitialAdReady()
        {
            // This returns false both when no ad is loaded and when Init has not run.
            return _bridge != null ? _bridge.IsInterstitialAdReady() : false;
        }

        /// <summary>
        /// Check if the reward ad state
        /// </summary>
        public static bool IsRewardAdReady()
        {
            return _bridge != null ? _bridge.IsRewardAdReady() : false;
        }

        /// <summary>
        /// Register interstial ad loaded event listener
        /// </summary>
        public static void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail)
        {
            // If this is called before Init, the listeners are dropped silently and nothing is
            // queued.
            if (_bridge != null)
            {
                _bridge.SetLoadInterstitialAdListener(onSuccess, onFail);
            }
        }

        /// <summary>
        /// Register interstial show event listener
        /// </summary>
        public static void SetShowInterstitialAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed)
        {
            if (_bridge != null)
            {
                _bridge.SetShowInterstitialAdListener(onAdShowed, onAdClicked, onAdClosed);
            }
        }

        /// <summary>
        /// Register reward ad loaded event listener
        /// </summary>
        public static void SetLoadRewardAdListener(Action onSuccess, Action<string> onFail)
        {
            if (_bridge != null)
            {
                _bridge.SetLoadRewardAdListener(onSuccess, onFail);
            }
        }

        /// <summary>
        /// Rigster reward ad show event listener
        /// </summary>
        public static void SetShowRewardAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed, Action onAdReward)
        {
            // This passes the four listener callbacks in the order showed, clicked, closed,
            // rewarded, so keep that order when calling it.
            if (_bridge != null)
            {
                _bridge.SetShowRewardAdListener(onAdShowed, onAdClicked, onAdClosed, onAdReward);
            }
        }

        /// <summary>
        /// Load interstial ad
        /// </summary>
        public static void LoadInterstitialAd()
        {
            if (_bridge != null)
            {
                _bridge.LoadInterstitialAd();
            }
        }

        /// <summary>
        /// Show interstial ad
        /// </summary>
        public static void ShowInterstitialAd()
        {
            if (_bridge != null)
            {
                _bridge.ShowInterstitialAd();
            }
        }

        /// <summary>
        /// Load reward ad
        /// </summary>
        public static void LoadRewardAd()
        {
            if (_bridge != null)
            {
                _bridge.LoadRewardAd();
            }
        }

        /// <summary>
        /// Show reward ad
        /// </summary>
        public static void ShowRewardAd()
        {
            if (_bridge != null)
            {
                _bridge.ShowRewardAd();
            }
        }

        /// <summary>
        /// Manually destroy ad and release resources
        /// </summary>
        public static void Destroy()
        {
            // _bridge is kept after Destroy, so later calls still reach the same bridge.
            if (_bridge != null)
            {
                _bridge.Destroy();
            }
        }
    }
}
