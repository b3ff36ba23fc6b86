/*
 * Connects the Soomla store to the game. The first instance to start subscribes to the store
 * events and initializes the store, then forwards purchases and cancellations to the static
 * OnPurchaseSuccess and OnPurchaseFailed delegates. The static helpers read and change item
 * balances in the store inventory, with rubies kept as a currency item.
 */
using Soomla.Store;
using UnityEngine;

public class IABilling : MonoBehaviour {

	public delegate void PurchaseSuccess();
	public delegate void PurchaseFailure();

	public static bool isInitialized ;
	public static PurchaseSuccess OnPurchaseSuccess;
	public static PurchaseFailure OnPurchaseFailed;
	
	/// <summary>
	/// The static flag stops later instances from subscribing twice and initializing the store
	/// again, so only the first instance's handlers are ever attached.
	/// </summary>
	void Start () {
		if (!isInitialized) {
			StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitialized;
			StoreEvents.OnItemPurchased += OnItemPurchased;
			StoreEvents.OnMarketPurchaseCancelled += OnMarketPurchaseCancelled;
			//Initialize Store
			SoomlaStore.Initialize (new IAStoreAssets ());
			isInitialized = true;
		}
	}

	public void OnSoomlaStoreInitialized(){
		AdService.Instance.Init ();
	}

	public void OnItemPurchased(PurchasableVirtualItem pv, string item_id){

		if (OnPurchaseSuccess != null) {
			OnPurchaseSuccess ();
		}
	}

	public void OnMarketPurchaseCancelled(PurchasableVirtualItem pv){

		if (OnPurchaseFailed != null) {
			OnPurchaseFailed ();
		}
	}

	/// <summary>
	/// Any balance of one or more counts as owned; a NullReferenceException from the inventory is
	/// printed and reported as not owned.
	/// </summary>
	public static bool CheckPurchaseStatus(string item_id){

		try{
			if(StoreInventory.GetItemBalance(item_id)>= 1){
				return true;
			}else{
				return false;
			}

		}catch(System.NullReferenceException e){
			print(e);
			return false;
		}
	}

	public static void GiveRuby(int amount){
		StoreInventory.GiveItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, amount);
	}

	public static void TakeItem(string item_id, int amount){
		StoreInventory.TakeItem (item_id, amount);
	}

	public static int GetTotalRuby(){
		return StoreInventory.GetItemBalance(IACONSTENT.RUBY_CURRENCY_ITEM_ID);
	}

	public static void GiveItem(string id){
		StoreInventory.GiveItem (id, 1);
	}


	public static void RestorePurchase(){
		SoomlaStore.RestoreTransactions ();
	}

}
