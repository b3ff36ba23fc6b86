using UnityEngine;
using UnityEngine.UI;

public class GiftPopup : MonoBehaviour
{
    // A Popup to show on the game start.

    [Header("References")]
    public Text titleText;
    public Text descriptionText;
    public GiftBox[] giftBoxs;

    [Header("Colors")]
    public Color bgImagePreviousColor;
    public Color bgImageCurrentColor;
    public Color bgImageFutureColor;
    public Color starPreviousColor;

    [Header("Assets")]
    public Sprite starActiveSprite;
    public Sprite starDeactiveSprite;

    private GiftType giftType;

    /// <summary>
    /// Artwork is refreshed every time the pop-up is shown, from GiftManager.giftType.
    /// </summary>
    private void OnEnable()
    {
        SetArtWorks();
    }

    public void SetArtWorks()
    {               
        giftType = GiftManager.giftType;
        switch(giftType)
        {
            // None leaves the boxes as they were; every Day value passes its enum integer as day.
            case GiftType.None:
                break;
            case GiftType.Day1:
                SetAppropriateArtWork((int)giftType);
                break;
            case GiftType.Day2:
                SetAppropriateArtWork((int)giftType);
                break;
            case GiftType.Day3:
                SetAppropriateArtWork((int)giftType);
                break;
            case GiftType.Day4:
                SetAppropriateArtWork((int)giftType);
                break;
            case GiftType.Day5:
                SetAppropriateArtWork((int)giftType);
                break;
            case GiftType.Day6:
                SetAppropriateArtWork((int)giftType);
                break;
            case GiftType.Day7:
                SetAppropriateArtWork((int)giftType);
                break;
        }
    }

    /// <summary>
    /// day is 1-based: boxes before day-1 are claimed, day-1 is today. Example: day = 3 marks boxes 0 and 1
    /// done and highlights box 2. Requires 1 &lt;= day &lt;= giftBoxs.Length.
    /// </summary>
    private void SetAppropriateArtWork(int day)
    {
        // All Set To Normal
        for (int i = 0; i < giftBoxs.Length; i++)
        {
            // Every box is reset first, so nothing from an earlier day carries over.
            giftBoxs[i].giftDoneImage.gameObject.SetActive(false);
            giftBoxs[i].giftBoxBgImage.color = bgImageFutureColor;
            giftBoxs[i].giftBoxStarIcon.color = Color.white;
            giftBoxs[i].giftBoxStarIcon.sprite = starActiveSprite;
            giftBoxs[i].giftBoxDayText.text = string.Empty;
        }

        // Previous Set
        for (int i = 0; i < day - 1; i++)
        {
            giftBoxs[i].giftDoneImage.gameObject.SetActive(true);
            giftBoxs[i].giftBoxBgImage.color = bgImagePreviousColor;
            giftBoxs[i].giftBoxStarIcon.color = starPreviousColor;
            giftBoxs[i].giftBoxStarIcon.sprite = starDeactiveSprite;
        }

        // Current And Future
        giftBoxs[day - 1].giftBoxBgImage.color = bgImageCurrentColor;
        giftBoxs[day - 1].giftBoxDayText.text = string.Empty;        

        giftBoxs[day - 1].PlayTween();
    }

    public void SetText(string title, string description)
    {
        if (titleText != null)
        {
            titleText.text = title;
        }

        if (descriptionText != null)
        {
            descriptionText.text = description;
        }
    }
}
