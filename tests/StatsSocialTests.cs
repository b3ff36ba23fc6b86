// Jobs 18 (stats), 20 (rate), 22 (achievements and leaderboards), 25 (data recovery) and 26 (share).
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks the Menu's stats panel, the game-over rating prompt, sign-in and leaderboard calls
/// through Social, the one-time move of older PlayerPrefs keys into per-level stats, and sharing.
/// Each test writes PlayerPrefs or GameStats, opens a scene through Host, then reads UI text or the
/// counts SocialStandIn and DeviceStandIn record. The constructor calls GiftTakenToday before every
/// test.
/// </summary>
public class StatsSocialTests : GameTest
{
    public StatsSocialTests() => GiftTakenToday();

    static void OpenMenu()
    {
        Host.LoadScene(nameof(Scenes.Menu));
        Host.Step();
    }

    /// <summary>
    /// Reads the text at a path under the Stats object, such as "ClassicCircle/BestScore/Point".
    /// </summary>
    static string Text(string path) => Obj("Stats").transform.Find(path).GetComponent<Text>().text;

    // The game-over screen after the given number of games in all.
    static void OpenGameOver(int gamesPlayed)
    {
        // The count is set one below the wanted total because finishing the round adds the last
        // game.
        PlayerPrefs.SetInt(CONSTENT.GAME_PLAYED, gamesPlayed - 1);
        Levels.SetLastPlayedLevel(Levels.CLASSIC_CIRCLE);
        LoadGameOverAfterRound();
        Host.Run(0.5f);
    }

    static void SetStats(string level, int best, int played, int total, int seconds)
    {
        GameStats.SetStat(level, Keys.BEST_SCORE, best);
        GameStats.SetStat(level, Keys.GAME_PLAYED, played);
        GameStats.SetStat(level, Keys.TOTAL_SCORE, total);
        // The average is stored with integer division, for example 70 / 4 = 17; every caller
        // passes a non-zero played count.
        GameStats.SetStat(level, Keys.AVERAGE_SCORE, total / played);
        GameStats.SetStat(level, Keys.TIME_SPENT, seconds);
    }

    [Fact]
    public void StatsScreenShowsTotalsOverLevelsAndEachLevelsFigures()
    {
        SetStats(Levels.CLASSIC_CIRCLE, 30, 4, 70, 65);
        SetStats(Levels.BLINK_OCTAGON, 50, 3, 80, 3660);
        OpenMenu();

        // The totals follow from the two levels: the best of 30 and 50 is 50, 4 + 3 = 7 games, 70
        // + 80 = 150 points, 150 / 7 truncates to 21, and 65 + 3660 = 3725 s, shown as 1h 2m 5s.
        Assert.Equal(new[] { "50", "7", "150", "21", "1h 2m 5s" },
            new[] { "BestScore", "GamePlayed", "TotalScore", "AverageScore", "TimeSpent" }.Select(n => Text(n)));
        Assert.Equal("Best", Text("UIBestScore"));
        Assert.Equal(new[] { "Classic", "30", "4", "70", "17", "1m 5s" },
            new[] { "Banner/Label", "BestScore/Point", "GamePlayed/Point", "TotalScore/Point", "AverageScore/Point", "TimeSpent/Point" }
                .Select(p => Text("ClassicCircle/" + p)));
        Assert.Equal("Blink", Text("BlinkOctagon/Banner/Label"));
        // 3660 s shows as "1h 1m 0s": once there are hours, a zero second count is still written
        // out.
        Assert.Equal("1h 1m 0s", Text("BlinkOctagon/TimeSpent/Point"));
        // A level with no stats shows 0.
        Assert.Equal("0", Text("ModernCircle/GamePlayed/Point"));
    }

    [Theory]
    [InlineData(0, "0s")]
    [InlineData(65, "1m 5s")]
    [InlineData(86430, "24h 0m 30s")]
    public void TimeStringsAndTheAverageWithNoGames(int seconds, string shown)
    {
        // With 0 seconds nothing is written, so the row also covers the total average with no
        // games at all, which must read 0.
        if (seconds > 0) SetStats(Levels.MODERN_TRIANGLE, 5, 1, 5, seconds);
        OpenMenu();

        Assert.Equal(shown, Text("TimeSpent"));
        Assert.Equal(shown, Text("ModernTriangle/TimeSpent/Point"));
        Assert.Equal(seconds > 0 ? "5" : "0", Text("AverageScore"));
    }

