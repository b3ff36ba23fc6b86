using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exit confirmation; a text field left unassigned is skipped by SetText.
/// </summary>
public class ExitPopup : MonoBehaviour
{
    // A Popup to show when a player try to exit the game.

    public Text titleText;
    public Text descriptionText;
    public Image popupBgImage;

    public void SetText(string title, string description)
    {
        if(titleText != null)
        {
            titleText.text = title;
        }

        if (descriptionText != null)
        {
            descriptionText.text = description;
        }
    }
}
