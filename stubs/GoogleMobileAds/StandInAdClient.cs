// Stand-in for the Google Mobile Ads plugin's native client, not the plugin itself: there is no
// ad network here. A requested ad loads when the next frame starts, as a network's answer comes
// later: IsLoaded() is false until then, and then the interstitial's AdLoaded fires or the banner
// shows. An interstitial shown opens and closes and must be loaded again; a banner's shown or
// hidden state is printed.
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    internal class StandInAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        readonly IAdListener listener;
        string unit;
        bool requested, loaded, banner;
        internal bool shown;

        public StandInAdClient(IAdListener listener) { this.listener = listener; }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            banner = true;
            unit = "banner " + adUnitId + " (" + adSize + ", " + position + ")";
        }

        public void CreateInterstitialAd(string adUnitId) { unit = "interstitial " + adUnitId; }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("Google Mobile Ads (stand-in): " + unit + " requested");
            if (requested) return;
            requested = true;
            EngineHost.AtNextFrame(Loaded);
        }

        void Loaded()
        {
            requested = false;
            loaded = true;
            Debug.Log("Google Mobile Ads (stand-in): " + unit + " loaded");
            if (banner) ShowBannerView();
            else listener.FireAdLoaded();
        }

        public bool IsLoaded() { return loaded; }

        public void ShowInterstitial()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("Google Mobile Ads (stand-in): " + unit + " shown and closed");
            listener?.FireAdOpened();
            listener?.FireAdClosing();
            listener?.FireAdClosed();
        }

        public void ShowBannerView() { SetShown(true); }
        public void HideBannerView() { SetShown(false); }
        public void DestroyBannerView() { SetShown(false); }
        public void DestroyInterstitial() { loaded = false; }

        void SetShown(bool value)
        {
            shown = value;
            Debug.Log("Google Mobile Ads (stand-in): " + unit + (value ? " shown" : " hidden"));
        }
    }
}
