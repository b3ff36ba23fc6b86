using UnityEngine;

public class CONSTENT : MonoBehaviour
{
	public const string ZERO = "0";
	public static int BALL_PRICE = 25;
	public static string SPIKE_CELL_TAG = "SpikeCell";
	public static string BALL_TAG = "Ball";
	public static string PRE_BONUS_ROUND_BALL = "PreBonusRoundBall";
	public static string BORDER = "Border";

	//Level Names
	public static string LVL_TRIANGLE = "Triangle";
	public static string LVL_CIRCLE = "Circle";
	public static string LVL_RECTANGLE = "Rectangle";
	public static string LVL_HEXAGON = "Hexagon";

    public static string CUSTOMIZE_BALL      = "CustomizeBall";
    public static string NIGHT_MODE          = "NightMode";
    public static string REVIEW_KEY          = "Review";
    public static string PEARL_COUNT         = "Pearl";
    public static string HIT_WITH_WALL       = "HitWithWall";
    public static string CHANGE_COLOR        = "ChangeColor";

	//3rd part SDK Keys
	public static string GOOGLE_UNIT_ID_ANDROID = "YOUR_ADMOB_BANNER_UNIT_ID_ANDROID";
	public static string GOOGLE_UNIT_ID_IOS = "YOUR_ADMOB_BANNER_UNIT_ID_IOS";

	public static string VUNGLE_APP_ID_ANDROID = "YOUR_VUNGLE_APP_ID_ANDROID";
	public static string VUNGLE_APP_ID_IOS = "YOUR_VUNGLE_APP_ID_IOS";

	public static string GOOGLE_INTERSTITAL_UID_ANDROID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID_ANDROID";
	public static string GOOGLE_INTERSTITAL_UID_IOS = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID_IOS";

	//Facebook
    public static string FACEBOOK_PAGE_URL = "https://www.facebook.com/ExampleStudio";
    public const string FB_PAGE_LINK = "https://www.facebook.com/ExampleStudio";
    public const string FB_APP_LINK = "https://fb.me/YOUR_FACEBOOK_APP_ID";
    public const string FB_IMAGE = "https://www.examplestudio.example/common/fb/360.png";

	//Store links
	public static string IOS_GAME_URL = "https://itunes.apple.com/au/app/threesixtydegree/idYOUR_APPLE_APP_ID?mt=8";
	public static string ANDROID_GAME_URL = "https://play.google.com/store/apps/details?id=com.examplestudio.threesixtydegree";

	public static string IOS_MORE_GAME_URL = "https://itunes.apple.com/us/artist/examplestudio/idYOUR_APPLE_ARTIST_ID";
	public static string ANDROID_MORE_GAME_URL = "https://play.google.com/store/apps/dev?id=YOUR_GOOGLE_PLAY_DEVELOPER_ID";

	//Leaderboard keys
	public static string ANDROID_LEADERBOARD_LEVEL_1 = "YOUR_ANDROID_LEADERBOARD_ID";
	public static string IOS_LEADERBOARD = "360_degree";

	//One Signal
	public static string ONE_SIGNAL_APP_ID = "YOUR_ONESIGNAL_APP_ID";
	public static string GOOGLE_PROJECT_NUMBER = "YOUR_GOOGLE_PROJECT_NUMBER";

	public static string GAME_PLAYED = "GamePlayed";
	public static string TOTAL_SCORE = "TotalScore";
	public static string TIME_SPENT = "TimeSpend";

	public static string GAME_URL ()
	{
		#if UNITY_ANDROID
		return ANDROID_GAME_URL;
		#elif UNITY_IPHONE
		return IOS_GAME_URL;
		#else
		return ANDROID_GAME_URL;

		#endif
	}

	public static string SHARE_MESSAGE_SIMPLE ()
	{
		return Localize.GetTextValue ("checkout_game") + "\nDownload: " + "https://get.examplestudio.example/threesixtydegree";
	}

	public static string SHARE_MESSAGE_HIGHSCORE_SIMPLE (int score)
	{
		return Localize.GetTextValue ("my_score_is") + " " + score + ". " + Localize.GetTextValue ("it_is_not_easy_first") + "\nDownload: " + "https://get.examplestudio.example/threesixtydegree";
	}

	public static string SHARE_MESSAGE_HIGHSCORE_CHALLLENGE (int score)
	{
		return Localize.GetTextValue ("my_personal_best") + " " + score + ". " + Localize.GetTextValue ("im_getting_better") + "\nDownload: " + "https://get.examplestudio.example/threesixtydegree";
	}

	public static string SHARE_STAT_MSG ()
	{
		return Localize.GetTextValue ("stat_message") + "\nDownload: https://get.examplestudio.example/threesixtydegree";
	}

	public static string RATE_TITLE ()
	{
		return Localize.GetTextValue ("rate");
	}

	public static string RATE_DESCRIPTION ()
	{
		return Localize.GetTextValue ("rate_description");
	}
}
