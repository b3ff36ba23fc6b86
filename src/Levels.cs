/*
 * Lists the level names and saves and reads the last played level in PlayerPrefs. It classifies a
 * name by shape, mode or group, using switch tables and substring checks. Only names that pass
 * ValidateLevelName are saved.
 */
using UnityEngine;

public class Levels
{
    public const string key_lastPlayedLevel = "Key_lastPlayedLevel";

    public const string CLASSIC_CIRCLE = "ClassicCircle";
    public const string CLASSIC_HEXAGON = "ClassicHexagon";
    public const string CLASSIC_RECTANGLE = "ClassicRectangle";
    public const string CLASSIC_TRIANGLE = "ClassicTriangle";

    public const string BLINK_CIRCLE = "BlinkCircle";
    public const string BLINK_OCTAGON = "BlinkOctagon";
    public const string BLINK_RECTANGLE = "BlinkRectangle";
    public const string BLINK_TRIANGLE = "BlinkTriangle";

    public const string COLOUR_CIRCLE = "ColourCircle";
    public const string COLOUR_OCTAGON = "ColourOctagon";
    public const string COLOUR_RECTANGLE = "ColourRectangle";
    public const string COLOUR_TRIANGLE = "ColourTriangle";

    public const string MODERN_CIRCLE = "ModernCircle";
    public const string MODERN_OCTAGON = "ModernOctagon";
    public const string MODERN_RECTANGLE = "ModernRectangle";
    public const string MODERN_TRIANGLE = "ModernTriangle";

    public const string HALLOWEEN_CIRCLE = "HalloweenCircle";
    public const string CHRISTMAS_CIRCLE = "ChristmasCircle";

    public const string BumpyWheelCircle = "BumpyWheelCircle";
    public const string BumpyWheelPentgon = "BumpyWheelPentgon";
    public const string BumpyWheelHexagon = "BumpyWheelHexagon";
    public const string BumpyWheelHeptagon = "BumpyWheelHeptagon";

    /// <summary>
    /// Holds the eighteen names of the four mode groups plus the two seasonal circles. The four
    /// BumpyWheel names are not in this array, though ValidateLevelName accepts them.
    /// </summary>
    public static string[] LEVELS =
    {
        CLASSIC_CIRCLE,
        CLASSIC_HEXAGON,
        CLASSIC_RECTANGLE,
        CLASSIC_TRIANGLE,

        BLINK_CIRCLE,
        BLINK_OCTAGON,
        BLINK_RECTANGLE,
        BLINK_TRIANGLE,

        COLOUR_CIRCLE,
        COLOUR_OCTAGON,
        COLOUR_RECTANGLE,
        COLOUR_TRIANGLE,

        MODERN_CIRCLE,
        MODERN_OCTAGON,
        MODERN_RECTANGLE,
        MODERN_TRIANGLE,

        HALLOWEEN_CIRCLE,
        CHRISTMAS_CIRCLE
    };

    /// <summary>
    /// Equals the length of LEVELS; the BumpyWheel names are not counted.
    /// </summary>
    public const int TOTAL_LVL = 18;

    /// <summary>
    /// Accepts the eighteen names of LEVELS and the four BumpyWheel names, compared
    /// case-sensitively; null and any other string give false.
    /// </summary>
    public static bool ValidateLevelName(string levelName)
    {
        if (levelName == null)
        {
            return false;
        }

        switch (levelName)
        {
            case CLASSIC_CIRCLE:
            case CLASSIC_HEXAGON:
            case CLASSIC_RECTANGLE:
            case CLASSIC_TRIANGLE:

            case BLINK_CIRCLE:
            case BLINK_OCTAGON:
            case BLINK_RECTANGLE:
            case BLINK_TRIANGLE:

            case COLOUR_CIRCLE:
            case COLOUR_OCTAGON:
            case COLOUR_RECTANGLE:
            case COLOUR_TRIANGLE:

            case MODERN_CIRCLE:
            case MODERN_OCTAGON:
            case MODERN_RECTANGLE:
            case MODERN_TRIANGLE:

            case HALLOWEEN_CIRCLE:
            case CHRISTMAS_CIRCLE:
            case BumpyWheelCircle:
            case BumpyWheelPentgon:
            case BumpyWheelHexagon:
            case BumpyWheelHeptagon:
                return true;
        }

        return false;
    }

    /// <summary>
    /// An invalid or null name is dropped without error, leaving the previously saved level in
    /// place.
    /// </summary>
    public static void SetLastPlayedLevel(string levelName)
    {
        if (ValidateLevelName(levelName))
        {
            SetString(key_lastPlayedLevel, levelName);
        }
    }

