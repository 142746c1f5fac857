// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): a load raises OnAdLoaded or OnAdFailedToLoad at
// once, as AdNetworks.Fill["AdMob"] says.
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom
    }

    public abstract class AdView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        protected bool loaded;
        protected abstract string Kind { get; }

        /// <summary>
        /// Raises OnAdLoaded or OnAdFailedToLoad before LoadAd returns, whereas the plug-in raises
        /// them later, when the network answers; the request itself is ignored.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = AdNetworks.Ask("AdMob", Kind);
            if (loaded && this is BannerView)
                AdNetworks.Shown.Add("AdMob Banner");   // a banner shows itself once loaded
            if (loaded)
            {
                if (OnAdLoaded != null)
                    OnAdLoaded(this, EventArgs.Empty);
            }
            else if (OnAdFailedToLoad != null)
                OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
        }

        public void Destroy() { loaded = false; }
    }

    public class InterstitialAd : AdView
    {
        public InterstitialAd(string adUnitId) { }
        protected override string Kind { get { return "Full"; } }
        public bool IsLoaded() { return loaded; }
        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                AdNetworks.Shown.Add("AdMob Full");
            }
        }
    }

    public class BannerView : AdView
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) { }
        protected override string Kind { get { return "Banner"; } }
    }
}
