// The start: sets the stand-in engine going, loads the Menu and plays one classic round, printing what the screens show.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        // The data folder (PlayerPrefs, the store's balances): first argument, else GAME_DATA_DIR, else ./gamedata.
        string data = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "gamedata";
        Host.Quiet = true;
        Host.Reset(Path.GetFullPath(data));
        GameScenes.RegisterAll();
        Console.WriteLine("data folder: " + Host.DataPath);

        Host.LoadScene(nameof(Scenes.Menu));
        var loading = GameObject.Find("LoadingPanel");
        Host.RunUntil(() => !loading.activeSelf, 2f);
        var menu = UnityEngine.Object.FindObjectOfType<MenuUI>();
        Title("Menu");
        Console.WriteLine("menu panel: " + Shown(menu.menuPanel) + ", settings panel: " + Shown(menu.settingsPanel));
        Console.WriteLine("theme: " + ThemeManager.currentTheme + ", language: " + Localize.currentLanguage
            + ", sound: " + OnOff(SoundManager.isFxOn) + ", music: " + OnOff(SoundManager.isMusicOn) + ", vibration: " + OnOff(VibrationManager.isVibrationOn));
        Console.WriteLine("store ready, rubies: " + IABilling.GetTotalRuby() + "; ads started: " + AdService.IsVideoAdAvailable());
        Stats();
        var gift = UnityEngine.Object.FindObjectOfType<GiftPopup>();
        if (Notification.isNotificationOpened && gift != null)
        {
            Console.WriteLine("daily gift pop-up: " + gift.titleText.text + " " + gift.descriptionText.text + " (day " + (int)GiftManager.giftType + ")");
            var claim = gift.transform.Find("Submit").gameObject;
            Host.Click(claim);
            Host.PointerEvent(claim, "up");
            Host.RunUntil(() => !Notification.isNotificationOpened, 2f);
            Console.WriteLine("gift claimed, rubies: " + IABilling.GetTotalRuby());
        }
        else Console.WriteLine("daily gift: already claimed today");

        Host.Click(GameObject.Find("Play"));
        Host.Step();
        Title("Levels");
        var handler = UnityEngine.Object.FindObjectOfType<LevelHandler>();
        foreach (var row in handler.levels.Select((l, i) => (l, i)).GroupBy(x => x.i / 4))
            Console.WriteLine(string.Join(", ", row.Select(x => x.l.name + " " + (x.l.GetComponent<Level>().levelLock.activeSelf ? "locked" : "open"))));
        Console.WriteLine("text: " + handler.txt_unlockThisLevelNow.text + " / " + handler.txt_youNeed10Achievement.text);

        Host.Click(GameObject.Find(nameof(Scenes.ClassicCircle)));
        Host.Step();
        Title("ClassicCircle");
        var circle = GameObject.Find("Circle").transform;
        Host.PointerDown(new Vector2(Host.ScreenWidth * 0.75f, Host.ScreenHeight / 2f));
        Host.Run(1f);
        Host.PointerUp();
        Host.Step();
        Console.WriteLine("pointer held right of centre for 1 s: circle angle " + circle.eulerAngles.z.ToString("0.0") + " degrees");
        var ball = UnityEngine.Object.FindObjectOfType<Ball>().gameObject;
        var score = GameObject.Find("ScoreText").GetComponent<Text>();
        for (int i = 0; i < 2; i++)
        {
            Host.Trigger(ball, GameObject.Find("ColorPoint"));
            Host.Step();
            Console.WriteLine("ball through the point: score " + score.text);
        }
        Host.Trigger(ball, GameObject.Find("BorderHitCheck"));
        Console.WriteLine("ball meets the border: round over");
        Host.RunUntil(() => SceneManager.GetActiveScene().name == nameof(Scenes.GameOver), 2f);
        Host.Step();

        Title("GameOver");
        var over = UnityEngine.Object.FindObjectOfType<ScoreHandler>();
        Console.WriteLine("score: " + over.score.text + ", " + over.highScore.text + (over.highScoreParty.activeSelf ? " (new best!)" : ""));
        Stats();
        Console.WriteLine("rubies: " + IABilling.GetTotalRuby());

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

    static void Stats() => Console.WriteLine("ClassicCircle stats: best " + GameStats.GetStat(Levels.CLASSIC_CIRCLE, Keys.BEST_SCORE)
        + ", games played " + GameStats.GetStat(Levels.CLASSIC_CIRCLE, Keys.GAME_PLAYED));
}
