using UnityEngine;

public class GameData : MonoBehaviour
{
    public static int GetHighScoreOfLastLevel()
    {
        return GameStats.GetStat(Levels.GetLastPlayedLevel(), "BestScore");
    }

    public static void SaveHighScoreOfLevel()
    {
        int HS_LastLevel = GetHighScoreOfLastLevel();
        // Only a strictly higher score is saved; a tie leaves the stored value.
        if(GlobalData.score > HS_LastLevel)
            GameStats.SetStat(Levels.GetLastPlayedLevel(), "BestScore", GlobalData.score);
    }
}
