/*
 * Holds the error pop-up's title, description and background; SetText fills only the text fields
 * that are assigned, and Notification recolors them per theme.
 */
using UnityEngine;
using UnityEngine.UI;

public class ErrorPopup : MonoBehaviour
{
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
