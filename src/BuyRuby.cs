/*
 * Turns a click on a ruby popup button into either a store purchase of one of three ruby packs or
 * a close of the popup, chosen by rubyOffer.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyRuby : MonoBehaviour
{
    public Button button;
    public Image buttonBgImage;
    public Image discountImage;
    public Image rubyLogoBg;
    public Text rubyText;
    public RubyOffers rubyOffer;

    bool isPressed;

    private void Reset()
    {
        // Reset runs in the editor when the component is added or reset, filling button from the
        // same GameObject.
        button = GetComponent<Button>();
    }
    private void OnEnable()
    {
        button.onClick.AddListener(ButtonAction);
    }
    private void OnDisable()
    {
        button.onClick.RemoveListener(ButtonAction);
    }
    public void ButtonAction()
    {
        // isPressed is cleared at the end of this same call, so it only blocks a nested call made
        // while the purchase or close is starting.
        if (!isPressed)
        {
            isPressed = true;

            SoundManager.PlayButtonSound();

            if (rubyOffer==RubyOffers.Offer1)
            {
                IAPPActions.BuyItem(IACONSTENT.ITEM_RUBY_250);
            }
            else if (rubyOffer == RubyOffers.Offer2)
            {
                IAPPActions.BuyItem(IACONSTENT.ITEM_RUBY_550);
            }
            else if (rubyOffer == RubyOffers.Offer3)
            {
                IAPPActions.BuyItem(IACONSTENT.ITEM_RUBY_900);
            }

            else if (rubyOffer==RubyOffers.Close)
            {
                RubyPurchase.ClosePopup();
            }

            isPressed = false;
        }
    }
}
