// Stand-in for the Chartboost ad plugin, not Chartboost itself: there is no ad network here.
// cacheInterstitial caches one for its location; showInterstitial shows a cached one (printed,
// then closed at once for want of a screen), else fails and, with auto-cache on, caches one.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        readonly string name;
        CBLocation(string name) { this.name = name; }

        public static readonly CBLocation MainMenu = new CBLocation("Main Menu");
        public static readonly CBLocation GameScreen = new CBLocation("Game Screen");
        public static readonly CBLocation GameOver = new CBLocation("Game Over");
        public static readonly CBLocation Quit = new CBLocation("Quit");

        public override string ToString() { return name; }
    }

    public enum CBImpressionError { Internal = 0, NoAdFound }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();
        static bool autoCache;

        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        public static event Action<CBLocation> didCloseInterstitial;
        public static event Action<CBLocation> didClickInterstitial;
        public static event Action<CBLocation> didCacheInterstitial;

        public static void setAutoCacheAds(bool autoCacheAds) { autoCache = autoCacheAds; }

        public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }

        public static void cacheInterstitial(CBLocation location)
        {
            cached.Add(location);
            didCacheInterstitial?.Invoke(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location))
            {
                Debug.Log("Chartboost (stand-in): interstitial at " + location + " shown and closed");
                didCloseInterstitial?.Invoke(location);
                return;
            }
            Debug.Log("Chartboost (stand-in): no interstitial at " + location);
            didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound);
            if (autoCache) cacheInterstitial(location);
        }

        /// <summary>Stand-in only: forgets the cache, the auto-cache setting and the handlers.</summary>
        public static void ResetStandIn()
        {
            cached.Clear();
            autoCache = false;
            didFailToLoadInterstitial = null;
            didCloseInterstitial = null;
            didClickInterstitial = null;
            didCacheInterstitial = null;
        }
    }
}
