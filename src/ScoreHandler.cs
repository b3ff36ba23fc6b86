/*
 * Shows the current score and the best score on every frame. Through SetHighScore it saves a new
 * best, switches the share message to a challenge and reports the score.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreHandler : MonoBehaviour
{

	public Text score;
	public Text highScore;
	public GameObject highScoreParty;

	// Use this for initialization
	void Start ()
	{
		GlobalData.shareScoreMessage = CONSTENT.SHARE_MESSAGE_HIGHSCORE_SIMPLE (GlobalData.score);
	}

	// Update is called once per frame
	void Update ()
	{
		score.text = GlobalData.score.ToString();
		if (highScore != null) {
			highScore.text = Localization.instance.languageManager.GetTextValue(LANGUAGE_KEY.BEST) + " " + GameData.GetHighScoreOfLastLevel ().ToString ();
		}
	}

	public void SetHighScore ()
	{
		if (GameData.GetHighScoreOfLastLevel () < GlobalData.score) {
			highScoreParty.SetActive (true);
			// Saving comes before GPGService.SetScore, which reports GetHighScoreOfLastLevel, so
			// the new best is the score that gets sent.
			GameData.SaveHighScoreOfLevel ();
			GlobalData.shareScoreMessage = CONSTENT.SHARE_MESSAGE_HIGHSCORE_CHALLLENGE (GlobalData.score);

			GPGService.SetScore();
		}

	}
}
