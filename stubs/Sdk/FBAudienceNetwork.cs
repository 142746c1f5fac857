// Stand-in for the Facebook Audience Network native plug-in (FBBanner, FBFullScreen): a load answers by message to
// "NCAdsEventHandler", as AdNetworks.Fill["Fb"] says.
public static class FBBanner
{
    public const int BOTTOM = 1;

    public static void LoadAd(string placementId)
    {
        if (AdNetworks.Ask("Fb", "Banner"))
            AdNetworks.Send("AdViewDidLoad_fb");
        else
            AdNetworks.Send("AdViewDidFailWithError_fb", "No fill");
    }

    public static void ShowAd(int position, string placementId) { AdNetworks.Shown.Add("Fb Banner"); }
}

public static class FBFullScreen
{
    public static void LoadAd(string placementId)
    {
        if (AdNetworks.Ask("Fb", "Full"))
            AdNetworks.Send("InterstitialAdDidLoad_fb");
        else
            AdNetworks.Send("InterstitialAdDidFailWithError_fb", "No fill");
    }

    public static void ShowAd(string placementId) { AdNetworks.Shown.Add("Fb Full"); }
}
