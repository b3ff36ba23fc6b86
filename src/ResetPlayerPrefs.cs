using UnityEngine;

public class ResetPlayerPrefs : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Wipes every saved key on Start, including RubyBought and cached ad update times.
		PlayerPrefs.DeleteAll();
	}

}
