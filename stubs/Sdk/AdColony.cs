// Stand-in for the AdColony plug-in (AdColony): a zone's video is available as AdNetworks.Fill["AdColony"] says; a
// shown V4VC video plays to its end and reports its reward.
public static class AdColony
{
    public delegate void AdAvailabilityChangeDelegate(bool available, string zoneId);
    public delegate void V4VCResultDelegate(bool success, string currencyName, int amount);

    public static AdAvailabilityChangeDelegate OnAdAvailabilityChange;
    public static V4VCResultDelegate OnV4VCResult;
    /// <summary>The zone's reward (its dashboard's setting).</summary>
    static int RewardAmount = 20;
    static string RewardName = "coins";

    public static bool IsVideoAvailable(string zoneId) { return AdNetworks.Fills("AdColony"); }

    public static bool ShowV4VC(bool popupResult, string zoneId)
    {
        if (!AdNetworks.Ask("AdColony", "Video"))
            return false;
        AdNetworks.Shown.Add("AdColony Video");
        if (OnV4VCResult != null)
            OnV4VCResult(true, RewardName, RewardAmount);
        return true;
    }
}
