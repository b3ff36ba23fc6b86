// Job 13, the bonus round: the game-over bonus button, pearls taken until the Timer runs out, then BonusRoundOver credits
// the rubies and its double offer's watched video doubles them.
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class BonusRoundTests : GameTest
{
    public BonusRoundTests() => GiftTakenToday();

    // The bonus button plays the Vungle ad when one is available, and the round follows its end.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TheBonusButtonPlaysThirteenSecondsAndAWatchedVideoDoublesThePearlsTaken(bool adAvailable)
    {
        // A classic round ends into the sixth game over, which offers the bonus round.
        GameOver.BONUS_OFFER_COUNT = GameOver.BONUS_OFFER_FREQ;
        Host.Trigger(PlayRound(Levels.CLASSIC_CIRCLE), Obj("BorderHitCheck"));
        Assert.True(Host.RunUntil(() => Scene == nameof(Scenes.GameOver), 2f));
        Host.Step();
        AdsStandIn.VungleAdAvailable = adAvailable;
        Assert.True(Host.Click(Obj("BonusRound")));
        Host.Step();
        Assert.Equal(nameof(Scenes.Bonus), Scene);
        Assert.Equal(adAvailable ? 1 : 0, AdsStandIn.VungleAdsPlayed);
        Host.Step();

        var ball = Find<Ball>().gameObject;
        var pearls = Obj("Circle").GetComponentsInChildren<Pearl>().Take(3).Select(p => p.gameObject).ToArray();
        foreach (var pearl in pearls) Host.Trigger(ball, pearl);
        Host.Step();
        Assert.Equal(5, Obj("Circle").GetComponentsInChildren<Pearl>().Length);
        Assert.Equal(3, GlobalData.countCurrentRuby);
        Host.Run(12.5f);
        Assert.Equal("1", Obj("TimerText").GetComponent<UnityEngine.UI.Text>().text);
        Host.Run(0.5f);
        Assert.Equal(nameof(Scenes.BonusRoundOver), Scene);
        Host.Step();

        var over = Find<BonusRoundOver>();
        Assert.Equal(3, IABilling.GetTotalRuby());
        Assert.Equal("3", over.totalRuby.text);
        var offer = Find<DoubleRubyPopup>();
        Assert.True(Notification.isNotificationOpened && offer.gameObject.activeSelf);

        Host.Click(offer.transform.Find("Submit").gameObject);
        Host.Run(2f);

        Assert.Equal(1, AdsStandIn.VideosShown);
        Assert.Equal(6, IABilling.GetTotalRuby());
        Assert.Equal("6", over.currentRuby.text);
        Assert.Equal("6", over.totalRuby.text);
    }

    // 16 or more rubies are doubled before they are credited; a video skipped before its end credits nothing more.
    [Theory]
    [InlineData(15, 15)]
    [InlineData(16, 32)]
    public void RunsOfSixteenOrMoreAreDoubledAndASkippedVideoChangesNothing(int taken, int credited)
    {
        Host.LoadScene(nameof(Scenes.Menu));
        Host.Step();
        GlobalData.countCurrentRuby = taken;
        Host.LoadScene(nameof(Scenes.BonusRoundOver));
        Host.Step();
        Assert.Equal(credited, IABilling.GetTotalRuby());

        AdsStandIn.SkipNextVideo = true;
        Host.Click(Find<DoubleRubyPopup>().transform.Find("Submit").gameObject);
        Host.Run(4f);

        Assert.Equal(1, AdsStandIn.VideosShown);
        Assert.Equal(credited, IABilling.GetTotalRuby());
        Assert.Equal(credited.ToString(), Find<BonusRoundOver>().currentRuby.text);
    }
}
