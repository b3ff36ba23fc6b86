/// <summary>
/// Holds compile-time string constants for 99 achievements and 18 leaderboards, and their
/// declaration order has no grouping. Each name is built from a pattern of mode, threshold and
/// level, so a sibling is found by searching for its name, not by its position. Because the members
/// are const, C# copies each value into every caller at compile time, so a changed value only takes
/// effect once those callers are rebuilt. Const strings can also serve as switch case labels and
/// attribute arguments.
/// </summary>
public static class GPGSIds
{
    /// <summary>
    /// This begins the score achievements. The modes blink, modern and color each have thresholds
    /// 25, 50, 100 and 500 for levels 1 to 4, giving 3 × 4 × 4 = 48 constants. They are scattered
    /// through the class, so this entry's level 3 sibling follows it, but the others are far apart.
    /// </summary>
    public const string achievement_scored_50_in_level_2_of_blink_mode = "PLACEHOLDER_GPGS_ID_001";
    public const string achievement_scored_50_in_level_3_of_blink_mode = "PLACEHOLDER_GPGS_ID_002";
    /// <summary>
    /// This is level 1 of the 100-diamonds-and-all-rubies family. Its levels 2, 3 and 4 sit
    /// together much further down, so a level-indexed lookup must not assume the four are adjacent.
    /// </summary>
    public const string achievement_collect_100_diamonds_and_all_rubies_in_one_round_of_level_1 = "PLACEHOLDER_GPGS_ID_003";
    /// <summary>
    /// This begins the best-score leaderboards. Blink, classic, modern and bumpy_wheel each have
    /// levels 1 to 4, while color has only levels 1 and 2, giving 4 × 4 + 2 = 18. Leaderboard names
    /// put a double underscore before the level part, unlike achievement names.
    /// </summary>
    public const string leaderboard_blink__level1__best_scores = "PLACEHOLDER_GPGS_ID_004";
    public const string achievement_scored_25_in_level_1_of_modern_mode = "PLACEHOLDER_GPGS_ID_005";
    public const string achievement_scored_25_in_level_2_of_color_mode = "PLACEHOLDER_GPGS_ID_006";
    public const string achievement_scored_100_in_level_1_of_color_mode = "PLACEHOLDER_GPGS_ID_007";
    /// <summary>
    /// Color leaderboards stop at level 2 and no level 3 or 4 color leaderboard exists, although
    /// the color score achievements reach level 4. These names spell the mode "color", while the
    /// Scenes enum spells it "Colour".
    /// </summary>
    public const string leaderboard_color__level2__best_scores = "PLACEHOLDER_GPGS_ID_008";
    public const string leaderboard_classic__level3__best_scores = "PLACEHOLDER_GPGS_ID_009";
    public const string leaderboard_modern__level3__best_scores = "PLACEHOLDER_GPGS_ID_010";
    public const string achievement_scored_100_in_level_2_of_modern_mode = "PLACEHOLDER_GPGS_ID_011";
    public const string leaderboard_bumpy_wheel__level2__best_scores = "PLACEHOLDER_GPGS_ID_012";
    public const string achievement_scored_25_in_level_4_of_modern_mode = "PLACEHOLDER_GPGS_ID_013";
    /// <summary>
    /// The collect-250-diamonds family is declared here in order, levels 1 to 4. The without-shield
    /// variant uses a different name ending, "without_using_any_shield_of_level_N", so a shared
    /// name template cannot produce both.
    /// </summary>
    public const string achievement_collect_250_diamonds_in_one_round_of_level_1 = "PLACEHOLDER_GPGS_ID_014";
    public const string achievement_collect_250_diamonds_in_one_round_of_level_2 = "PLACEHOLDER_GPGS_ID_015";
    public const string achievement_collect_250_diamonds_in_one_round_of_level_3 = "PLACEHOLDER_GPGS_ID_016";
    public const string achievement_collect_250_diamonds_in_one_round_of_level_4 = "PLACEHOLDER_GPGS_ID_017";
    public const string achievement_scored_500_in_level_3_of_modern_mode = "PLACEHOLDER_GPGS_ID_018";
    public const string leaderboard_blink__level2__best_scores = "PLACEHOLDER_GPGS_ID_019";
    public const string leaderboard_modern__level4__best_scores = "PLACEHOLDER_GPGS_ID_020";
    public const string achievement_scored_500_in_level_3_of_blink_mode = "PLACEHOLDER_GPGS_ID_021";
    public const string achievement_scored_500_in_level_4_of_modern_mode = "PLACEHOLDER_GPGS_ID_022";
    public const string achievement_scored_50_in_level_2_of_modern_mode = "PLACEHOLDER_GPGS_ID_023";
    public const string achievement_scored_50_in_level_3_of_color_mode = "PLACEHOLDER_GPGS_ID_024";
    /// <summary>
    /// This is one of four without-shield entries for levels 1 to 4. Levels 2 and 4 are close
    /// together, level 3 is later, and level 1 appears near the end of the class.
    /// </summary>
    public const string achievement_collect_250_diamonds_without_using_any_shield_of_level_2 = "PLACEHOLDER_GPGS_ID_025";
    public const string achievement_scored_50_in_level_3_of_modern_mode = "PLACEHOLDER_GPGS_ID_026";
    public const string achievement_collect_250_diamonds_without_using_any_shield_of_level_4 = "PLACEHOLDER_GPGS_ID_027";
    public const string leaderboard_classic__level4__best_scores = "PLACEHOLDER_GPGS_ID_028";
    /// <summary>
    /// This is the smallest diamond threshold. The per-round diamond families are 10, 25, 50, 100
    /// and 250, each with levels 1 to 4; this one and the 25 family each list their levels in
    /// order.
    /// </summary>
    public const string achievement_collect_10_diamonds_in_one_round_of_level_1 = "PLACEHOLDER_GPGS_ID_029";
    public const string achievement_collect_10_diamonds_in_one_round_of_level_2 = "PLACEHOLDER_GPGS_ID_030";
    public const string achievement_collect_10_diamonds_in_one_round_of_level_3 = "PLACEHOLDER_GPGS_ID_031";
    public const string achievement_collect_10_diamonds_in_one_round_of_level_4 = "PLACEHOLDER_GPGS_ID_032";
    public const string achievement_scored_50_in_level_4_of_blink_mode = "PLACEHOLDER_GPGS_ID_033";
    public const string leaderboard_bumpy_wheel__level4__best_scores = "PLACEHOLDER_GPGS_ID_034";
    public const string achievement_scored_500_in_level_4_of_blink_mode = "PLACEHOLDER_GPGS_ID_035";
    public const string achievement_scored_25_in_level_2_of_modern_mode = "PLACEHOLDER_GPGS_ID_036";
    /// <summary>
    /// In the collect-50 family, levels 1 and 3 are declared here and levels 2 and 4 come later, so
    /// the four are not consecutive.
    /// </summary>
    public const string achievement_collect_50_diamonds_in_one_round_of_level_1 = "PLACEHOLDER_GPGS_ID_037";
    public const string achievement_scored_25_in_level_3_of_blink_mode = "PLACEHOLDER_GPGS_ID_038";
    public const string achievement_collect_50_diamonds_in_one_round_of_level_3 = "PLACEHOLDER_GPGS_ID_039";
    /// <summary>
    /// Three combined families share the 100-diamond count: all rubies and shields, all rubies
    /// only, and all shields only. Each covers levels 1 to 4, and their names differ only in the
    /// middle words, so the exact wording decides which one a caller gets.
    /// </summary>
    public const string achievement_collect_100_diamonds_and_all_rubies_and_shields_in_one_round_of_level_1 = "PLACEHOLDER_GPGS_ID_040";
    public const string achievement_collect_100_diamonds_and_all_rubies_and_shields_in_one_round_of_level_2 = "PLACEHOLDER_GPGS_ID_041";
    public const string achievement_collect_100_diamonds_and_all_rubies_and_shields_in_one_round_of_level_3 = "PLACEHOLDER_GPGS_ID_042";
    public const string achievement_collect_100_diamonds_and_all_rubies_and_shields_in_one_round_of_level_4 = "PLACEHOLDER_GPGS_ID_043";
    public const string achievement_scored_500_in_level_1_of_color_mode = "PLACEHOLDER_GPGS_ID_044";
    public const string achievement_collect_25_diamonds_in_one_round_of_level_1 = "PLACEHOLDER_GPGS_ID_045";
    public const string achievement_collect_25_diamonds_in_one_round_of_level_2 = "PLACEHOLDER_GPGS_ID_046";
    public const string achievement_collect_25_diamonds_in_one_round_of_level_3 = "PLACEHOLDER_GPGS_ID_047";
    public const string achievement_collect_25_diamonds_in_one_round_of_level_4 = "PLACEHOLDER_GPGS_ID_048";
    public const string leaderboard_modern__level2__best_scores = "PLACEHOLDER_GPGS_ID_049";
    public const string achievement_scored_500_in_level_4_of_color_mode = "PLACEHOLDER_GPGS_ID_050";
    public const string achievement_scored_100_in_level_3_of_modern_mode = "PLACEHOLDER_GPGS_ID_051";
    public const string achievement_scored_500_in_level_2_of_blink_mode = "PLACEHOLDER_GPGS_ID_052";
    public const string leaderboard_classic__level2__best_scores = "PLACEHOLDER_GPGS_ID_053";
    public const string achievement_scored_100_in_level_1_of_blink_mode = "PLACEHOLDER_GPGS_ID_054";
    public const string achievement_scored_100_in_level_4_of_blink_mode = "PLACEHOLDER_GPGS_ID_055";
    public const string achievement_scored_50_in_level_1_of_blink_mode = "PLACEHOLDER_GPGS_ID_056";
    public const string achievement_scored_25_in_level_1_of_color_mode = "PLACEHOLDER_GPGS_ID_057";
    public const string achievement_scored_50_in_level_4_of_modern_mode = "PLACEHOLDER_GPGS_ID_058";
    public const string achievement_scored_25_in_level_4_of_color_mode = "PLACEHOLDER_GPGS_ID_059";
    public const string achievement_scored_25_in_level_2_of_blink_mode = "PLACEHOLDER_GPGS_ID_060";
    public const string achievement_collect_50_diamonds_in_one_round_of_level_2 = "PLACEHOLDER_GPGS_ID_061";
    public const string achievement_collect_250_diamonds_without_using_any_shield_of_level_3 = "PLACEHOLDER_GPGS_ID_062";
    public const string achievement_collect_50_diamonds_in_one_round_of_level_4 = "PLACEHOLDER_GPGS_ID_063";
    public const string leaderboard_blink__level3__best_scores = "PLACEHOLDER_GPGS_ID_064";
    public const string leaderboard_blink__level4__best_scores = "PLACEHOLDER_GPGS_ID_065";
    public const string achievement_scored_25_in_level_3_of_modern_mode = "PLACEHOLDER_GPGS_ID_066";
    public const string achievement_collect_100_diamonds_and_all_shields_in_one_round_of_level_1 = "PLACEHOLDER_GPGS_ID_067";
    public const string achievement_collect_100_diamonds_and_all_shields_in_one_round_of_level_2 = "PLACEHOLDER_GPGS_ID_068";
    public const string achievement_collect_100_diamonds_and_all_shields_in_one_round_of_level_3 = "PLACEHOLDER_GPGS_ID_069";
    public const string achievement_collect_100_diamonds_and_all_shields_in_one_round_of_level_4 = "PLACEHOLDER_GPGS_ID_070";
    public const string leaderboard_color__level1__best_scores = "PLACEHOLDER_GPGS_ID_071";
    public const string achievement_scored_500_in_level_3_of_color_mode = "PLACEHOLDER_GPGS_ID_072";
    public const string achievement_scored_500_in_level_1_of_blink_mode = "PLACEHOLDER_GPGS_ID_073";
    public const string achievement_scored_100_in_level_2_of_color_mode = "PLACEHOLDER_GPGS_ID_074";
    /// <summary>
    /// Unlock achievements exist only for levels 2, 3 and 4. A name built for level 1 matches no
    /// constant.
    /// </summary>
    public const string achievement_unlock_level_2 = "PLACEHOLDER_GPGS_ID_075";
    public const string achievement_unlock_level_3 = "PLACEHOLDER_GPGS_ID_076";
    public const string achievement_unlock_level_4 = "PLACEHOLDER_GPGS_ID_077";
    public const string leaderboard_classic__level1__best_scores = "PLACEHOLDER_GPGS_ID_078";
    public const string leaderboard_bumpy_wheel__level3__best_scores = "PLACEHOLDER_GPGS_ID_079";
    public const string achievement_scored_100_in_level_3_of_blink_mode = "PLACEHOLDER_GPGS_ID_080";
    public const string achievement_scored_50_in_level_2_of_color_mode = "PLACEHOLDER_GPGS_ID_081";
    /// <summary>
    /// The collect-5-rubies family here and the uncover-5-shield family a little below each list
    /// levels 1 to 4 in order.
    /// </summary>
    public const string achievement_collect_5_rubies_in_one_round_of_level_1 = "PLACEHOLDER_GPGS_ID_082";
    public const string achievement_collect_5_rubies_in_one_round_of_level_2 = "PLACEHOLDER_GPGS_ID_083";
    public const string achievement_collect_5_rubies_in_one_round_of_level_3 = "PLACEHOLDER_GPGS_ID_084";
    public const string achievement_collect_5_rubies_in_one_round_of_level_4 = "PLACEHOLDER_GPGS_ID_085";
    /// <summary>
    /// In the 5-diamonds-in-10-bounces family, level 4 comes first and levels 1 to 3 appear
    /// together later.
    /// </summary>
    public const string achievement_collect_5_diamonds_in_10_bounces_on_one_round_of_level_4 = "PLACEHOLDER_GPGS_ID_086";
    public const string achievement_scored_500_in_level_1_of_modern_mode = "PLACEHOLDER_GPGS_ID_087";
    public const string achievement_scored_25_in_level_3_of_color_mode = "PLACEHOLDER_GPGS_ID_088";
    public const string achievement_scored_25_in_level_1_of_blink_mode = "PLACEHOLDER_GPGS_ID_089";
    public const string achievement_uncover_5_shield_in_one_round_of_level_1 = "PLACEHOLDER_GPGS_ID_090";
    public const string achievement_uncover_5_shield_in_one_round_of_level_2 = "PLACEHOLDER_GPGS_ID_091";
    public const string achievement_uncover_5_shield_in_one_round_of_level_3 = "PLACEHOLDER_GPGS_ID_092";
    public const string achievement_uncover_5_shield_in_one_round_of_level_4 = "PLACEHOLDER_GPGS_ID_093";
    public const string achievement_scored_100_in_level_3_of_color_mode = "PLACEHOLDER_GPGS_ID_094";
    public const string achievement_scored_25_in_level_4_of_blink_mode = "PLACEHOLDER_GPGS_ID_095";
    public const string achievement_collect_100_diamonds_and_all_rubies_in_one_round_of_level_2 = "PLACEHOLDER_GPGS_ID_096";
    public const string achievement_collect_100_diamonds_and_all_rubies_in_one_round_of_level_3 = "PLACEHOLDER_GPGS_ID_097";
    public const string achievement_collect_100_diamonds_and_all_rubies_in_one_round_of_level_4 = "PLACEHOLDER_GPGS_ID_098";
    public const string achievement_scored_500_in_level_2_of_modern_mode = "PLACEHOLDER_GPGS_ID_099";
    public const string achievement_collect_5_diamonds_in_10_bounces_on_one_round_of_level_1 = "PLACEHOLDER_GPGS_ID_100";
    public const string achievement_collect_5_diamonds_in_10_bounces_on_one_round_of_level_2 = "PLACEHOLDER_GPGS_ID_101";
    public const string achievement_collect_5_diamonds_in_10_bounces_on_one_round_of_level_3 = "PLACEHOLDER_GPGS_ID_102";
    public const string achievement_scored_500_in_level_2_of_color_mode = "PLACEHOLDER_GPGS_ID_103";
    public const string achievement_scored_50_in_level_1_of_modern_mode = "PLACEHOLDER_GPGS_ID_104";
    public const string achievement_collect_250_diamonds_without_using_any_shield_of_level_1 = "PLACEHOLDER_GPGS_ID_105";
    /// <summary>
    /// This is the plain 100-diamond family, declared for levels 1 to 4 in order. It is separate
    /// from the three combined 100-diamond families, whose names add rubies or shields.
    /// </summary>
    public const string achievement_collect_100_diamonds_in_one_round_of_level_1 = "PLACEHOLDER_GPGS_ID_106";
    public const string achievement_collect_100_diamonds_in_one_round_of_level_2 = "PLACEHOLDER_GPGS_ID_107";
    public const string achievement_collect_100_diamonds_in_one_round_of_level_3 = "PLACEHOLDER_GPGS_ID_108";
    public const string achievement_collect_100_diamonds_in_one_round_of_level_4 = "PLACEHOLDER_GPGS_ID_109";
    public const string leaderboard_bumpy_wheel__level1__best_scores = "PLACEHOLDER_GPGS_ID_110";
    public const string achievement_scored_100_in_level_4_of_modern_mode = "PLACEHOLDER_GPGS_ID_111";
    public const string achievement_scored_100_in_level_4_of_color_mode = "PLACEHOLDER_GPGS_ID_112";
    public const string achievement_scored_100_in_level_1_of_modern_mode = "PLACEHOLDER_GPGS_ID_113";
    public const string achievement_scored_100_in_level_2_of_blink_mode = "PLACEHOLDER_GPGS_ID_114";
    public const string leaderboard_modern__level1__best_scores = "PLACEHOLDER_GPGS_ID_115";
    public const string achievement_scored_50_in_level_1_of_color_mode = "PLACEHOLDER_GPGS_ID_116";
    public const string achievement_scored_50_in_level_4_of_color_mode = "PLACEHOLDER_GPGS_ID_117";
}
