/*
 * Offers a rate prompt once 20 games are played and no review is stored; Rate marks the review
 * done and opens the game page.
 */
using UnityEngine;
using Soomla.Store;
using Facebook.Unity;

public class RateApp
{
    private const string KEY_SHOWED_NUMBER = "key_showed_number";
    public static void CheckToShowRate()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first-time player counts as not yet
        // reviewed.
        if (PlayerPrefs.GetInt(CONSTENT.REVIEW_KEY) == 0)
        {
            if (PlayerPrefs.GetInt(CONSTENT.GAME_PLAYED) >= 20)
            {
                // Each time the prompt opens, the stored count grows by 40.
                PlayerPrefs.SetInt(KEY_SHOWED_NUMBER, 40 + PlayerPrefs.GetInt(KEY_SHOWED_NUMBER));
                Notification.OpenPopUp(string.Empty, Localize.GetTextValue("rate_description"), NotificationType.Rate);
            }
        }
    }

    public static void Rate()
    {
        PlayerPrefs.SetInt(CONSTENT.REVIEW_KEY, 1);
        Application.OpenURL(CONSTENT.GAME_URL());
    }
}
