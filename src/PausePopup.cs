using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pause pop-up; SetText skips any text field left unassigned.
/// </summary>
public class PausePopup : MonoBehaviour
{
    // A Popup to show when a player pause a game.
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
