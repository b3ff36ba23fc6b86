/*
 * Runs the bonus-round-over screen: on start it themes the UI, credits the round's rubies through
 * a pending PlayerPrefs count that GiveRuby passes to IABilling, and offers a double-reward popup.
 * A successful incentivized ad animates the shown count up to twice its value and credits the same
 * amount again through DoubleRuby.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BonusRoundOver : MonoBehaviour
{
    [Header("Assets")]
    public Sprite dayCircleBorderSprite;
    public Sprite nightCircleBorderSprite;

    [Header("References")]
    public Camera mainCamera;
    public Image circleBody, circleBorder;
    public Text labelText, currentRuby, gameText, overText, totalRuby;

    private bool isDouble, isSoundPlayed;

    /// <summary>
    /// Both handlers are removed again in OnDisable, so a disabled screen neither recolors nor
    /// reacts to ad results.
    /// </summary>
    private void OnEnable()
    {
        AdService.OnIncentivizeAdFinished += OnAdEndedEvent;
        ThemeManager.OnThemeChange += OnThemeChange;
    }

    private void OnDisable()
    {
        AdService.OnIncentivizeAdFinished -= OnAdEndedEvent;
        ThemeManager.OnThemeChange -= OnThemeChange;
    }

    private void Start()
    {
        OnThemeChange();
        ThemeManager.SetCameraColor(mainCamera);

        Timer.counter = 13;
        AdService.ShowBannerAds();

        // Rounds of 16 or more are doubled before crediting: 20 becomes 40, the pending count
        // grows by 40, and GiveRuby passes 40 on and resets it to 0.
        if (GlobalData.countCurrentRuby >= 16)
        {
            GlobalData.countCurrentRuby = GlobalData.countCurrentRuby * 2;
        }

        ShowDoubleBonus();

        PlayerPrefs.SetInt(CONSTENT.PEARL_COUNT, PlayerPrefs.GetInt(CONSTENT.PEARL_COUNT) + GlobalData.countCurrentRuby);

        GiveRuby();
    }

    private void OnThemeChange()
    {
        switch (ThemeManager.currentTheme)
        {
            case Theme.Day:
                labelText.color = Colors.RGB(0, 0, 0);
                currentRuby.color = Colors.RGB(0, 0, 0);
                gameText.color = Colors.RGB(0, 0, 0);
                overText.color = Colors.RGB(0, 0, 0);
                circleBody.color = Colors.RGB(252, 248, 247);
                circleBorder.sprite = dayCircleBorderSprite;
                break;
            case Theme.Night:
                labelText.color = Colors.RGB(255, 255, 255);
                currentRuby.color = Colors.RGB(255, 255, 255);
                gameText.color = Colors.RGB(255, 255, 255);
                overText.color = Colors.RGB(255, 255, 255);
                circleBody.color = Colors.RGB(33, 32, 41);
                circleBorder.sprite = nightCircleBorderSprite;
                break;
        }
    }

    private void OnAdEndedEvent(bool success)
    {
        if (success)
        {
            isDouble = true;
            StartCoroutine(ShowDoubleRubyAnimation());
        }
    }

    public IEnumerator ShowDoubleRubyAnimation()
    {
        // Counts up one per step from the current amount to twice it, waiting Wait.SP_1 between
        // steps, e.g. 40 shows 41 through 80; with 0 the loop never runs and DoubleRuby is not
        // called.
        int ruby = GlobalData.countCurrentRuby;
        var total = ruby;
        for (var i = 1; i <= total; i++)
        {
            ruby++;
            currentRuby.text = ruby.ToString();
            StartCoroutine(Actions.ZoomTo(currentRuby.gameObject, new Vector2(1.3f, 1.3f), 0.1f));
            yield return Wait.SP_1;

            // isSoundPlayed stays set for one Wait.SP_1 inside PlaySound, which keeps fraction
            // sounds from starting on top of each other.
            if (!isSoundPlayed) StartCoroutine(PlaySound());

            StartCoroutine(Actions.ZoomTo(currentRuby.gameObject, new Vector2(1, 1), 0.1f));
            if (i == total)
            {
                SoundManager.PlaySound(SoundManager.Instance.rubySound);
                DoubleRuby();
            }
        }
    }

    private IEnumerator PlaySound()
    {
        isSoundPlayed = true;
        SoundManager.PlaySound(SoundManager.Instance.rubyFractionSound);
        yield return Wait.SP_1;
        isSoundPlayed = false;
    }

    private static void GiveRuby()
    {
        // Only a positive pending count is handed to IABilling, and resetting it to 0 afterwards
        // keeps the same rubies from being granted twice.
        if (PlayerPrefs.GetInt(CONSTENT.PEARL_COUNT) > 0)
        {
            IABilling.GiveRuby(PlayerPrefs.GetInt(CONSTENT.PEARL_COUNT));
            PlayerPrefs.SetInt(CONSTENT.PEARL_COUNT, 0);
        }
    }

    private void ShowDoubleBonus()
    {
        Notification.OpenPopUp(Localize.GetTextValue(LANGUAGE_KEY.DOUBLE_YOUR_RUBIE), string.Empty, NotificationType.DoubleRuby);
    }

    public static void DoubleRuby()
    {
        // After doubling, half the new value equals the earlier amount: 40 becomes 80, and 40 more
        // is added to the pending count.
        GlobalData.countCurrentRuby = GlobalData.countCurrentRuby * 2;
        PlayerPrefs.SetInt(CONSTENT.PEARL_COUNT, PlayerPrefs.GetInt(CONSTENT.PEARL_COUNT) + (GlobalData.countCurrentRuby / 2));
        GiveRuby();
    }

    private void Update()
    {
        // Once isDouble is set, the count-up animation writes this text, so Update stops
        // overwriting it.
        if (!isDouble) currentRuby.text = GlobalData.countCurrentRuby.ToString();
        totalRuby.text = IABilling.GetTotalRuby().ToString();
    }
}
