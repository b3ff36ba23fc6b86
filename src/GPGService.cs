/*
 * Signs the player in to Google Play Games and keeps the menu's achievement, leaderboard, login
 * and logout buttons in step with the result. A PlayerPrefs flag "isConnected" remembers a
 * successful sign-in, so the next launch signs in again at Start; logging out clears it. Scores
 * are reported only while both the platform session and the flag are set.
 */
using UnityEngine;
using GooglePlayGames;

public class GPGService : MonoBehaviour {

	private static System.Action<bool> ui;

	/// <summary>
	/// Activation runs in Awake so the platform is ready before Start may call Login.
	/// </summary>
	void Awake(){
		PlayGamesPlatform.Activate ();
	}

	void Start () {
		if(PlayerPrefs.GetInt("isConnected") == 1) {
			Login();
		}
	}

	public static void ProcessAuthentication (bool success)
	{
		if (success) {
			GlobalData.isGPGConnected = true;
			GlobalData.isAlreadySendRequest = true;
			PlayerPrefs.SetInt("isConnected", 1);
			ButtonMenu.Instance.achivement.SetActive(true);
			ButtonMenu.Instance.leaderboard.SetActive(true);
			ButtonMenu.Instance.gpglogout.SetActive(true);
			ButtonMenu.Instance.gpglogin.SetActive(false);
		} else {
			ButtonMenu.Instance.achivement.SetActive(false);
			ButtonMenu.Instance.leaderboard.SetActive(false);
			ButtonMenu.Instance.gpglogout.SetActive(false);
			ButtonMenu.Instance.gpglogin.SetActive(true);
			GlobalData.isGPGConnected = false;
			GlobalData.isAlreadySendRequest = true;
			PlayerPrefs.SetInt("isConnected", 0);
		}
	}

	public static void Login() {
		Social.localUser.Authenticate (ProcessAuthentication);
	}

	public static void LogOut(){
		PlayerPrefs.SetInt("isConnected", 0);
		PlayGamesPlatform.Instance.SignOut ();
		ButtonMenu.Instance.achivement.SetActive(false);
		ButtonMenu.Instance.leaderboard.SetActive(false);
		ButtonMenu.Instance.gpglogout.SetActive(false);
		ButtonMenu.Instance.gpglogin.SetActive(true);
	}

	public static void SetScore() {
		if (Social.localUser.authenticated && PlayerPrefs.GetInt("isConnected") == 1){
			Social.ReportScore(GameData.GetHighScoreOfLastLevel(), LeaderboardData.GetIdOfLastLevel() , (bool _success) => {});
		}
	}

}