    // Job 20: the 20th game's game-over screen asks for a rating; either answer closes and stops later prompts.
    [Theory]
    [InlineData("Submit", true)]
    [InlineData("Cancel", false)]
    public void RatePromptAfterTwentyGamesAnsweredOnce(string answer, bool opensStore)
    {
        OpenGameOver(20);
        var rate = Find<RatePopup>();
        Assert.True(Notification.isNotificationOpened);

        // Five stars lead to Submit and two to Cancel; only Submit may open the game's store page.
        Assert.True(Host.Click(Obj(opensStore ? "Star5" : "Star2")));
        Press(rate.transform.Find(answer).gameObject);
        Host.Run(0.5f);

        Assert.False(Notification.isNotificationOpened);
        Assert.Equal(opensStore ? new[] { CONSTENT.GAME_URL() } : new string[0], Host.OpenedUrls);
        Host.LoadScene(nameof(Scenes.GameOver));
        Host.Run(0.5f);
        Assert.False(Notification.isNotificationOpened);
    }

    [Theory]
    [InlineData(4, true)]
    [InlineData(3, false)]
    public void StarsColourUpToTheChoiceAndFourOrMoreShowYes(int stars, bool yes)
    {
        OpenGameOver(20);
        var rate = Find<RatePopup>();

        Assert.True(Host.Click(Obj("Star" + stars)));

        // Of the five star images, the chosen count turns yellow and the rest black.
        Assert.Equal(stars, rate.rateImages.Count(i => i.color == Color.yellow));
        Assert.Equal(5 - stars, rate.rateImages.Count(i => i.color == Color.black));
        // Four or more stars show the yes button active and clickable; fewer stars show the no
        // button.
        Assert.Equal(yes, rate.yesButton.gameObject.activeSelf && rate.yesButton.interactable);
        Assert.Equal(!yes, rate.noButton.gameObject.activeSelf && rate.noButton.interactable);
    }

    // Job 22: SocialService signs in at start unless a sign-in was saved; the screens sign in first when needed.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void StartSignsInUnlessSavedAndTheScreensSignInWhenNeeded(bool saved)
    {
        if (saved) PlayerPrefs.SetInt(SocialService.PLAYER_SIGNED_IN, 1);
        OpenMenu();
        Assert.Equal(!saved, Social.localUser.authenticated);
        // Whether the flag was saved or not, PLAYER_SIGNED_IN reads 1 once the Menu is open.
        Assert.Equal(1, PlayerPrefs.GetInt(SocialService.PLAYER_SIGNED_IN));

        Press(Obj("Achievements"));
        Press(Obj("Leaderboard"));

        Assert.True(Social.localUser.authenticated);
        // Each screen is opened exactly once, and the player ends up signed in either way.
        Assert.Equal((1, 1), (SocialStandIn.AchievementsUIShown, SocialStandIn.LeaderboardUIShown));
    }

    [Fact]
    public void GpgLoginAndLogoutSwitchTheMenuButtons()
    {
        PlayerPrefs.SetInt("isConnected", 1);
        OpenMenu();
        var m = ButtonMenu.Instance;
        var buttons = new[] { m.achivement, m.leaderboard, m.gpglogout, m.gpglogin };
        bool[] Shown() => buttons.Select(b => b.activeSelf).ToArray();
        // In the order achievements, leaderboard, logout, login, a saved connection shows the
        // first three buttons.
        Assert.Equal(new[] { true, true, true, false }, Shown());

        // Logout hides those three, shows login, signs out and writes 0; login restores them, sets
        // isGPGConnected and writes 1.
        Press(buttons[2]);
        Assert.Equal(new[] { false, false, false, true }, Shown());
        Assert.False(Social.localUser.authenticated);
        Assert.Equal(0, PlayerPrefs.GetInt("isConnected"));

        Press(buttons[3]);
        Assert.Equal(new[] { true, true, true, false }, Shown());
        Assert.True(GlobalData.isGPGConnected);
        Assert.Equal(1, PlayerPrefs.GetInt("isConnected"));
    }

    [Theory]
    [InlineData(Levels.CLASSIC_CIRCLE, "YOUR_LEADERBOARD_ID_CLASSIC_CIRCLE")]
    [InlineData(Levels.HALLOWEEN_CIRCLE, null)]
    public void ReportScoreSendsTheLastLevelsBestToItsBoard(string level, string board)
    {
        Levels.SetLastPlayedLevel(level);
        GameStats.SetStat(level, Keys.BEST_SCORE, 42);

        SocialService.ReportScore();

        // Exactly one report is made, with the best score as a long; the Halloween circle's report
        // carries a null board id.
        Assert.Equal((42L, board), SocialStandIn.ReportedScores.Single());
    }

