using UnityEngine;

/// <summary>
/// Values shared across scenes for the running session; every field is static, so it outlives
/// scene loads and each round resets what it counts.
/// </summary>
public class GlobalData : MonoBehaviour {

	public static int hit= 0;
	public static int hitRequired = 40;
	public static int gapIncreaseAfterScore = 5;

	// Round counters
	public static int score;
	public static int bounces;
	public static int pearls;
	public static int shield;
	public static int statScore;
	public static int countCurrentRuby;
	public static int countTotalShowedPEARL;
	public static int countTotalCollectedPEARL;
	public static int countTotalShowedSHIELD;
	public static int countTotalCollectedSHIELD;

	public static bool doUnloack5Diamond;
	public static bool noShieldCollected;

	// State flags
	public static bool isInGamePlay;
	public static bool isInPause;
	public static bool isRubyShowing;
	// Ads are on until the no-ad item is found owned (IAPPActions.RemoveAds).
	public static bool isThereWillBeAd = true;
	public static bool isGPGConnected;
	public static bool isAlreadySendRequest;

	public static string lastPlayedLevel;
	public static string shareScoreMessage;

	/// <summary>
	/// The night theme is on; read from ThemeManager, so it is never out of step.
	/// </summary>
	public static bool isNight {
		get { return ThemeManager.currentTheme == Theme.Night; }
	}
}
