// Stand-in for the Google Mobile Ads API (GoogleMobileAds.Api): no ad network is reached. A request
// loads its ad in the next frame when it names an ad unit and fails when the ad unit is empty; showing
// an ad prints which one it is, and a rewarded video plays through and pays its reward.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public enum AdPosition { Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    /// <summary>What the three kinds of ad share: loading by ad unit.</summary>
    public class Ad
    {
        protected string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        protected void Load(string unit, Action shown = null)
        {
            adUnitId = unit;
            loaded = false;
            EngineLoop.later.Enqueue(() =>
            {
                loaded = !string.IsNullOrEmpty(unit);
                if (loaded) shown?.Invoke();
                if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
                else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
            });
        }

        public bool IsLoaded() => loaded;

        protected bool Shown(string kind)
        {
            if (!loaded) return false;
            Console.WriteLine("[Ads] showing " + kind + " ad " + adUnitId);
            loaded = false;
            return true;
        }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) => Load(adUnitId);
        public void Show() => Shown("interstitial");
        public void Destroy() => Console.WriteLine("[Ads] interstitial " + adUnitId + " destroyed");
    }

    /// <summary>A loaded banner shows at once; a newer one takes the place of the banner on screen.</summary>
    public class BannerView : Ad
    {
        static bool onScreen;
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) => Load(adUnitId, () => { if (!onScreen) Show(); });
        public void Show() { onScreen = true; Console.WriteLine("[Ads] banner " + adUnitId + " shown at the bottom"); }
        public void Hide() { onScreen = false; Console.WriteLine("[Ads] banner " + adUnitId + " hidden"); }
        public void Destroy() { onScreen = false; Console.WriteLine("[Ads] banner " + adUnitId + " destroyed"); }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) => Load(adUnitId);

        /// <summary>Plays the video through: opened, started, rewarded, closed.</summary>
        public void Show()
        {
            if (!Shown("rewarded video")) return;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 100 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
