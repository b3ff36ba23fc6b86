/*
 * Colours this Text white in night mode and black otherwise, and does so only once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class RubyScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {

		if(GlobalData.isNight) {
			GetComponent<Text>().color = Colors.RGB(255f, 255f, 255f);
		}else {
			GetComponent<Text>().color = Colors.RGB(0f, 0f, 0f);
		}
	}
	
}
