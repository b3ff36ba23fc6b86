/*
 * On Awake, builds one list item per usable house ad from itemPrefab under parent: the downloaded
 * set if HouseAd has finished loading, otherwise the set bundled in Resources.
 */
using UnityEngine;

using System.Text;

public class MoreGamesUi : MonoBehaviour {
	const string preloadedHouseAdPath = "/HouseAd/HouseAd/PreloadedHouseAd/";
	[SerializeField]
	Transform parent;
	[SerializeField]
	GameObject itemPrefab;
	
	StringBuilder tempPath = new StringBuilder();

	void Awake()
	{
		InitItems();
	}

	void InitItems()
	{
		// Reading totalPerfectPreloadedHouseAd here already makes HouseAd build its preloaded
		// arrays from Resources on first use.
		Debug.Log("HouseAd.isReady " + HouseAd.isReady + " | " + HouseAd.totalPerfectPreloadedHouseAd);
		if (HouseAd.isReady) {
			for (int i = 0; i < HouseAd.totalPerfectHouseAd; i++) {
				GameObject itemInstance = GameObject.Instantiate(itemPrefab);
				itemInstance.transform.SetParent(parent);
				// SetParent keeps world scale by default, so local scale is reset to one to keep
				// the prefab's own size.
				itemInstance.transform.localScale = Vector3.one;
				
				MoreGameUiItem item = itemInstance.GetComponent<MoreGameUiItem>();
				item.SetInfo(HouseAd.allPerfectHouseAd[i].texture, HouseAd.allPerfectHouseAd[i].getUrlBasedOnPlatform);
			}
		} else {
			for (int i = 0; i < HouseAd.totalPerfectPreloadedHouseAd; i++) {
				GameObject itemInstance = GameObject.Instantiate(itemPrefab);
				itemInstance.transform.SetParent(parent);
				itemInstance.transform.localScale = Vector3.one;
				
				MoreGameUiItem item = itemInstance.GetComponent<MoreGameUiItem>();
				item.SetInfo(HouseAd.allPerfectPreloadedHouseaAd[i].texture, HouseAd.allPerfectPreloadedHouseaAd[i].getUrlBasedOnPlatform);
			}
		}
	}
}
