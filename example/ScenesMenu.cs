// The host's part for the menu's screens: the settings panel and menu theme, the Language and Help scenes.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class GameScenes
{
    /// <summary>
    /// Language and Help are registered by their Scenes names; RegisterAll sets the build order
    /// from the same enum before this runs, so buildIndex lines up.
    /// </summary>
    static void RegisterMenuScenes()
    {
        Host.RegisterScene(nameof(Scenes.Language), Language);
        Host.RegisterScene(nameof(Scenes.Help), Help);
    }

    // The switches' on/off icons and tints that AudioToggle and VibrationToggle take from the services.
    static void SettingsIcons(GameObject s)
    {
        // ServicePrefab calls this only after adding SoundManager and VibrationManager; called
        // earlier, GetComponent would find nothing to fill.
        var sound = s.GetComponent<SoundManager>();
        // Each icon is its own empty Sprite, named so the on and off sprites can be told apart in
        // the hierarchy.
        sound.fxOnSprite = new Sprite { name = "FxOn" };
        sound.fxOffSprite = new Sprite { name = "FxOff" };
        // Sound and vibration share one tint pair: white when active, gray when not.
        sound.fxActiveColor = Color.white;
        sound.fxDeactiveColor = Color.gray;
        var vibration = s.GetComponent<VibrationManager>();
        vibration.vibrationOnSprite = new Sprite { name = "VibrationOn" };
        vibration.vibrationOffSprite = new Sprite { name = "VibrationOff" };
        vibration.vibrationActiveColor = Color.white;
        vibration.vibrationDeactiveColor = Color.gray;
    }

    /// <summary>The Menu's camera and MenuTheme, its Settings button, and the settings panel: Sound, Music,
    /// Vibration and Theme switches (NotificationButton) with their icons, and Back.</summary>
    static void Settings(MenuUI ui)
    {
        // The theme sits on MenuUI's object and gets the scene's main camera from here, so Menu
        // needs no camera of its own.
        var theme = ui.gameObject.AddComponent<MenuTheme>();
        theme.mainCamera = MainCamera();
        // These images hang under ui.menuPanel, so Menu must set menuPanel before calling
        // Settings.
        theme.menu_logo = Add<Image>("Logo", ui.menuPanel.transform);
        theme.menu_circleBody = Add<Image>("CircleBody", ui.menuPanel.transform);
        theme.menu_circleBoder = Add<Image>("CircleBorder", ui.menuPanel.transform);
        theme.dayLogoSprite = new Sprite { name = "DayLogo" };
        theme.nightLogoSprite = new Sprite { name = "NightLogo" };
        theme.circleBobyDayColor = Color.white;
        theme.circleBodyNightColor = Colors.RGB(46, 45, 59);
        Add<Button>("Settings", ui.menuPanel.transform).onClick.AddListener(ui.OpenSettingsPanel);

        var panel = ui.settingsPanel.transform;
        Add<Button>("Back", panel).onClick.AddListener(ui.OpenMenuPanel);
        // PopupButton gives each switch a NotificationButton whose type picks its action. Sound
        // and Vibration also get a toggle with a child Icon image; Music and Theme get no icon.
        var sound = PopupButton(panel, "Sound", NotificationButtonType.Sound).transform;
        sound.gameObject.AddComponent<AudioToggle>().fxImage = Add<Image>("Icon", sound);
        PopupButton(panel, "Music", NotificationButtonType.Music);
        var vibration = PopupButton(panel, "Vibration", NotificationButtonType.Vibration).transform;
        vibration.gameObject.AddComponent<VibrationToggle>().vibrationImage = Add<Image>("Icon", vibration);
        PopupButton(panel, "Theme", NotificationButtonType.Theme);
    }

    /// <summary>Language: the top bar, LanguageTheme, and Language with a button for each shipped language file.</summary>
    public static void Language()
    {
        // As in every scene builder, the ServiceInstantiator with the service prefab comes first.
        Services();
        var top = Add<UITopBar>("TopBar");
        top.titleText = Add<Text>("Title", top.transform);
        var theme = Add<LanguageTheme>("LanguageTheme");
        theme.mainCamera = MainCamera();
        theme.selectedSprite = new Sprite { name = "Selected" };
        theme.deSelectedDay = new Sprite { name = "DeselectedDay" };
        theme.deSelectedNight = new Sprite { name = "DeselectedNight" };
        // The type needs global:: because the Language method shadows it inside GameScenes.
        var language = Add<global::Language>("Language");
        // One LanguageButton is made per code, and languageName holds that code. Adding a language
        // means adding its code to this array.
        language.languages = new[] { "en", "es" }.Select(code =>
        {
            var b = Add<LanguageButton>(code, language.transform);
            b.languageName = code;
            b.languageBgImage = b.gameObject.AddComponent<Image>();
            b.languageText = Add<Text>("FlagLabel", b.transform);
            b.languageFlagBgImage = Add<Image>("FlagBgImage", b.transform);
            // The lambda captures this iteration's b, so each button passes its own object to
            // Language.LanguageButton.
            b.gameObject.AddComponent<Button>().onClick.AddListener(() => language.LanguageButton(b.gameObject));
            return b;
        }).ToArray();
    }

    /// <summary>Help: HelpTheme with one instruction panel (Bg, Tap, LeftRight, ToRotate).</summary>
    public static void Help()
    {
        Services();
        var help = Add<HelpTheme>("HelpTheme");
        help.mainCamera = MainCamera();
        help.in_DayBG = new Sprite { name = "HelpDay" };
        help.in_NightBG = new Sprite { name = "HelpNight" };
        // Only one panel is built, so in_Instructions has length 1. The panel holds a Bg image and
        // the Tap, LeftRight and ToRotate texts.
        var panel = Obj("Instruction", help.transform);
        Add<Image>("Bg", panel.transform);
        foreach (var text in new[] { "Tap", "LeftRight", "ToRotate" }) Add<Text>(text, panel.transform);
        help.in_Instructions = new[] { panel };
    }
}
