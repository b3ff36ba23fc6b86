/*
 * Holds the pop-up Notification shows for the Success type; Notification fills it through SetText
 * and recolors its background and text per theme.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuccessPopup : MonoBehaviour
{    
    // A Popup to show on the Level Cleared.
    public Text titleText;
    public Text descriptionText;
    public Image popupBgImage;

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
