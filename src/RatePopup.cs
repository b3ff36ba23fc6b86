using UnityEngine;
using UnityEngine.UI;

public class RatePopup : MonoBehaviour {
    //  A Popup to show to rate the app.
    public Text titleText;
    public Text descriptionText;
    public Button yesButton;
    public Button noButton;
    public Image[] rateImages;
    public Image popupBgImage;

    /// <summary>
    /// Before any star is chosen both answer buttons stay hidden and disabled.
    /// </summary>
    void Awake()
    {
        //Handle for 0 Rating Stars
        yesButton.interactable = false;
        noButton.interactable = false;
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);
    }

    public void SetText(string title, string description) {
        if (titleText != null)
        {
            titleText.text = title;
        }

        if (descriptionText != null)
        {
            descriptionText.text = description;
        }
    }

    public void RateImage(int starCount) {
        DoColor(starCount);
    }

    /// <summary>
    /// starCount is the number of stars picked: images below starCount stay yellow, the rest turn black.
    /// Example: starCount 2 gives two yellow stars.
    /// </summary>
    void DoColor(int starCount)
    {
        //yellow
        for (int i = 0; i < rateImages.Length; i++)
        {
            rateImages[i].color = Color.yellow;
        }

        for (int i = 0; i < rateImages.Length; i++)
        {
            if (starCount > i) continue;
            rateImages[i].color = Color.black;
        }

        // Only 4 or more stars show the yes button; 3 or fewer show the no button.
        if (starCount > 3)
        {
            yesButton.interactable = true;
            noButton.interactable = false;
            yesButton.gameObject.SetActive(true);
            noButton.gameObject.SetActive(false);
        }
        else
        {
            yesButton.interactable = false;
            noButton.interactable = true;
            yesButton.gameObject.SetActive(false);
            noButton.gameObject.SetActive(true);
        }
    }
}
