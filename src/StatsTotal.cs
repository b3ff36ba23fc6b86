/*
 * Shows stats combined over all levels. Each value reads one saved stat for eighteen named levels
 * and adds them up, or takes the largest for the best score. The average is the combined total
 * score divided by the combined games played. The labels are filled with localized text.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsTotal : MonoBehaviour
{
    /// <summary>
    /// Sizes the per-level array; it must be at least 18, since GetOverallData writes indexes 0
    /// through 17, and any extra entries stay 0.
    /// </summary>
    int total_level = Levels.TOTAL_LVL;

    //Here defines all the text UI needed
    public Text bestScore, gamePlayed, totalScore, averageScore, timeSpent,
            UIBestScore, UIGamePlayed, UITotalScore, UIAverageScore, UITimeSpent;

    private void Start()
    {
        //Collecting saved stat data of individual levels and accumulate them by the end to give overall data
        bestScore.text = GetOverallData("BestScore", true).ToString();
        gamePlayed.text = GetOverallData("GamePlayed").ToString();
        totalScore.text = GetOverallData("TotalScore").ToString();
        // Games played is read again so the division can be guarded: 0 games shows an average of
        // 0, otherwise whole-number division applies, e.g. a total of 250 over 3 games shows 83.
        int games_played = GetOverallData("GamePlayed");
        averageScore.text = (games_played > 0 ? GetOverallData("TotalScore") / games_played : 0).ToString();
        timeSpent.text = GetTimeString(GetOverallData("TimeSpent"));

        UIBestScore.text = Localize.GetTextValue("best");
        UIGamePlayed.text = Localize.GetTextValue("played");
        UITotalScore.text = Localize.GetTextValue("total_score");
        UIAverageScore.text = Localize.GetTextValue("average");
        UITimeSpent.text = Localize.GetTextValue("time_spent");
    }

    int GetOverallData(string keyType, bool isToReturnBest = false)
    {
        //Collecting saved stat data of individual levels
        int[] overall_data = new int[total_level];
        // These use the single-key GetStat, so each key goes straight to PlayerPrefs without the
        // null check that the level-and-type overload makes.
        overall_data[0] = GameStats.GetStat(Keys.GetKey("ClassicCircle", keyType));
        overall_data[1] = GameStats.GetStat(Keys.GetKey("ClassicHexagon", keyType));
        overall_data[2] = GameStats.GetStat(Keys.GetKey("ClassicRectangle", keyType));
        overall_data[3] = GameStats.GetStat(Keys.GetKey("ClassicTriangle", keyType));

        overall_data[4] = GameStats.GetStat(Keys.GetKey("BlinkCircle", keyType));
        overall_data[5] = GameStats.GetStat(Keys.GetKey("BlinkOctagon", keyType));
        overall_data[6] = GameStats.GetStat(Keys.GetKey("BlinkRectangle", keyType));
        overall_data[7] = GameStats.GetStat(Keys.GetKey("BlinkTriangle", keyType));

        overall_data[8] = GameStats.GetStat(Keys.GetKey("ColourCircle", keyType));
        overall_data[9] = GameStats.GetStat(Keys.GetKey("ColourOctagon", keyType));
        overall_data[10] = GameStats.GetStat(Keys.GetKey("ColourRectangle", keyType));
        overall_data[11] = GameStats.GetStat(Keys.GetKey("ColourTriangle", keyType));

        overall_data[12] = GameStats.GetStat(Keys.GetKey("ModernCircle", keyType));
        overall_data[13] = GameStats.GetStat(Keys.GetKey("ModernOctagon", keyType));
        overall_data[14] = GameStats.GetStat(Keys.GetKey("ModernRectangle", keyType));
        overall_data[15] = GameStats.GetStat(Keys.GetKey("ModernTriangle", keyType));

        overall_data[16] = GameStats.GetStat(Keys.GetKey("HalloweenCircle", keyType));
        overall_data[17] = GameStats.GetStat(Keys.GetKey("ChristmasCircle", keyType));

        //Accumulate
        if (!isToReturnBest)
        {
            // The sum runs over all total_level entries, so any beyond the eighteen filled ones
            // add 0.
            int sum = 0;
            for (int i = 0; i < total_level; i++)
            {
                sum += overall_data[i];
            }
            return sum;
        }
        else
        {
            // Starting from 0 means the best is never below 0, and with no saved scores the result
            // is 0.
            int max_data = 0;
            for (int i = 0; i < total_level; i++)
            {
                if (overall_data[i] > max_data)
                    max_data = overall_data[i];
            }
            return max_data;
        }
    }

    string GetTimeString(int seconds)
    {
        var time_span = System.TimeSpan.FromSeconds(seconds);
        // Whole hours include days, so 90000 seconds shows "25h 0m 0s"; under an hour the hours
        // part is dropped.
        if (time_span.TotalHours >= 1)
            return (int)time_span.TotalHours + "h " + time_span.Minutes + "m " + time_span.Seconds + "s";
        else if (time_span.Minutes >= 1 && time_span.Hours < 1)
            return time_span.Minutes + "m " + time_span.Seconds + "s";
        else
            return time_span.Seconds + "s";
    }

    public void PrintData(string msg)
    {
    }
}
