// Stand-in for the old Vungle SDK: an ad is available (AdsStandIn.VungleAdAvailable); playing one is recorded.
using GoogleMobileAds.Api;

public static class Vungle
{
    public static bool isAdvertAvailable() => AdsStandIn.VungleAdAvailable;

    public static void playAd(bool incentivized, string user, int orientation) { AdsStandIn.VungleAdsPlayed++; }
}
