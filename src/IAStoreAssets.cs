using Soomla.Store;

/// <summary>
/// This class defines our game's economy, which contains virtual goods, virtual currencies
/// and virtual currency packs (bundles).
/// </summary>
public class IAStoreAssets : IStoreAssets 
{	
	/// <summary>
	/// see parent.
	/// </summary>
	public int GetVersion() 
	{
		// Store metadata version; raise it whenever goods, currencies or packs change so the store
		// rebuilds its saved catalogue.
		return 20;
	}
	
	/// <summary>
	/// see parent.
	/// </summary>
	public VirtualCurrency[] GetCurrencies() 
	{
		return new VirtualCurrency[]{RUBY_CURRENCY};
	}

	/// <summary>
	/// see parent.
	/// </summary>
	public VirtualGood[] GetGoods() 

	{
		// Every good the store offers must be listed here; a good defined below but left out here
		// is unknown to the store.
		return new VirtualGood[] {NO_AD,HEXAGON,RECTANGLE,TRIANGLE,
								Circle_v2,Rectangle_v2,Octagon_v2,Triangle_v2,
								COLOUR_CIRCLE,COLOUR_OCTAGON,COLOUR_RECTANGLE,COLOUR_TRIANGLE,
								MODERN_CIRCLE,MODERN_OCTAGON,MODERN_RECTANGLE,MODERN_TRIANGLE,
			BALL_1,BALL_2,BALL_3,BALL_4,BALL_5,BALL_6,BALL_7,BALL_8,BALL_9,BALL_10,BALL_11,BALL_12,BALL_13,BALL_14			
			};
	}

	/// <summary>
	/// see parent.
	/// </summary>
	public VirtualCurrencyPack[] GetCurrencyPacks() 
	{
		// Ruby packs bought with real money; each adds its amount to the ruby balance.
		return new VirtualCurrencyPack[] 
		{
			RUBY_250,
			RUBY_550,
			RUBY_900
		};
	}
	
	/// <summary>
	/// see parent.
	/// 
	/// (optional) If you want to add any categories that suppose to contain only goods from
	/// getGoods list pass them here in the virtual categories.
	/// 
	/// If you're not going to use a backend server Soomla provided for anti-fraud validation you
	/// may pass nothing for non-consumable items. 
	/// </summary>
	public VirtualCategory[] GetCategories() 
	{
		// No categories are used, so an empty array is returned instead of null.
		return new VirtualCategory[]{};
	}
	
	/// <summary>
	/// Returns the Android id on every platform; this only works while the iOS id holds the same
	/// string.
	/// </summary>
	public static string NoAdProductID()
	{     

		return IACONSTENT.ANDROID_PRODUCT_ID_NO_AD;
	}


	/// <summary>
	/// Level unlock product ids; these helpers are not used by the goods below, which are paid in
	/// rubies.
	/// </summary>
	public static string UnlockLevel2()
	{     

		return IACONSTENT.ANDROID_PRODUCT_LEVEL_2;
	}

	public static string UnlockLevel3()
	{     

		return IACONSTENT.ANDROID_PRODUCT_LEVEL_3;
	}

	public static string UnlockLevel4()
	{     

		return IACONSTENT.ANDROID_PRODUCT_LEVEL_4;
	}

	public static string UnlockLevel5()
	{     

		return IACONSTENT.ANDROID_PRODUCT_LEVEL_5;
	}
	public static string UnlockLevel6()
	{     

		return IACONSTENT.ANDROID_PRODUCT_LEVEL_6;
	}

	public static string UnlockLevel7()
	{     

		return IACONSTENT.ANDROID_PRODUCT_LEVEL_7;
	}

	public static string UnlockLevel8()
	{     

		return IACONSTENT.ANDROID_PRODUCT_LEVEL_8;
	}

	public static string UnlockLevel9()
	{     

		return IACONSTENT.ANDROID_PRODUCT_LEVEL_9;
	}

