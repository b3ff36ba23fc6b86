using UnityEngine;

public class Debugging : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Logs one localized string at start, so it depends on Localization.instance already
		// existing when this Start runs.
		Debug.Log(Localization.instance.languageManager.GetTextValue(LANGUAGE_KEY.ARE_YOU_READY_BONUS_ROUND));
	}
}
