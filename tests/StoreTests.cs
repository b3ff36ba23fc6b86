// Jobs 4, 14, 15, 16 and FreeRuby: level unlock (and its achievement), ball shop, ruby packs, remove ads, through the Soomla stand-in.
using System.Linq;
using GoogleMobileAds.Api;
using Soomla.Store;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Walks the store flows as a player meets them: Enter opens the Menu first and then the screen,
/// and IABilling.GiveRuby sets up the ruby balance. Click presses objects by name, and the tests
/// then check ruby totals, purchase status, the selected ball in PlayerPrefs, pop-ups and what
/// SocialStandIn, AdsStandIn and StoreMarketStandIn record. Purchases go unpaid until a test sets
/// StoreMarketStandIn.PayNextPurchases, and AdsStandIn.SkipNextVideo decides whether a rewarded
/// video counts as watched.
/// </summary>
public class StoreTests : GameTest
{
    // As the player comes in: the Menu first (the service object starts the store and the ads), then the screen.
    static void Enter(Scenes scene)
    {
        Host.LoadScene(nameof(Scenes.Menu));
        Host.Step();
        Host.LoadScene(scene.ToString());
        Host.Step();
    }

    static void Click(string name)
    {
        // The failure message carries the object's name, and the following step lets the click
        // take effect.
        Assert.True(Host.Click(Obj(name)), name + " not clickable");
        Host.Step();
    }

    /// <summary>
    /// A level is locked while its levelLock object is active.
    /// </summary>
    static bool Locked(string level) => Obj(level).GetComponent<Level>().levelLock.activeSelf;
    /// <summary>
    /// Shop entries are named "Item (n)", such as "Item (3)".
    /// </summary>
    static BallPurchase Item(int n) => Obj("Item (" + n + ")").GetComponent<BallPurchase>();
    static string SelectedBall => PlayerPrefs.GetString(CONSTENT.CUSTOMIZE_BALL);
    static Notification Popups => Find<Notification>();

    [Fact]
    public void LockedLevelBoughtWithRubiesUnlocksAndThenLoads()
    {
        Enter(Scenes.Levels);
        // 60 rubies against the 50 cost leave 10 after buying.
        IABilling.GiveRuby(60);
        Assert.True(Locked(Levels.CLASSIC_HEXAGON));

        Click(Levels.CLASSIC_HEXAGON);
        var popup = Find<BuyLevelPopUp>();
        Assert.Equal(Levels.CLASSIC_CIRCLE, popup.levelNameText.text);
        Assert.Equal("50", popup.costText.text);
        Assert.Equal(nameof(Scenes.Levels), Scene);

        Click("BuyWithRuby");
        Assert.Equal(10, IABilling.GetTotalRuby());
        // Buying unlocks the level and adds exactly one increment of 100 to
        // achievement_unlock_level_2.
        Assert.Equal((GPGSIds.achievement_unlock_level_2, 100), SocialStandIn.Increments.Single());
        Assert.False(Locked(Levels.CLASSIC_HEXAGON));
        Assert.True(Popups.successPopup.gameObject.activeInHierarchy);
        Host.Run(0.3f);
        Assert.False(popup.gameObject.activeSelf);

        // A second click on the now-unlocked tile loads its scene and records it as the last
        // played level.
        Click(Levels.CLASSIC_HEXAGON);
        Assert.Equal(nameof(Scenes.ClassicHexagon), Scene);
        Assert.Equal(Levels.CLASSIC_HEXAGON, Levels.GetLastPlayedLevel());
    }

    [Fact]
    public void BumpyWheelTileRecordsItsShapeAndLoadsTheBumpyWheelScene()
    {
        Enter(Scenes.Levels);
        Click(Levels.BumpyWheelPentgon);
        Assert.Equal(nameof(Scenes.BumpyWheel), Scene);
        Assert.Equal(Levels.BumpyWheelPentgon, Levels.GetLastPlayedLevel());
        Assert.Equal(ThreeSixty.ShapeType.Pentgon, ThreeSixty.ThreeSixtyManager.shapeType);
    }

