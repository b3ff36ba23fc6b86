// Jobs 5 and 12: the classic round (the four Classic* scenes) and the game-over screen after it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SocialPlatforms;
using Xunit;

public class ClassicRoundTests : GameTest
{
    /// <summary>
    /// Set by StartRound and used by Score, EndRound and HitWall, which therefore need StartRound
    /// first; the first test's local ball hides this field.
    /// </summary>
    GameObject ball;

    void StartRound(string scene = Levels.CLASSIC_CIRCLE) => ball = PlayRound(scene);

    /// <summary>
    /// Each ColorPoint trigger adds one point, as the first test's two triggers giving 2 show.
    /// </summary>
    void Score(int points) { for (int i = 0; i < points; i++) Host.Trigger(ball, Obj("ColorPoint")); }

    /// <summary>
    /// The game-over scene loads one second after the border hit (see the first test's 0.98 s and 1
    /// s checks), then one more frame runs on the new scene.
    /// </summary>
    void EndRound() { Host.Trigger(ball, Obj("BorderHitCheck")); Host.Run(1); Host.Step(); }

    /// <summary>
    /// Leaving the border counts as a wall hit; the half second lets the spikes stand out before
    /// they are read.
    /// </summary>
    void HitWall() { Host.CollideExit(ball, Find<CircleBorder>().gameObject); Host.Run(0.5f); }

    // The spikes in rim order; a shown one stands out of the rim (y scale 1.3).
    static GameObject[] Spikes() =>
        Find<Spike>().transform.Find("SpikeCells").GetComponentsInChildren<BorderHitCheck>().Select(b => b.gameObject).ToArray();

    static bool Shown(GameObject spike) => spike.transform.localScale.y > 1;

    /// <summary>
    /// Maps eulerAngles.z, which runs 0 to 360, onto -180 to 180 so that a turn the other way reads
    /// as negative: 350 gives (530 % 360) - 180 = -10.
    /// </summary>
    static float Turn(Transform t) => (t.eulerAngles.z + 180) % 360 - 180;

    [Fact]
    public void TwoPointsThenTheBorderScoreTwoAndLoadGameOverOneSecondLater()
    {
        var ball = PlayRound(Levels.CLASSIC_CIRCLE);

        Host.Trigger(ball, Obj("ColorPoint"));
        Host.Trigger(ball, Obj("ColorPoint"));
        Host.Trigger(ball, Obj("BorderHitCheck"));

        Assert.Equal(2, GlobalData.score);
        Host.Run(0.98f);
        Assert.Equal(nameof(Scenes.ClassicCircle), Scene);
        Host.Run(0.02f);
        Assert.Equal(nameof(Scenes.GameOver), Scene);
        Host.Step();
        Assert.Equal(2, GameStats.GetStat(Levels.CLASSIC_CIRCLE, Keys.BEST_SCORE));
    }

    [Theory]
    [InlineData(nameof(Scenes.ClassicCircle))]
    [InlineData(nameof(Scenes.ClassicHexagon))]
    [InlineData(nameof(Scenes.ClassicRectangle))]
    [InlineData(nameof(Scenes.ClassicTriangle))]
    public void HeldPointerTurnsTheCircleItsSideWallHitsShowSpikesAndASpikeEndsTheRound(string scene)
    {
        StartRound(scene);
        var circle = Find<GameManager>().circle.transform;

        // The right side turns the circle positive: one second there gives about 10°, then two
        // seconds on the left take away 20°, ending near -10°, so both sides turn at about 10° a
        // second.
        Host.PointerDown(new Vector2(Screen.width * 0.8f, Screen.height / 2));
        Host.Run(1);
        Host.PointerUp();
        Host.Step();
        Assert.InRange(Turn(circle), 9.5f, 10.5f);
        Host.PointerDown(new Vector2(Screen.width * 0.2f, Screen.height / 2));
        Host.Run(2);
        Host.PointerUp();
        Host.Step();
        Assert.InRange(Turn(circle), -10.5f, -9.5f);
        Assert.InRange(ball.GetComponent<Rigidbody2D>().velocity.magnitude, 9.9f, 10.1f);

        HitWall();
        var shown = Spikes().Where(Shown).ToArray();
        // Six raised spikes match the score-0 layout in the next test: three groups of two.
        Assert.Equal(6, shown.Length);
        Host.Trigger(ball, shown[0]);
        Host.Run(1);
        Assert.Equal(nameof(Scenes.GameOver), Scene);
    }

