using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a featured house ad (HouseAd.GetRandomFeaturedAd) once the house ads have loaded: its
/// picture opens the game's store page, the cross closes it. isOpen holds the menu buttons off
/// (CheckToDisableButtons) while it shows.
/// </summary>
public class FeaturedAdUi : MonoBehaviour {

	public static bool isOpen;

	public GameObject adPanel;
	public RawImage adImage;

	private string url;

	void OnEnable () {
		HouseAd.OnHouseAdLoadComplete += Show;
	}

	void OnDisable () {
		HouseAd.OnHouseAdLoadComplete -= Show;
		// Leaving the screen must not keep the menu buttons held off.
		isOpen = false;
	}

	void Show () {
		HouseAdInfo info;
		if (isOpen || AdExpert.IsRemovedAd () || !HouseAd.GetRandomFeaturedAd (out info)) {
			return;
		}

		adImage.texture = info.featuredAdInfo.texture;
		url = info.getUrlBasedOnPlatform;
		adPanel.SetActive (true);
		isOpen = true;
	}

	// The ad picture's handler.
	public void OpenAd () {
		Application.OpenURL (url);
		Close ();
	}

	// The cross's handler.
	public void Close () {
		adPanel.SetActive (false);
		isOpen = false;
	}
}
