/*
 * Sets up the Google Mobile Ads SDK when the component starts, keeps the reward-based video
 * singleton and hooks its lifecycle events to handlers that only print a message. Interstitials
 * are made on demand: any earlier one is destroyed, a new one is created, its events are wired and
 * a load starts with a plain request. Showing either ad type checks IsLoaded first and does
 * nothing otherwise. Start must run before the reward video methods, since it assigns
 * rewardBasedVideo. Every handler logs through MonoBehaviour.print; the rewarded handler also
 * reports the reward amount and type.
 */
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    #region Unity lifecycle methods

    public void Start()
    {
        string appId = "YOUR_ADMOB_APP_ID";
        // Asks the SDK to pause the app on iOS while a full-screen ad is shown; the setting is
        // made before Initialize.
        MobileAds.SetiOSAppPauseOnBackground(true);

        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(appId);

        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // RewardBasedVideoAd is a singleton, so handlers should only be registered once.
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        // OnAdRewarded passes a Reward object instead of plain EventArgs, which is why its handler
        // takes Reward.
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
    }

    #endregion

    GoogleMobileAds.Api.BannerView bannerView;
    GoogleMobileAds.Api.InterstitialAd interstitial;
    GoogleMobileAds.Api.NativeExpressAdView nativeExpressAdView;
    /// <summary>
    /// Holds the SDK singleton assigned in Start; it stays null until then, so
    /// RequestRewardBasedVideo and ShowRewardBasedVideo depend on Start having run.
    /// </summary>
    GoogleMobileAds.Api.RewardBasedVideoAd rewardBasedVideo;
    private float deltaTime = 0.0f;

    private static string outputMessage = string.Empty;

    /// <summary>
    /// Write-only property; the value goes into a static field, so it is shared by every instance
    /// of this component.
    /// </summary>
    public static string OutputMessage
    {
        set { outputMessage = value; }
    }

    /// <summary>
    /// Builds a fresh request with no extra settings on each call; both loaders use it, so a change
    /// here affects interstitial and video requests alike.
    /// </summary>
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
                .Build();
    }

    /// <summary>
    /// Each call replaces the current interstitial, so calling it again before showing discards the
    /// ad being loaded.
    /// </summary>
    private void RequestInterstitial()
    {
        string adUnitId = " tu wpisac ";

        // Create an interstitial.
        if (this.interstitial != null)
        {
            // The old ad is destroyed before the field is overwritten, so the previous native ad
            // object and its handlers do not linger.
            this.interstitial.Destroy();
        }
        this.interstitial = new InterstitialAd(adUnitId);

        // Register for ad events.
        this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        // Handlers are added to the new instance each time, so they are attached exactly once per
        // interstitial.
        this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
        this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
        this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
        this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        this.interstitial.LoadAd(this.CreateAdRequest());
    }

    /// <summary>
    /// The singleton is not tied to one ad unit, so the unit ID is passed with every LoadAd call.
    /// </summary>
    private void RequestRewardBasedVideo()
    {
        string adUnitId = "ca-app-pub-3940256099942544/5224354917";

        // Load a reward based video ad.
        this.rewardBasedVideo.LoadAd(this.CreateAdRequest(), adUnitId);
    }

    private void ShowInterstitial()
    {
        // When the ad is not ready yet, nothing is shown and no new load is started.
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
        else
        {
        }
    }

    private void ShowRewardBasedVideo()
    {
        // Show is only called after a finished load; otherwise the call quietly does nothing.
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
        else
        {
        }
    }

    #region ad callback event handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // args.Message carries the failure text supplied by the SDK.
        MonoBehaviour.print(
            "HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received");
    }

    public void HandleInterstitialFailedToLoad(
        object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    public void HandleNativeExpressAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdLoaded event received");
    }

    public void HandleNativeExpresseAdFailedToLoad(
        object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleNativeExpressAdFailedToReceiveAd event received with message: " +
            args.Message);
    }

    public void HandleNativeExpressAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdOpened event received");
    }

    public void HandleNativeExpressAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdClosed event received");
    }

    public void HandleNativeExpressAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdLeftApplication event received");
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(
        object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
    }

    /// <summary>
    /// Example: a Reward with Amount 10 and Type "coins" prints "...received for 10 coins";
    /// double.ToString uses the current culture, so the decimal separator can vary.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }

    #endregion
}
