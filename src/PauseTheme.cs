/*
 * Restyles the pause overlay's text, cover and circle for the current day or night theme, once at
 * Start and on every ThemeManager.OnThemeChange while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseTheme : MonoBehaviour {

	[Header("Assets")]
	public Sprite pause_dayCircleBorderSprite;
	public Sprite pause_nightCircleBorderSprite;

	[Header("References")]
	public Text pause_pauseText;
	public Image pause_circleBody;
	public Image pause_circleBorder;
	public Image pause_cover;

	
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
		switch (ThemeManager.currentTheme) {
		case Theme.Day:
			pause_pauseText.color = Colors.RGB(0,0,0);
			pause_cover.GetComponent<Image>().color = Colors.RGB(255,255,255);
			pause_circleBorder.GetComponent<Image>().sprite = pause_dayCircleBorderSprite;
			pause_circleBody.GetComponent<Image>().color = Colors.RGB(252,248,247);
			break;
		case Theme.Night:
			pause_pauseText.color = Colors.RGB(255,255,255);
			// Night gives the cover a lighter shade than the circle body, 46,45,59 against
			// 33,32,41, while day pairs a white cover with an off-white body.
			pause_cover.GetComponent<Image>().color = Colors.RGB(46,45,59);
			pause_circleBorder.GetComponent<Image>().sprite = pause_nightCircleBorderSprite;
			pause_circleBody.GetComponent<Image>().color = Colors.RGB(33,32,41);
			break;
		}
	}
}
