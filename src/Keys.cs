/*
 * Builds stat keys by joining a level name and one of five stat suffixes. GetKey(level,
 * BEST_SCORE) gives the level name followed by "BestScore".
 */
using UnityEngine;

public class Keys : MonoBehaviour
{
    public const string BEST_SCORE = "BestScore";
    public const string GAME_PLAYED = "GamePlayed";
    public const string TOTAL_SCORE = "TotalScore";
    public const string AVERAGE_SCORE = "AverageScore";
    public const string TIME_SPENT = "TimeSpent";


    public static string GetKey(string levelName, string keyType)
    {
        // Returns null rather than throwing when either part is invalid, so callers must handle a
        // null key.
        if(!Levels.ValidateLevelName(levelName))
            return null;
        if(!ValidateKeyType(keyType))
            return null;

        return levelName + keyType;
    }

    public static bool ValidateKeyType(string keyType)
    {
        // Matching is exact and case-sensitive against the constants. A null keyType falls to
        // default and returns false.
        switch (keyType)
        {
            case BEST_SCORE:
            case GAME_PLAYED:
            case TIME_SPENT:
            case TOTAL_SCORE:
            case AVERAGE_SCORE:
                return true;

            default:
                break;
        }
        return false;
    }
}
