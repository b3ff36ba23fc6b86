/*
 * Migrates PlayerPrefs data from older save layouts shortly after start. Each migration has its
 * own flag key, which is set to 1 as soon as the check passes, so it runs at most once. The first
 * step copies an old single high score into the circle stat. The second copies the circle's totals
 * into classic-circle keys, then copies each old level's best score under the new level names.
 */
using UnityEngine;

public class DataRecovery : MonoBehaviour {
    const string HS_recovery = "Key_recovery";
    const string LevelData_recovery = "Key_recovery_1";

    const string key_HighScore_PV = "HighScore";
    const string key_GamePlayed_PV = "GamePlayed";
    const string key_TotalScore_PV = "TotalScore";
    const string key_TimeSpent_PV = "TimeSpend";

    const string LVL_CIRCLE = "Circle";
    const string LVL_HEXAGON = "Hexagon";
    const string LVL_RECTANGLE = "Rectangle";
    const string LVL_TRIANGLE = "Triangle";
    const string LVL_CIRCLE_V2 = "Circle_v2";
    const string LVL_OCTAGON_V2 = "Octagon_v2";
    const string LVL_RECTANGLE_V2 = "Rectangle_v2";
    const string LVL_TRIANGLE_V2 = "Triangle_v2";

	// Use this for initialization
	void Start () {
        // Invoke finds the method by name, so Recover must keep that name.
        Invoke("Recover", 0.2f);
	}

    void Recover()
    {
        // This order matters because the first step writes the Circle stat that
        // MoveDataToClassicCircle later reads.
        Recover_Below3_0_0();
        Recover_3_0_0();
    }

#region Recover HighScore Below 3.0.0
    public static void Recover_Below3_0_0()
    {
        if (RecoveryNeeded_Below_3_0_0())
        {
            int highscore = GetInt(key_HighScore_PV);
            GameStats.SetStat(LVL_CIRCLE, highscore);
        }
    }

    static bool RecoveryNeeded_Below_3_0_0()
    {
        // The check sets its flag as a side effect, so a second call returns false. Migration
        // happens only when the old high score key exists.
        if (PlayerPrefs.HasKey(key_HighScore_PV) && GetInt(HS_recovery) != 1)
        {
            SetInt(HS_recovery, 1);
            return true;
        }
        return false;
    }
#endregion

#region Recover HighScore_TotalScore_AvgScore_TimeSpent 
    void Recover_3_0_0()
    {
        if (RecoveryNeededFor_3_0_0())
        {
            MoveDataToClassicCircle();
            RecoverLevelHS();
        }
    }

    bool RecoveryNeededFor_3_0_0()
    {
        // Nothing checks whether old data exists. PlayerPrefs.GetInt returns 0 for missing keys,
        // so on a fresh install this runs once and copies zeros.
        if(PlayerPrefs.GetInt(LevelData_recovery) != 1)
        {
            SetInt(LevelData_recovery, 1);
            return true;
        }
        return false;
    }

    void MoveDataToClassicCircle()
    {
        int highscore = GetInt(LVL_CIRCLE);
        int GamePlayed = GetInt(key_GamePlayed_PV);
        int TotalScore = GetInt(key_TotalScore_PV);
        // The divisor guards against division by zero without changing the moved count. Integer
        // division truncates, so a total of 25 over 4 games gives 6.
        int AvgScore = TotalScore / System.Math.Max(GamePlayed, 1);
        int TimeSpent = GetInt(key_TimeSpent_PV);

        // Keys.GetKey returns null when the level name or key type fails validation, and that
        // result is passed on to SetStat as is.
        GameStats.SetStat(Keys.GetKey(Levels.CLASSIC_CIRCLE, Keys.BEST_SCORE), highscore);
        GameStats.SetStat(Keys.GetKey(Levels.CLASSIC_CIRCLE, key_GamePlayed_PV), GamePlayed);
        GameStats.SetStat(Keys.GetKey(Levels.CLASSIC_CIRCLE, key_TotalScore_PV), TotalScore);
        GameStats.SetStat(Keys.GetKey(Levels.CLASSIC_CIRCLE, Keys.AVERAGE_SCORE), AvgScore);
        GameStats.SetStat(Keys.GetKey(Levels.CLASSIC_CIRCLE, Keys.TIME_SPENT), TimeSpent);

    }

    void RecoverLevelHS()
    {
        GameStats.SetStat(Levels.CLASSIC_CIRCLE, Keys.BEST_SCORE, GameStats.GetStat(LVL_CIRCLE));
        GameStats.SetStat(Levels.CLASSIC_HEXAGON, Keys.BEST_SCORE, GameStats.GetStat(LVL_HEXAGON));
        GameStats.SetStat(Levels.CLASSIC_RECTANGLE, Keys.BEST_SCORE, GameStats.GetStat(LVL_RECTANGLE));
        GameStats.SetStat(Levels.CLASSIC_TRIANGLE, Keys.BEST_SCORE, GameStats.GetStat(LVL_TRIANGLE));

        GameStats.SetStat(Levels.BLINK_CIRCLE, Keys.BEST_SCORE, GameStats.GetStat(LVL_CIRCLE_V2));
        GameStats.SetStat(Levels.BLINK_OCTAGON, Keys.BEST_SCORE, GameStats.GetStat(LVL_OCTAGON_V2));
        GameStats.SetStat(Levels.BLINK_RECTANGLE, Keys.BEST_SCORE, GameStats.GetStat(LVL_RECTANGLE_V2));
        GameStats.SetStat(Levels.BLINK_TRIANGLE, Keys.BEST_SCORE, GameStats.GetStat(LVL_TRIANGLE_V2));
    }

    /// <summary>
    /// Skips the classic circle. For any other level with a positive best, it records one game
    /// played, sets the total and average equal to the best, and sets time spent to zero.
    /// </summary>
    void MakeLevelDataRealistic(string levelName)
    {
        if (levelName == Levels.CLASSIC_CIRCLE)
            return;

        int hs = GameStats.GetStat(levelName, Keys.BEST_SCORE);
        if(hs > 0)
        {
            GameStats.SetStat(levelName, key_GamePlayed_PV, 1);
            GameStats.SetStat(levelName, key_TotalScore_PV, hs);
            GameStats.SetStat(levelName, Keys.AVERAGE_SCORE, hs);
            GameStats.SetStat(levelName, Keys.TIME_SPENT, 0);
        }
    }
#endregion

    /// <summary>
    /// Thin wrappers over PlayerPrefs. GetInt returns 0 for a missing key, which the recovery flags
    /// depend on.
    /// </summary>
    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key);
    }
}
