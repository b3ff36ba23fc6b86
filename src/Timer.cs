using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bonus round's countdown, one step per second of game time (a pause stops it); at 0 the
/// round ends into BonusRoundOver. BonusRoundOver sets the count back for the next round.
/// </summary>
public class Timer : MonoBehaviour {

	public static int counter = 13;

	public Text counterText;

	void Start () {
		StartCoroutine (CountDown ());
	}

	IEnumerator CountDown () {
		ShowCounter ();
		while (counter > 0) {
			yield return Wait.S_1;
			counter--;
			ShowCounter ();
		}
		Navigation.LoadScene (Scenes.BonusRoundOver);
	}

	void ShowCounter () {
		if (counterText != null) {
			counterText.text = counter.ToString ();
		}
	}
}
