/*
 * Styles the game-over screen for day or night and shows the final score. Start applies the theme,
 * sets the camera colour through ThemeManager and writes GlobalData.score into scoreText. While
 * enabled, OnThemeChange re-runs on every theme switch, but the camera colour and score are set
 * only in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverTheme : MonoBehaviour {

	[Header("Assets")]
	public Sprite dayCircleBorderSprite;
	public Sprite nightCircleBorderSprite;
	public Sprite dayTriangleBorderSprite;
	public Sprite nightTriangleBorderSprite;
	public Sprite dayRectangleBorderSprite;
	public Sprite nightRectangleBorderSprite;
	public Sprite dayHexagonleBorderSprite;
	public Sprite nightHexagonleBorderSprite;

	[Header("References")]
	public Camera mainCamera;
	public Image circleBody;
	public Image circleBorder;
	public Image triangleBody;
	public Image triangleBorder;
	public Image rectangleBody;
	public Image rectangleBorder;
	public Image hexagonBody;
	public Image hexagonBorder;

	public Text labelText;
	public Text scoreText;
	public Text gameText;
	public Text overText;
	
	private void OnEnable(){
		ThemeManager.OnThemeChange += OnThemeChange;
	}

	private void OnDisable(){
		ThemeManager.OnThemeChange -= OnThemeChange;
	}

	/// <summary>
	/// OnEnable subscribes before Start runs, so a theme switch arriving in between is also
	/// handled.
	/// </summary>
	void Start () {
		OnThemeChange ();
		ThemeManager.SetCameraColor (mainCamera);
		scoreText.text = GlobalData.score.ToString ();
	}

	/// <summary>
	/// All four shape bodies share one fill colour per theme and each border takes its theme
	/// sprite, so the circle, triangle, rectangle and hexagon stay matched; the four texts turn
	/// black by day and white by night.
	/// </summary>
	void OnThemeChange(){
		switch (ThemeManager.currentTheme) {
		case Theme.Day:
			labelText.color = Colors.RGB(0,0,0);
			scoreText.color = Colors.RGB(0,0,0);
			gameText.color = Colors.RGB(0,0,0);
			overText.color = Colors.RGB(0,0,0);

			circleBody.color = Colors.RGB(252,248,247);
			circleBorder.sprite = dayCircleBorderSprite;

			triangleBorder.sprite = dayTriangleBorderSprite;
			hexagonBorder.sprite = dayHexagonleBorderSprite;
			rectangleBorder.sprite = dayRectangleBorderSprite;

			hexagonBody.color = Colors.RGB(252,248,247);
			rectangleBody.color = Colors.RGB(252,248,247);
			triangleBody.color = Colors.RGB(252,248,247);
			break;
		case Theme.Night:
			labelText.color = Colors.RGB(255,255,255);
			scoreText.color = Colors.RGB(255,255,255);
			gameText.color = Colors.RGB(255,255,255);
			overText.color = Colors.RGB(255,255,255);

			circleBody.color = Colors.RGB(33,32,41);
			circleBorder.sprite = nightCircleBorderSprite;

			hexagonBody.color = Colors.RGB(33,32,41);
			rectangleBody.color = Colors.RGB(33,32,41);
			triangleBody.color = Colors.RGB(33,32,41);

			triangleBorder.sprite = nightTriangleBorderSprite;
			hexagonBorder.sprite = nightHexagonleBorderSprite;
			rectangleBorder.sprite = nightRectangleBorderSprite;
			break;
		}
	}
}
