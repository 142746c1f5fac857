// Stand-in for the AppLovin plug-in (AppLovin): every load answers through onAppLovinEventReceived on
// "NCAdsEventHandler", as AdNetworks.Fill["AppLovin"] says.
public static class AppLovin
{
    public const float AD_POSITION_CENTER = -10000, AD_POSITION_BOTTOM = -50000;
    /// <summary>The reward the network grants for a watched video (its dashboard's setting).</summary>
    static int RewardAmount = 5;
    static string RewardCurrency = "coins";
    static bool interReady, rewardedReady;

    internal static void Reset() { interReady = rewardedReady = false; }

    static void Send(string ev) { AdNetworks.Send("onAppLovinEventReceived", ev); }

    /// <summary>Banner: shown as soon as it loads.</summary>
    public static void ShowAd(float x, float y)
    {
        bool f = AdNetworks.Ask("AppLovin", "Banner");
        if (f)
            AdNetworks.Shown.Add("AppLovin Banner");
        Send(f ? "LOADEDBANNER" : "LOADBANNERFAILED");
    }

    public static void PreloadInterstitial()
    {
        interReady = AdNetworks.Ask("AppLovin", "Full");
        Send(interReady ? "LOADEDINTER" : "LOADINTERFAILED");
    }

    public static bool HasPreloadedInterstitial() { return interReady; }

    public static void ShowInterstitial()
    {
        if (!interReady)
            return;
        interReady = false;
        AdNetworks.Shown.Add("AppLovin Full");
        Send("DISPLAYEDINTER");
        Send("HIDDENINTER");
    }

    public static void LoadRewardedInterstitial()
    {
        rewardedReady = AdNetworks.Ask("AppLovin", "Video");
        Send(rewardedReady ? "LOADEDREWARDED" : "LOADREWARDEDFAILED");
    }

    public static bool IsIncentInterstitialReady() { return rewardedReady; }

    /// <summary>The video plays to its end: the reward is approved, then the video is hidden.</summary>
    public static void ShowRewardedInterstitial()
    {
        if (!rewardedReady)
            return;
        rewardedReady = false;
        AdNetworks.Shown.Add("AppLovin Video");
        Send("REWARDAPPROVEDINFO|" + RewardAmount + "|" + RewardCurrency);
        Send("HIDDENREWARDED");
    }
}
