/*
 * Fills one level's stats panel, using the GameObject's own name as the level name. That name
 * picks the localized banner label and is combined with each stat type to read saved values
 * through GameStats. Each stat row is a child named for its stat, with "Label" and "Point"
 * children. Labels get localized text, values get the stored numbers, and time spent is formatted
 * by GetTimeString.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsShow : MonoBehaviour
{
    /// <summary>
    /// These strings are child names looked up with transform.Find. Renaming a child in the scene
    /// without changing them makes Find return null, and the following call then throws.
    /// </summary>
    private string levelName, labelChild = "Label", valueChild = "Point",
                 bg = "Bg", logo = "Logo", Banner = "Banner",
                 BestScore = "BestScore", GamePlayed = "GamePlayed",
                 TotalScore = "TotalScore", AverageScore = "AverageScore",
                 TimeSpent = "TimeSpent";

    private void Start()
    {
        // Must be set first, since every later step reads levelName.
        levelName = transform.name;
        SetLocalizedBanner();
        SetLocalizedText();
        SetData();
    }

    private void SetLocalizedBanner()
    {
        // Substrings are tested in order and the first match wins; a name containing none of them
        // leaves the banner label as it is.
        if (levelName.Contains("Classic"))
            transform.Find(Banner).Find(labelChild).GetComponent<Text>().text = Localize.GetTextValue("classic");
        else if (levelName.Contains("Blink"))
            transform.Find(Banner).Find(labelChild).GetComponent<Text>().text = Localize.GetTextValue("blink");
        else if (levelName.Contains("Shrink"))
            transform.Find(Banner).Find(labelChild).GetComponent<Text>().text = Localize.GetTextValue("shrink");
    }

    private void SetLocalizedText()
    {
        transform.Find(BestScore).Find(labelChild).GetComponent<Text>().text = Localize.GetTextValue("best");
        transform.Find(GamePlayed).Find(labelChild).GetComponent<Text>().text = Localize.GetTextValue("played");
        transform.Find(TotalScore).Find(labelChild).GetComponent<Text>().text = Localize.GetTextValue("total_score");
        transform.Find(AverageScore).Find(labelChild).GetComponent<Text>().text = Localize.GetTextValue("average");
        transform.Find(TimeSpent).Find(labelChild).GetComponent<Text>().text = Localize.GetTextValue("time_spent");
    }

    private void SetData()
    {
        // When Keys.GetKey gives null for this level and stat type, GameStats.GetStat returns
        // -99999, and that number is what appears here.
        transform.Find(BestScore).Find(valueChild).GetComponent<Text>().text = GameStats.GetStat(levelName, "BestScore").ToString();
        transform.Find(GamePlayed).Find(valueChild).GetComponent<Text>().text = GameStats.GetStat(levelName, "GamePlayed").ToString();
        transform.Find(TotalScore).Find(valueChild).GetComponent<Text>().text = GameStats.GetStat(levelName, "TotalScore").ToString();
        transform.Find(AverageScore).Find(valueChild).GetComponent<Text>().text = GameStats.GetStat(levelName, "AverageScore").ToString();
        transform.Find(TimeSpent).Find(valueChild).GetComponent<Text>().text = GetTimeString(GameStats.GetStat(levelName, "TimeSpent"));
    }

    Sprite GetBackground()
    {
        // Uses the same substring order as the banner label and returns null for any other name.
        if (levelName.Contains("Classic"))
            return StatAssets.instance.classicBg;
        else if (levelName.Contains("Blink"))
            return StatAssets.instance.blinkBg;
        else if (levelName.Contains("Shrink"))
            return StatAssets.instance.shrinkBg;
        else
            return null;
    }

    Sprite GetBanner()
    {
        if (levelName.Contains("Classic"))
            return StatAssets.instance.classicBanner;
        else if (levelName.Contains("Blink"))
            return StatAssets.instance.blinkBanner;
        else if (levelName.Contains("Shrink"))
            return StatAssets.instance.shrinkBanner;
        else
            return null;
    }

    /// <summary>
    /// Whole hours, days included: 86430 seconds shows "24h 0m 30s". 3725 gives "1h 2m 5s", 65 gives
    /// "1m 5s".
    /// </summary>
    string GetTimeString(int seconds)
    {
        // Zero seconds falls through to the last branch and gives "0s".
        var time_span = System.TimeSpan.FromSeconds(seconds);
        if (time_span.TotalHours >= 1)
            return (int)time_span.TotalHours + "h " + time_span.Minutes + "m " + time_span.Seconds + "s";
        else if (time_span.Minutes >= 1 && time_span.Hours < 1)
            return time_span.Minutes + "m " + time_span.Seconds + "s";
        else
            return time_span.Seconds + "s";
    }
}
