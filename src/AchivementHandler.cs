/*
 * Enables the shape achievement component that matches the current level, and provides static
 * helpers that send achievement progress to the platform.
 */
using GooglePlayGames;
using UnityEngine;

public class AchivementHandler : MonoBehaviour
{
	void Start ()
	{
		// The current level name is mapped through Levels.GetOlderName first. A result matching
		// none of the four constants enables no component.
		string level = Levels.GetOlderName (GameManager.Instance.currentLevelName);
		if (level == CONSTENT.LVL_CIRCLE)
			GetComponent<CircleAchievement> ().enabled = true;
		else if (level == CONSTENT.LVL_RECTANGLE)
			GetComponent<SquareAchievement> ().enabled = true;
		else if (level == CONSTENT.LVL_TRIANGLE)
			GetComponent<TriangleAchievement> ().enabled = true;
		else if (level == CONSTENT.LVL_HEXAGON)
			GetComponent<SixPanelAchievement> ().enabled = true;
	}


	public static void UnlockAchievement (string key, int progress)
	{
		Social.ReportProgress (key, progress, success => {
			if (success) {
			}
		});
	}

	public static void IncrementAchivement (string key, int progress)
	{
		PlayGamesPlatform.Instance.IncrementAchievement (key, progress, success => {
		});
	}
}