    [Theory]
    [InlineData(0, 3, 2)]   // below EASE_LIMIT (10): one group fewer
    [InlineData(10, 4, 2)]
    [InlineData(16, 4, 3)]  // a step is MAX_SPIKE_SCORE / (MAX - MIN spikes a group) = 100 / 6 points
    public void AWallHitLaysOutItsGroupsOfSpikesAroundTheRimWithGapsOfThreeOrMore(int score, int groups, int size)
    {
        StartRound();
        GlobalData.score = score;
        HitWall();

        var rim = string.Concat(Spikes().Select(s => Shown(s) ? '1' : '0'));
        // The rim is rotated to start at the first cell after a gap, so a group that wraps from
        // cell 39 to cell 0 is counted once: "1100011" has "01" at 4, so start 5 gives "1111000".
        // With no "01" at all, IndexOf gives -1, start is 0 and the rim stays as it is.
        int start = rim.IndexOf("01") + 1;
        rim = rim.Substring(start) + rim.Substring(0, start);
        Assert.Equal(Enumerable.Repeat(size, groups), Regex.Matches(rim, "1+").Select(m => m.Length));
        // After rotation the string ends in a gap, so every gap, the wrapping one included, is
        // checked for at least three lowered cells.
        Assert.All(Regex.Matches(rim, "0+"), gap => Assert.True(gap.Length >= 3, rim));
    }

    // The shield stands in its group of raised spikes, on a cell of its own, whichever way Spike chains the rim from its
    // first cell: on the round as built (its float tie takes cell 39 next), and with cell 39 a hair farther out (cell 1 next).
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AShieldTakenFromASpikeGroupBreaksOnTheFirstSpikeAndTheSecondEndsTheRound(bool chainedForwards)
    {
        // The scene is registered again before StartRound loads it, so the round is built as usual
        // and only then has cell 39 moved.
        if (chainedForwards)
            Host.RegisterScene(nameof(Scenes.ClassicCircle), () =>
            {
                GameScenes.ClassicCircle();
                Obj("SpikeCells").transform.GetChild(39).position *= 1.001f;
            });
        StartRound();
        Score(25);  // past the first shield offer (20 to 24 points)
        HitWall();
        var spikes = Spikes();
        // The shield's cell is the spike whose parent sits at the shield's position.
        int cell = Array.FindIndex(spikes, s => s.transform.parent.position == Find<Shield>().transform.position);
        // Offsets 39, 0 and 1 taken mod 40 are the cells before, at and after the shield: raised,
        // lowered, raised, so the shield sits on an unraised cell inside its group; at cell 0 this
        // reads cells 39, 0 and 1.
        Assert.Equal(new[] { true, false, true }, new[] { 39, 0, 1 }.Select(k => Shown(spikes[(cell + k) % 40])));
        Host.Trigger(ball, Find<Shield>().gameObject);
        Host.Run(0.5f);
        var ballScript = ball.GetComponent<Ball>();
        Assert.True(ballScript.isShieldReady);
        Assert.True(GamePlayUI.Instance.shieldInfo.activeSelf);
        Assert.Equal(1, GlobalData.countTotalCollectedSHIELD);
        Assert.Null(Find<Shield>());

        // The first raised spike in rim order is hit twice: the first hit only uses up the shield
        // and the ball lives on for two seconds, the second ends the round.
        var spike = Spikes().First(Shown);
        Host.Trigger(ball, spike);
        Assert.False(ballScript.isShieldReady);
        Assert.False(GamePlayUI.Instance.shieldInfo.activeSelf);
        Host.Run(2);
        Assert.True(ball.activeSelf);
        Assert.Equal(nameof(Scenes.ClassicCircle), Scene);

        Host.Trigger(ball, spike);
        Host.Run(1);
        Assert.Equal(nameof(Scenes.GameOver), Scene);
    }

