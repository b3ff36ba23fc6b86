/*
 * Hides the remove-ads control once the no-ad item is owned, and starts buying that item when the
 * button is pressed. Ownership is checked at Start, when the store finishes initializing and after
 * a purchase of that item. When the item is owned, IAPPActions.RemoveAds receives this object.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;

public class RemoveAd : MonoBehaviour
{
    public Button button;
    private bool isPressed = false;

    void OnEnable()
    {
        // Each handler added here is removed in OnDisable, so re-enabling the object does not
        // stack duplicate listeners.
        StoreEvents.OnSoomlaStoreInitialized += CheckToSetButton;
        StoreEvents.OnItemPurchased += OnItemPurchased;
        button.onClick.AddListener(ButtonAction);
    }

    void OnDisable()
    {
        StoreEvents.OnSoomlaStoreInitialized -= CheckToSetButton;
        StoreEvents.OnItemPurchased -= OnItemPurchased;
        button.onClick.RemoveListener(ButtonAction);
    }

    void Start()
    {
        CheckToSetButton();
    }

    private void OnItemPurchased(PurchasableVirtualItem pv, string item_id)
    {
        if (pv.ID == IACONSTENT.ITEM_ID_NO_AD)
        {
            CheckToSetButton();
        }
    }

    private void CheckToSetButton()
    {
        if (IABilling.CheckPurchaseStatus(IACONSTENT.ITEM_ID_NO_AD))
        {
            IAPPActions.RemoveAds(gameObject);
        }
    }

    public void ButtonAction()
    {
        if (isPressed == false)
        {
            isPressed = true;
            SoundManager.PlayButtonSound();
            IAPPActions.BuyItem(IACONSTENT.ITEM_ID_NO_AD);
            isPressed = false;
        }
    }
}
