/*
 * Reads the best score of the last played level and saves GlobalData.score over it only when the
 * new score is strictly higher, so ties leave it unchanged.
 */
using UnityEngine;

public class GameData : MonoBehaviour
{
    public static int GetHighScoreOfLastLevel()
    {
        return GameStats.GetStat(Levels.GetLastPlayedLevel(), Keys.BEST_SCORE);
    }

    public static void SaveHighScoreOfLevel()
    {
        if(GlobalData.score > GetHighScoreOfLastLevel())
            GameStats.SetStat(Levels.GetLastPlayedLevel(), Keys.BEST_SCORE, GlobalData.score);
    }
}
