using System;
using UnityEngine;

/// <summary>
/// Daily gift, on the service object: at start, once a day, works out the day in the run of
/// daily visits (a missed day starts again at Day1, and so does the day after Day7) and opens the
/// Gift pop-up. Closing the pop-up claims the rubies. The last claim is kept in PlayerPrefs.
/// </summary>
public class GiftManager : MonoBehaviour
{
    private const string LAST_GIFT_DATE = "gift_last_date";
    private const string LAST_GIFT_DAY = "gift_last_day";
    private const string DATE_FORMAT = "yyyy-MM-dd";
    private const int RUBY_PER_DAY = 10;

    /// <summary>
    /// Today's gift; None when today's was already claimed.
    /// </summary>
    public static GiftType giftType = GiftType.None;

    // The day of the shown gift, while it waits to be claimed.
    private static string pendingDate;

    private void OnEnable()
    {
        Notification.OnNotificationPopupClose += OnPopupClose;
    }

    private void OnDisable()
    {
        Notification.OnNotificationPopupClose -= OnPopupClose;
    }

    private void Start()
    {
        CheckDailyGift();
    }

    private static void CheckDailyGift()
    {
        DateTime today = DateTime.Today;
        string lastDate = PlayerPrefs.GetString(LAST_GIFT_DATE);
        if (lastDate == today.ToString(DATE_FORMAT))
        {
            giftType = GiftType.None;
            return;
        }

        // Day after the last claimed one when that was yesterday: 7 wraps to 1.
        int day = lastDate == today.AddDays(-1).ToString(DATE_FORMAT)
            ? PlayerPrefs.GetInt(LAST_GIFT_DAY) % 7 + 1
            : 1;
        giftType = (GiftType)day;
        pendingDate = today.ToString(DATE_FORMAT);

        Notification.OpenPopUp(Localize.GetTextValue("daily.gift"),
            "+" + GetGiftAmount() + " " + Localize.GetTextValue(LANGUAGE_KEY.RUBIES), NotificationType.Gift);
    }

    /// <summary>
    /// Rubies for today's gift: 10 a day of the run, 70 on Day7.
    /// </summary>
    public static int GetGiftAmount()
    {
        return (int)giftType * RUBY_PER_DAY;
    }

    /// <summary>
    /// The Gift pop-up has no cross, so closing it is its button: the gift is claimed.
    /// </summary>
    private static void OnPopupClose()
    {
        if (pendingDate == null) return;

        IABilling.GiveRuby(GetGiftAmount());
        PlayerPrefs.SetString(LAST_GIFT_DATE, pendingDate);
        PlayerPrefs.SetInt(LAST_GIFT_DAY, (int)giftType);
        pendingDate = null;
    }
}
