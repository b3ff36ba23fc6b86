/*
 * Runs a ruby purchase popup through a static instance: Awake hides the canvas and shrinks the
 * popup to zero, ShowPopup fades and scales it in, and ClosePopup reverses this before hiding the
 * canvas. While enabled it shows a localized notification for each billing success or failure.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RubyPurchase : MonoBehaviour
{
    private static RubyPurchase Instance;
    public static bool isRubyPurchaseOpen;

    public BuyRubyTheme buyRubyTheme;
    public Canvas buyRubyCanvas;
    public Image buyRubyPanel;
    public RectTransform popupPrent;
    public Text txt_250ruby, txt_550ruby, txt_900ruby, txt_buy1, txt_buy2, txt_buy3;

    void Awake()
    {
        // Only the first instance is kept, and the static methods act on that one alone.
        if (Instance == null)
        {
            Instance = this;
        }

        buyRubyCanvas.gameObject.SetActive(false);
        popupPrent.gameObject.SetActive(true);
        popupPrent.localScale = PV.V_0_0_0;
    }
    private void OnEnable()
    {
        IABilling.OnPurchaseSuccess += OnPurchaseSuccess;
        IABilling.OnPurchaseFailed += OnPurchaseFailed;
    }
    private void OnDisable()
    {
        IABilling.OnPurchaseSuccess -= OnPurchaseSuccess;
        IABilling.OnPurchaseFailed -= OnPurchaseFailed;
    }
    void Start()
    {
        GetLocalizedText();
    }

    public static void ShowPopup()
    {
        isRubyPurchaseOpen = true;
        Instance.buyRubyCanvas.gameObject.SetActive(true);

        // SetUpdate(true) runs tweens on unscaled time, so the popup animates even when
        // Time.timeScale is zero.
        Instance.buyRubyPanel.DOFade(0.5f, 0.2f).SetUpdate(true);
        Instance.buyRubyTheme.OnThemeChange();

        // Scale goes from 0 to 1.25, then back to 1, taking 0.2 s per step.
        Instance.popupPrent.DOScale(1.25f, 0.2f).SetUpdate(true).OnComplete(() =>
        {
            Instance.popupPrent.DOScale(1f, 0.2f).SetUpdate(true).OnComplete(() =>
            {

            });
        });
    }

    public static void ClosePopup()
    {
        if (isRubyPurchaseOpen)
        {
            Instance.popupPrent.DOScale(1.25f, 0.2f).SetUpdate(true);
        }

        // Both tweens wait 0.2 s, so an open popup first swells to 1.25 and then shrinks and
        // fades; the canvas is hidden and the flag cleared only after the fade ends.
        Instance.popupPrent.DOScale(0f, 0.2f).SetDelay(0.2f).SetUpdate(true);

        Instance.buyRubyPanel.DOFade(0, 0.2f).SetDelay(0.2f).SetUpdate(true).OnComplete(() =>
        {
            Instance.buyRubyCanvas.gameObject.SetActive(false);
            isRubyPurchaseOpen = false;
        });
    }

    void GetLocalizedText()
    {
        txt_250ruby.text = "+ 250 " + Localize.GetTextValue("rubies");
        txt_550ruby.text = "+ 550 " + Localize.GetTextValue("rubies");
        txt_900ruby.text = "+ 900 " + Localize.GetTextValue("rubies");
        txt_buy1.text = Localize.GetTextValue("buy");
        txt_buy2.text = Localize.GetTextValue("buy");
        txt_buy3.text = Localize.GetTextValue("buy");
    }

    void OnPurchaseSuccess()
    {
        Notification.OpenPopUp(Localize.GetTextValue("congratulation"), Localize.GetTextValue("successfully_purchased"), NotificationType.Success);
    }

    void OnPurchaseFailed()
    {
        Notification.OpenPopUp(string.Empty, Localize.GetTextValue("woops"), NotificationType.Error);
    }
}
