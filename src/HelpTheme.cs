/*
 * Restyles the help instruction panels for the current day or night theme. Start applies the theme
 * once, and while enabled each ThemeManager.OnThemeChange re-applies it, also resetting the camera
 * colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpTheme : MonoBehaviour {

	[Header("Assets")]
	public Sprite in_DayBG;
	public Sprite in_NightBG;

	[Header("References")]
	public Camera mainCamera;
	public GameObject[] in_Instructions;
	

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
	/// Each entry of in_Instructions must have direct children named Bg with an Image and Tap,
	/// LeftRight and ToRotate with Text components, since they are looked up by name on every call.
	/// </summary>
	void OnThemeChange(){
		ThemeManager.SetCameraColor (mainCamera);
		switch (ThemeManager.currentTheme) {
		case Theme.Day:
			for (int i = 0; i < in_Instructions.Length; i++) {
				GameObject in_Instruction = in_Instructions [i];
				in_Instruction.transform.Find ("Bg").gameObject.GetComponent<Image> ().sprite = in_DayBG;
				// Only the background sprite and the three text colours change; the day loop sets
				// text black and the night loop white.
				in_Instruction.transform.Find ("Tap").gameObject.GetComponent<Text> ().color = Colors.RGB (0, 0, 0);
				in_Instruction.transform.Find ("LeftRight").gameObject.GetComponent<Text> ().color = Colors.RGB (0, 0, 0);
				in_Instruction.transform.Find ("ToRotate").gameObject.GetComponent<Text> ().color = Colors.RGB (0, 0, 0);
			}
			break;
		case Theme.Night:
			for (int i = 0; i < in_Instructions.Length; i++) {
				GameObject in_Instruction = in_Instructions [i];
				in_Instruction.transform.Find ("Bg").gameObject.GetComponent<Image> ().sprite = in_NightBG;
				in_Instruction.transform.Find ("Tap").gameObject.GetComponent<Text> ().color = Colors.RGB (255, 255, 255);
				in_Instruction.transform.Find ("LeftRight").gameObject.GetComponent<Text> ().color = Colors.RGB (255, 255, 255);
				in_Instruction.transform.Find ("ToRotate").gameObject.GetComponent<Text> ().color = Colors.RGB (255, 255, 255);
			}
			break;
		}
	}
}
