// Stand-in for Google Mobile Ads (GoogleMobileAds, the AdMob ad SDK): no real ads; loads succeed on a later frame and Show plays the ad's events, written from the game's calls.
using System;

#pragma warning disable CS0067 // events a real SDK raises for failures and leaving the app; the stand-in never does

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// Starts the SDK: writes the app id and gives the reward video a fresh set of handlers.
        public static void Initialize(string appId)
        {
            Console.WriteLine("GoogleMobileAds: SDK started, app id " + appId);
            RewardBasedVideoAd.Reset();
        }

        public static void SetiOSAppPauseOnBackground(bool pause) { }
    }

    public class AdRequest
    {
        AdRequest() { }

        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    /// Runs action on a later frame (never inside the calling one).
    static class Later
    {
        public static void Run(Action action)
        {
            bool first = true;
            float at = UnityEngine.Time.time;
            UnityEngine.Engine.AddTicker(() =>
            {
                if (first && UnityEngine.Time.time <= at) { first = false; return true; }
                action();
                return false;
            });
        }
    }

    /// The rewarded video singleton.
    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;
        bool loaded;

        public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }

        /// A fresh singleton, so that handlers of an earlier scene are not kept (called by MobileAds.Initialize).
        internal static void Reset() { instance = null; }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Later.Run(() =>
            {
                loaded = true;
                if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded() { return loaded; }

        /// Plays the loaded video: opening, started, rewarded and closed on a later frame.
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("GoogleMobileAds: rewarded video");
            Later.Run(() =>
            {
                if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
                if (OnAdStarted != null) OnAdStarted(this, EventArgs.Empty);
                if (OnAdRewarded != null) OnAdRewarded(this, new Reward { Type = "coins", Amount = 1 });
                if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
            });
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded, destroyed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void LoadAd(AdRequest request)
        {
            Later.Run(() =>
            {
                if (destroyed) return;
                loaded = true;
                if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded() { return loaded && !destroyed; }

        /// Shows the loaded interstitial: opening and closed on a later frame.
        public void Show()
        {
            if (!IsLoaded()) return;
            loaded = false;
            Console.WriteLine("GoogleMobileAds: interstitial " + adUnitId);
            Later.Run(() =>
            {
                if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
                if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
            });
        }

        public void Destroy() { destroyed = true; loaded = false; }
    }

    public class BannerView { }

    public class NativeExpressAdView { }
}
