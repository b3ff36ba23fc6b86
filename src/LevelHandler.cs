/*
 * Runs a level-select screen. On start, and again every frame, it shows or hides the lock of each
 * non-default level by asking IABilling whether the item under that level's older name has been
 * purchased. Tapping an unlocked level loads its scene. Tapping a locked one stores that level's
 * achievement id, cost and item name, then opens the buy popup. Buy and BuyWithRuby close the
 * popup and request the stored item, and the purchase callbacks subscribed in OnEnable act on the
 * stored achievement, so a purchase only makes sense after a locked level was tapped.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelHandler : MonoBehaviour
{
    public GameObject[] levels;
    public GameObject buyLevelPopUp;
    public GameObject purchaseStatus;
    public Text txt_unlockThisLevelNow;
    public Text txt_youNeed10Achievement;
    public Text txt_buYWithRuby;
    private Sprite tempBg;
    /// <summary>
    /// These three fields hold the last locked level that was tapped and are read later by Buy,
    /// BuyWithRuby and OnPurchaseSuccess.
    /// </summary>
    private string activeLevelItem;
    private string activeLevelAchievement;
    private int _cost;
    /// <summary>
    /// Blocks repeated taps. LevelButton clears it, and CheckLevelAvailability restores it only for
    /// a locked level, so after a scene load starts it stays false until OnEnable or Start sets it
    /// again.
    /// </summary>
    private bool isClickable = true;

    private void Start()
    {
        isClickable = true;
        SetLocalizedTexts();
        CheckLevelAvailability(levels);
    }

    private void OnEnable()
    {
        isClickable = true;
        IABilling.OnPurchaseSuccess += OnPurchaseSuccess;
        IABilling.OnPurchaseFailed += OnPurchaseFailed;
    }

    private void OnDisable()
    {
        IABilling.OnPurchaseSuccess -= OnPurchaseSuccess;
        IABilling.OnPurchaseFailed -= OnPurchaseFailed;
    }

    private void OnPurchaseSuccess()
    {
        // Credits the achievement remembered from the last locked level shown, because the
        // purchase event carries no level of its own.
        AchivementHandler.IncrementAchivement(activeLevelAchievement, 100);
        Notification.OpenPopUp(Localize.GetTextValue(LANGUAGE_KEY.CONGRATULATION),
            Localize.GetTextValue("successfully_purchased"), NotificationType.Success);
    }

    private void OnPurchaseFailed()
    {
        Notification.OpenPopUp(string.Empty, Localize.GetTextValue(LANGUAGE_KEY.WOOPS), NotificationType.Error);
    }

    private void SetLocalizedTexts()
    {
        txt_unlockThisLevelNow.text = Localize.GetTextValue("unlock_level_now");
        // A count of 0 or 1 uses the RUBY key and anything above uses RUBIES, so 1 takes the first
        // branch and 5 the second.
        if (IABilling.GetTotalRuby() <= 1)
        {
            txt_youNeed10Achievement.text = Localize.GetTextValue("you_have") + " " + IABilling.GetTotalRuby() + " "
                                            + Localize.GetTextValue(LANGUAGE_KEY.RUBY) + " " + Localize.GetTextValue("you.can.unlock") + " "
                                            + Localize.GetTextValue("you.can.unlock2");
        }
        else
        {
            txt_youNeed10Achievement.text = Localize.GetTextValue("you_have") + " " + IABilling.GetTotalRuby() + " "
                                            + Localize.GetTextValue(LANGUAGE_KEY.RUBIES) + " " + Localize.GetTextValue("you.can.unlock") + " "
                                            + Localize.GetTextValue("you.can.unlock2");
        }
    }

    public void Back()
    {
        Navigation.LoadScene(Scenes.Menu, 0);
    }

    public void Buy()
    {
        buyLevelPopUp.GetComponent<BuyLevelPopUp>().Close();
        IAPPActions.BuyItem(activeLevelItem);
    }

    public void BuyWithRuby()
    {
        buyLevelPopUp.GetComponent<BuyLevelPopUp>().Close();
        // With 12 rubies and a cost of 10 the item is requested; with 8 the ruby purchase popup
        // opens instead.
        if (IABilling.GetTotalRuby() >= _cost)
        {
            IAPPActions.BuyItem(activeLevelItem);
        }
        else
        {
            RubyPurchase.ShowPopup();
        }
    }

    public void LevelButton(GameObject level)
    {
        Level levelTile = level.GetComponent<Level>();
        SoundManager.PlayButtonSound();
        tempBg = levelTile.levelBgImage.sprite;
        if (isClickable)
        {
            isClickable = false;
            levelTile.levelBgImage.sprite = tempBg;
            CheckLevelAvailability(level);
        }
    }

    private void CheckLevelAvailability(GameObject level)
    {
        Level levelTile = level.GetComponent<Level>();
        if (levelTile.levelLock.activeSelf)
        {
            isClickable = true;
            activeLevelAchievement = level.GetComponent<AchievementID>().id;
            _cost = level.GetComponent<AchievementID>().cost;
            ShowBuyPopUp(level.name, level.GetComponent<AchievementID>().prevLevelName,
                level.GetComponent<AchievementID>().costS);
        }
        else
        {
            Levels.SetLastPlayedLevel(level.name);
            // These four names share one scene. Any other name must match a Scenes member exactly,
            // or Enum.Parse throws.
            if (level.name == Levels.BumpyWheelCircle || level.name == Levels.BumpyWheelPentgon || level.name == Levels.BumpyWheelHexagon ||
                level.name == Levels.BumpyWheelHeptagon)
            {
                Navigation.LoadScene(Scenes.BumpyWheel, 0);
            }
            else
            {
                Navigation.LoadScene((Scenes) Enum.Parse(typeof(Scenes), level.name), 0);
            }

            // The played level is recorded in both Levels and GlobalData before the backgrounds
            // are refreshed.
            GlobalData.lastPlayedLevel = level.name;
            LevelBgSetter.Instance.SetLevelBGs();
        }
    }

    private void ShowBuyPopUp(string levelName, string prevLevel, string cost)
    {
        // Uses the same test as BuyWithRuby, and depends on _cost having been set just before this
        // call.
        if (IABilling.GetTotalRuby() < _cost)
        {
            txt_buYWithRuby.text = Localize.GetTextValue("ok");
        }
        else
        {
            txt_buYWithRuby.text = Localize.GetTextValue(LANGUAGE_KEY.BUY);
        }

        // Uses the same older name that the lock check passes to IABilling.CheckPurchaseStatus, so
        // buying this item unlocks this level.
        activeLevelItem = Levels.GetOlderName(levelName);
        buyLevelPopUp.SetActive(true);
        // The popup shows the previous level's name and the cost as text; the numeric _cost is
        // what the comparisons use.
        buyLevelPopUp.GetComponent<BuyLevelPopUp>().levelName = prevLevel;
        buyLevelPopUp.GetComponent<BuyLevelPopUp>().cost = cost;
        buyLevelPopUp.GetComponent<BuyLevelPopUp>().Open();
    }

    private void CheckLevelAvailability(GameObject[] levels)
    {
        // An empty array does nothing.
        for (int i = 0; i < levels.Length; i++)
        {
            // Default levels are skipped, so their lock objects are never changed here.
            if (!Levels.IsDefaultLevel(levels[i].name))
            {
                GameObject levelLock = levels[i].GetComponent<Level>().levelLock;
                if (IABilling.CheckPurchaseStatus(Levels.GetOlderName(levels[i].name)))
                {
                    // The lock is set on every pass, so a purchase hides it and a lost purchase
                    // status shows it again.
                    levelLock.SetActive(false);
                }
                else
                {
                    levelLock.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Runs every frame so a lock disappears as soon as IABilling.CheckPurchaseStatus reports the
    /// level's item purchased, with no reload of this screen.
    /// </summary>
    private void Update()
    {
        CheckLevelAvailability(levels);
    }
}
