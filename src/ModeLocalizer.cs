using UnityEngine;

public class ModeLocalizer : MonoBehaviour {

	public UnityEngine.UI.Text mode;
	public UnityEngine.UI.Text classic;
	public UnityEngine.UI.Text blink;
	public UnityEngine.UI.Text colour;
	public UnityEngine.UI.Text modern;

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
