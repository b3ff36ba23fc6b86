/*
 * Shows a button offering a ball for watching a video, and grants that ball.
 * CheckToOfferVideoForBall must run first, as it stores the item id that GiveBall uses.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VideoForBall : MonoBehaviour
{
    public static VideoForBall instance;
    public GameObject VideoForBallButton;

    private string currentItemID;
    // Use this for initialization
    void Awake()
    {
        instance = instance == null ? this : instance;
    }
    void Start()
    {
        VideoForBallButton.SetActive(false);
    }
    public void CheckToOfferVideoForBall(string itemID)
    {
        currentItemID = itemID;
        int currency_rubyBalance = StoreInventory.GetItemBalance(IACONSTENT.RUBY_CURRENCY_ITEM_ID);
        // The button shows only if the ball is not bought, the ruby balance is under the ball
        // price, the ball is not "ball_1", a video ad is ready and ads are not removed.
        if(!IABilling.CheckPurchaseStatus(currentItemID) && currency_rubyBalance<CONSTENT.BALL_PRICE &&  
            currentItemID!="ball_1" && AdService.IsVideoAdAvailable()&&!AdExpert.IsRemovedAd())
        {
            VideoForBallButton.SetActive(true);
        }
        else
        {
            VideoForBallButton.SetActive(false);
        }
    }

    string ItemNameToNumber(string input)
    {
        char[] charsToTrim = new char[] { 'I', 't', 'e', 'm', ')', ' ','(' };
        input = input.Trim(charsToTrim);
        input = input.Trim();
        return input;
    }

    /// <summary>
    /// Adds one unit of the stored ball, makes it the player's chosen ball and hides the button so
    /// it cannot be claimed twice from the same offer.
    /// </summary>
    public void GiveBall()
    {
        StoreInventory.GiveItem(currentItemID, 1);
        SetCustomizeBall();
        VideoForBallButton.SetActive(false);
    }

    void SetCustomizeBall()
    {
        PlayerPrefs.SetString(CONSTENT.CUSTOMIZE_BALL, currentItemID);
    }

    public void ShowVideoForBall()
    {
        // Only asks the ad service to play the video.
        AdService.ShowVideoAd(AdService.VIDEO_TYPE.VIDEO_FOR_BALL);
    }
}
