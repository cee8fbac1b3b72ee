// Stand-in for the Google Mobile Ads plugin, not the plugin itself: there is no ad network here.
// The ad views work through StandInAdClient; a requested ad loads when the next frame starts.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        AdRequest() { }

        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        AdSize(string name) { this.name = name; }
        readonly string name;
        /// <summary>
        /// Only this size exists in this stub; the plugin's AdSize also offers fixed sizes such as
        /// Banner.
        /// </summary>
        public static readonly AdSize SmartBanner = new AdSize("smart banner");
        public override string ToString() { return name; }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class BannerView
    {
        /// <summary>
        /// The client gets no listener, so this banner raises no events, unlike the plugin's
        /// BannerView, which offers AdLoaded and related events.
        /// </summary>
        readonly StandInAdClient client = new StandInAdClient(null);

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client.CreateBannerView(adUnitId, adSize, position);
        }

        /// <summary>Stand-in only: whether the banner is on screen.</summary>
        public bool Visible { get { return client.shown; } }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }
        public void Show() { client.ShowBannerView(); }
        public void Hide() { client.HideBannerView(); }
        public void Destroy() { client.DestroyBannerView(); }
    }

    public class InterstitialAd : IAdListener
    {
        readonly StandInAdClient client;

        public InterstitialAd(string adUnitId)
        {
            client = new StandInAdClient(this);
            client.CreateInterstitialAd(adUnitId);
        }

        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        public void LoadAd(AdRequest request) { client.LoadAd(request); }
        public bool IsLoaded() { return client.IsLoaded(); }
        public void Show() { client.ShowInterstitial(); }
        public void Destroy() { client.DestroyInterstitial(); }

        void IAdListener.FireAdLoaded() { AdLoaded?.Invoke(this, EventArgs.Empty); }
        void IAdListener.FireAdFailedToLoad(string message) { AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = message }); }
        void IAdListener.FireAdOpened() { AdOpened?.Invoke(this, EventArgs.Empty); }
        void IAdListener.FireAdClosing() { AdClosing?.Invoke(this, EventArgs.Empty); }
        void IAdListener.FireAdClosed() { AdClosed?.Invoke(this, EventArgs.Empty); }
        void IAdListener.FireAdLeftApplication() { AdLeftApplication?.Invoke(this, EventArgs.Empty); }
    }
}
