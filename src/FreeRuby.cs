/*
 * One second after start, grants 10000 rubies once; the RubyBought PlayerPrefs key marks them as
 * already given.
 */
using UnityEngine;
using Soomla.Store;

public class FreeRuby : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Invoke("GiveFreeRuby", 1);
	
	}

	void GiveFreeRuby (){

		if(!PlayerPrefs.HasKey("RubyBought")){
			StoreInventory.GiveItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, 10000);
			PlayerPrefs.SetInt("RubyBought", 1);
		}

	}
}
