/*
 * Runs one shared pop-up layer and loading indicator through static methods that act on the first
 * instance to wake. OpenPopUp hides every pop-up, shows the one matching the type, records that
 * type and plays an opening scale. Submit, Cancel and Home all go through ClosePopup, whose
 * fade-out callback either tears the layer down or, for Pause, loads a scene or runs a countdown
 * before resuming. Static flags track whether the pop-up or progress bar is open, stop repeat
 * clicks and block closing during the countdown. Pop-up colors follow ThemeManager's current theme
 * and are reapplied on each open and on theme change.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Notification : MonoBehaviour {

    /// <summary>
    /// Set by the first Awake only. Every static method dereferences it, so an instance must have
    /// woken before any of them is called.
    /// </summary>
    private static Notification Instance;
    /// <summary>
    /// True from OpenPopUp until closing completes, which is the fade-out teardown, the countdown's
    /// end, or the Home scene load for Pause; HideProgressBar reads it to decide whether the shared
    /// canvas can go.
    /// </summary>
    public static bool isNotificationOpened;
    public static bool isProgressbarOpened;
    /// <summary>
    /// Shared by Submit and Cancel so only the first of them acts per pop-up; it is cleared only
    /// when closing completes, not when a pop-up opens.
    /// </summary>
    private static bool isClicked;
    /// <summary>
    /// While true, ClosePopup returns at once, so nothing can close the layer again mid-countdown.
    /// </summary>
    private static bool isPauseCoundownActive;
    public static int currencyAmount;
    //Notification Type to Show and Hide
    private static NotificationType currentNotificationType = NotificationType.None;
    public GameObject canvas;
    [Header("Popup")]
    public Image notificationPanel;
    /// <summary>
    /// Shown and hidden by scaling between 0 and 1 rather than by toggling; Awake leaves it active
    /// at scale 0.
    /// </summary>
    public RectTransform parentPopUp;
    public Text pauseCountDownText;
    public Image pauseCountDownBorderImage;
    public Image pauseCountDownImage;
    [Header("PopupSets")]
    public SuccessPopup successPopup;
    public ErrorPopup errorPopup;
    public ExitPopup exitPopup;
    public PausePopup pausePopup;
    public RatePopup ratePopup;
    public GiftPopup giftPopup;
    public DoubleRubyPopup doubleRubyPopup;
    [Space]
    public GameObject popupCross;
    public Image popupCrossImage;

    // Handle Scene To Load
    private static Scenes SceneToLoad = Scenes.Menu;

    [Header("Progressbar")]
    public Image progressBarPanel;
    public GameObject parentProgressBar;
    public RectTransform progressBarLoading;

    public static Color dayPopupBgColor = Colors.RGB(255, 255, 255);
    public static Color nightPopupBgColor = Colors.RGB(72, 70, 90);
    public static Color dayTitleTextColor = Colors.RGB(35, 35, 35);
    public static Color nightTitleTextColor = Color.white;
    public static Color dayDescriptionTextColor = Colors.RGB(70, 70, 70);
    public static Color nightDescriptionTextColor = Colors.RGB(210, 210, 210);

    //starting of"Properties and the Scope" Section
    #region Properties and the scope
    public static System.Action OnNotificationPopupOpen = delegate { };
    /// <summary>
    /// Both events start as empty delegates so they can be raised without a null check.
    /// </summary>
    public static System.Action OnNotificationPopupClose = delegate { };
    #endregion
    //Ending of the "Properties and the Scope" Section

    private void Awake()
    {
        // Only the first instance is kept; a later one skips the setup below but is not destroyed.
        if(!Instance)
        {
            Instance = this;
        }
        else
        {      
            return;
        }

        // Starting state: canvas and progress bar hidden, pop-up root active but at scale zero so
        // ShowPopup can grow it from nothing.
        canvas.gameObject.SetActive(false);
        parentProgressBar.SetActive(false);

        parentPopUp.gameObject.SetActive(true);
        parentPopUp.localScale = PV.V_0_0_0;
    }

    private void OnEnable()
    {
        // Subscribed only while enabled; a theme changed meanwhile is still picked up because
        // ShowPopup recolors on every open.
        ThemeManager.OnThemeChange += OnThemeChange;
    }

    private void OnDisable()
    {
        ThemeManager.OnThemeChange -= OnThemeChange;
    }

    private void OnThemeChange()
    {
        SetPopupUIColor();
    }

    /// <summary>
    /// Callers pass a type with a case below; any other type still shows the canvas and dimmer but
    /// no pop-up, skips the opening animation and keeps the previously recorded type.
    /// </summary>
    public static void OpenPopUp(string title, string description, NotificationType type)
    {

        // Mark the popup as opened
        isNotificationOpened = true;

        Instance.canvas.SetActive(true);
        // SetUpdate(true) runs the tween on unscaled time, so it still plays while Time.timeScale
        // is 0 during a pause; every tween here uses it.
        Instance.notificationPanel.DOFade(.5f, .2f).SetUpdate(true);

        // All pop-ups are hidden first so only the one for this type ends up visible.
        Instance.successPopup.gameObject.SetActive(false);
        Instance.errorPopup.gameObject.SetActive(false);
        Instance.exitPopup.gameObject.SetActive(false);
        Instance.pausePopup.gameObject.SetActive(false);
        Instance.ratePopup.gameObject.SetActive(false);
        Instance.giftPopup.gameObject.SetActive(false);
        Instance.doubleRubyPopup.gameObject.SetActive(false);

        switch (type) {
            case NotificationType.Success:

                //Save it in current notification type
                currentNotificationType = NotificationType.Success;

                //Set Pop Text And Colour
                Instance.successPopup.SetText(title, description);
                Instance.successPopup.gameObject.SetActive(true);

                //Show Pop Up
                ShowPopup();
                break;
            case NotificationType.Error:

                //Save it in current notification type
                currentNotificationType = NotificationType.Error;

                //Set Pop Text And Colour
                Instance.errorPopup.SetText(title, description);
                Instance.errorPopup.gameObject.SetActive(true);

                //Show Pop Up
                ShowPopup();
                break;
            case NotificationType.Rate:
                //Save it in current notification type
                currentNotificationType = NotificationType.Rate;

                //Set Pop Text And Colour
                Instance.ratePopup.SetText(title, description);
                Instance.ratePopup.gameObject.SetActive(true);

                //Show Pop Up
                ShowPopup();
                break;
            case NotificationType.Pause:

                //Save it in current notification type
                currentNotificationType = NotificationType.Pause;

                //Set Pop Text And Colour
                Instance.pausePopup.SetText(title, description);
                Instance.pausePopup.gameObject.SetActive(true);

                //Show Pop Up
                ShowPopup();
                break;
            case NotificationType.Exit:

                //Save it in current notification type
                currentNotificationType = NotificationType.Exit;

                //Set Pop Text And Colour
                Instance.exitPopup.SetText(title, description);
                Instance.exitPopup.gameObject.SetActive(true);

                //Show Pop Up
                ShowPopup();
                break;
            case NotificationType.Gift:
                
                //Save it in current notification type
                currentNotificationType = NotificationType.Gift;

                // Set Gift Amount
                currencyAmount = GiftManager.GetGiftAmount();

                //Set Pop Text And Colour
                Instance.giftPopup.SetText(title, description);
                // Reactivating after the hide above always fires GiftPopup.OnEnable, which redraws
                // the day boxes from GiftManager.
                Instance.giftPopup.gameObject.SetActive(true);

                //Show Pop Up
                ShowPopup();
                break;
            case NotificationType.DoubleRuby:

                //Save it in current notification type
                currentNotificationType = NotificationType.DoubleRuby;

                //Set Pop Text And Colour
                Instance.doubleRubyPopup.SetText(title, description);
                Instance.doubleRubyPopup.gameObject.SetActive(true);

                //Show Pop Up
                ShowPopup();
                break;
        }
    }

    /// <summary>
    /// isToLoadGameMenu matters only for Pause; CloseCallback runs only for other types, after the
    /// 0.4 s close animation.
    /// </summary>
    private static void ClosePopup(bool isToLoadGameMenu = false, System.Action CloseCallback = null)
    {
        if(isPauseCoundownActive)
        {
            return;
        }

        // The grow to 1.25 plays only while a pop-up is marked open; the shrink to 0 is delayed
        // 0.2 s so it follows the grow.
        if (isNotificationOpened)
        {
            Instance.parentPopUp.DOScale(1.25f, .2f).SetUpdate(true);
        }
        Instance.parentPopUp.DOScale(0, .2f).SetDelay(.2f).SetUpdate(true);

        // The dimmer fade ends at 0.4 s along with the shrink, and its completion does the
        // type-specific teardown using the type recorded at that moment.
        Instance.notificationPanel.DOFade(0, .2f).SetDelay(.2f).SetUpdate(true).OnComplete(() =>
        {
            switch (currentNotificationType)
            {

                // Do Resume Game After Countdown
                case NotificationType.Pause:
                    // Do Things and Return
                    if (isToLoadGameMenu)
                    {
                        UnPauseAndTakeToGameMenu();
                    }
                    else
                    {
                        // Here the layer stays marked open and isClicked stays set until the
                        // countdown finishes.
                        PauseCountDown();
                    }
                    break;
                default:
                    isNotificationOpened = false;
                    Instance.canvas.SetActive(false);
                    isClicked = false;
                    if (CloseCallback != null)
                    {
                        CloseCallback();
                    }
                    break;
            }
        });

        // Raised immediately, before the animation and teardown, so listeners may still see
        // isNotificationOpened as true.
        OnNotificationPopupClose();
    }

    /// <summary>
    /// Reached only from a Pause pop-up closed through Home; clears the pop-up state and pause
    /// flags, then loads the scene Home stored.
    /// </summary>
    private static void UnPauseAndTakeToGameMenu()
    {
        isNotificationOpened = false;
        Instance.canvas.SetActive(false);
        isClicked = false;
        ResetFlags();
        Navigation.LoadScene(SceneToLoad, 0);
    }

    /// <summary>
    /// This function will reset the flags.
    /// </summary>
    private static void ResetFlags()
    {
        GlobalData.isInGamePlay = false;
        GlobalData.isInPause = false;
        // Time.timeScale persists across scene loads, so it is set back to 1 here.
        Time.timeScale = 1;
    }

    /// <summary>
    /// This function will start the pause countdown.
    /// </summary>
    private static void PauseCountDown()
    {
        isPauseCoundownActive = true;
        int countdownNumber = 3;
        // Each of the 3 loops grows the label to 1.1, shows countdownNumber, shrinks it to 1 and
        // then 0.9, and clears the text, 0.6 s per loop; the callback captures countdownNumber, so
        // the label reads 3, 2, 1 over about 1.8 s of unscaled time.
        DOTween.Sequence()
            .Append(Instance.pauseCountDownText.transform.DOScale(Vector3.one * 1.1f, 0.2f))
            .SetUpdate(true)
            .AppendCallback(() =>
            {
                Instance.pauseCountDownText.text = countdownNumber.ToString();
                countdownNumber--;
            })
            .Append(Instance.pauseCountDownText.transform.DOScale(Vector3.one * 1f, 0.2f))
            .SetUpdate(true)
            .Append(Instance.pauseCountDownText.transform.DOScale(Vector3.one * 0.9f, 0.2f))
            .SetUpdate(true)
            .AppendCallback(() => Instance.pauseCountDownText.text = string.Empty)
            .SetLoops(3)
            .OnComplete(() =>
            {
                // Vector3.zero * 0 is still zero, so the label snaps to scale 0 at once; then the
                // layer closes and Navigation.DoResume is called.
                Instance.pauseCountDownText.transform.DOScale(Vector3.zero * 0, 0F).SetUpdate(true);
                Instance.pauseCountDownText.text = string.Empty;
                isNotificationOpened = false;
                Instance.canvas.SetActive(false);
                isClicked = false;
                isPauseCoundownActive = false;
                Navigation.DoResume();
            });
    }

    /// <summary>
    /// Only the first Submit or Cancel acts until the close completes and clears isClicked.
    /// </summary>
    public static void Submit()
    {
        //Stop multiple clicks on Submit button
        if (!isClicked)
        {
            isClicked = true;
        }
        else
        {
            return;
        }

        switch (currentNotificationType) {
            case NotificationType.Rate:
                // The review key is written as 1 on both Submit and Cancel of the rate pop-up;
                // only Submit passes RateApp.Rate to run after the fade.
                PlayerPrefs.SetInt(CONSTENT.REVIEW_KEY, 1);
                ClosePopup(false, RateApp.Rate);
                break;
            case NotificationType.DoubleRuby:
                // The ad is requested before the close starts, and the close runs the same way
                // whatever the ad does.
                AdService.ShowVideoAd(AdService.VIDEO_TYPE.REVIVAL_OFFER);
                ClosePopup();
                break;
            case NotificationType.Exit:
                // Close Game
                ClosePopup();
                // ClosePopup only starts tweens and returns, so Quit is reached without waiting
                // for the close animation.
                Application.Quit();
                break;
            default:
                ClosePopup();
                break;
        }
    }

    public static void Cancel()
    {
        //Stop multiple clicks on Cancel, or Cancel after Submit
        if (isClicked) return;
        isClicked = true;

        switch (currentNotificationType)
        {
            // Cancelling the rate pop-up records the same review key value as rating it.
            case NotificationType.Rate:
                PlayerPrefs.SetInt(CONSTENT.REVIEW_KEY, 1);
                break;
            default:
                break;
        }

        ClosePopup();
    }

    /// <summary>
    /// Grows the root to 1.25, then settles it at 1, taking 0.2 s for each step; the cross button
    /// stays hidden until the settle ends, then shows for every type but Gift and Pause, and only
    /// then is the open event raised.
    /// </summary>
    private static void ShowPopup()
    {
        // Color Change
        SetPopupUIColor();

        //Cross Button
        Instance.popupCross.SetActive(false);
        
        //Play Animation
        Instance.parentPopUp.DOScale(1.25f, .2f).SetUpdate(true).OnComplete(() =>
        {
            Instance.parentPopUp.DOScale(1f, .2f).SetUpdate(true).OnComplete(()=> {
                //Disable Cross Button for Certain Types
                switch (currentNotificationType) {
                    case NotificationType.Gift:
                    case NotificationType.Pause:
                        Instance.popupCross.SetActive(false);
                        break;
                    default:
                        Instance.popupCross.SetActive(true);
                        break;
                }
                // Pop Up Opened
                OnNotificationPopupOpen();
            });
        });
    }

    /// <summary>
    /// Works apart from the pop-up: shows the shared canvas, fades its own panel fully in, and pops
    /// the loader to 1.3 and back to 1.
    /// </summary>
    public static void ShowProgressBar() {
        isProgressbarOpened = true;
        Instance.canvas.SetActive(true);
        Instance.progressBarPanel.DOFade(1f, .2f).SetUpdate(true);

        Instance.parentProgressBar.SetActive(true);
        Instance.progressBarLoading.DOScale(1.3f, .2f).SetUpdate(true);
        Instance.progressBarLoading.DOScale(1f, .2f).SetDelay(.2f).SetUpdate(true);
    }

    public static void HideProgressBar() {
        // Does nothing unless ShowProgressBar ran; the bar is deactivated and the flag cleared
        // only after the 0.4 s fade.
        if (isProgressbarOpened) {
            Instance.progressBarLoading.DOScale(1.3f, .2f).SetUpdate(true);
            Instance.progressBarLoading.DOScale(0, .2f).SetDelay(.2f).SetUpdate(true);
            Instance.progressBarPanel.DOFade(0, .2f).SetDelay(.2f).SetUpdate(true).OnComplete(() =>
            {
                Instance.parentProgressBar.SetActive(false);
                isProgressbarOpened = false;
                // The canvas stays up only for a pop-up that is still open.
                if (!isNotificationOpened) Instance.canvas.SetActive(false);
            });
        }
    }

    /// <summary>
    /// Stores the target scene, then closes; the scene is loaded only if the current pop-up is
    /// Pause, otherwise it is just kept for later.
    /// </summary>
    public static void Home(Scenes scene) {
        // Set Scene To Load
        SceneToLoad = scene;

        //Remove popup
        ClosePopup(true);
    }

    /// <summary>
    /// Applies one theme's colors to pop-up backgrounds, titles and descriptions and to the cross
    /// icon; a theme other than Day or Night leaves the colors unchanged.
    /// </summary>
    private static void SetPopupUIColor()
    {
        switch (ThemeManager.currentTheme)
        {
            case Theme.Day:
                Instance.successPopup.popupBgImage.color = dayPopupBgColor;
                Instance.errorPopup.popupBgImage.color = dayPopupBgColor;
                Instance.exitPopup.popupBgImage.color = dayPopupBgColor;
                Instance.pausePopup.popupBgImage.color = dayPopupBgColor;
                Instance.ratePopup.popupBgImage.color = dayPopupBgColor;
                Instance.doubleRubyPopup.popupBgImage.color = dayPopupBgColor;

                Instance.successPopup.titleText.color = dayTitleTextColor;
                Instance.errorPopup.titleText.color = dayTitleTextColor;
                Instance.exitPopup.titleText.color = dayTitleTextColor;
                Instance.pausePopup.titleText.color = dayTitleTextColor;
                Instance.ratePopup.titleText.color = dayTitleTextColor;
                Instance.doubleRubyPopup.titleText.color = dayTitleTextColor;

                Instance.successPopup.descriptionText.color = dayDescriptionTextColor;
                Instance.errorPopup.descriptionText.color = dayDescriptionTextColor;
                Instance.exitPopup.descriptionText.color = dayDescriptionTextColor;
                Instance.ratePopup.descriptionText.color = dayDescriptionTextColor;
                Instance.doubleRubyPopup.descriptionText.color = dayDescriptionTextColor;

                Instance.popupCrossImage.color = Color.black;
                break;
            case Theme.Night:
                Instance.successPopup.popupBgImage.color = nightPopupBgColor;
                Instance.errorPopup.popupBgImage.color = nightPopupBgColor;
                Instance.exitPopup.popupBgImage.color = nightPopupBgColor;
                Instance.pausePopup.popupBgImage.color = nightPopupBgColor;
                Instance.ratePopup.popupBgImage.color = nightPopupBgColor;
                Instance.doubleRubyPopup.popupBgImage.color = nightPopupBgColor;

                Instance.successPopup.titleText.color = nightTitleTextColor;
                Instance.errorPopup.titleText.color = nightTitleTextColor;
                Instance.exitPopup.titleText.color = nightTitleTextColor;
                Instance.pausePopup.titleText.color = nightTitleTextColor;
                Instance.ratePopup.titleText.color = nightTitleTextColor;
                Instance.doubleRubyPopup.titleText.color = nightTitleTextColor;

                Instance.successPopup.descriptionText.color = nightDescriptionTextColor;
                Instance.errorPopup.descriptionText.color = nightDescriptionTextColor;
                Instance.exitPopup.descriptionText.color = nightDescriptionTextColor;
                Instance.ratePopup.descriptionText.color = nightDescriptionTextColor;
                Instance.doubleRubyPopup.descriptionText.color = nightDescriptionTextColor;

                Instance.popupCrossImage.color = Color.white;
                break;
        }
    }
}
