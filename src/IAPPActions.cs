/*
 * Static wrappers over Soomla's StoreInventory for buying, taking and granting items, plus a check
 * that hides or shows the no-ad button from the no-ad purchase state.
 */
using Soomla.Store;
using UnityEngine;

public class IAPPActions :  MonoBehaviour
{

	public static void BuyItem(string item_id)
	{
        try
        {
            // Store exceptions are caught and logged, so a failed purchase returns quietly to the
            // caller.
            StoreInventory.BuyItem(item_id);
        }
        catch (System.Exception ex)
        {
            Debug.Log("SOOMLA/UNITY" + ex.Message);
        }
	}

	public static void TakeItem(string item_id)
	{
        try
        {
            StoreInventory.TakeItem(item_id, 1);
        }
        catch (System.Exception ex)
        {
            print (ex.Message);
        }		
	}

	public static void GiveItem(string item_id,int amount)
	{		
        // Not wrapped in try, so store errors reach the caller.
        StoreInventory.GiveItem(item_id,amount);
    }

	//This function is called To Remove Ad
	//Call when app initiat & also when scene loded
	public static void RemoveAds(GameObject noAdButton)
	{
		if(IABilling.CheckPurchaseStatus(IACONSTENT.ITEM_ID_NO_AD))
	 	{
			// Sets the shared ad flag; the banner is hidden only in this purchased branch.
			GlobalData.isThereWillBeAd = false;
            AdService.HideBanner();
            noAdButton.SetActive (false);	 		
	 	}
	 	else
	 	{
			GlobalData.isThereWillBeAd = true;
            noAdButton.SetActive (true);
	 	}
	}
}
