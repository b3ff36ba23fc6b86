using UnityEngine;

public class UiLocalisation : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// The object's name is the lookup key; renaming it changes the text shown.
		this.gameObject.GetComponent<UnityEngine.UI.Text>().text = Localization.instance.languageManager.GetTextValue(this.gameObject.transform.name);
		
	}

}
