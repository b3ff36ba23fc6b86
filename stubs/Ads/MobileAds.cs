// Stand-in for the Google Mobile Ads API: ads load at once, a banner keeps a shown flag, a rewarded video plays to its end.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(), SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    /// <summary>
    /// A banner shows once loaded, until hidden or destroyed. The position is an Enum because
    /// AdPosition is declared in the game's own code (src/GoogleMobileAds).
    /// </summary>
    public class BannerView
    {
        public bool IsShowing { get; private set; }

        public BannerView(string adUnitId, AdSize size, Enum position) { AdsStandIn.Banners.Add(this); }

        public void LoadAd(AdRequest request) { IsShowing = true; }
        public void Show() { IsShowing = true; }
        public void Hide() { IsShowing = false; }

        public void Destroy()
        {
            IsShowing = false;
            AdsStandIn.Banners.Remove(this);
        }
    }

    public class InterstitialAd
    {
        bool loaded;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() => loaded;
        public void Destroy() { loaded = false; }

        /// <summary>Shows a loaded ad, which closes at once; it must be loaded again before the next show.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            AdsStandIn.InterstitialsShown++;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;

        RewardBasedVideoAd() { }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        /// <summary>
        /// Plays a loaded video to its end at once: OnAdRewarded, then OnAdClosed. When a test set
        /// AdsStandIn.SkipNextVideo, the video is skipped: only OnAdClosed. It must be loaded again
        /// before the next show.
        /// </summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            AdsStandIn.VideosShown++;
            if (AdsStandIn.SkipNextVideo) AdsStandIn.SkipNextVideo = false;
            else OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The test-facing switches and records of the ad stand-ins.</summary>
    public static class AdsStandIn
    {
        /// <summary>Set by a test: the next rewarded video is skipped (no reward). Cleared when used.</summary>
        public static bool SkipNextVideo;
        /// <summary>What Vungle.isAdvertAvailable answers.</summary>
        public static bool VungleAdAvailable = true;
        public static int VideosShown, InterstitialsShown, VungleAdsPlayed;
        internal static readonly List<BannerView> Banners = new List<BannerView>();

        /// <summary>True while any banner that was not destroyed is showing.</summary>
        public static bool BannerShowing => Banners.Exists(b => b.IsShowing);

        public static void Reset()
        {
            SkipNextVideo = false;
            VungleAdAvailable = true;
            VideosShown = InterstitialsShown = VungleAdsPlayed = 0;
            Banners.Clear();
        }
    }
}