    [Fact]
    public void APearlTakenInTheRoundIsBankedAndGameOverRecordsTheRoundItsBestAndShapeAchievements()
    {
        PlayerPrefs.SetInt("isConnected", 1);  // signed in to the leaderboard in an earlier run
        Host.LoadScene(nameof(Scenes.Menu));   // the first start's data recovery runs on the Menu
        Host.Run(0.5f);
        StartRound();
        Score(15);  // past the first pearl offer (10 to 14 points)
        Host.Collide(ball, Find<CircleBorder>().gameObject);
        var pearl = Find<Pearl>().gameObject;
        Host.Trigger(ball, pearl);
        Assert.Equal(1, GlobalData.countTotalCollectedPEARL);
        Assert.NotNull(Find<BonusPoint>());
        Host.Run(0.5f);
        // Compared with == rather than Assert.Null because a destroyed Unity object equals null
        // through Object's == while the C# reference itself stays set.
        Assert.True(pearl == null);
        Score(15);
        EndRound();

        // Two scoring runs of 15 make 30, so best, total and average are all 30 for the single
        // game played.
        Assert.Equal(new[] { 30, 1, 30, 30, 2 }, new[] { Keys.BEST_SCORE, Keys.GAME_PLAYED, Keys.TOTAL_SCORE, Keys.AVERAGE_SCORE, Keys.TIME_SPENT }
            .Select(k => GameStats.GetStat(Levels.CLASSIC_CIRCLE, k)));
        Assert.True(Find<GameOver>().scoreHandler.highScoreParty.activeSelf);
        Assert.Equal(30, SocialStandIn.ReportedScores.Single().score);
        Assert.Equal(1, PlayerPrefs.GetInt(CONSTENT.PEARL_COUNT));
        Assert.Equal(new[] { CircleAchievement.COLLECTED_10_DIAMOND_IN_1_ROUND, CircleAchievement.COLLECTED_25_DIAMOND_IN_1_ROUND,
            CircleAchievement.COLLECTED_5_DIAMOND_IN_10_BOUNCES },
            SocialStandIn.ReportedProgress.Select(p => p.id));
        Assert.True(AdsStandIn.BannerShowing);
        Assert.Equal(new Vector3(0, 800, 0), Find<GameOver>().gameOverTitleText.anchoredPosition3D);
    }

    [Fact]
    public void GameOverTakesTheDayColoursAndFollowsAFlipToNight()
    {
        StartRound();
        Score(3);
        EndRound();
        var theme = Find<GameOverTheme>();
        Assert.Equal("3", theme.scoreText.text);
        Assert.Equal(Colors.RGB(0, 0, 0), theme.overText.color);
        Assert.Equal(Colors.RGB(252, 248, 247), theme.hexagonBody.color);
        Assert.Same(theme.dayCircleBorderSprite, theme.circleBorder.sprite);

        ThemeManager.ToggelDayNightMode();
        Assert.Equal(Colors.RGB(255, 255, 255), theme.overText.color);
        Assert.Equal(Colors.RGB(33, 32, 41), theme.hexagonBody.color);
        Assert.Same(theme.nightCircleBorderSprite, theme.circleBorder.sprite);
    }

    [Fact]
    public void EverySixthGameOverOffersTheBonusRoundAndHoldsBackTheRatePromptDueFromTheTwentiethGame()
    {
        PlayerPrefs.SetInt(CONSTENT.GAME_PLAYED, 18);
        var offered = new List<bool>();
        for (int i = 0; i < 7; i++)
        {
            StartRound();
            EndRound();
            offered.Add(Find<GameOver>().bonusRoundButton.activeSelf);
        }
        Assert.Equal(new[] { false, false, false, false, false, true, false }, offered);
        // Prompted at game overs 2 to 5 and 7 (each adds 40); the first came at 19 games.
        Assert.Equal(5 * 40, PlayerPrefs.GetInt("key_showed_number"));
    }

