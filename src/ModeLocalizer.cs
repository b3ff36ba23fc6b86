/*
 * At start, fills the five assigned labels with localized text, each looked up in
 * Localization.instance's language manager by a fixed key that matches the label's field name.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeLocalizer : MonoBehaviour {

	public Text mode;
	public Text classic;
	public Text blink;
	public Text colour;
	public Text modern;

	// Use this for initialization
	void Start () {
	
		LocalizeText ();

	}
	
	void LocalizeText () {
		mode.text = Localization.instance.languageManager.GetTextValue("mode");
		classic.text = Localization.instance.languageManager.GetTextValue("classic");
		blink.text = Localization.instance.languageManager.GetTextValue("blink");
		colour.text = Localization.instance.languageManager.GetTextValue("colour");
		modern.text = Localization.instance.languageManager.GetTextValue("modern");
	}
}
