/*
 * Styles the language selection buttons for day or night and marks the active language's button.
 * Awake stores the component in a static field so the static SetSelectedButtonUI and
 * SetDeselectedButtonUI can reach its sprites; those two must not run before Awake. OnThemeChange
 * runs at Start and on every theme switch while enabled, and it also sets the camera colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageTheme : MonoBehaviour {

	/// <summary>
	/// Filled by Awake; if several of these components exist, the last one to wake is the one used.
	/// </summary>
	static LanguageTheme instance;

	static Color selectedButtonBgColor = Colors.RGB (24, 187, 158);
	static Color dayButtonBgColor = Colors.RGB (230,230,230);
	static Color nightButtonBgColor = Colors.RGB (78, 76, 97);

	[Header("Assets")]
	public Sprite selectedSprite;
	public Sprite deSelectedDay;
	public Sprite deSelectedNight;

	[Header("References")]
	public Camera mainCamera;

	void Awake () {
		instance = this;
	}

	private void OnEnable(){
		ThemeManager.OnThemeChange += OnThemeChange;
	}

	private void OnDisable(){
		ThemeManager.OnThemeChange -= OnThemeChange;
	}


	void Start () {
		OnThemeChange ();
	}

	/// <summary>
	/// Paints every button as deselected, then restyles the current language's button as selected.
	/// </summary>
	void OnThemeChange(){
		ThemeManager.SetCameraColor (mainCamera);
		// The button list and its count come from Language.Instance, which must already be set up
		// when this runs.
		int length = Language.Instance.languagesLength;
		switch (ThemeManager.currentTheme) {
		case Theme.Day:
			for (int i = 0; i < length; i++) {
				LanguageButton languageButton = Language.Instance.languages [i];
				languageButton.languageBgImage.sprite = deSelectedDay;
				languageButton.languageText.color = Colors.RGB (0, 0, 0);
				languageButton.languageFlagBgImage.color = dayButtonBgColor;
			}
			break;
		case Theme.Night:
			for (int i = 0; i < length; i++) {
				LanguageButton languageButton = Language.Instance.languages [i];
				languageButton.languageBgImage.sprite = deSelectedNight;
				languageButton.languageText.color = Colors.RGB (255, 255, 255);
				languageButton.languageFlagBgImage.color = nightButtonBgColor;
			}
			break;
		}
		// Every button whose languageName equals Localize.currentLanguage is marked selected; its
		// text keeps the theme colour, since only the sprite and flag background change.
		for (int i = 0; i < length; i++) {
			if (Localize.currentLanguage == Language.Instance.languages [i].languageName)
				SetSelectedButtonUI (Language.Instance.languages [i]);
		}
	}

	public static void SetSelectedButtonUI(LanguageButton languageButton){
		languageButton.languageBgImage.sprite = instance.selectedSprite;
		languageButton.languageFlagBgImage.color = selectedButtonBgColor;
	}

	public static void SetDeselectedButtonUI(LanguageButton languageButton){
		Sprite sprite = null;
		// Gray and a null sprite remain only if the theme is neither Day nor Night.
		Color bgColor = Color.gray;
		switch (ThemeManager.currentTheme) {
		case Theme.Day:
			sprite = instance.deSelectedDay;
			bgColor = dayButtonBgColor;
			break;
		case Theme.Night:
			sprite = instance.deSelectedNight;
			bgColor = nightButtonBgColor;
			break;
		}
		languageButton.languageBgImage.sprite = sprite;
		languageButton.languageFlagBgImage.color = bgColor;
	}
}
