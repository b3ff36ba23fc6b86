/*
 * Recolours the level-select grid for day or night. Start applies it once, and each
 * ThemeManager.OnThemeChange re-applies it while enabled, setting the camera colour first.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsTheme : MonoBehaviour {
	[Header("Assets")]
	public Image[] levelBgImages; 
	public Image[] lockBgImages; 
	public Image[] lockIconImages; 

	[Header("References")]
	public Camera mainCamera;
	public GameObject[] lvl_levels;
	public GameObject lvl_Label;
	public Sprite lvl_dayBG;
	public Sprite lvl_nightBG; 
	public Sprite lvl_dayLock;
	public Sprite lvl_nightLock;
	public Color dayLevelBgColor;
	public Color nightLevelBgColor;
	public Color dayLockBgColor;
	public Color nightLockBgColor;
	
	private void OnEnable(){
		ThemeManager.OnThemeChange += OnThemeChange;
	}

	private void OnDisable(){
		ThemeManager.OnThemeChange -= OnThemeChange;
	}

	void Start () {
		OnThemeChange ();
	}

	void OnThemeChange(){
		ThemeManager.SetCameraColor (mainCamera);
		// Level backgrounds and lock backgrounds take the inspector colours for the theme, and
		// lock icons turn black by day and white by night; the three arrays are walked separately,
		// so they may differ in length. A theme other than Day or Night only updates the camera.
		if (ThemeManager.currentTheme == Theme.Day) {
			for (int i = 0; i < levelBgImages.Length; i++) {
				levelBgImages [i].color = dayLevelBgColor;
			}
			for (int i = 0; i < lockBgImages.Length; i++) {
				lockBgImages [i].color = dayLockBgColor;
			}
			for (int i = 0; i < lockIconImages.Length; i++) {
				lockIconImages [i].color = Color.black;
			}
		} else if (ThemeManager.currentTheme == Theme.Night) {
			for (int i = 0; i < levelBgImages.Length; i++) {
				levelBgImages [i].color = nightLevelBgColor;
			}
			for (int i = 0; i < lockBgImages.Length; i++) {
				lockBgImages [i].color = nightLockBgColor;
			}
			for (int i = 0; i < lockIconImages.Length; i++) {
				lockIconImages [i].color = Color.white;
			}
		}
	}
}
