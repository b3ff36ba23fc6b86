/*
 * Maps the last played level to its Android leaderboard ID. GetIdOfLastLevel gets the level name
 * from Levels, looks it up in a table of level name to index that is built on first use, and
 * switches on that index to pick one of the public static ID strings. These strings are static
 * fields rather than constants, so they can be reassigned at runtime, and the switch reads their
 * current values. The method returns null when there is no last level or the name is not in the
 * table.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;
using System.Collections.Generic;

public class LeaderboardData : MonoBehaviour 
{
	/// <summary>
	/// Android leaderboard IDs come in groups of four shapes per mode. They are returned for index
	/// blocks of four: classic 0–3, blink 4–7, colour 8–11, modern 12–15 and bumpy wheel 16–19.
	/// </summary>
	public static string ANDROID_LEADERBOARD_LVL_CLASSIC_CIRCLE = "YOUR_LEADERBOARD_ID_CLASSIC_CIRCLE";
	public static string ANDROID_LEADERBOARD_LVL_CLASSIC_HEXAGON = "YOUR_LEADERBOARD_ID_CLASSIC_HEXAGON";
	public static string ANDROID_LEADERBOARD_LVL_CLASSIC_RECTANGLE = "YOUR_LEADERBOARD_ID_CLASSIC_RECTANGLE";
	public static string ANDROID_LEADERBOARD_LVL_CLASSIC_TRIANGLE = "YOUR_LEADERBOARD_ID_CLASSIC_TRIANGLE";

	public static string ANDROID_LEADERBOARD_LVL_BLINK_CIRCLE = "YOUR_LEADERBOARD_ID_BLINK_CIRCLE";
	public static string ANDROID_LEADERBOARD_LVL_BLINK_OCTAGON = "YOUR_LEADERBOARD_ID_BLINK_OCTAGON";
	public static string ANDROID_LEADERBOARD_LVL_BLINK_RECTANGLE = "YOUR_LEADERBOARD_ID_BLINK_RECTANGLE";
	public static string ANDROID_LEADERBOARD_LVL_BLINK_TRIANGLE = "YOUR_LEADERBOARD_ID_BLINK_TRIANGLE";

	public static string ANDROID_LEADERBOARD_LVL_COLOUR_CIRCLE = "YOUR_LEADERBOARD_ID_COLOUR_CIRCLE";
	public static string ANDROID_LEADERBOARD_LVL_COLOUR_OCTAGON = "YOUR_LEADERBOARD_ID_COLOUR_OCTAGON";
	public static string ANDROID_LEADERBOARD_LVL_COLOUR_RECTANGLE = "YOUR_LEADERBOARD_ID_COLOUR_RECTANGLE";
	public static string ANDROID_LEADERBOARD_LVL_COLOUR_TRIANGLE = "YOUR_LEADERBOARD_ID_COLOUR_TRIANGLE";

	public static string ANDROID_LEADERBOARD_LVL_MODERN_CIRCLE = "YOUR_LEADERBOARD_ID_MODERN_CIRCLE";
	public static string ANDROID_LEADERBOARD_LVL_MODERN_OCTAGON = "YOUR_LEADERBOARD_ID_MODERN_OCTAGON";
	public static string ANDROID_LEADERBOARD_LVL_MODERN_RECTANGLE = "YOUR_LEADERBOARD_ID_MODERN_RECTANGLE";
	public static string ANDROID_LEADERBOARD_LVL_MODERN_TRIANGLE = "YOUR_LEADERBOARD_ID_MODERN_TRIANGLE";

	public static string ANDROID_LEADERBOARD_LVL_BumpyWheelCircle = "YOUR_LEADERBOARD_ID_BUMPY_WHEEL_CIRCLE";
	public static string ANDROID_LEADERBOARD_LVL_BumpyWheelPentgon = "YOUR_LEADERBOARD_ID_BUMPY_WHEEL_PENTAGON";
	public static string ANDROID_LEADERBOARD_LVL_BumpyWheelHexagon = "YOUR_LEADERBOARD_ID_BUMPY_WHEEL_HEXAGON";
	public static string ANDROID_LEADERBOARD_LVL_BumpyWheelHeptagon = "YOUR_LEADERBOARD_ID_BUMPY_WHEEL_HEPTAGON";

	// For iOS :
	public static string IOS_LEADERBOARD_LVL_CLASSIC_CIRCLE = "360_degree";

    /// <summary>
    /// Level name to switch index. It stays null until the first call that finds a last played
    /// level, and later calls reuse it.
    /// </summary>
    private static Dictionary<string, int> levelIndexMap;

	public static string GetIdOfLastLevel()
	{
		var lvl = Levels.GetLastPlayedLevel();
		// A null last level skips the table and falls through to the null return.
		if (lvl != null)
		{
            if (levelIndexMap == null)
            {
                // Built once, with capacity 20 for its 20 entries. A duplicate key, including two
                // Levels constants with the same value, makes the initializer's Add throw
                // ArgumentException.
                levelIndexMap = new Dictionary<string, int>(20)
                {
                    {Levels.CLASSIC_CIRCLE,0},
                    {Levels.CLASSIC_HEXAGON,1},
                    {Levels.CLASSIC_RECTANGLE,2},
                    {Levels.CLASSIC_TRIANGLE,3},
                    {Levels.BLINK_CIRCLE,4},
                    {Levels.BLINK_OCTAGON,5},
                    {Levels.BLINK_RECTANGLE,6},
                    {Levels.BLINK_TRIANGLE,7},
                    {Levels.COLOUR_CIRCLE,8},
                    {Levels.COLOUR_OCTAGON,9},
                    {Levels.COLOUR_RECTANGLE,10},
                    {Levels.COLOUR_TRIANGLE,11},
                    {Levels.MODERN_CIRCLE,12},
                    {Levels.MODERN_OCTAGON,13},
                    {Levels.MODERN_RECTANGLE,14},
                    {Levels.MODERN_TRIANGLE,15},
                    {Levels.BumpyWheelCircle,16},
                    {Levels.BumpyWheelPentgon,17},
                    {Levels.BumpyWheelHexagon,18},
                    {Levels.BumpyWheelHeptagon,19}
                };
            }

            int levelIndex;
            // TryGetValue keeps an unknown level name from throwing, and such a name falls through
            // to return null.
            if (levelIndexMap.TryGetValue(lvl, out levelIndex))
			{
				// For example, if the last level is Levels.BLINK_OCTAGON, the table gives 5 and
				// the switch returns ANDROID_LEADERBOARD_LVL_BLINK_OCTAGON.
				switch (levelIndex)
				{
				case 20:
					break;
				case 0:
					return ANDROID_LEADERBOARD_LVL_CLASSIC_CIRCLE;
				case 1:
					return ANDROID_LEADERBOARD_LVL_CLASSIC_HEXAGON;
				case 2:
					return ANDROID_LEADERBOARD_LVL_CLASSIC_RECTANGLE;
				case 3:
					return ANDROID_LEADERBOARD_LVL_CLASSIC_TRIANGLE;
				case 4:
					return ANDROID_LEADERBOARD_LVL_BLINK_CIRCLE;
				case 5:
					return ANDROID_LEADERBOARD_LVL_BLINK_OCTAGON;
				case 6:
					return ANDROID_LEADERBOARD_LVL_BLINK_RECTANGLE;
				case 7:
					return ANDROID_LEADERBOARD_LVL_BLINK_TRIANGLE;
				case 8:
					return ANDROID_LEADERBOARD_LVL_COLOUR_CIRCLE;
				case 9:
					return ANDROID_LEADERBOARD_LVL_COLOUR_OCTAGON;
				case 10:
					return ANDROID_LEADERBOARD_LVL_COLOUR_RECTANGLE;
				case 11:
					return ANDROID_LEADERBOARD_LVL_COLOUR_TRIANGLE;
				case 12:
					return ANDROID_LEADERBOARD_LVL_MODERN_CIRCLE;
				case 13:
					return ANDROID_LEADERBOARD_LVL_MODERN_OCTAGON;
				case 14:
					return ANDROID_LEADERBOARD_LVL_MODERN_RECTANGLE;
				case 15:
					return ANDROID_LEADERBOARD_LVL_MODERN_TRIANGLE; 
				case 16:
					return ANDROID_LEADERBOARD_LVL_BumpyWheelCircle; 
				case 17:
					return ANDROID_LEADERBOARD_LVL_BumpyWheelPentgon;
				case 18:
					return ANDROID_LEADERBOARD_LVL_BumpyWheelHexagon; 
				case 19:
					return ANDROID_LEADERBOARD_LVL_BumpyWheelHeptagon;

				}
			}
		}
		// Reached for a null level or an unmapped name. SocialService.ReportScore passes this
		// value straight to Social.ReportScore as the leaderboard ID.
		return null;
	}

}
