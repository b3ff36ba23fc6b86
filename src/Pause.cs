/*
 * Handles taps on the pause overlay: a sound toggle that flips the "Sound" preference, a Play
 * button that resumes and a Home button that leaves for the Menu scene. Escape also resumes. Taps
 * are found by raycasting from the pointer's world position.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause : MonoBehaviour
{
	public GameObject sound;
	public Sprite soundOn;
	public Sprite soundOff;
	public Text paused;

	private GameObject tappedObject;

	// Use this for initialization
	void Start () {
		paused.text = Localization.instance.languageManager.GetTextValue(LANGUAGE_KEY.PAUSE);

		// A stored 1 means muted and shows the off sprite; 0, which is also the default, shows the
		// on sprite.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			sound.GetComponent<SpriteRenderer>().sprite = soundOff;
		}else {
			sound.GetComponent<SpriteRenderer>().sprite = soundOn;
		}
	}

	void Update ()
	{
		RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);

		if (Input.GetMouseButtonDown (0)) {
			if (hit.collider != null) {
				if (hit.collider.gameObject.name == "SoundButton") {
					if (PlayerPrefs.GetInt ("Sound") == 0) {
						PlayerPrefs.SetInt ("Sound", 1);
						sound.GetComponent<SpriteRenderer>().sprite = soundOff;
					}else {
						PlayerPrefs.SetInt ("Sound", 0);
						sound.GetComponent<SpriteRenderer>().sprite = soundOn;
					}
				}
				SoundHandler.Play(gameObject, "Sound");
				// The button is chosen on press and acted on at release, so letting go somewhere
				// else still triggers it.
				tappedObject = hit.collider.gameObject;
			}

		}

		if (Input.GetMouseButtonUp (0)) {
			if (tappedObject == null) {
				return;
			}
			if (tappedObject.name == "Play") {
				Manage.instance.DoResume ();

			}else if (tappedObject.name == "Home") {
				Time.timeScale = 1;
				Manage.instance.isGameOver = true;
				GlobalData.score = 0;
				GlobalData.hit = 0;
				Application.LoadLevelAsync ("Menu");
			} 
			
		}

		if (Input.GetKeyUp (KeyCode.Escape)) {
			Manage.instance.DoResume ();
		}

	}
}