    // One ruby short: the ruby pop-up opens, nothing is taken or given.
    [Theory]
    [InlineData(Scenes.Levels, Levels.CLASSIC_HEXAGON, "BuyWithRuby", 49, "Hexagon")]
    [InlineData(Scenes.Purchase, "Item (3)", "Buy", 24, "ball_3")]
    public void TooFewRubiesOpenTheRubyPopupAndTakeNothing(Scenes scene, string item, string buy, int rubies, string itemId)
    {
        Enter(scene);
        IABilling.GiveRuby(rubies);
        Click(item);
        Click(buy);

        Assert.True(RubyPurchase.isRubyPurchaseOpen);
        Assert.True(Find<RubyPurchase>().buyRubyCanvas.gameObject.activeSelf);
        Assert.Equal(rubies, IABilling.GetTotalRuby());
        Assert.False(IABilling.CheckPurchaseStatus(itemId));
    }

    [Fact]
    public void ShopBuysAndSelectsABallThatTheNextRoundWears()
    {
        Enter(Scenes.Purchase);
        IABilling.GiveRuby(60);
        // At the start ball 1 is owned and selected, and ball 3 is locked at 25.
        Assert.True(Item(1).alreadyBought.gameObject.activeSelf);
        Assert.True(Item(1).selectedImage.gameObject.activeSelf);
        Assert.True(Item(3).lockImage.gameObject.activeSelf);
        Assert.Equal("25", Item(3).point.text);

        // Clicking a locked ball scrolls the list to x 1350 but keeps ball 1 selected.
        Click("Item (3)");
        Host.Run(0.3f);
        Assert.Equal(1350f, Find<AlignCenter>().characterContainer.anchoredPosition.x);
        Assert.Equal(IACONSTENT.ITEM_BALL_1_ID, SelectedBall);

        // Buying takes 25 from 60 and selects ball 3; a second Buy takes nothing.
        Click("Buy");
        Assert.Equal(35, IABilling.GetTotalRuby());
        Assert.Equal("ball_3", SelectedBall);
        Assert.True(Item(3).alreadyBought.gameObject.activeSelf);
        Assert.False(Item(3).lockImage.gameObject.activeSelf);
        Assert.True(Item(3).selectedImage.gameObject.activeSelf);
        Click("Buy");
        Assert.Equal(35, IABilling.GetTotalRuby());

        // Clicking an owned ball only changes the selection, and the next round's ball sprite is
        // named after the selected ball.
        Click("Item (1)");
        Assert.Equal(IACONSTENT.ITEM_BALL_1_ID, SelectedBall);
        Click("Item (3)");
        Assert.Equal("ball_3", SelectedBall);

        Assert.Equal("ball_3", PlayRound(Levels.CLASSIC_CIRCLE).GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void OfferBallAtTwentyFiveRubiesGivesAndSelectsARandomLockedBall()
    {
        Enter(Scenes.Purchase);
        var offer = Find<OfferBall>();
        IABilling.GiveRuby(24);
        // The offer appears at exactly 25 rubies, not 24.
        Assert.False(offer.Offer.activeSelf);
        IABilling.GiveRuby(1);
        Assert.True(offer.Offer.activeSelf);

        // Taking it spends all 25 rubies and selects an owned ball other than ball 1, and the
        // success pop-up shows that ball's sprite.
        Click("Offer");
        Assert.Equal(0, IABilling.GetTotalRuby());
        Assert.NotEqual(IACONSTENT.ITEM_BALL_1_ID, SelectedBall);
        Assert.True(IABilling.CheckPurchaseStatus(SelectedBall));
        Assert.Equal(SelectedBall, offer.success.transform.Find("Image").GetComponent<Image>().sprite.name);
        Assert.False(offer.Offer.activeSelf);
    }

    // Short of rubies a locked ball offers a video; watched it gives and selects the ball, skipped nothing.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void VideoForBallGivesTheBallOnlyForAWatchedVideo(bool skipped)
    {
        Enter(Scenes.Purchase);
        Click("Item (5)");
        Assert.True(Obj("WatchVideo") != null);

        AdsStandIn.SkipNextVideo = skipped;
        Click("WatchVideo");
        Assert.Equal(!skipped, IABilling.CheckPurchaseStatus("ball_5"));
        Assert.Equal(skipped ? IACONSTENT.ITEM_BALL_1_ID : "ball_5", SelectedBall);
        // Exactly one video plays either way.
        Assert.Equal(1, AdsStandIn.VideosShown);
    }

    // The market answers unpaid first: "woops", nothing given; then the test pays: the pack's rubies and the success pop-up.
    [Theory]
    [InlineData(RubyOffers.Offer1, 250)]
    [InlineData(RubyOffers.Offer2, 550)]
    [InlineData(RubyOffers.Offer3, 900)]
    public void RubyPackIsGivenOnlyWhenTheMarketPays(RubyOffers pack, int rubies)
    {
        Enter(Scenes.Purchase);
        Click("Item (3)");
        Click("Buy");
        Host.Run(0.5f);
        // After 0.5 s the ruby pop-up has grown to full scale.
        Assert.Equal(Vector3.one, Find<RubyPurchase>().popupPrent.localScale);

        Click(pack.ToString());
        Assert.Equal(0, IABilling.GetTotalRuby());
        Assert.True(Popups.errorPopup.gameObject.activeInHierarchy);
        Assert.Equal(Localize.GetTextValue("woops"), Popups.errorPopup.descriptionText.text);

        StoreMarketStandIn.PayNextPurchases = true;
        Click(pack.ToString());
        // Once paid, the packs give 250, 550 and 900 rubies.
        Assert.Equal(rubies, IABilling.GetTotalRuby());
        Assert.True(Popups.successPopup.gameObject.activeInHierarchy);

        // Close hides the canvas and clears the open flag.
        Click(nameof(RubyOffers.Close));
        Host.Run(0.5f);
        Assert.False(RubyPurchase.isRubyPurchaseOpen);
        Assert.False(Find<RubyPurchase>().buyRubyCanvas.gameObject.activeSelf);
    }

    [Fact]
    public void RemoveAdsUnpaidChangesNothingPaidHidesTheButtonAndTheBanner()
    {
        Enter(Scenes.Purchase);
        AdService.ShowBannerAds();
        Assert.True(AdsStandIn.BannerShowing);

        // Unpaid, the button and the banner both stay.
        Click("RemoveAd");
        Assert.True(Obj("RemoveAd") != null);
        Assert.True(AdsStandIn.BannerShowing);
        Assert.False(AdExpert.IsRemovedAd());

        StoreMarketStandIn.PayNextPurchases = true;
        Click("RemoveAd");
        Assert.Null(Obj("RemoveAd"));
        Assert.False(AdsStandIn.BannerShowing);
        Assert.True(AdExpert.IsRemovedAd());
        // After paying, later calls to ShowBannerAds show nothing; the market saw exactly two
        // requests, both for the no-ad item.
        AdService.ShowBannerAds();
        Assert.False(AdsStandIn.BannerShowing);
        Assert.Equal(new[] { IACONSTENT.ITEM_ID_NO_AD, IACONSTENT.ITEM_ID_NO_AD }, StoreMarketStandIn.Requests);
    }

    [Fact]
    public void FreeRubyGivesItsRubiesOnce()
    {
        Enter(Scenes.Levels);
        for (int start = 0; start < 2; start++)
        {
            // FreeRuby is built twice, 1.1 s apart, and the total stays at 10000 after each, so
            // the second one gives nothing.
            Host.Build(() => new GameObject("FreeRuby").AddComponent<FreeRuby>());
            Host.Run(1.1f);
            Assert.Equal(10000, IABilling.GetTotalRuby());
        }
    }
}
