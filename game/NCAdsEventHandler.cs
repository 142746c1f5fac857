/*
 * Receives load, failure and other event callbacks from several ad SDKs and name-based native
 * messages, and turns each banner or fullscreen load result into a call on the shared Neocortex
 * object. A successful load calls HandleAdSuccess with the channel and ad type. A failure or
 * no-fill calls HandleAdFailedFallBack with the same pair plus Neocortex.requestedAdPosition, the
 * position of the pending request. The component stores itself in a static field on Awake,
 * survives scene loads, and caches Neocortex.getInstance() in Start, and every forwarding callback
 * depends on that cache. Timer coroutines report a failure after a fixed wait, and the Appodeal
 * timers first check whether the channel already reported.
 */
using UnityEngine;
using System.Collections;
using System;
using NeocortexData;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using GreedyGame;

public class NCAdsEventHandler : MonoBehaviour {


    /// <summary>
    /// Set by Awake to the most recent component to wake, so a second copy in a later scene would
    /// replace the first here.
    /// </summary>
    public static NCAdsEventHandler instance;
    /// <summary>
    /// Null until Start runs; every callback that forwards to Neocortex dereferences it, so those
    /// callbacks need Start to have completed.
    /// </summary>
    public static NeocortexData.Neocortex _mInstance;

    void Awake()
    {
        instance = this;
        // Gives the GameObject the fixed name "NCAdsEventHandler", the type name, which name-based
        // message dispatch can target to reach the public methods below.
        gameObject.name = this.GetType().ToString();
        // Keeps the owning GameObject across scene loads, so the handler and any running timer
        // coroutines persist through scene changes.
        DontDestroyOnLoad(this);
    }

    void Start()
    {
        // Fetched in Start rather than Awake, so the call happens only after every object's Awake
        // has run.
        _mInstance = Neocortex.getInstance();
    }


    void Update()
    {

    }





