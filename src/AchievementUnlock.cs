/*
 * Reports tiered score achievements to Unity's Social API for the level played last. Awake fills
 * the static ACHIEVEMENTS table, which holds IDs indexed by mode, level and tier. Start then turns
 * the last played level and GlobalData.score into those three indices. It reports every tier from
 * 0 up to the one reached, at 100 percent progress. Unity calls Awake before Start on the same
 * object, so the table is filled before it is read.
 */
using System;
using UnityEngine;

public class AchievementUnlock : MonoBehaviour
{

    /// <summary>
    /// These are the array dimensions. Any mode, level or tier index used with ACHIEVEMENTS must
    /// stay below 4, or the lookup throws IndexOutOfRangeException.
    /// </summary>
    private const int _modes = 4;
    private const int _levels = 4;
    private const int _achievements = 4;

    /// <summary>
    /// The table is static, so every instance shares it, and each instance's Awake assigns the same
    /// entries again.
    /// </summary>
    public static string[,,] ACHIEVEMENTS = new string[_modes, _levels, _achievements];

#pragma warning disable 0414 // Assigned but its value is never used.
    /// <summary>
    /// This is the completion callback passed with every Social.ReportProgress call; it receives
    /// whether the report succeeded.
    /// </summary>
    private static Action<bool> OnComplete = (bool success) =>
    {
        if (success)
        {
        }
    };
#pragma warning restore 0414

    /// <summary>
    /// The last index is the tier, which GetAchievementIndex picks from the score.
    /// </summary>
    private void InitAchievements()
    {
        ACHIEVEMENTS[0, 0, 0] = "ACHIEVEMENT_ID_MODE0_LEVEL0_TIER0";
        ACHIEVEMENTS[0, 0, 1] = "ACHIEVEMENT_ID_MODE0_LEVEL0_TIER1";
        ACHIEVEMENTS[0, 0, 2] = "ACHIEVEMENT_ID_MODE0_LEVEL0_TIER2";
        ACHIEVEMENTS[0, 0, 3] = "ACHIEVEMENT_ID_MODE0_LEVEL0_TIER3";
        ACHIEVEMENTS[0, 1, 0] = "ACHIEVEMENT_ID_MODE0_LEVEL1_TIER0";
        ACHIEVEMENTS[0, 1, 1] = "ACHIEVEMENT_ID_MODE0_LEVEL1_TIER1";
        ACHIEVEMENTS[0, 1, 2] = "ACHIEVEMENT_ID_MODE0_LEVEL1_TIER2";
        ACHIEVEMENTS[0, 1, 3] = "ACHIEVEMENT_ID_MODE0_LEVEL1_TIER3";
        ACHIEVEMENTS[0, 2, 0] = "ACHIEVEMENT_ID_MODE0_LEVEL2_TIER0";
        ACHIEVEMENTS[0, 2, 1] = "ACHIEVEMENT_ID_MODE0_LEVEL2_TIER1";
        ACHIEVEMENTS[0, 2, 2] = "ACHIEVEMENT_ID_MODE0_LEVEL2_TIER2";
        ACHIEVEMENTS[0, 2, 3] = "ACHIEVEMENT_ID_MODE0_LEVEL2_TIER3";
        ACHIEVEMENTS[0, 3, 0] = "ACHIEVEMENT_ID_MODE0_LEVEL3_TIER0";
        ACHIEVEMENTS[0, 3, 1] = "ACHIEVEMENT_ID_MODE0_LEVEL3_TIER1";
        ACHIEVEMENTS[0, 3, 2] = "ACHIEVEMENT_ID_MODE0_LEVEL3_TIER2";
        ACHIEVEMENTS[0, 3, 3] = "ACHIEVEMENT_ID_MODE0_LEVEL3_TIER3";
        ACHIEVEMENTS[1, 0, 0] = "ACHIEVEMENT_ID_MODE1_LEVEL0_TIER0";
        ACHIEVEMENTS[1, 0, 1] = "ACHIEVEMENT_ID_MODE1_LEVEL0_TIER1";
        ACHIEVEMENTS[1, 0, 2] = "ACHIEVEMENT_ID_MODE1_LEVEL0_TIER2";
        ACHIEVEMENTS[1, 0, 3] = "ACHIEVEMENT_ID_MODE1_LEVEL0_TIER3";
        ACHIEVEMENTS[1, 1, 0] = "ACHIEVEMENT_ID_MODE1_LEVEL1_TIER0";
        ACHIEVEMENTS[1, 1, 1] = "ACHIEVEMENT_ID_MODE1_LEVEL1_TIER1";
        ACHIEVEMENTS[1, 1, 2] = "ACHIEVEMENT_ID_MODE1_LEVEL1_TIER2";
        ACHIEVEMENTS[1, 1, 3] = "ACHIEVEMENT_ID_MODE1_LEVEL1_TIER3";
        ACHIEVEMENTS[1, 2, 0] = "ACHIEVEMENT_ID_MODE1_LEVEL2_TIER0";
        ACHIEVEMENTS[1, 2, 1] = "ACHIEVEMENT_ID_MODE1_LEVEL2_TIER1";
        ACHIEVEMENTS[1, 2, 2] = "ACHIEVEMENT_ID_MODE1_LEVEL2_TIER2";
        ACHIEVEMENTS[1, 2, 3] = "ACHIEVEMENT_ID_MODE1_LEVEL2_TIER3";
        ACHIEVEMENTS[1, 3, 0] = "ACHIEVEMENT_ID_MODE1_LEVEL3_TIER0";
        ACHIEVEMENTS[1, 3, 1] = "ACHIEVEMENT_ID_MODE1_LEVEL3_TIER1";
        ACHIEVEMENTS[1, 3, 2] = "ACHIEVEMENT_ID_MODE1_LEVEL3_TIER2";
        ACHIEVEMENTS[1, 3, 3] = "ACHIEVEMENT_ID_MODE1_LEVEL3_TIER3";
        ACHIEVEMENTS[2, 0, 0] = "ACHIEVEMENT_ID_MODE2_LEVEL0_TIER0";
        ACHIEVEMENTS[2, 0, 1] = "ACHIEVEMENT_ID_MODE2_LEVEL0_TIER1";
        ACHIEVEMENTS[2, 0, 2] = "ACHIEVEMENT_ID_MODE2_LEVEL0_TIER2";
        ACHIEVEMENTS[2, 0, 3] = "ACHIEVEMENT_ID_MODE2_LEVEL0_TIER3";
        ACHIEVEMENTS[2, 1, 0] = "ACHIEVEMENT_ID_MODE2_LEVEL1_TIER0";
        ACHIEVEMENTS[2, 1, 1] = "ACHIEVEMENT_ID_MODE2_LEVEL1_TIER1";
        ACHIEVEMENTS[2, 1, 2] = "ACHIEVEMENT_ID_MODE2_LEVEL1_TIER2";
        ACHIEVEMENTS[2, 1, 3] = "ACHIEVEMENT_ID_MODE2_LEVEL1_TIER3";
        ACHIEVEMENTS[2, 2, 0] = "ACHIEVEMENT_ID_MODE2_LEVEL2_TIER0";
        ACHIEVEMENTS[2, 2, 1] = "ACHIEVEMENT_ID_MODE2_LEVEL2_TIER1";
        ACHIEVEMENTS[2, 2, 2] = "ACHIEVEMENT_ID_MODE2_LEVEL2_TIER2";
        ACHIEVEMENTS[2, 2, 3] = "ACHIEVEMENT_ID_MODE2_LEVEL2_TIER3";
        ACHIEVEMENTS[2, 3, 0] = "ACHIEVEMENT_ID_MODE2_LEVEL3_TIER0";
        ACHIEVEMENTS[2, 3, 1] = "ACHIEVEMENT_ID_MODE2_LEVEL3_TIER1";
        ACHIEVEMENTS[2, 3, 2] = "ACHIEVEMENT_ID_MODE2_LEVEL3_TIER2";
        ACHIEVEMENTS[2, 3, 3] = "ACHIEVEMENT_ID_MODE2_LEVEL3_TIER3";
    }

