/*
 * Restyles the ruby purchase popup for the current day or night theme and fills in its localized
 * title. Each time the popup is enabled, it subscribes to ThemeManager.OnThemeChange and applies
 * both the theme and the title at once. This keeps the popup correct whenever it is shown, and
 * later theme switches arrive through the same handler until it is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyRubyTheme : MonoBehaviour {
	
	[Header("Assets")]
	public Sprite  rubyInfoBgDaySprite;
	public Sprite  rubyInfoBgNightSprite;
	public Sprite rubyOfferDayBGSprite;
	public Sprite rubyOfferNightBGSprite;
	public Sprite dayDiscountSprite;
	public Sprite nightDiscountSprite;

	[Header("References")]
	public Image popupBgImage;
	public Image closeImage;
	public Text titleText;
	public BuyRuby[] rubyOffers;

	private void OnEnable(){
		ThemeManager.OnThemeChange += OnThemeChange;
		OnThemeChange ();
		SetText ();
	}

	private void OnDisable(){
		ThemeManager.OnThemeChange -= OnThemeChange;
	}

	/// <summary>
	/// Every offer in rubyOffers gets the theme's button and discount sprites plus matching text
	/// and logo-background colours; a theme other than Day or Night changes nothing.
	/// </summary>
	public void OnThemeChange(){
		int length = rubyOffers.Length;
		switch (ThemeManager.currentTheme) {
		case Theme.Day:
			popupBgImage.color = Notification.dayPopupBgColor ;
			titleText.color = Colors.RGB(0,0,0);
			closeImage.color = Color.black;
			for (int i = 0; i < length; i++) {
				BuyRuby rubyOffer = rubyOffers [i];
				rubyOffer.buttonBgImage.sprite = rubyOfferDayBGSprite;
				rubyOffer.discountImage.sprite = dayDiscountSprite;
				rubyOffer.rubyText.color = Colors.RGB (0, 0, 0);
				rubyOffer.rubyLogoBg.color = Colors.RGB (255, 255, 255);
			}
			break;
		case Theme.Night:
			popupBgImage.color = Notification.nightPopupBgColor ;
			titleText.color = Colors.RGB(255,255,255);
			closeImage.color = Color.white;
			for (int i = 0; i < length; i++) {
				BuyRuby rubyOffer = rubyOffers [i];
				rubyOffer.buttonBgImage.sprite = rubyOfferNightBGSprite;
				rubyOffer.discountImage.sprite = nightDiscountSprite;
				rubyOffer.rubyText.color = Colors.RGB (255, 255, 255);
				rubyOffer.rubyLogoBg.color = Colors.RGB (56, 54, 73);
			}
			break;
		}
	}


	void SetText(){
		// Joins two localized entries with a single space, looked up again on every enable.
		titleText.text = Localize.GetTextValue ("buy")+" "+Localize.GetTextValue ("ruby_up");
	}

}