    // Job 25: an older install's keys are moved into the per-level stats at the first start only.
    [Fact]
    public void OldKeysMoveIntoLevelStatsOnce()
    {
        foreach (var (key, value) in new[] { ("HighScore", 40), ("GamePlayed", 8), ("TotalScore", 100), ("TimeSpend", 3725),
            ("Hexagon", 11), ("Circle_v2", 7), ("Triangle_v2", 5) })
            PlayerPrefs.SetInt(key, value);
        OpenMenu();
        Host.Run(0.3f);

        int[] Moved() => new[] { GameStats.GetStat(Levels.CLASSIC_CIRCLE, Keys.BEST_SCORE), GameStats.GetStat(Levels.CLASSIC_CIRCLE, Keys.GAME_PLAYED),
            GameStats.GetStat(Levels.CLASSIC_CIRCLE, Keys.TOTAL_SCORE), GameStats.GetStat(Levels.CLASSIC_CIRCLE, Keys.AVERAGE_SCORE),
            GameStats.GetStat(Levels.CLASSIC_CIRCLE, Keys.TIME_SPENT), GameStats.GetStat(Levels.CLASSIC_HEXAGON, Keys.BEST_SCORE),
            GameStats.GetStat(Levels.BLINK_CIRCLE, Keys.BEST_SCORE), GameStats.GetStat(Levels.BLINK_TRIANGLE, Keys.BEST_SCORE) };
        // The old totals land on the classic circle, and the average there is 100 / 8 = 12,
        // truncated. "Hexagon" moves to the classic hexagon, and "Circle_v2" and "Triangle_v2"
        // move to the blink circle and triangle.
        Assert.Equal(new[] { 40, 8, 100, 12, 3725, 11, 7, 5 }, Moved());

        // New values in the old keys, and a changed game count, show whether a second start reads
        // the old keys again: the 9 games survive and the old 90 and 60 are ignored.
        PlayerPrefs.SetInt("HighScore", 90);
        PlayerPrefs.SetInt("Hexagon", 60);
        GameStats.SetStat(Levels.CLASSIC_CIRCLE, Keys.GAME_PLAYED, 9);
        Restart();
        OpenMenu();
        Host.Run(0.3f);
        Assert.Equal(new[] { 40, 9, 100, 12, 3725, 11, 7, 5 }, Moved());
    }

    // Without its flag the step runs as above.
    [Fact]
    public void TheOlderHighScoreStepDoesNotRunWithItsFlag()
    {
        PlayerPrefs.SetInt("HighScore", 40);
        PlayerPrefs.SetInt("Hexagon", 70);
        // With "Key_recovery" set, the classic circle's best stays 0 while the hexagon's 70 still
        // moves.
        PlayerPrefs.SetInt("Key_recovery", 1);
        OpenMenu();
        Host.Run(0.3f);

        Assert.Equal(0, GameStats.GetStat(Levels.CLASSIC_CIRCLE, Keys.BEST_SCORE));
        Assert.Equal(70, GameStats.GetStat(Levels.CLASSIC_HEXAGON, Keys.BEST_SCORE));
    }

    [Fact]
    public void AFreshInstallRecoversZeroGames()
    {
        OpenMenu();
        Host.Run(0.3f);

        // A fresh install still marks the recovery as done and leaves 0 games and an average of 0.
        Assert.Equal(1, PlayerPrefs.GetInt("Key_recovery_1"));
        Assert.Equal(0, GameStats.GetStat(Levels.CLASSIC_CIRCLE, Keys.GAME_PLAYED));
        Assert.Equal(0, GameStats.GetStat(Levels.CLASSIC_CIRCLE, Keys.AVERAGE_SCORE));
    }

    // Job 26: the share button asks for the write permission, then hands the screen and the stat message to the share sheet.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ShareHandsScreenshotAndStatMessageToTheShareSheet(bool permitted)
    {
        if (permitted) DeviceStandIn.GrantedPermissions.Add(AndroidPermission.WRITE_EXTERNAL_STORAGE);
        OpenMenu();

        Press(Obj("Share"));
        Host.Step(2);

        // Whether granted beforehand or not, the permission ends up granted and exactly one share
        // goes out.
        Assert.Contains(AndroidPermission.WRITE_EXTERNAL_STORAGE, DeviceStandIn.GrantedPermissions);
        Assert.Equal(1, DeviceStandIn.Shares);
        Assert.Equal(CONSTENT.SHARE_STAT_MSG(), DeviceStandIn.SharedMessage);
        var png = File.ReadAllBytes(DeviceStandIn.SharedImagePath);
        // The shared image file must start with the PNG signature bytes.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
    }

    // Share's parts are made once with the services: the Menu, Levels, the Menu again; with the permission taken back in the
    // phone's settings in between, one press asks again and shares once (a first visit's copy would share too).
    [Fact]
    public void ShareAfterComingBackToTheMenuSharesOnce()
    {
        OpenMenu();
        Press(Obj("Share"));
        Host.Step(2);
        Press(Obj("Play"));
        Host.Step();
        Press(Obj("Back"));
        Host.Step();
        DeviceStandIn.GrantedPermissions.Clear();

        Press(Obj("Share"));
        Host.Step(2);

        // Two presses in all give two shares.
        Assert.Equal(2, DeviceStandIn.Shares);
    }
}
