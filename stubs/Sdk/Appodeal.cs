// Stand-in for the Appodeal plug-in (AppodealAds.Unity.Api.Appodeal and its listener interfaces): show() answers the
// listener at once, as AdNetworks.Fill["Appodeal"] says.
namespace AppodealAds.Unity.Common
{
    public interface IBannerAdListener
    {
        void onBannerLoaded();
        void onBannerFailedToLoad();
    }

    public interface IInterstitialAdListener
    {
        void onInterstitialLoaded();
        void onInterstitialFailedToLoad();
    }
}

namespace AppodealAds.Unity.Api
{
    using AppodealAds.Unity.Common;

    public static class Appodeal
    {
        public const int INTERSTITIAL = 3, BANNER_BOTTOM = 8;
        static IBannerAdListener bannerListener;
        static IInterstitialAdListener interstitialListener;

        public static void setBannerCallbacks(IBannerAdListener listener) { bannerListener = listener; }
        public static void setInterstitialCallbacks(IInterstitialAdListener listener)
        {
            interstitialListener = listener;
        }

        /// <summary>
        /// The listener is called inside show, before it returns. The real plug-in reports loading
        /// through these callbacks when the ad network answers.
        /// </summary>
        public static bool show(int adType)
        {
            bool banner = adType == BANNER_BOTTOM;
            bool filled = AdNetworks.Ask("Appodeal", banner ? "Banner" : "Full");
            if (filled)
                AdNetworks.Shown.Add(banner ? "Appodeal Banner" : "Appodeal Full");
            if (banner && bannerListener != null)
            {
                if (filled)
                    bannerListener.onBannerLoaded();
                else
                    bannerListener.onBannerFailedToLoad();
            }
            if (!banner && interstitialListener != null)
            {
                if (filled)
                    interstitialListener.onInterstitialLoaded();
                else
                    interstitialListener.onInterstitialFailedToLoad();
            }
            return filled;
        }
    }
}
