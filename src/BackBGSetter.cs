/*
 * Sets this object's UI Image to the day or night sprite once, at start, following
 * GlobalData.isNight.
 */
using UnityEngine;

public class BackBGSetter : MonoBehaviour {

	public Sprite backBG_Day;
	public Sprite backBG_Night;
	
	// Use this for initialization
	void Start () {
		if (GlobalData.isNight == true) {
			transform.GetComponent<UnityEngine.UI.Image>().sprite = backBG_Night;
				}else
				transform.GetComponent<UnityEngine.UI.Image>().sprite = backBG_Day;
	}
	
}
