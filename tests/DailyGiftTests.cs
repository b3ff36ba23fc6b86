// Job 17, the daily gift: at start on a new day the gift pop-up shows the day in the run of visits; claiming credits its rubies.
using System;
using UnityEngine;
using Xunit;

public class DailyGiftTests : GameTest
{
    static void LastClaim(int daysAgo, int day)
    {
        PlayerPrefs.SetString("gift_last_date", DateTime.Today.AddDays(-daysAgo).ToString("yyyy-MM-dd"));
        PlayerPrefs.SetInt("gift_last_day", day);
    }

    [Fact]
    public void StartTheDayAfterDayThreeShowsDayFourAndItsClaimCreditsFortyRubies()
    {
        LastClaim(1, 3);
        Host.LoadScene(nameof(Scenes.Menu));
        Host.Run(0.5f);

        var gift = Find<GiftPopup>();
        Assert.True(Notification.isNotificationOpened && gift.gameObject.activeSelf);
        Assert.Equal("+40 rubies", gift.descriptionText.text);
        Assert.True(gift.giftBoxs[2].giftDoneImage.gameObject.activeSelf);
        Assert.False(gift.giftBoxs[3].giftDoneImage.gameObject.activeSelf);
        Assert.Equal(gift.bgImageCurrentColor, gift.giftBoxs[3].giftBoxBgImage.color);

        Host.Click(gift.transform.Find("Submit").gameObject);
        Host.Run(0.5f);

        Assert.False(Notification.isNotificationOpened);
        Assert.Equal(40, IABilling.GetTotalRuby());
        Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), PlayerPrefs.GetString("gift_last_date"));
        Assert.Equal(4, PlayerPrefs.GetInt("gift_last_day"));
    }

    // The run: today already claimed gives nothing; Day7 yesterday wraps to Day1; a missed day starts at Day1.
    [Theory]
    [InlineData(0, 3, GiftType.None)]
    [InlineData(1, 7, GiftType.Day1)]
    [InlineData(2, 3, GiftType.Day1)]
    public void TheDayOfTheRun(int daysAgo, int lastDay, GiftType expected)
    {
        LastClaim(daysAgo, lastDay);
        Host.LoadScene(nameof(Scenes.Menu));
        Host.Run(0.5f);

        Assert.Equal(expected, GiftManager.giftType);
        Assert.Equal(expected != GiftType.None, Find<GiftPopup>()?.gameObject.activeSelf == true);
    }
}
