using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The locked level's pop-up: shows the level to play before it and the ruby cost. LevelHandler
/// activates it, fills levelName and cost, then calls Open; Buy and BuyWithRuby close it.
/// </summary>
public class BuyLevelPopUp : MonoBehaviour
{
    public string levelName;
    public string cost;
    public Text levelNameText, costText;

    public void Open()
    {
        levelNameText.text = levelName;
        costText.text = cost;
        // Grows from nothing, on unscaled time like the other pop-ups.
        transform.localScale = PV.V_0_0_0;
        transform.DOScale(1f, 0.2f).SetUpdate(true);
    }

    public void Close()
    {
        transform.DOScale(0f, 0.2f).SetUpdate(true).OnComplete(() => gameObject.SetActive(false));
    }
}
