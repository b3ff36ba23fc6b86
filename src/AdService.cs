using System;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Drives the ad network on the service object: a bottom banner and one rewarded video kept
/// loaded. Ads start only after the store is ready (Init), so the no-ad item can be checked.
/// </summary>
public class AdService : MonoBehaviour
{
    public enum VIDEO_TYPE { REVIVAL_OFFER, VIDEO_FOR_BALL }

    public static AdService Instance;

    /// <summary>
    /// Raised when a REVIVAL_OFFER video closes: true when it was watched to the end.
    /// </summary>
    public static event Action<bool> OnIncentivizeAdFinished;

    private const string REWARDED_UNIT_ID = "YOUR_ADMOB_REWARDED_UNIT_ID";

    private static bool isInitialized;
    private static BannerView bannerView;
    private static VIDEO_TYPE currentVideoType;
    private static bool isRewarded;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Called once the store is ready; loads the first rewarded video.
    /// </summary>
    public void Init()
    {
        if (isInitialized) return;
        isInitialized = true;

        RewardBasedVideoAd.Instance.OnAdRewarded += (sender, reward) => isRewarded = true;
        RewardBasedVideoAd.Instance.OnAdClosed += OnVideoClosed;
        LoadVideo();
    }

    public static void ShowBannerAds()
    {
        if (!isInitialized || AdExpert.IsRemovedAd()) return;

        if (bannerView == null)
        {
#if UNITY_IOS
            bannerView = new BannerView(CONSTENT.GOOGLE_UNIT_ID_IOS, AdSize.SmartBanner, AdPosition.Bottom);
#else
            bannerView = new BannerView(CONSTENT.GOOGLE_UNIT_ID_ANDROID, AdSize.SmartBanner, AdPosition.Bottom);
#endif
            bannerView.LoadAd(new AdRequest.Builder().Build());
        }
        else
        {
            bannerView.Show();
        }
    }

    public static void HideBanner()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }

    public static bool IsVideoAdAvailable()
    {
        return isInitialized && RewardBasedVideoAd.Instance.IsLoaded();
    }

    public static void ShowVideoAd(VIDEO_TYPE type)
    {
        if (!IsVideoAdAvailable()) return;

        currentVideoType = type;
        isRewarded = false;
        RewardBasedVideoAd.Instance.Show();
    }

    private static void LoadVideo()
    {
        RewardBasedVideoAd.Instance.LoadAd(new AdRequest.Builder().Build(), REWARDED_UNIT_ID);
    }

    /// <summary>
    /// Hands out the reward of the video that just closed, then loads the next one.
    /// </summary>
    private static void OnVideoClosed(object sender, EventArgs args)
    {
        switch (currentVideoType)
        {
            case VIDEO_TYPE.VIDEO_FOR_BALL:
                if (isRewarded) VideoForBall.instance.GiveBall();
                break;
            case VIDEO_TYPE.REVIVAL_OFFER:
                if (OnIncentivizeAdFinished != null) OnIncentivizeAdFinished(isRewarded);
                break;
        }

        isRewarded = false;
        LoadVideo();
    }
}
