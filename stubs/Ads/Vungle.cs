// Stand-in for the old Vungle SDK: an ad is available (AdsStandIn.VungleAdAvailable); playing one is recorded and it
// ends at once, raising onAdFinishedEvent.
using System;
using GoogleMobileAds.Api;

public class AdFinishedEventArgs : EventArgs { }

public static class Vungle
{
    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

    public static bool isAdvertAvailable() => AdsStandIn.VungleAdAvailable;

    public static void playAd(bool incentivized, string user, int orientation)
    {
        AdsStandIn.VungleAdsPlayed++;
        onAdFinishedEvent?.Invoke(new AdFinishedEventArgs());
    }
}
