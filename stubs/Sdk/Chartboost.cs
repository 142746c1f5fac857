// Stand-in for the Chartboost plug-in (ChartboostSDK.Chartboost, CBLocation): showInterstitial raises
// didDisplayInterstitial or didFailToLoadInterstitial, as AdNetworks.Fill["Chartboost"] says.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public override string ToString() { return name; }
    }

    public static class Chartboost
    {
        public static event Action<CBLocation> didDisplayInterstitial, didFailToLoadInterstitial;

        internal static void Reset() { didDisplayInterstitial = didFailToLoadInterstitial = null; }

        /// <summary>
        /// Raises its event before returning, unlike the Chartboost SDK, whose callbacks arrive
        /// later from the native plug-in.
        /// </summary>
        public static void showInterstitial(CBLocation location)
        {
            if (AdNetworks.Ask("Chartboost", "Full"))
            {
                AdNetworks.Shown.Add("Chartboost Full");
                if (didDisplayInterstitial != null)
                    didDisplayInterstitial(location);
            }
            else if (didFailToLoadInterstitial != null)
                didFailToLoadInterstitial(location);
        }
    }
}