    /// <summary>
    /// Returns an empty string when nothing has been saved yet, as PlayerPrefs.GetString does for a
    /// missing key; LevelBgSetter tests for that.
    /// </summary>
    public static string GetLastPlayedLevel()
    {
        return GetString(key_lastPlayedLevel);
    }

    /// <summary>
    /// True only for the circle level of the Classic, Blink, Colour and Modern groups; the seasonal
    /// and BumpyWheel circles give false.
    /// </summary>
    public static bool IsDefaultLevel(string name)
    {
        switch (name)
        {
            case CLASSIC_CIRCLE:
            case BLINK_CIRCLE:
            case COLOUR_CIRCLE:
            case MODERN_CIRCLE:
                return true;
        }

        return false;
    }

    static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    static string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    /// <summary>
    /// Maps Classic and Blink names to another naming, for example BlinkOctagon to Octagon_v2.
    /// Every other name, and null, is returned unchanged.
    /// </summary>
    public static string GetOlderName(string levelName)
    {
        if (levelName != null)
        {
            switch (levelName)
            {
                case CLASSIC_CIRCLE: return "Circle";
                case CLASSIC_HEXAGON: return "Hexagon";
                case CLASSIC_RECTANGLE: return "Rectangle";
                case CLASSIC_TRIANGLE: return "Triangle";

                case BLINK_CIRCLE: return "Circle_v2";
                case BLINK_OCTAGON: return "Octagon_v2";
                case BLINK_RECTANGLE: return "Rectangle_v2";
                case BLINK_TRIANGLE: return "Triangle_v2";
            }
        }

        return levelName;
    }

    /// <summary>
    /// Counts all four BumpyWheel levels as circles, along with the two seasonal ones.
    /// </summary>
    public static bool IsCircle(string lastLevel)
    {
        if (lastLevel != null)
        {

            switch (lastLevel)
            {
                case CLASSIC_CIRCLE:
                case BLINK_CIRCLE:
                case COLOUR_CIRCLE:
                case MODERN_CIRCLE:
                case HALLOWEEN_CIRCLE:
                case CHRISTMAS_CIRCLE:
                case BumpyWheelCircle:
                case BumpyWheelHeptagon:
                case BumpyWheelHexagon:
                case BumpyWheelPentgon:
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Also true for ClassicHexagon. A null name matches no case and gives false, here and in the
    /// two checks below.
    /// </summary>
    public static bool IsOctagon(string lastLevel)
    {
        switch (lastLevel)
        {
            case CLASSIC_HEXAGON:
            case BLINK_OCTAGON:
            case COLOUR_OCTAGON:
            case MODERN_OCTAGON:
                return true;
        }

        return false;
    }

    public static bool IsRectangle(string lastLevel)
    {
        switch (lastLevel)
        {
            case CLASSIC_RECTANGLE:
            case BLINK_RECTANGLE:
            case COLOUR_RECTANGLE:
            case MODERN_RECTANGLE:
                return true;
        }

        return false;
    }

    public static bool IsTriangle(string lastLevel)
    {
        switch (lastLevel)
        {
            case CLASSIC_TRIANGLE:
            case BLINK_TRIANGLE:
            case COLOUR_TRIANGLE:
            case MODERN_TRIANGLE:
                return true;
        }

        return false;
    }

    /// <summary>
    /// Case-sensitive substring test; a null name throws NullReferenceException.
    /// </summary>
    public static bool LastLevelClassic(string lastLevel)
    {
        if (lastLevel.Contains("Classic"))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Works on substrings, so any name containing Circle gives 0, BumpyWheelCircle and the
    /// seasonal circles included. ClassicHexagon and the other three BumpyWheel names contain none
    /// of the four words and give -1. A null name throws.
    /// </summary>
    public static int GetLevelNumber(string lastLevel)
    {
        if (lastLevel.Contains("Circle")) return 0;
        if (lastLevel.Contains("Octagon")) return 1;
        if (lastLevel.Contains("Rectangle")) return 2;
        if (lastLevel.Contains("Triangle")) return 3;

        return -1;
    }

    /// <summary>
    /// Classic, Halloween, Christmas and BumpyWheel names match none of the three words and give
    /// -1; for example, ModernTriangle gives 2.
    /// </summary>
    public static int GetModeNumber(string lastLevel)
    {
        if (lastLevel.Contains("Blink")) return 0;
        if (lastLevel.Contains("Colour")) return 1;
        if (lastLevel.Contains("Modern")) return 2;

        return -1;
    }
}
