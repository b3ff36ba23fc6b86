/*
 * Every second, starting after half a second, disables buttonMenu while FeaturedAdUi.isOpen is
 * true and re-enables it once that flag clears.
 */
using UnityEngine;

public class CheckToDisableButtons : MonoBehaviour {

	public ButtonMenu buttonMenu;

	// Use this for initialization
	void Start () {
		InvokeRepeating("DisableButtons", 0.5f, 1f);
	
	}
	
	void DisableButtons () {
	if ((FeaturedAdUi.isOpen == true) && (buttonMenu.isActiveAndEnabled == true)) {
				buttonMenu.enabled = false;
		} else if ((FeaturedAdUi.isOpen == false) && (buttonMenu.isActiveAndEnabled == false)) 
	{
		buttonMenu.enabled = true;
		}
	
    }
}
