using UnityEngine;
using Soomla.Store;

public class FreeRuby : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Invoke("GiveFreeRuby", 1);
	
	}

	void GiveFreeRuby (){

		if(!PlayerPrefs.HasKey("RubyBought")){
			StoreInventory.GiveItem("currency_ruby", 10000);
			PlayerPrefs.SetInt("RubyBought", 1);
		}

	}
}