    [Theory]
    [InlineData(Levels.BLINK_OCTAGON, 75, "MODE0_LEVEL1_TIER0 MODE0_LEVEL1_TIER1")]
    [InlineData(Levels.MODERN_TRIANGLE, 500, "MODE2_LEVEL3_TIER0 MODE2_LEVEL3_TIER1 MODE2_LEVEL3_TIER2 MODE2_LEVEL3_TIER3")]
    [InlineData(Levels.COLOUR_RECTANGLE, 100, "MODE1_LEVEL2_TIER0 MODE1_LEVEL2_TIER1 MODE1_LEVEL2_TIER2")]
    [InlineData(Levels.COLOUR_CIRCLE, 24, "")]
    [InlineData(Levels.CLASSIC_TRIANGLE, 600, "")]
    public void GameOverReportsEveryScoreTierUpToTheOneReachedOutsideClassic(string level, int score, string tiers)
    {
        StartRound();  // the game-over screen reads the last round's GameManager
        Levels.SetLastPlayedLevel(level);
        GlobalData.score = score;
        Host.LoadScene(nameof(Scenes.GameOver));
        Host.Step();

        // Substring(15) drops a 15-character prefix before MODE, so only the mode, level and tier
        // part is compared; an empty tiers string expects no such ids, as for the classic level at
        // 600 and the colour circle at 24.
        Assert.Equal(tiers.Split(' ', StringSplitOptions.RemoveEmptyEntries),
            SocialStandIn.ReportedProgress.Select(p => p.id).Where(id => id.Contains("_MODE")).Select(id => id.Substring(15)));
    }

    [Fact]
    public void GameStatsKeepBestTotalTruncatedAverageAndTimeAndIgnoreAnUnknownLevel()
    {
        GameStats.UpdateStats(Levels.CLASSIC_HEXAGON, 100, 5);
        GameStats.UpdateStats(Levels.CLASSIC_HEXAGON, 100, 5);
        GameStats.UpdateStats(Levels.CLASSIC_HEXAGON, 50, 7);
        GameStats.UpdateStats("Hexagon", 900, 9);

        // Three games of 100, 100 and 50 give best 100, total 250, average 250 / 3 = 83.33 cut to
        // 83, and time 5 + 5 + 7 = 17.
        Assert.Equal(new[] { 100, 3, 250, 83, 17 }, new[] { Keys.BEST_SCORE, Keys.GAME_PLAYED, Keys.TOTAL_SCORE, Keys.AVERAGE_SCORE, Keys.TIME_SPENT }
            .Select(k => GameStats.GetStat(Levels.CLASSIC_HEXAGON, k)));
        // An unknown level reads back as -99999 and writes nothing, so its raw PlayerPrefs key
        // keeps the default 0.
        Assert.Equal(-99999, GameStats.GetStat("Hexagon", Keys.BEST_SCORE));
        Assert.Equal(0, PlayerPrefs.GetInt("Hexagon" + Keys.BEST_SCORE));
    }

    [Theory]
    [InlineData(Levels.BumpyWheelPentgon, Keys.TIME_SPENT, "BumpyWheelPentgonTimeSpent")]
    [InlineData(Levels.CLASSIC_CIRCLE, "bestscore", null)]
    [InlineData(null, Keys.BEST_SCORE, null)]
    public void AStatKeyJoinsAKnownLevelAndAKnownStatElseThereIsNone(string level, string stat, string key)
    {
        // Level and stat are joined into one key, as the first case shows; the other two cases
        // give null rather than a joined string.
        Assert.Equal(key, Keys.GetKey(level, stat));
    }
}
