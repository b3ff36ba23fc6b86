// The start: sets the stand-in engine going with the ad servers' stand-in, loads the Menu, plays one classic round and clicks
// on through the game-over screen, the shop and the level screen's buy pop-up, printing what the screens show.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Returns 1 if the Host collected any error during the run, else 0; each step below expects
    /// the scene that the previous click loaded to be active.
    /// </summary>
    public static int Main(string[] args)
    {
        // The data folder (PlayerPrefs, the store's balances): first argument, else GAME_DATA_DIR, else ./gamedata.
        string data = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "gamedata";
        Host.Quiet = true;
        // Reset destroys assets, and GameScenes.Asset then finds its cached prefab destroyed (the
        // `a` check fails) and builds it again, so RegisterAll works on a fresh Host.
        Host.Reset(Path.GetFullPath(data));
        GameScenes.RegisterAll();
        Console.WriteLine("data folder: " + Host.DataPath);
        // The ad servers' stand-in on this machine, with the hosts the code names mapped onto it, unless GAME_HOST_MAP maps them.
        var server = HostMap.Hosts.Count == 0 ? LocalAdServer.Start() : null;
        // With GAME_HOST_MAP set, server is null, so both this mapping and the Stop at the end are
        // skipped.
        server?.MapHosts();

        Host.LoadScene(nameof(Scenes.Menu));
        // Looked up before waiting because GameObject.Find only finds active objects, and the
        // panel is inactive once loading ends.
        var loading = GameObject.Find("LoadingPanel");
        Host.RunUntil(() => !loading.activeSelf, 2f);
        var menu = UnityEngine.Object.FindObjectOfType<MenuUI>();
        Title("Menu");
        Console.WriteLine("menu panel: " + Shown(menu.menuPanel) + ", settings panel: " + Shown(menu.settingsPanel));
        Console.WriteLine("theme: " + ThemeManager.currentTheme + ", language: " + Localize.currentLanguage
            + ", sound: " + OnOff(SoundManager.isFxOn) + ", music: " + OnOff(SoundManager.isMusicOn) + ", vibration: " + OnOff(VibrationManager.isVibrationOn));
        Console.WriteLine("store ready, rubies: " + IABilling.GetTotalRuby() + "; ads started: " + AdService.IsVideoAdAvailable());
        Stats();
        MenuStats();
        var gift = UnityEngine.Object.FindObjectOfType<GiftPopup>();
        // FindObjectOfType returns null when no active GiftPopup exists, so both checks must hold
        // before the pop-up's texts are read.
        if (Notification.isNotificationOpened && gift != null)
        {
            Console.WriteLine("daily gift pop-up: " + gift.titleText.text + " " + gift.descriptionText.text + " (day " + (int)GiftManager.giftType + ")");
            Press(gift.transform.Find("Submit").gameObject);
            Console.WriteLine("gift claimed, rubies: " + IABilling.GetTotalRuby());
        }
        else Console.WriteLine("daily gift: already claimed today");
        // The servers answer in real time: the house ads (and the featured one), the next app's video for the game-over screen.
        WaitFor(() => HouseAd.isReady && CrossPromotion.IsToShowThumbnail());
        Console.WriteLine("house ads: " + HouseAd.totalPerfectHouseAd + " games, featured ad " + (FeaturedAdUi.isOpen ? "shown" : "not shown"));
        // AdClose is only findable while the featured panel is active, which isOpen guards.
        if (FeaturedAdUi.isOpen) Host.Click(GameObject.Find("AdClose"));

        Host.Click(GameObject.Find("Play"));
        Host.Step();
        Title("Levels");
        var handler = UnityEngine.Object.FindObjectOfType<LevelHandler>();
        // Pairs each tile with its index and groups by index / 4, so indices 0–3 form the first
        // row and 4–7 the second; the 16 tiles print as four lines, one mode per line.
        foreach (var row in handler.levels.Select((l, i) => (l, i)).GroupBy(x => x.i / 4))
            Console.WriteLine(string.Join(", ", row.Select(x => x.l.name + " " + (x.l.GetComponent<Level>().levelLock.activeSelf ? "locked" : "open"))));
        Console.WriteLine("text: " + handler.txt_unlockThisLevelNow.text + " / " + handler.txt_youNeed10Achievement.text);

        Host.Click(GameObject.Find(nameof(Scenes.ClassicCircle)));
        Host.Step();
        Title("ClassicCircle");
        var circle = GameObject.Find("Circle").transform;
        // Three quarters of the width and half the height, right of centre: on a 1080 by 1920
        // screen that is (810, 960).
        Host.PointerDown(new Vector2(Host.ScreenWidth * 0.75f, Host.ScreenHeight / 2f));
        Host.Run(1f);
        Host.PointerUp();
        Host.Step();
        Console.WriteLine("pointer held right of centre for 1 s: circle angle " + circle.eulerAngles.z.ToString("0.0") + " degrees");
        var ball = UnityEngine.Object.FindObjectOfType<Ball>().gameObject;
        var score = GameObject.Find("ScoreText").GetComponent<Text>();
        for (int i = 0; i < 2; i++)
        {
            // Each trigger is followed by a Step so the score text is updated before it is
            // printed.
            Host.Trigger(ball, GameObject.Find("ColorPoint"));
            Host.Step();
            Console.WriteLine("ball through the point: score " + score.text);
        }
        // Touching the border ends the round, and the run waits, with a limit of 2, for the
        // GameOver scene to become active.
        Host.Trigger(ball, GameObject.Find("BorderHitCheck"));
        Console.WriteLine("ball meets the border: round over");
        Host.RunUntil(() => SceneManager.GetActiveScene().name == nameof(Scenes.GameOver), 2f);
        // One more frame after the switch, before the GameOver texts are read.
        Host.Step();

        Title("GameOver");
        var over = UnityEngine.Object.FindObjectOfType<ScoreHandler>();
        // highScoreParty is built hidden, so it shows here only if the scene turned it on for a
        // new best.
        Console.WriteLine("score: " + over.score.text + ", " + over.highScore.text + (over.highScoreParty.activeSelf ? " (new best!)" : ""));
        Stats();
        Console.WriteLine("rubies: " + IABilling.GetTotalRuby());
        var thumbnail = GameObject.Find("ThumbnailRawImage");
        // Find returns null for an inactive thumbnail, so the null check comes before
        // GetComponent.
        Console.WriteLine("cross promotion: " + (thumbnail != null && thumbnail.GetComponent<RawImage>().enabled
            ? "thumbnail of " + GameObject.Find("ThumbnailBG").transform.Find("Text").GetComponent<Text>().text : "no thumbnail"));

        // Home, the ball shop and back, Play, a locked level's pop-up closed, then its Buy, Back.
        Host.Click(over.transform.Find("Home").gameObject);
        Host.Step();
        Title("Menu");
        MenuStats();
        Host.Click(GameObject.Find("Shop"));
        Host.Step();
        Title("Purchase");
        Console.WriteLine("selected ball: " + PlayerPrefs.GetString(CONSTENT.CUSTOMIZE_BALL));
        Host.Click(UnityEngine.Object.FindObjectOfType<PurchaseScene>().transform.Find("Home").gameObject);
        Host.Step();
        Title("Menu");
        Host.Click(GameObject.Find("Play"));
        Host.Step();
        Title("Levels");
        var buy = UnityEngine.Object.FindObjectOfType<LevelHandler>().buyLevelPopUp;
        // This tile's Lock is set from Levels.IsDefaultLevel; the run taps it expecting the buy
        // pop-up rather than a round.
        var tile = GameObject.Find(Levels.CLASSIC_HEXAGON);
        Host.Click(tile);
        Console.WriteLine(tile.name + " tapped: buy pop-up " + Shown(buy) + ", " + buy.GetComponent<BuyLevelPopUp>().costText.text + " rubies");
        Host.Click(buy.transform.Find("Close").gameObject);
        // Runs for 0.3 before checking, so a close that spans several frames has finished.
        Host.Run(0.3f);
        Console.WriteLine("Close: buy pop-up " + Shown(buy));
        // A second tap reopens the pop-up so its Buy button can be pressed.
        Host.Click(tile);
        Host.Click(buy.transform.Find("Buy").gameObject);
        Host.Step();
        // An ErrorPopup found here means the purchase was refused; with no pop-up, the tile's Lock
        // shows whether it opened.
        var error = UnityEngine.Object.FindObjectOfType<ErrorPopup>();
        Console.WriteLine("Buy with " + IABilling.GetTotalRuby() + " rubies: " + (error != null ? "pop-up \"" + error.descriptionText.text + "\"" : "no pop-up")
            + ", " + tile.name + " " + (tile.GetComponent<Level>().levelLock.activeSelf ? "still locked" : "open"));
        // The error is dismissed through Press so the notification is closed before Back is
        // clicked.
        if (error != null) Press(error.transform.Find("Submit").gameObject);
        Host.Click(GameObject.Find("Back"));
        Host.Step();
        Title("Menu");

        server?.Stop();
        if (Host.Errors.Count > 0)
        {
            Console.WriteLine("errors:");
            foreach (var e in Host.Errors) Console.WriteLine(e);
            return 1;
        }
        return 0;
    }

    static void Title(string name) => Console.WriteLine("== " + name + " (scene " + SceneManager.GetActiveScene().name + ") ==");
    static string Shown(GameObject g) => g.activeSelf ? "shown" : "hidden";
    static string OnOff(bool on) => on ? "on" : "off";

    // A pop-up's button: press and release (NotificationButton acts on the release), then the pop-up closes.
    static void Press(GameObject button)
    {
        Host.Click(button);
        Host.PointerEvent(button, "up");
        // Waits, with a limit of 2, until Notification reports no pop-up open.
        Host.RunUntil(() => !Notification.isNotificationOpened, 2f);
    }

    // Frames go on in real time until done, 10 s at most.
    static void WaitFor(Func<bool> done)
    {
        // done is checked before every Step, so no frame runs if it already holds; between frames
        // the thread sleeps 2 ms so the servers' replies can arrive.
        for (var until = DateTime.UtcNow.AddSeconds(10); !done() && DateTime.UtcNow < until; Thread.Sleep(2)) Host.Step();
    }

    // The Menu's stats screen (StatsTotal) and which sign-in and score buttons show.
    static void MenuStats()
    {
        var stats = GameObject.Find("Stats").transform;
        // For each stat name n, prints the label child "UI" + n and then the value child n, so a
        // name "X" reads "UIX" text, a space, and then X text.
        Console.WriteLine("stats: " + string.Join(", ", GameScenes.StatNames.Select(n =>
            stats.Find("UI" + n).GetComponent<Text>().text + " " + stats.Find(n).GetComponent<Text>().text)));
        var m = ButtonMenu.Instance;
        Console.WriteLine("sign-in buttons: " + string.Join(", ", new[] { m.achivement, m.leaderboard, m.gpglogin, m.gpglogout }
            .Select(b => b.name + " " + Shown(b))));
    }

    /// <summary>
    /// Called before and after the round, so the change in best score and games played shows in the
    /// output.
    /// </summary>
    static void Stats() => Console.WriteLine("ClassicCircle stats: best " + GameStats.GetStat(Levels.CLASSIC_CIRCLE, Keys.BEST_SCORE)
        + ", games played " + GameStats.GetStat(Levels.CLASSIC_CIRCLE, Keys.GAME_PLAYED));
}