    public void AdViewDidLoad_fb()
    {
        Debug.Log("fb Ad view loaded.");
        // The Facebook banner is displayed as soon as it loads, at the position stored on
        // Neocortex, and only then is the banner load reported as a success.
        FBBanner.ShowAd(_mInstance.fb_banner_position,_mInstance.fbAdview);
        _mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelFb, NeocortexFallBack.AdTypeEnum.AdTypeBanner);
    }

    public void AdViewDidFailWithError_fb(string error)
    {
        Debug.Log("fb Ad view failed to load with error: " + error);
        // The Facebook channel gives the banner slot back through HandleAdFailedFallBack, together
        // with the position of the request that is still pending.
        _mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelFb, NeocortexFallBack.AdTypeEnum.AdTypeBanner, Neocortex.requestedAdPosition);
    }

    public void AdViewWillLogImpression_fb()
    {
        Debug.Log("fb Ad view logged impression.");
    }

    public void AdViewDidClick_fb()
    {
        Debug.Log("fb Banner ad clicked");
    }

    public void InterstitialAdDidLoad_fb()
    {
        Debug.Log("fb Interstitial ad loaded.");
        // Interstitials are also shown immediately on load, before success is reported for the
        // fullscreen type.
        FBFullScreen.ShowAd(_mInstance.fbInterstitialview);
        _mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelFb, NeocortexFallBack.AdTypeEnum.AdTypeFull);
    }

    public void InterstitialAdDidFailWithError_fb(string error)
    {
        Debug.Log("fb Interstitial ad failed to load with error: " + error);

        _mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelFb, NeocortexFallBack.AdTypeEnum.AdTypeFull, Neocortex.requestedAdPosition);
    }

    public void InterstitialAdWillLogImpression_fb()
    {
        Debug.Log("fb Interstitial ad logged impression.");
    }

    public void InterstitialAdDidClick_fb()
    {
        Debug.Log("fb Interstitial ad clicked.");
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Going to the background ends the Flurry session, but only if the agent exists.
        if (pauseStatus)
        {
            if (FlurryAgent.Instance != null)
            {
                FlurryAgent.Instance.onEndSession();
            }
        }
        else
        {
            // On resume, init and then onStartSession run with the same Flurry ID, and only when
            // Neocortex.mInstance reports connectivity, so no session is started while offline.
            if (Neocortex.mInstance.isInternetAvailable)
            {
                FlurryAgent.Instance.init(Neocortex.flurryID);
                FlurryAgent.Instance.onStartSession(Neocortex.flurryID);
            }
        }
    }

    void OnApplicationQuit()
    {
        // Quitting ends the Flurry session the same way as pausing does.
        if (FlurryAgent.Instance != null)
        {
            FlurryAgent.Instance.onEndSession();
        }
    }

    public void startTimerApplovin()
    {
        // Started by string name, so StopCoroutine("ApplovinTimer") can cancel it. Calling this
        // twice runs two independent timers.
        StartCoroutine("ApplovinTimer");
    }

    IEnumerator ApplovinTimer()
    {
        yield return new WaitForSeconds(15.0f);
        // No success flag is checked here, so once 15 seconds pass the AppLovin banner failure is
        // reported unless the coroutine was stopped by name first.
        _mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelAppLovin, NeocortexFallBack.AdTypeEnum.AdTypeBanner, Neocortex.requestedAdPosition);
    }


    public void startTimerAppodealBanner()
    {
        StartCoroutine("AppodealBannerTimer");
    }

    IEnumerator AppodealBannerTimer()
    {
        yield return new WaitForSeconds(15.0f);
        // Reports failure only if neither the success flag nor the failure flag was set during the
        // 15 s. A banner that loaded at second 3 therefore produces no second report.
        if (!Neocortex.appodealBannerSuccess && !Neocortex.appodealBannerFailed)
        {
            Debug.Log("AppodealBannerTimer timeout");
            _mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelAppodeal, NeocortexFallBack.AdTypeEnum.AdTypeBanner, Neocortex.requestedAdPosition);
        }
    }

    public void startTimerAppodealFullscreen()
    {
        StartCoroutine("AppodealFullscreenTimer");
    }

    IEnumerator AppodealFullscreenTimer()
    {
        // Fullscreen requests get a much shorter wait, 4 seconds, than the 15 seconds used for
        // banners.
        yield return new WaitForSeconds(4.0f);
        if (!Neocortex.appodealFullscreenSuccess && !Neocortex.appodealFullscreenFailed)
        {
            Debug.Log("AppodealFullscreenTimer timeout");
            _mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelAppodeal, NeocortexFallBack.AdTypeEnum.AdTypeFull, Neocortex.requestedAdPosition);
        }
    }


    public void sendLog(string str)
    {
        Debug.Log(str);
    }

    #region Admob implementation

    #region AdEvent implemenation

    /// <summary>
    /// The four private AdEvent handlers only log through sendLog and never call Neocortex.
    /// </summary>
    private void onAdLoadedEvent()
    {
        sendLog("NordaroManager onAdLoadedEvent");
    }

    private void onAdFailedEvent()
    {
        sendLog("NordaroManager onAdFailedEvent");
    }

    private void onFullScreenAdFailedEvent()
    {
        sendLog("NordaroManager onFullScreenAdFailedEvent");
    }

    private void onFullScreenAdLoadedEvent()
    {
        sendLog("NordaroManager onFullScreenAdLoadedEvent");
    }

 
    #endregion

    //Event receiver from Applovin SDK native
    private void onAppLovinEventReceived(string ev)
    {
        // AppLovin events arrive as plain strings. The first if/else chain handles interstitial
        // and banner load results, and the later independent if-blocks are each checked, so one
        // string can match several of them.
        Debug.Log("AppLovin--" + ev);
        // Uses Contains rather than Equals, so any event string that holds LOADEDINTER counts as
        // an interstitial load. The other three load checks need an exact match.
        if (ev.Contains("LOADEDINTER"))
        {
            Debug.Log("Devfallback>>AppLovin Loaded ");
            _mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelAppLovin, NeocortexFallBack.AdTypeEnum.AdTypeFull);
        }
        else if (ev.Equals("LOADINTERFAILED"))
        {
            Debug.Log("AppLovin LOADINTERFAILED");
            _mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelAppLovin, NeocortexFallBack.AdTypeEnum.AdTypeFull, Neocortex.requestedAdPosition);
        }

        else if (ev.Equals("LOADBANNERFAILED"))
        {
            // A banner load failure from AppLovin is only logged and does not call
            // HandleAdFailedFallBack.
            Debug.Log("AppLovin Banner Fail");
        }
        else if (ev.Equals("LOADEDBANNER"))
        {
            Debug.Log("AppLovin Banner Success");
            _mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelAppLovin, NeocortexFallBack.AdTypeEnum.AdTypeBanner);
        }

        // This also matches REWARDAPPROVEDINFO strings, so those are logged here and then handled
        // again in the rewarded chain below.
        if (ev.Contains("REWARDAPPROVED"))
        {
            Debug.Log("Applovin have approved " + ev);
        }

        if (ev.Contains("REWARDREJECTED"))
        {
            Debug.Log("Applovin have " + ev);
        }
        if (ev.Contains("USERCLOSEDEARLY"))
        {
            Debug.Log("Applovin closed " + ev);
        }

        //Rewarded
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            // Expects pipe-separated fields, e.g. "REWARDAPPROVEDINFO|10|gold" gives amt 10.0 and
            // currency "gold". double.Parse throws on a non-numeric second field, and indexing
            // throws if there are fewer than three fields.
            char[] delimiter = { '|' };
            string[] nameSplit = ev.Split(delimiter);
            double amt = double.Parse(nameSplit[1]);
            string currency = nameSplit[2];
            Debug.Log("Applovin Ads Event Reward Approved info" + ev);
            // Adds a fixed 5 to the InGameCoins preference, which GetInt reads as 0 when it is
            // unset. For example, a stored 12 becomes 17.
            PlayerPrefs.SetInt("InGameCoins", PlayerPrefs.GetInt("InGameCoins") + 5);
        }
        else if (ev.Contains("LOADEDREWARDED"))
        {
            Debug.Log("Applovin Ads Event LOADEDREWARDED" + ev);
        }
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {
            Debug.Log("Applovin Ads Event LOADREWARDEDFAILED" + ev);
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            // When a rewarded ad is hidden, the next rewarded interstitial is requested right
            // away.
            AppLovin.LoadRewardedInterstitial();
            Debug.Log("Applovin Ads Event HIDDENREWARDED" + ev);
        }
    }



    #region Nordaro Ads Event
    public void onAdSessionStarted(string ofChannel)
    {
        // The session callbacks only log the channel name.
        Debug.Log("AdsEvent Session Started : " + ofChannel);
    }

    public void onAdSessionFailed(string ofChannel)
    {
        Debug.Log("AdsEvent Session Failed : " + ofChannel);
    }

    public void onBannerAdLoaded(string ofChannel)
    {
        Debug.Log("AdsEvent Banner Loaded : " + ofChannel);
        // Only the exact, case-sensitive names "MLSelf" and "Nordaro" are forwarded, and any other
        // channel is only logged. ofChannel must be non-null because Equals is called on it.
        if (ofChannel.Equals("MLSelf"))
        {
            Debug.Log("Devfallback>> MLSelf onBannerAdLoaded");
            _mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelMLSelf, NeocortexFallBack.AdTypeEnum.AdTypeBanner);
        }
        else if (ofChannel.Equals("Nordaro"))
        {
            Debug.Log("Devfallback>> Nordaro Banner Success");
            _mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelNordaro, NeocortexFallBack.AdTypeEnum.AdTypeBanner);
        }
    }

    /**
	 * This will be called when an ad fails to be received / failed to load when calling loadBannerAd
	 */
    public void onBannerAdFailed(string ofChannel)
    {
        Debug.Log("AdsEvent Banner Failed : " + ofChannel);
        if (ofChannel.Equals("MLSelf"))
        {
            Debug.Log("Devfallback>> MLSelf onBannerAdFailed");
            _mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelMLSelf, NeocortexFallBack.AdTypeEnum.AdTypeBanner, Neocortex.requestedAdPosition);
        }
        else if (ofChannel.Equals("Nordaro"))
        {
            Debug.Log("Devfallback>> Nordaro Banner Fail");
            _mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelNordaro, NeocortexFallBack.AdTypeEnum.AdTypeBanner, Neocortex.requestedAdPosition);
        }
    }

    /**
	 * This will be called when an ad succeeds to be received, but has no content / no fill (this channel has no ads)
	 * This will be called only for ad channels that support this notification type.
	 */
    public void onBannerAdNoFill(string ofChannel)
    {
        Debug.Log("AdsEvent Banner NoFill : " + ofChannel);

        // A no-fill is handled exactly like a load failure and goes into the fallback for the same
        // channel and type.
        if (ofChannel.Equals("MLSelf"))
        {
            Debug.Log("Devfallback>> MLSelf onBannerAdNoFill");
            _mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelMLSelf, NeocortexFallBack.AdTypeEnum.AdTypeBanner, Neocortex.requestedAdPosition);
        }
        else if (ofChannel.Equals("Nordaro"))
        {
            Debug.Log("Devfallback>> Nordaro onBannerAdNoFill");
            _mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelNordaro, NeocortexFallBack.AdTypeEnum.AdTypeBanner, Neocortex.requestedAdPosition);
        }
    }


    /**
	 * This will be called when an ad is shown to the user (ad might not appear automatically, if channel does not yet support this).
	 */
    public void onBannerScreenAdShown(string ofChannel)
    {
        // The banner shown, clicked, expanded, collapsed and dismissed callbacks only log; just
        // the loaded, failed and no-fill callbacks affect fallback state.
        Debug.Log("AdsEvent Banner Shown : " + ofChannel);
    }

    /**
	 * This will be called when an ad is clicked by the user (usually taking them away from your app).
	 */
    public void onBannerAdClicked(string ofChannel)
    {
        Debug.Log("AdsEvent Banner Clicked : " + ofChannel);
    }

    /**
	 * This will be called when a banner ad is expanded.
	 * This will be called only for ad channels that support this notification type.
	 */
    public void onBannerAdExpanded(string ofChannel)
    {
        Debug.Log("AdsEvent Banner Expanded : " + ofChannel);
    }

    /**
	 * This will be called when a banner ad is collapsed.
	 * This will be called only for ad channels that support this notification type.
	 */
    public void onBannerAdCollapsed(string ofChannel)
    {
        Debug.Log("AdsEvent Banner Collapsed : " + ofChannel);
    }

    /**
	 * This will be called when an ad is completely dismissed with the app regaining full control.
	 */
    public void onBannerAdDismissed(string ofChannel)
    {
        Debug.Log("AdsEvent Banner Dismissed : " + ofChannel);
    }

    public void onFullScreenAdLoaded(string ofChannel)
    {
        Debug.Log("AdsEvent Full Loaded : " + ofChannel);

        // Same channel mapping as the banner callbacks, reported with the fullscreen ad type.
        if (ofChannel.Equals("MLSelf"))
        {
            Debug.Log("Devfallback>> MLSelf onFullScreenAdLoaded");
            _mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelMLSelf, NeocortexFallBack.AdTypeEnum.AdTypeFull);
        }
        else if (ofChannel.Equals("Nordaro"))
        {
            Debug.Log("Devfallback>> Nordaro onFullScreenAdLoaded");
            _mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelNordaro, NeocortexFallBack.AdTypeEnum.AdTypeFull);
        }
    }

    public void onFullScreenAdFailed(string ofChannel)
    {
        Debug.Log("AdsEvent Full Failed : " + ofChannel);
        if (ofChannel.Equals("MLSelf"))
        {
            Debug.Log("devfallback>> MLSelf onFullScreenAdFailed");
            _mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelMLSelf, NeocortexFallBack.AdTypeEnum.AdTypeFull, Neocortex.requestedAdPosition);
        }
        else if (ofChannel.Equals("Nordaro"))
        {
            Debug.Log("devfallback>> Nordaro onBannerAdLoaded");
            _mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelNordaro, NeocortexFallBack.AdTypeEnum.AdTypeFull, Neocortex.requestedAdPosition);
        }
    }

    public void onFullScreenAdNoFill(string ofChannel)
    {
        Debug.Log("AdsEvent Full NoFill : " + ofChannel);
        // A fullscreen no-fill, like a banner no-fill, goes into the fallback for its channel.
        if (ofChannel.Equals("MLSelf"))
        {
            Debug.Log("devfallback>> MLSelf onFullScreenAdNoFill");
            _mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelMLSelf, NeocortexFallBack.AdTypeEnum.AdTypeFull, Neocortex.requestedAdPosition);
        }
        else if (ofChannel.Equals("Nordaro"))
        {
            Debug.Log("devfallback>> Nordaro onBannerAdLoaded");
            _mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelNordaro, NeocortexFallBack.AdTypeEnum.AdTypeFull, Neocortex.requestedAdPosition);
        }

    }

    public void onFullScreenAdShown(string ofChannel)
    {
        Debug.Log("AdsEvent Full Shown : " + ofChannel);
        // Fullscreen shown events are told apart by channel, but both branches only log.
        if (ofChannel.Equals("MLSelf"))
        {
            Debug.Log("devfallback>> MLSelf onFullScreenAdShown");
        }
        else if (ofChannel.Equals("Nordaro"))
        {
            Debug.Log("devfallback>> Nordaro onBannerAdLoaded");
        }
    }

    public void onFullScreenAdClicked(string ofChannel)
    {
        Debug.Log("AdsEvent Full Clicked : " + ofChannel);
    }

    public void onFullScreenAdDismissed(string ofChannel)
    {
        Debug.Log("AdsEvent Full Dismissed : " + ofChannel);
    }

    public void onFullScreenAdClosed(string ofChannel)
    {
        Debug.Log("AdsEvent Full Closed : " + ofChannel);
    }

    public void onFullScreenAdCached(string ofChannel)
    {
        Debug.Log("AdsEvent Full Cached : " + ofChannel);
    }


    public void onMoreAdLoaded(string ofChannel)
    {
        // The "More" and video callbacks below only log and never call Neocortex.
        Debug.Log("AdsEvent More Loaded : " + ofChannel);
    }

    public void onMoreAdFailed(string ofChannel)
    {
        Debug.Log("AdsEvent More Failed : " + ofChannel);
    }

    public void onMoreAdNoFill(string ofChannel)
    {
        Debug.Log("AdsEvent More NoFill : " + ofChannel);
    }

    public void onMoreAdShown(string ofChannel)
    {
        Debug.Log("AdsEvent More Shown : " + ofChannel);
    }

    public void onMoreAdClicked(string ofChannel)
    {
        Debug.Log("AdsEvent More Clicked : " + ofChannel);
    }

    public void onMoreAdDismissed(string ofChannel)
    {
        Debug.Log("AdsEvent More Dismissed : " + ofChannel);
    }

    public void onMoreAdClosed(string ofChannel)
    {
        Debug.Log("AdsEvent More Closed : " + ofChannel);
    }

    public void onMoreAdCached(string ofChannel)
    {
        Debug.Log("AdsEvent More Cached : " + ofChannel);
    }


    public void onVideoAdView(string ofChannel)
    {
        Debug.Log("AdsEvent Video View : " + ofChannel);
    }

    public void onVideoAdCacheAvailable(string ofChannel)
    {
        Debug.Log("AdsEvent Video CacheAvailable : " + ofChannel);
    }

    public void onVideoAdUnavailable(string ofChannel)
    {
        Debug.Log("AdsEvent Video Unavailable : " + ofChannel);
    }

    public void onVideoAdStart(string ofChannel)
    {
        Debug.Log("AdsEvent Video Start : " + ofChannel);
    }

    public void onVideoAdEnd(string ofChannel)
    {
        Debug.Log("AdsEvent Video End : " + ofChannel);
    }

    #endregion


    #region Admob callbacks

    public void HandleAdMobFullAdLoaded(object sender, EventArgs args)
    {
        Debug.Log("Devfallback>> admob fullscreen ad loaded : ");
        // Success is reported before showing, and IsLoaded is checked again, so Show is called
        // only on an interstitial that reports itself loaded.
        _mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelAdMob, NeocortexFallBack.AdTypeEnum.AdTypeFull);
        if (_mInstance.admobFullView.IsLoaded())
        {
            _mInstance.admobFullView.Show();
        }
    }

    public void HandleAdMobBannerAdLoaded(object sender, EventArgs args)
    {
        Debug.Log("DevFallback>> admob banner ad loaded : ");
        // A banner load only reports success and shows nothing here.
        _mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelAdMob, NeocortexFallBack.AdTypeEnum.AdTypeBanner);
    }


    public void HandleAdMobFullAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // The SDK's failure message is logged, and then the fullscreen slot goes to the fallback
        // with the pending position.
        Debug.Log("DevFallback>> admob fullscreen ad failed : " + args.Message);
        _mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelAdMob, NeocortexFallBack.AdTypeEnum.AdTypeFull, Neocortex.requestedAdPosition);
    }

    public void HandleAdMobBannerAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("DevFallback>> admob banner ad failed : " + args.Message);
        _mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelAdMob, NeocortexFallBack.AdTypeEnum.AdTypeBanner, Neocortex.requestedAdPosition);
    }

    #endregion

    #endregion

    #region Vungle callbacks using events notification
    public void onAdStartedEvent()
    {
        // The Vungle callbacks only log, including the watched and total length values passed to
        // onAdViewedEvent.
        Debug.Log("onAdStartedEvent");
    }

    public void onAdEndedEvent()
    {
        Debug.Log("onAdEndedEvent");
    }

    public void onAdViewedEvent(double watched, double length)
    {
        Debug.Log("onAdViewedEvent. watched: " + watched + ", length: " + length);
    }

    public void onCachedAdAvailableEvent()
    {
        Debug.Log("onCachedAdAvailableEvent");
    }

    #endregion 

    #region ChartBoost callbacks

    public void showInterstitial(ChartboostSDK.CBLocation location)
    {
        Debug.Log("Devfallback>> chartboost showInterstitial");
        // Fullscreen success for Chartboost is reported whenever this method runs, and the
        // location argument is not used.
        _mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelChartboost, NeocortexFallBack.AdTypeEnum.AdTypeFull);
    }

    public void didFailToLoadInterstitial(ChartboostSDK.CBLocation location)
    {
        Debug.Log("Devfallback>> chartboost didFailToLoadInterstitial");
        // A Chartboost interstitial load failure is sent to the fallback with the pending request
        // position.
        _mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelChartboost, NeocortexFallBack.AdTypeEnum.AdTypeFull, Neocortex.requestedAdPosition);
    }

    #endregion


    #region TapJoy callbacks

    public void OnVideoStarted()
    {
        Debug.Log("dev Video start");
    }

    public void OnVideoFinished(bool ad_shown)
    {
        Debug.Log("dev on video finished with " + ad_shown);
        // Whether or not ad_shown is true, this only logs; no reward or Neocortex call follows.
        if (ad_shown)
        {
            Debug.Log("Full ad viewed by user");
        }
        else
        {
            Debug.Log("skiped");
        }
    }


    #endregion
}
