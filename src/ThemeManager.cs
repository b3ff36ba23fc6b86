using System;
using UnityEngine;

/// <summary>
/// Day or night theme for every screen. The choice is kept in PlayerPrefs (CONSTENT.NIGHT_MODE,
/// 1 = night; an unset key is day) and read back the first time the class is used.
/// </summary>
public static class ThemeManager {

	public static Theme currentTheme = SavedTheme();

	/// <summary>
	/// Raised after the theme flips, so every open themed screen recolours.
	/// </summary>
	public static event Action OnThemeChange;

	private static Color dayCameraColor = Colors.RGB(255, 255, 255);
	private static Color nightCameraColor = Colors.RGB(46, 45, 59);

	static Theme SavedTheme() {
		return PlayerPrefs.GetInt(CONSTENT.NIGHT_MODE) == 1 ? Theme.Night : Theme.Day;
	}

	public static void ToggelDayNightMode() {
		currentTheme = currentTheme == Theme.Night ? Theme.Day : Theme.Night;
		PlayerPrefs.SetInt(CONSTENT.NIGHT_MODE, currentTheme == Theme.Night ? 1 : 0);

		if (OnThemeChange != null) {
			OnThemeChange();
		}
	}

	public static void SetCameraColor(Camera camera) {
		camera.backgroundColor = currentTheme == Theme.Night ? nightCameraColor : dayCameraColor;
	}
}
