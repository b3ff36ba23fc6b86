/*
 * Keeps a vibration button image matching VibrationManager's flag. It listens for
 * OnVibrationToggled only while enabled, refreshes once at Start, and swaps the sprite and colour
 * on each toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class VibrationToggle : MonoBehaviour
{

	public Image vibrationImage;


	void OnEnable()
	{
		VibrationManager.OnVibrationToggled += OnVibrationToggle;
	}

	void OnDisable()
	{
		VibrationManager.OnVibrationToggled -= OnVibrationToggle;
	}

	// Use this for initialization
	void Start ()
	{
		OnVibrationToggle ();
	}

	void OnVibrationToggle()
	{


		// With no image assigned, the handler does nothing.
		if (vibrationImage == null) 
		{
			return;
		}

		if (VibrationManager.isVibrationOn) {
			vibrationImage.sprite = VibrationManager.Instance.vibrationOnSprite;
            vibrationImage.color = VibrationManager.Instance.vibrationActiveColor;
		} else {
			vibrationImage.sprite = VibrationManager.Instance.vibrationOffSprite;
            vibrationImage.color = VibrationManager.Instance.vibrationDeactiveColor;
		}


	}


}
