/// <summary>
/// Holds the string ids the store layer keys on: market product ids for Android and iOS, and the
/// item ids that IAStoreAssets gives its goods, currency and packs. IAPPActions and IAStoreAssets
/// read these fields, and the store matches purchases and balances by these exact strings, so
/// changing a value changes which item or product is meant. Most fields are mutable statics; the
/// ball ids are const.
/// </summary>
public class IACONSTENT :  UnityEngine.MonoBehaviour
{

  	//Here We set The Product Id & Product Name For Purchase
	//Google Product Id & Name Set
	public static string ANDROID_PRODUCT_ID_NO_AD = "remove_add"; 
    /// <summary>
    /// Each iOS id carries the same string as its Android twin; IAStoreAssets reads only the
    /// Android ones, through NoAdProductID and the UnlockLevel methods.
    /// </summary>
    public static string IOS_PRODUCT_ID_NO_AD = "remove_add";

    /// <summary>
    /// The level unlock product ids run from 2 to 16, and each UnlockLevelN method in IAStoreAssets
    /// returns the Android id with the same number.
    /// </summary>
    public static string ANDROID_PRODUCT_LEVEL_2 = "unlock_level_2"; 
    public static string IOS_PRODUCT_LEVEL_2 = "unlock_level_2";

    public static string ANDROID_PRODUCT_LEVEL_3 = "unlock_level_3"; 
    public static string IOS_PRODUCT_LEVEL_3 = "unlock_level_3";

    public static string ANDROID_PRODUCT_LEVEL_4 = "unlock_level_4"; 
    public static string IOS_PRODUCT_LEVEL_4 = "unlock_level_4";

    public static string ANDROID_PRODUCT_LEVEL_5 = "unlock_level_5"; 
    public static string IOS_PRODUCT_LEVEL_5 = "unlock_level_5";

    public static string ANDROID_PRODUCT_LEVEL_6 = "unlock_level_6"; 
    public static string IOS_PRODUCT_LEVEL_6 = "unlock_level_6";

    public static string ANDROID_PRODUCT_LEVEL_7 = "unlock_level_7"; 
    public static string IOS_PRODUCT_LEVEL_7 = "unlock_level_7";

    public static string ANDROID_PRODUCT_LEVEL_8 = "unlock_level_8"; 
    public static string IOS_PRODUCT_LEVEL_8 = "unlock_level_8";

    public static string ANDROID_PRODUCT_LEVEL_9 = "unlock_level_9"; 
    public static string IOS_PRODUCT_LEVEL_9 = "unlock_level_9";

    public static string ANDROID_PRODUCT_LEVEL_10 = "unlock_level_10"; 
    public static string IOS_PRODUCT_LEVEL_10 = "unlock_level_10";

    public static string ANDROID_PRODUCT_LEVEL_11 = "unlock_level_11"; 
    public static string IOS_PRODUCT_LEVEL_11 = "unlock_level_11";

    public static string ANDROID_PRODUCT_LEVEL_12 = "unlock_level_12"; 
    public static string IOS_PRODUCT_LEVEL_12 = "unlock_level_12";

    public static string ANDROID_PRODUCT_LEVEL_13 = "unlock_level_13"; 
    public static string IOS_PRODUCT_LEVEL_13 = "unlock_level_13";

    public static string ANDROID_PRODUCT_LEVEL_14 = "unlock_level_14"; 
    public static string IOS_PRODUCT_LEVEL_14 = "unlock_level_14";

    public static string ANDROID_PRODUCT_LEVEL_15 = "unlock_level_15"; 
    public static string IOS_PRODUCT_LEVEL_15 = "unlock_level_15";

    public static string ANDROID_PRODUCT_LEVEL_16 = "unlock_level_16"; 
    public static string IOS_PRODUCT_LEVEL_16 = "unlock_level_16";

    /// <summary>
    /// These hold the same strings as ITEM_RUBY_250, ITEM_RUBY_550 and ITEM_RUBY_900; IAStoreAssets
    /// uses the ITEM_ fields as both item id and market product id of each pack.
    /// </summary>
    public static string PRODUCT_RUBY_250 = "ruby_250";
    public static string PRODUCT_RUBY_550 = "ruby_550";
    public static string PRODUCT_RUBY_900 = "ruby_900";

