using UnityEngine;

/// <summary>
/// Per-level statistics kept in PlayerPrefs under keys built by Keys.GetKey from level name and
/// stat type.
/// </summary>
public class GameStats
{
    //Updating All Stats for the currrent levelname after a game over or game win
    public static void UpdateStats(string levelName, int score, int secondsPlayed)
    {
        if (Levels.ValidateLevelName(levelName))
        {
            UpdateBestScore(levelName, score);
            UpdateGamePlayed(levelName);
            UpdateTotalScore(levelName, score);
            UpdateAverageScore(levelName);
            UpdateTimeSpent(levelName, secondsPlayed);
        }
    }

    //Retrieve the best socre from storage and update them if the new score is better
    private static void UpdateBestScore(string levelName, int score)
    {
        string key = Keys.GetKey(levelName, Keys.BEST_SCORE);
        if (score > GetInt(key))
        {
            SetInt(key, score);
        }
    }

    //Retrieve the level played from storage and update them when a level is finished
    private static void UpdateGamePlayed(string levelName)
    {
        string key = Keys.GetKey(levelName, Keys.GAME_PLAYED);
        int played = GetInt(key);
        played++;
        SetInt(key, played);
    }

    //Retreive the total score from storage and update when a new score have just came in
    private static void UpdateTotalScore(string levelName, int score)
    {
        string key = Keys.GetKey(levelName, Keys.TOTAL_SCORE);
        int total_score = GetInt(key);
        total_score = total_score + score;
        SetInt(key, total_score);
    }

    //Retrieve the update the average score for the score levelname
    private static void UpdateAverageScore(string levelName)
    {
        string totalScoreKey = Keys.GetKey(levelName, Keys.TOTAL_SCORE);
        string gamePlayedKey = Keys.GetKey(levelName, Keys.GAME_PLAYED);
        int total_score = GetInt(totalScoreKey);
        int played = GetInt(gamePlayedKey);
        // Integer division truncates: total 250 over 3 games stores 83. GamePlayed was just
        // incremented, so it is at least 1 here.
        int average = total_score / played;

        SetInt(Keys.GetKey(levelName, Keys.AVERAGE_SCORE), average);
    }

    //Retrieve the total time spent for the level
    private static void UpdateTimeSpent(string levelName, int secondsPlayed)
    {
        string key = Keys.GetKey(levelName, Keys.TIME_SPENT);
        int time_spent = GetInt(key);
        time_spent = time_spent + secondsPlayed;
        SetInt(key, time_spent);
    }

    public static int GetStat(string key)
    {
        return GetInt(key);
    }

    /// <summary>
    /// Returns -99999 when no key can be built for the level and stat type.
    /// </summary>
    public static int GetStat(string levelName, string keyType)
    {
        string key = Keys.GetKey(levelName, keyType);
        if (key != null)
        {
            return GetInt(key);
        }
        else
        {
            return -99999;
        }
    }

    public static void SetStat(string key, int value)
    {
        SetInt(key, value);
    }

    /// <summary>
    /// Silently does nothing when no key can be built.
    /// </summary>
    public static void SetStat(string levelName, string keyType, int value)
    {
        string key = Keys.GetKey(levelName, keyType);
        if (key != null)
        {
            SetInt(key, value);
        }
    }

    //Handling get data from storage
    private static int GetInt(string key)
    {
        // PlayerPrefs returns 0 for a missing key, so unplayed levels read as zero.
        return PlayerPrefs.GetInt(key);
    }

    //Handling update data from storage
    private static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }
}
