using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Double-reward offer; SetText skips any text field left unassigned.
/// </summary>
public class DoubleRubyPopup : MonoBehaviour
{
    // A popup to show to double Ruby after winning a Level.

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
