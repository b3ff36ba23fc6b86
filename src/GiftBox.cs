using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One day's box in the daily gift pop-up; GiftPopup sets its artwork.
/// </summary>
public class GiftBox : MonoBehaviour
{
    public Image giftDoneImage;
    public Image giftBoxBgImage;
    public Image giftBoxStarIcon;
    public Text giftBoxDayText;

    /// <summary>
    /// A small punch on today's box; unscaled time, like the pop-up's own tweens.
    /// </summary>
    public void PlayTween()
    {
        transform.DOPunchScale(Vector3.one * 0.15f, 0.5f).SetUpdate(true);
    }
}
