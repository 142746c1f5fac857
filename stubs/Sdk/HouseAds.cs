// Stand-in for the maker's native house-ads plug-in (channels "MLSelf" and "Nordaro"): a load answers by message to
// "NCAdsEventHandler" (on<Kind>AdLoaded / on<Kind>AdNoFill with the channel name), as AdNetworks.Fill[channel] says.
public static class HouseAds
{
    /// <summary>kind: "Banner", "FullScreen" or "More".</summary>
    public static void Load(string channel, string kind)
    {
        bool f = AdNetworks.Ask(channel, kind);
        if (f)
            AdNetworks.Shown.Add(channel + " " + kind);
        AdNetworks.Send("on" + kind + (f ? "AdLoaded" : "AdNoFill"), channel);
    }
}