	public static string UnlockLevel10()
	{     

		return IACONSTENT.ANDROID_PRODUCT_LEVEL_10;
	}

	public static string UnlockLevel11()
	{     

		return IACONSTENT.ANDROID_PRODUCT_LEVEL_11;
	}

	public static string UnlockLevel12()
	{     

		return IACONSTENT.ANDROID_PRODUCT_LEVEL_12;
	}

	public static string UnlockLevel13()
	{     

		return IACONSTENT.ANDROID_PRODUCT_LEVEL_13;
	}

	public static string UnlockLevel14()
	{     

		return IACONSTENT.ANDROID_PRODUCT_LEVEL_14;
	}

	public static string UnlockLevel15()
	{     

		return IACONSTENT.ANDROID_PRODUCT_LEVEL_15;
	}

	public static string UnlockLevel16()
	{     

		return IACONSTENT.ANDROID_PRODUCT_LEVEL_16;
	}

    /** Virtual Items **/

    public static VirtualGood NO_AD = new LifetimeVG(
    "No Ad"                                    , // name
    "This will remove all ads from 360 Degree.",                              // description
    IACONSTENT.ITEM_ID_NO_AD                  ,                                 // item id
    new PurchaseWithMarket(NoAdProductID(),0.99));

    /// <summary>
    /// Level goods are bought once for 50 rubies each and then owned for good; the display name
    /// holds the level number, the item id holds the shape.
    /// </summary>
    public static VirtualGood HEXAGON = new LifetimeVG(
        "Level 2",                                    // name
        "Play this level now!",             // description
        IACONSTENT.ITEM_LVL_HEXA,                  // item id
          new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, 50)); // the way this virtual good is purchased

    public static VirtualGood RECTANGLE = new LifetimeVG(
        "Level 3",                                    // name
        "Play this level now!",             // description
        IACONSTENT.ITEM_LVL_RECTANGLE,                  // item id
          new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, 50)); // the way this virtual good is purchased

    public static VirtualGood TRIANGLE = new LifetimeVG(
        "Level 4",                                    // name
         "",             // description
        IACONSTENT.ITEM_LVL_TRIANGLE,                  // item id
          new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, 50)); // the way this virtual good is purchased

    public static VirtualGood Circle_v2 = new LifetimeVG(
        "Level 5",                                    // name
         "",             // description
        IACONSTENT.ITEM_LVL_CIRCLE_V2,                  // item id
          new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, 50)); // the way this virtual good is purchased

    public static VirtualGood Rectangle_v2 = new LifetimeVG(
        "Level 6",                                    // name
         "",             // description
        IACONSTENT.ITEM_LVL_RECTANGLE_V2,                  // item id
          new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, 50)); // the way this virtual good is purchased

    public static VirtualGood Octagon_v2 = new LifetimeVG(
        "Level 7",                                    // name
         "",             // description
        IACONSTENT.ITEM_LVL_OCTAGON_V2,                  // item id
          new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, 50)); // the way this virtual good is purchased

    public static VirtualGood Triangle_v2 = new LifetimeVG(
        "Level 8",                                    // name
         "",             // description
        IACONSTENT.ITEM_LVL_TRIANGLE_V2,                  // item id
          new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, 50)); // the way this virtual good is purchased

    public static VirtualGood COLOUR_CIRCLE = new LifetimeVG(
       "Level 9",                                    // name
         "",             // description
        IACONSTENT.ITEM_LVL_COLOUR_CIRCLE,                  // item id
          new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, 50)); // the way this virtual good is purchased

    public static VirtualGood COLOUR_OCTAGON = new LifetimeVG(
        "Level 10",                                    // name
         "",             // description
        IACONSTENT.ITEM_LVL_COLOUR_OCTAGON,                  // item id
          new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, 50)); // the way this virtual good is purchased

    public static VirtualGood COLOUR_RECTANGLE = new LifetimeVG(
        "Level 11",                                    // name
         "",             // description
        IACONSTENT.ITEM_LVL_COLOUR_RECTANGLE,                  // item id
          new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, 50)); // the way this virtual good is purchased

    public static VirtualGood COLOUR_TRIANGLE = new LifetimeVG(
        "Level 12",                                    // name
         "",             // description
        IACONSTENT.ITEM_LVL_COLOUR_TRIANGLE,                  // item id
          new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, 50)); // the way this virtual good is purchased

    public static VirtualGood MODERN_CIRCLE = new LifetimeVG(
       "Level 13",                                    // name
         "",             // description
        IACONSTENT.ITEM_LVL_MODERN_CIRCLE,                  // item id
          new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, 50)); // the way this virtual good is purchased

    public static VirtualGood MODERN_OCTAGON = new LifetimeVG(
        "Level 14",                                    // name
         "",             // description
        IACONSTENT.ITEM_LVL_MODERN_OCTAGON,                  // item id
          new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, 50)); // the way this virtual good is purchased

    public static VirtualGood MODERN_RECTANGLE = new LifetimeVG(
        "Level 15",                                    // name
         "",             // description
        IACONSTENT.ITEM_LVL_MODERN_RECTANGLE,                  // item id
          new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, 50)); // the way this virtual good is purchased

    public static VirtualGood MODERN_TRIANGLE = new LifetimeVG(
        "Level 16",                                    // name
         "",             // description
        IACONSTENT.ITEM_LVL_MODERN_TRIANGLE,                  // item id
          new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, 50)); // the way this virtual good is purchased

    /** Virtual Currencies **/

    public static VirtualCurrency RUBY_CURRENCY = new VirtualCurrency(
        "Ruby",                                    // name
        "",                                 // description
        IACONSTENT.RUBY_CURRENCY_ITEM_ID					  // item id
    );

    /// <summary>
    /// The market product id is the pack item id; the price argument, 10 for every pack, is only a
    /// local value, and the store console sets the real price.
    /// </summary>
    public static VirtualCurrencyPack RUBY_250 = new VirtualCurrencyPack(
        "250 Ruby",                                   // name
       "Pack of 250 ruby",                               // description
        IACONSTENT.ITEM_RUBY_250,                                      // item id
        250,                                          // number of currencies in the pack
        IACONSTENT.RUBY_CURRENCY_ITEM_ID,                                  // currency item id this pack gives
        new PurchaseWithMarket(IACONSTENT.ITEM_RUBY_250, 10));

    public static VirtualCurrencyPack RUBY_550 = new VirtualCurrencyPack(
        "550 Ruby",                                   // name
       "Pack of 550 ruby",                               // description
        IACONSTENT.ITEM_RUBY_550,                                      // item id
        550,                                          // number of currencies in the pack
        IACONSTENT.RUBY_CURRENCY_ITEM_ID,                                  // currency item id this pack gives
        new PurchaseWithMarket(IACONSTENT.ITEM_RUBY_550, 10));

    public static VirtualCurrencyPack RUBY_900 = new VirtualCurrencyPack(
        "900 Ruby",                                   // name
       "Pack of 900 ruby",                               // description
        IACONSTENT.ITEM_RUBY_900,                                      // item id
        900,                                          // number of currencies in the pack
        IACONSTENT.RUBY_CURRENCY_ITEM_ID,                                  // currency item id this pack gives
        new PurchaseWithMarket(IACONSTENT.ITEM_RUBY_900, 10));

    // skin


    public static VirtualGood BALL_1 = new LifetimeVG(
    "First Ball"                                    , // name
    "",                              // description
    IACONSTENT.PRODUCT_BALL_1_ID                  ,                                 // item id
    new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, CONSTENT.BALL_PRICE) ); // the way this virtual good is purchased
    /// <summary>
    /// Every skin shares the display name and the CONSTENT.BALL_PRICE ruby price; only the item id
    /// tells them apart.
    /// </summary>
    public static VirtualGood BALL_2 = new LifetimeVG(
    "First Ball"                                    , // name
    "",                              // description
    IACONSTENT.PRODUCT_BALL_2_ID                  ,                                 // item id
    new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, CONSTENT.BALL_PRICE) ); // the way this virtual good is purchased
    public static VirtualGood BALL_3 = new LifetimeVG(
    "First Ball"                                    , // name
    "",                              // description
    IACONSTENT.PRODUCT_BALL_3_ID                  ,                                 // item id
    new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, CONSTENT.BALL_PRICE) ); // the way this virtual good is purchased
    public static VirtualGood BALL_4 = new LifetimeVG(
    "First Ball"                                    , // name
    "",                              // description
    IACONSTENT.PRODUCT_BALL_4_ID                  ,                                 // item id
    new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, CONSTENT.BALL_PRICE) ); // the way this virtual good is purchased
    public static VirtualGood BALL_5 = new LifetimeVG(
    "First Ball"                                    , // name
    "",                              // description
    IACONSTENT.PRODUCT_BALL_5_ID                  ,                                 // item id
    new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, CONSTENT.BALL_PRICE) ); // the way this virtual good is purchased
    public static VirtualGood BALL_6 = new LifetimeVG(
    "First Ball"                                    , // name
    "",                              // description
    IACONSTENT.PRODUCT_BALL_6_ID                  ,                                 // item id
    new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, CONSTENT.BALL_PRICE) ); // the way this virtual good is purchased
    public static VirtualGood BALL_7 = new LifetimeVG(
    "First Ball"                                    , // name
    "",                              // description
    IACONSTENT.PRODUCT_BALL_7_ID                  ,                                 // item id
    new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, CONSTENT.BALL_PRICE) ); // the way this virtual good is purchased
    public static VirtualGood BALL_8 = new LifetimeVG(
    "First Ball"                                    , // name
    "",                              // description
    IACONSTENT.PRODUCT_BALL_8_ID                  ,                                 // item id
    new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, CONSTENT.BALL_PRICE) ); // the way this virtual good is purchased
    public static VirtualGood BALL_9 = new LifetimeVG(
    "First Ball"                                    , // name
    "",                              // description
    IACONSTENT.PRODUCT_BALL_9_ID                  ,                                 // item id
    new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, CONSTENT.BALL_PRICE) ); // the way this virtual good is purchased
    public static VirtualGood BALL_10 = new LifetimeVG(
    "First Ball"                                    , // name
    "",                              // description
    IACONSTENT.PRODUCT_BALL_10_ID                  ,                                 // item id
    new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, CONSTENT.BALL_PRICE) ); // the way this virtual good is purchased
    public static VirtualGood BALL_11 = new LifetimeVG(
    "First Ball"                                    , // name
    "",                              // description
    IACONSTENT.PRODUCT_BALL_11_ID                  ,                                 // item id
    new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, CONSTENT.BALL_PRICE) ); // the way this virtual good is purchased
    public static VirtualGood BALL_12 = new LifetimeVG(
    "First Ball"                                    , // name
    "",                              // description
    IACONSTENT.PRODUCT_BALL_12_ID                  ,                                 // item id
    new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, CONSTENT.BALL_PRICE) ); // the way this virtual good is purchased
    public static VirtualGood BALL_13 = new LifetimeVG(
    "First Ball"                                    , // name
    "",                              // description
    IACONSTENT.PRODUCT_BALL_13_ID                  ,                                 // item id
    new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, CONSTENT.BALL_PRICE) ); // the way this virtual good is purchased
    public static VirtualGood BALL_14 = new LifetimeVG(
    "First Ball"                                    , // name
    "",                              // description
    IACONSTENT.PRODUCT_BALL_14_ID                  ,                                 // item id
    new PurchaseWithVirtualItem(IACONSTENT.RUBY_CURRENCY_ITEM_ID, CONSTENT.BALL_PRICE) ); // the way this virtual good is purchased
}
