/*
 * Shared enumerations for notifications, buttons, revival, offers, scenes, haptics, gifts, themes,
 * localization, languages, ads, levels and dialog results. None of them sets explicit values, so
 * each member's number is its position counted from 0. Inserting or reordering members renumbers
 * every member after it.
 */
using UnityEngine;

public enum NotificationType
{
    None,
    Success,
    Error,
    Rate,
    Pause,
    Exit,
    Gift,
    DoubleRuby
}

public enum NotificationButtonType
{
    None,
    Positive,
    Negetive,

    Home,
    Sound,
    Music,
    Vibration,
    Theme,
    LevelSelect
}
public enum RevivalType
{
    None,
    HighScore,
    Time,
    Expert
}
public enum RubyOffers
{
    None,
    Offer1,
    Offer2,
    Offer3,
    Close
}

/// <summary>
/// 0 menu, 1- Purchase, 
/// </summary>
public enum Scenes
{
    Menu,
    Purchase,
    Ruby,
    Language,
    Levels,
    Help,
    GameOver,
    Bonus,
    BonusRoundOver,

    /// <summary>
    /// Counting from Menu at 0, ClassicCircle is 9 and BumpyWheel, the last member, is 27.
    /// </summary>
    ClassicCircle,
    ClassicTriangle,
    ClassicRectangle,
    ClassicHexagon,

    BlinkCircle,
    BlinkTriangle,
    BlinkRectangle,
    BlinkOctagon,

    ColourCircle,
    ColourTriangle,
    ColourRectangle,
    ColourOctagon,

    ModernCircle,
    ModernTriangle,
    ModernRectangle,
    ModernOctagon,

    HalloweenCircle,
    ChristmasCircle,
    BumpyWheel
}

/// <summary>
/// There is no None member, so a default HapticTypes value is Selection (0).
/// </summary>
public enum HapticTypes
{
    Selection,
    Success,
    Warning,
    Failure,
    LightImpact,
    MediumImpact,
    HeavyImpact
}

/// <summary>
/// Day1 through Day7 are 1 through 7, so each number equals its day, and None is 0.
/// </summary>
public enum GiftType
{
    None,
    Day1,
    Day2,
    Day3,
    Day4,
    Day5,
    Day6,
    Day7
}

public enum Theme
{
    None, Day, Night
}

public enum LocalizationType
{
    None,
    GameObjectName,
    TextFieldName
}

public enum Languages
{
    None,
    Arabic,
    Chinese,
    Dutch,
    English,
    French,
    German,
    Greek,
    Hebrew,
    Indonesian,
    Italian,
    Japanese,
    Korean,
    Polish,
    Portuguese,
    Romanian,
    Russian,
    Spanish,
    Swedish,
    Turkish,
    Vietnamese
}

public enum FullScreenAdType
{
    None,
    Interstitial,
    Video
}

public enum InterstitialType
{
    None,
    Static,
    Video
}

public enum LevelType
{
    NONE,
    Circle,
    Rectangle,
    Octagon
}

/// <summary>
/// YES is the first member, so an unassigned value reads as YES.
/// </summary>
public enum MNDialogResult
{
    YES,
    NO,
    RATED,
    REMIND,
    DECLINED,
    CLOSED
}
