// The host's part that scene files would do: the service prefab and the Menu, Levels, ClassicCircle and GameOver scenes, built from code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class GameScenes
{
    static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();

    /// <summary>Registers the scenes (the four classic ones share one builder); the build order is the Scenes enum, so buildIndex matches.</summary>
    public static void RegisterAll()
    {
        Host.SetBuildOrder(Enum.GetNames(typeof(Scenes)));
        Host.RegisterScene(nameof(Scenes.Menu), Menu);
        Host.RegisterScene(nameof(Scenes.Levels), Levels);
        Host.RegisterScene(nameof(Scenes.ClassicCircle), ClassicCircle);
        foreach (var classic in new[] { Scenes.ClassicHexagon, Scenes.ClassicRectangle, Scenes.ClassicTriangle })
            Host.RegisterScene(classic.ToString(), ClassicCircle);
        Host.RegisterScene(nameof(Scenes.GameOver), GameOver);
        RegisterStore();
        RegisterMenuScenes();
        RegisterBonus();
        RegisterRounds();
    }

    /// <summary>The service object's prefab (made once per Host.Reset): the services every scene relies on.</summary>
    public static GameObject ServicePrefab() => Asset("ServicePrefab", s =>
    {
        s.AddComponent<Navigation>();
        var sound = s.AddComponent<SoundManager>();
        foreach (var f in typeof(SoundManager).GetFields())
            if (f.FieldType == typeof(AudioSource)) f.SetValue(sound, Add<AudioSource>(f.Name, s.transform));
        s.AddComponent<VibrationManager>();
        SettingsIcons(s);
        s.AddComponent<IABilling>();
        s.AddComponent<AdService>();
        s.AddComponent<SocialService>();
        s.AddComponent<Localization>();
        s.AddComponent<DataRecovery>();
        s.AddComponent<GiftManager>();
        // Share's parts keep their first instance and Permission its plug-in subscriptions: made once, as the services are.
        s.AddComponent<Sharing>();
        s.AddComponent<Permission>();
        // Every round's Ball takes its skin from the shop's first ball unless another is chosen.
        var ball = Add<BallPurchase>("Item (1)", s.transform);
        ball.ballId = IACONSTENT.ITEM_BALL_1_ID;
        ball.ballImage = Add<Image>("Ball", ball.transform);
        ball.ignoreColors = ball.ballImage.gameObject.AddComponent<IgnoreColors>();
        ball.ignoreColors.numbers = new int[0];
        ball.explossionParticle = Add<ParticleSystem>("ExplossionParticle", ball.transform);
        s.AddComponent<PurchaseManager>().characterPrefabs = new[] { ball };
        StoreServices(s);
        NotificationCanvas(s);
        AdServices(s);
    });

    static void NotificationCanvas(GameObject s)
    {
        var n = s.AddComponent<Notification>();
        n.canvas = Obj("Canvas", s.transform);
        n.canvas.AddComponent<Canvas>();
        var c = n.canvas.transform;
        n.notificationPanel = Add<Image>("Panel", c);
        n.parentPopUp = Add<RectTransform>("PopUp", c);
        var p = n.parentPopUp.transform;
        n.successPopup = Popup<SuccessPopup>(p);
        n.errorPopup = Popup<ErrorPopup>(p);
        n.exitPopup = Popup<ExitPopup>(p);
        n.pausePopup = Popup<PausePopup>(p);
        PauseButtons(n.pausePopup.transform);
        n.doubleRubyPopup = Popup<DoubleRubyPopup>(p);
        n.ratePopup = Popup<RatePopup>(p);
        n.ratePopup.yesButton = n.ratePopup.transform.Find("Submit").GetComponent<Button>();
        n.ratePopup.noButton = PopupButton(n.ratePopup.transform, "Cancel", NotificationButtonType.Negetive);
        n.ratePopup.rateImages = Enumerable.Range(1, 5).Select(i =>
        {
            var star = Add<Image>("Star" + i, n.ratePopup.transform);
            InspectorClick(star.gameObject.AddComponent<Button>(), n.ratePopup, nameof(RatePopup.RateImage), i);
            return star;
        }).ToArray();
        n.giftPopup = Popup<GiftPopup>(p);
        n.giftPopup.starActiveSprite = new Sprite();
        n.giftPopup.starDeactiveSprite = new Sprite();
        n.giftPopup.giftBoxs = Enumerable.Range(1, 7).Select(day =>
        {
            var box = Add<GiftBox>("Day" + day, n.giftPopup.transform);
            box.giftBoxBgImage = box.gameObject.AddComponent<Image>();
            box.giftDoneImage = Add<Image>("Done", box.transform);
            box.giftBoxStarIcon = Add<Image>("Star", box.transform);
            box.giftBoxDayText = Add<Text>("Day", box.transform);
            return box;
        }).ToArray();
        n.popupCross = PopupButton(c, "Cross", NotificationButtonType.Negetive).gameObject;
        n.popupCrossImage = n.popupCross.AddComponent<Image>();
        n.pauseCountDownText = Add<Text>("PauseCountDown", c);
        n.parentProgressBar = Obj("ProgressBar", c);
        n.progressBarPanel = n.parentProgressBar.AddComponent<Image>();
        n.progressBarLoading = Add<RectTransform>("Loading", n.parentProgressBar.transform);
    }

    // A pop-up set: title, description, background (all but the gift's) and its Submit button.
    static T Popup<T>(Transform parent) where T : MonoBehaviour
    {
        var popup = Add<T>(typeof(T).Name, parent);
        Set(popup, "titleText", Add<Text>("Title", popup.transform));
        Set(popup, "descriptionText", Add<Text>("Description", popup.transform));
        if (!(popup is GiftPopup)) Set(popup, "popupBgImage", popup.gameObject.AddComponent<Image>());
        PopupButton(popup.transform, "Submit", NotificationButtonType.Positive);
        return popup;
    }

    static Button PopupButton(Transform parent, string name, NotificationButtonType type)
    {
        var button = Add<Button>(name, parent);
        var handler = button.gameObject.AddComponent<NotificationButton>();
        handler.button = button;
        handler.buttonType = type;
        return button;
    }

    /// <summary>Menu: MenuUI's panels and fade, ButtonMenu with the Play button, the settings, more games and stats screens.</summary>
    public static void Menu()
    {
        Services();
        var ui = Add<MenuUI>("MenuUI");
        ui.menuPanel = Obj("MenuPanel", ui.transform);
        ui.settingsPanel = Obj("SettingsPanel", ui.transform);
        Set(ui, "loadingPanel", Add<Image>("LoadingPanel", ui.transform));
        Settings(ui);
        var menu = ui.gameObject.AddComponent<ButtonMenu>();
        MenuButton("Play", ui.menuPanel.transform, menu.Play);
        MenuButton("Shop", ui.menuPanel.transform, menu.GoToPurchase);
        MenuAds(ui);
        MenuStats(menu);
    }

    /// <summary>Levels: the 16 mode/shape tiles (named as Levels.LEVELS; the second to fourth of a mode with their unlock
    /// achievement), LevelHandler with Back, LevelBgSetter and the buy-level pop-up (BuyWithRuby, Buy, Close).</summary>
    public static void Levels()
    {
        Services();
        var handler = Add<LevelHandler>("LevelHandler");
        var popup = Add<BuyLevelPopUp>("BuyLevelPopUp", handler.transform);
        popup.levelNameText = Add<Text>("LevelName", popup.transform);
        popup.costText = Add<Text>("Cost", popup.transform);
        handler.txt_unlockThisLevelNow = Add<Text>("UnlockThisLevelNow", popup.transform);
        handler.txt_youNeed10Achievement = Add<Text>("YouHave", popup.transform);
        handler.txt_buYWithRuby = Add<Text>("BuyWithRubyText", popup.transform);
        MenuButton("BuyWithRuby", popup.transform, handler.BuyWithRuby);
        MenuButton("Buy", popup.transform, handler.Buy);
        MenuButton("Close", popup.transform, popup.Close);
        popup.gameObject.SetActive(false);
        handler.buyLevelPopUp = popup.gameObject;
        MenuButton("Back", handler.transform, handler.Back);

        var unlock = new[] { null, GPGSIds.achievement_unlock_level_2, GPGSIds.achievement_unlock_level_3, GPGSIds.achievement_unlock_level_4 };
        var modes = Enumerable.Range(0, 4).Select(m => Enumerable.Range(0, 4)
            .Select(k => Tile(handler, global::Levels.LEVELS[m * 4 + k], k == 0 ? null : global::Levels.LEVELS[m * 4 + k - 1], unlock[k])).ToArray()).ToArray();
        handler.levels = modes.SelectMany(x => x).ToArray();
        BumpyWheelTiles(handler);
        var bg = handler.gameObject.AddComponent<LevelBgSetter>();
        bg.classicLevels = modes[0];
        bg.blinkLevels = modes[1];
        bg.colourLevels = modes[2];
        bg.modernLevels = modes[3];
    }

    static GameObject Tile(LevelHandler handler, string name, string previous, string achievement = null)
    {
        var level = Add<Level>(name, handler.transform);
        level.levelBgImage = Add<Image>("Background", level.transform);
        level.levelSelectedImage = Add<Image>("SelectedImage", level.transform);
        level.levelLock = Obj("Lock", level.transform);
        level.levelLock.SetActive(!global::Levels.IsDefaultLevel(name));
        var id = level.gameObject.AddComponent<AchievementID>();
        id.id = achievement;
        id.prevLevelName = previous;
        id.cost = 50;
        id.costS = "50";
        level.gameObject.AddComponent<Button>().onClick.AddListener(() => handler.LevelButton(level.gameObject));
        return level.gameObject;
    }

    /// <summary>The pearl that ColorPoint shows: its "Point" sprite and the pick-up (Pearl) with its trigger.</summary>
    public static GameObject PearlPrefab() => Asset("Pearl", g =>
    {
        g.AddComponent<Collider2D>();
        g.AddComponent<Pearl>();
        Obj("Point", g.transform).AddComponent<SpriteRenderer>();
    });

    /// <summary>The "+1" that pops up where the ball takes a pearl.</summary>
    public static GameObject BonusPointPrefab() => Asset("BonusPoint", g =>
    {
        g.AddComponent<BonusPoint>();
        Obj("Point", g.transform).AddComponent<SpriteRenderer>();
    });

    /// <summary>ClassicCircle: the round's base with its 40 spike cells, ColorPoint, BorderHitCheck, the score and GamePlayUI
    /// (shield notice, pause button).</summary>
    public static void ClassicCircle()
    {
        Services();
        var gm = RoundBase(spikes: true);
        gm.circlePoint = Add<ColorPoint>("ColorPoint");
        gm.circlePoint.transform.position = new Vector3(0, 1.2f, 0);
        gm.circlePoint.gameObject.AddComponent<Collider2D>();
        gm.circlePoint.point = Obj("Point", gm.circlePoint.transform);

        Obj("BorderHitCheck").AddComponent<EdgeCollider2D>().gameObject.AddComponent<BorderHitCheck>();

        gm.hitParticle = Asset("HitParticle", g => g.AddComponent<ParticleSystem>());
        gm.explossionParticle = Asset("ExplossionParticle", g => g.AddComponent<ParticleSystem>());
        gm.pearl = PearlPrefab();
        gm.bonusPoint = BonusPointPrefab();
        gm.shield = Asset("ShieldPickup", g =>
        {
            g.AddComponent<Collider2D>();
            g.AddComponent<Shield>();
            Obj("Body", g.transform);
        });

        var ui = Add<GamePlayUI>("GamePlayUI");
        ui.shieldInfo = Obj("ShieldInfo", ui.transform);
        ui.shieldInfo.SetActive(false);
        Add<Button>("Pause", ui.transform).onClick.AddListener(ui.PauseButton);
        Add<ScoreHandler>("Score", ui.transform).score = Add<Text>("ScoreText", ui.transform);
    }

    // A round's base: the main camera, GameManager, the kinematic circle with its border (and the spike cells when asked),
    // the Controller that turns it, and the ball (its shield's sprite only where spikes offer shields).
    static GameManager RoundBase(bool spikes)
    {
        MainCamera();
        var gm = Add<GameManager>("GameManager");
        gm.circle = Obj("Circle");
        gm.circle.AddComponent<Rigidbody2D>().isKinematic = true;
        var border = Obj("Border", gm.circle.transform);
        border.tag = CONSTENT.BORDER;
        border.AddComponent<EdgeCollider2D>();
        gm.circleBorder = border.AddComponent<SpriteRenderer>();
        if (spikes) SpikeCells(gm, border);

        var ctl = Add<Controller>("Controller");
        ctl.circle = gm.circle;
        ctl.spike = gm.spike;

        gm.ball = Obj("Ball");
        gm.ball.tag = CONSTENT.BALL_TAG;
        gm.ball.AddComponent<Rigidbody2D>();
        gm.ball.AddComponent<SpriteRenderer>();
        gm.ball.AddComponent<Collider2D>();
        var shield = Obj("Shield", gm.ball.transform);
        if (spikes) shield.AddComponent<SpriteRenderer>();
        shield.SetActive(false);
        gm.ball.AddComponent<Ball>();
        return gm;
    }

    // The spike under the circle: 40 cells around the rim, each with its hidden spike, and the border's CircleBorder.
    static void SpikeCells(GameManager gm, GameObject border)
    {
        gm.spike = Obj("Spike", gm.circle.transform);
        var cells = Obj("SpikeCells", gm.spike.transform);
        for (int i = 0; i < 40; i++)
        {
            var cell = Obj("SpikeCell", cells.transform);
            cell.tag = CONSTENT.SPIKE_CELL_TAG;
            cell.transform.rotation = Quaternion.Euler(0, 0, i * 9);
            cell.transform.position = cell.transform.rotation * new Vector3(0, 2.4f, 0);
            cell.AddComponent<PolygonCollider2D>();
            // The spike itself: a trigger that ends the round (BorderHitCheck) once shown.
            var spike = Obj("Sprite", cell.transform);
            spike.transform.localScale = new Vector3(1, 0, 1);
            spike.AddComponent<PolygonCollider2D>();
            spike.AddComponent<BorderHitCheck>();
        }
        border.AddComponent<CircleBorder>().spike = gm.spike.AddComponent<Spike>();
    }

    static Camera MainCamera()
    {
        var cam = Obj("Main Camera");
        cam.tag = "MainCamera";
        return cam.AddComponent<Camera>();
    }

    /// <summary>GameOver: GameOver with its score texts' positions, bonus button and Home and Play (ButtonMenu), ScoreHandler
    /// (score, best, party), the tier and shape achievements (AchievementUnlock, AchivementHandler with its four disabled parts),
    /// GameOverTheme.</summary>
    public static void GameOver()
    {
        Services();
        var over = Add<GameOver>("GameOver");
        over.bonusRoundButton = Obj("BonusRound", over.transform);
        BonusButton(over.bonusRoundButton);
        over.bonusRoundButton.SetActive(false);
        var menu = over.gameObject.AddComponent<ButtonMenu>();
        MenuButton("Home", over.transform, menu.GoToMenu);
        MenuButton("Play", over.transform, menu.Play);
        over.gameOverTitleText = Add<RectTransform>("Title", over.transform);
        over.gameOverScoreText = Add<RectTransform>("ScoreText", over.transform);
        over.gameOverHighScoreText = Add<RectTransform>("HighScoreText", over.transform);
        over.gameOverHighScoreBadge = Add<RectTransform>("HighScoreBadge", over.transform);
        over.scoreHandler = over.gameObject.AddComponent<ScoreHandler>();
        over.scoreHandler.score = over.gameOverScoreText.gameObject.AddComponent<Text>();
        over.scoreHandler.highScore = over.gameOverHighScoreText.gameObject.AddComponent<Text>();
        over.scoreHandler.highScoreParty = Obj("HighScoreParty", over.transform);
        over.scoreHandler.highScoreParty.SetActive(false);

        over.gameObject.AddComponent<AchievementUnlock>();
        over.gameObject.AddComponent<AchivementHandler>();
        over.gameObject.AddComponent<CircleAchievement>().enabled = false;
        over.gameObject.AddComponent<SquareAchievement>().enabled = false;
        over.gameObject.AddComponent<TriangleAchievement>().enabled = false;
        over.gameObject.AddComponent<SixPanelAchievement>().enabled = false;
        var theme = over.gameObject.AddComponent<GameOverTheme>();
        foreach (var f in typeof(GameOverTheme).GetFields())
            f.SetValue(theme, f.FieldType == typeof(Sprite) ? new Sprite() : f.FieldType == typeof(Camera)
                ? Add<Camera>("Main Camera") : Obj(f.Name, over.transform).AddComponent(f.FieldType));
    }

    // Each scene holds the ServiceInstantiator with the prefab, as the real scenes do.
    static void Services() => Add<ServiceInstantiator>("ServiceInstantiator").servicePrefab = ServicePrefab();

    // A prefab asset made once per Host.Reset (Reset destroys assets too).
    static GameObject Asset(string name, Action<GameObject> fill) =>
        assets.TryGetValue(name, out var a) && a ? a : assets[name] = Host.Prefab(name, fill);

    static GameObject Obj(string name, Transform parent = null)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        return g;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component => Obj(name, parent).AddComponent<T>();

    // Inspector fields that are private ([SerializeField]) or named alike on unrelated pop-up types.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
}