    // skins
    public const string PRODUCT_BALL_1_ID = "ball_1";
    /// <summary>
    /// The ball ids are const, so their values are compiled into each use; IAStoreAssets gives
    /// BALL_1 to BALL_14 these ids, each bought for CONSTENT.BALL_PRICE rubies.
    /// </summary>
    public const string PRODUCT_BALL_2_ID = "ball_2";
    public const string PRODUCT_BALL_3_ID = "ball_3";
    public const string PRODUCT_BALL_4_ID = "ball_4";
    public const string PRODUCT_BALL_5_ID = "ball_5";
    public const string PRODUCT_BALL_6_ID = "ball_6";
    public const string PRODUCT_BALL_7_ID = "ball_7";
    public const string PRODUCT_BALL_8_ID = "ball_8";
    public const string PRODUCT_BALL_9_ID = "ball_9";
    public const string PRODUCT_BALL_10_ID = "ball_10";
    public const string PRODUCT_BALL_11_ID = "ball_11";
    public const string PRODUCT_BALL_12_ID = "ball_12";
    public const string PRODUCT_BALL_13_ID = "ball_13";
    public const string PRODUCT_BALL_14_ID = "ball_14";

    /// <summary>
    /// Item id of the Ruby currency: each level good costs 50 of it, and the three packs add 250,
    /// 550 or 900 to its balance.
    /// </summary>
    public const string RUBY_CURRENCY_ITEM_ID = "currency_ruby";

    //Here We set Product id Which We Set for Purchase
    public static string ITEM_ID_NO_AD = "remove_add";

    /// <summary>
    /// Level item ids in store order: Hexagon is Level 2, Rectangle Level 3, Triangle Level 4, then
    /// the v2 set is Levels 5 to 8.
    /// </summary>
    public static string ITEM_LVL_HEXA = "Hexagon";
    public static string ITEM_LVL_RECTANGLE = "Rectangle";
    public static string ITEM_LVL_TRIANGLE = "Triangle";

    public static string ITEM_LVL_CIRCLE_V2 = "Circle_v2";
    public static string ITEM_LVL_RECTANGLE_V2 = "Rectangle_v2";
    public static string ITEM_LVL_OCTAGON_V2 = "Octagon_v2";
    public static string ITEM_LVL_TRIANGLE_V2 = "Triangle_v2";

    /// <summary>
    /// In IAStoreAssets the colour set is Level 9 Circle, Level 10 Octagon, Level 11 Rectangle and
    /// Level 12 Triangle, so the order of these declarations is not level order.
    /// </summary>
    public static string ITEM_LVL_COLOUR_CIRCLE = "ColourCircle";
    public static string ITEM_LVL_COLOUR_RECTANGLE = "ColourRectangle";
    public static string ITEM_LVL_COLOUR_OCTAGON = "ColourOctagon";
    public static string ITEM_LVL_COLOUR_TRIANGLE = "ColourTriangle";

    /// <summary>
    /// The modern set follows the same pattern: Circle is Level 13, Octagon 14, Rectangle 15,
    /// Triangle 16.
    /// </summary>
    public static string ITEM_LVL_MODERN_CIRCLE = "ModernCircle";
    public static string ITEM_LVL_MODERN_RECTANGLE = "ModernRectangle";
    public static string ITEM_LVL_MODERN_OCTAGON = "ModernOctagon";
    public static string ITEM_LVL_MODERN_TRIANGLE = "ModernTriangle";

    
    public static string ITEM_RUBY_250 = "ruby_250";
    public static string ITEM_RUBY_550 = "ruby_550";
    public static string ITEM_RUBY_900 = "ruby_900";

    // skins
    public const string ITEM_BALL_1_ID = "ball_1";
    /// <summary>
    /// The ITEM_BALL ids repeat the PRODUCT_BALL strings one for one.
    /// </summary>
    public const string ITEM_BALL_2_ID = "ball_2";
    public const string ITEM_BALL_3_ID = "ball_3";
    public const string ITEM_BALL_4_ID = "ball_4";
    public const string ITEM_BALL_5_ID = "ball_5";
    public const string ITEM_BALL_6_ID = "ball_6";
    public const string ITEM_BALL_7_ID = "ball_7";
    public const string ITEM_BALL_8_ID = "ball_8";
    public const string ITEM_BALL_9_ID = "ball_9";
    public const string ITEM_BALL_10_ID = "ball_10";
    public const string ITEM_BALL_11_ID = "ball_11";
    public const string ITEM_BALL_12_ID = "ball_12";
    public const string ITEM_BALL_13_ID = "ball_13";
    public const string ITEM_BALL_14_ID = "ball_14";
}