    private void Awake()
    {
        this.InitAchievements();
    }

    private void Start()
    {
        this.CheckToUnlockAchievements();
    }


    /// <summary>
    /// Social.ReportProgress takes progress as a percentage, so the 100 passed in here marks the
    /// achievement complete.
    /// </summary>
    private void UnlockAchievement(string achievementId, double progress)
    {
        Social.ReportProgress(achievementId, progress, OnComplete);
    }

    private void CheckToUnlockAchievements()
    {
        string levelName = Levels.GetLastPlayedLevel();
        // Classic levels are skipped entirely. For other levels, the mode and level numbers taken
        // from the name select the row of IDs.
        if (!Levels.LastLevelClassic(levelName))
        {
            int modeIndex = Levels.GetModeNumber(levelName);
            int levelIndex = Levels.GetLevelNumber(levelName);
            int achievementIndex = this.GetAchievementIndex(GlobalData.score);

            // A -1 from any lookup means no entry applies, and nothing is reported.
            // GetAchievementIndex returns -1 for any score below 25.
            if (modeIndex != -1 && levelIndex != -1 && achievementIndex != -1)
            {
                this.CallToUnlockAchievements(modeIndex, levelIndex, achievementIndex);
            }
        }
    }

    /// <summary>
    /// Thresholds are tested from the top down, and the first match wins: 500 or more gives 3, 100
    /// gives 2, 50 gives 1 and 25 gives 0. For example, 120 fails the 500 test and passes the 100
    /// test, giving 2.
    /// </summary>
    private int GetAchievementIndex(int score)
    {
        if (score >= 500)
        {
            return 3;
        }
        else if (score >= 100)
        {
            return 2;
        }
        else if (score >= 50)
        {
            return 1;
        }
        else if (score >= 25)
        {
            return 0;
        }
        return -1;
    }


    private void CallToUnlockAchievements(int modeIndex, int levelIndex, int achievementIndex)
    {
        // Every tier from 0 up to the reached one is reported, not just the highest. With
        // achievementIndex 2, tiers 0, 1 and 2 of that mode and level are sent.
        for (int i = 0; i <= achievementIndex; i++)
        {
            this.UnlockAchievement(ACHIEVEMENTS[modeIndex, levelIndex, i], 100);
        }
    }
}
