/*
 * Swaps the main menu logo and circle colour between day and night, along with the camera colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuTheme : MonoBehaviour {

	[Header("Assets")]
	public Sprite dayLogoSprite, nightLogoSprite; 

	[Header("References")]
	public Camera mainCamera;
	public Image menu_logo, menu_circleBody, menu_circleBoder;

	[Header("Colors")]
	public Color circleBobyDayColor;
	public Color circleBodyNightColor;
	
	private void OnEnable(){
		ThemeManager.OnThemeChange += OnThemeChange;
		// Applying here as well as in Start refreshes the menu each time it is re-enabled, not
		// only on first load.
		OnThemeChange ();
	}

	private void OnDisable(){
		ThemeManager.OnThemeChange -= OnThemeChange;
	}

	void Start () {
		OnThemeChange ();
	}

	void OnThemeChange(){
		ThemeManager.SetCameraColor (mainCamera);
		switch (ThemeManager.currentTheme) {
		case Theme.Day:
			menu_circleBody.color = circleBobyDayColor;
			menu_logo.sprite = dayLogoSprite;
			break;
		case Theme.Night:
			menu_circleBody.color = circleBodyNightColor;
			menu_logo.sprite = nightLogoSprite;
			break;
		}
	}

}
