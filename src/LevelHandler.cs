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
    private string activeLevelItem;
    private string activeLevelAchievement;
    private int _cost;
    private bool isClickable = true;

    private void Start()
    {
        isClickable = true;
        GetLocalizedText();
        CheckLevelAvailability(levels);
    }

    private void OnEnable()
    {
        isClickable = true;
        // Paired with the removals in OnDisable so a disabled screen gets no purchase events.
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
        // Credits whichever level was last tapped while locked, since any success event reaches
        // this handler.
        AchivementHandler.IncrementAchivement(activeLevelAchievement, 100);
        Notification.OpenPopUp(Localize.GetTextValue("congratulation"),
            Localize.GetTextValue("successfully_purchased"), NotificationType.Success);
    }

    private void OnPurchaseFailed()
    {
        Notification.OpenPopUp(string.Empty, Localize.GetTextValue("woops"), NotificationType.Error);
    }

    private void GetLocalizedText()
    {
        txt_unlockThisLevelNow.text = Localize.GetTextValue("unlock_level_now");
        // A total of 0 or 1 uses the singular "ruby" text; 2 or more uses "rubies".
        if (IABilling.GetTotalRuby() <= 1)
        {
            txt_youNeed10Achievement.text = Localize.GetTextValue("you_have") + " " + IABilling.GetTotalRuby() + " "
                                            + Localize.GetTextValue("ruby") + " " + Localize.GetTextValue("you.can.unlock") + " "
                                            + Localize.GetTextValue("you.can.unlock2");
        }
        else
        {
            txt_youNeed10Achievement.text = Localize.GetTextValue("you_have") + " " + IABilling.GetTotalRuby() + " "
                                            + Localize.GetTextValue("rubies") + " " + Localize.GetTextValue("you.can.unlock") + " "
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
        Level levelL = level.GetComponent<Level>();
        SoundManager.PlayButtonSound();
        tempBg = levelL.levelBgImage.sprite;
        if (isClickable)
        {
            // Taps are ignored until this is reset: a locked level resets it at once, while an
            // open level leaves it false as its scene loads.
            isClickable = false;
            levelL.levelBgImage.sprite = tempBg;
            CheckLevelAvailability(level);
        }
    }

    private void CheckLevelAvailability(GameObject level)
    {
        Level levelL = level.GetComponent<Level>();
        if (levelL.levelLock.activeSelf)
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
            // The four BumpyWheel variants share one scene; which one to play is passed on through
            // the recorded last played level.
            if (level.name == "BumpyWheelCircle" || level.name == "BumpyWheelPentgon" || level.name == "BumpyWheelHexagon" ||
                level.name == "BumpyWheelHeptagon")
            {
                Navigation.LoadScene(Scenes.BumpyWheel, 0);
            }
            else
            {
                // Level names other than the four BumpyWheel ones must match a Scenes member
                // exactly, or Enum.Parse throws.
                Scenes s = (Scenes) Enum.Parse(typeof(Scenes), level.name);
                Navigation.LoadScene(s, 0);
            }

            GlobalData.lastPlayedLevel = level.name;
            LevelBgSetter.Instance.SetLevelBGs();
        }
    }

    private void ShowBuyPopUp(string levelName, string prevLevel, string cost)
    {
        // "ok" marks that the player can't afford it; BuyWithRuby then opens the ruby purchase
        // popup instead.
        if (IABilling.GetTotalRuby() < _cost)
        {
            txt_buYWithRuby.text = Localize.GetTextValue("ok");
        }
        else
        {
            txt_buYWithRuby.text = Localize.GetTextValue("buy");
        }

        // Uses the same Bypass key that the lock check tests with IsPurchased, so buying this item
        // unlocks this level.
        activeLevelItem = Levels.Bypass(levelName);
        buyLevelPopUp.SetActive(true);
        buyLevelPopUp.GetComponent<BuyLevelPopUp>().levelName = prevLevel;
        buyLevelPopUp.GetComponent<BuyLevelPopUp>().cost = cost;
        buyLevelPopUp.GetComponent<BuyLevelPopUp>().Open();
    }

    private void CheckLevelAvailability(GameObject[] levels)
    {
        for (int i = 0; i < levels.Length; i++)
        {
            // Default levels are skipped, so their lock keeps its scene state.
            if (!Levels.IsDefaultLevel(levels[i].name))
            {
                GameObject level = levels[i];
                GameObject levelL = level.GetComponent<Level>().levelLock;
                if (IABilling.CheckPurchaseStatus(Levels.Bypass(levels[i].name)))
                {
                    levelL.SetActive(false);
                }
                else
                {
                    levelL.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Runs every frame so a lock disappears as soon as IAPStore reports the level's item
    /// purchased, with no reload of this screen.
    /// </summary>
    private void Update()
    {
        CheckLevelAvailability(levels);
    }
}
