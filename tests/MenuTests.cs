// Jobs 1 (start), 2 (settings), 3 (language), 19 (help), 21 (exit), 27 (older text screens), and the saved keys they rest on.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Expected night colour for the camera background and the loading panel. Keeping it in one
    /// field means every night-theme assertion in this class compares against the same value.
    /// </summary>
    static readonly Color Night = Colors.RGB(46, 45, 59);

    // The Menu after its fade, with the daily gift claimed when it shows.
    MenuUI StartMenu()
    {
        Host.LoadScene(nameof(Scenes.Menu));
        // Half a second lets the Menu's fade finish, so the daily gift pop-up has had time to open
        // if it is going to.
        Host.Run(0.5f);
        var gift = Find<GiftPopup>();
        // FindObjectOfType skips inactive objects, so this is null when the pop-up did not open.
        // After a Restart in the same test, the earlier claim has already stored today's date, so
        // nothing is pressed then. Press, not Click, because the pop-up's button acts on release.
        if (gift != null) Press(gift.transform.Find("Submit").gameObject);
        Host.Run(0.5f);
        return Find<MenuUI>();
    }

    /// <summary>
    /// Tests read the switch state from the name of the sprite on the button's "Icon" child, e.g.
    /// "FxOn" or "FxOff".
    /// </summary>
    static Sprite Icon(string button) => Obj(button).transform.Find("Icon").GetComponent<Image>().sprite;

    [Fact]
    public void StartBringsUpTheServicesOnceStartsStoreThenAdsAndTheLastRunsChoicesComeBack()
    {
        Host.LoadScene(nameof(Scenes.Menu));
        // GameObject.Find returns only active objects. The panel is therefore fetched before the
        // first frame, while it still shows, and is watched through this reference after it hides.
        var loading = Obj("LoadingPanel");
        Host.Step();
        // One frame after the load, ads and the social sign-in are already up. With the prefs
        // emptied by the base constructor, every switch is on, the theme is Day and the language
        // is English.
        Assert.True(AdService.IsVideoAdAvailable());
        Assert.True(Social.localUser.authenticated);
        Assert.True(SoundManager.isFxOn && SoundManager.isMusicOn && VibrationManager.isVibrationOn);
        Assert.True(SoundManager.Instance.bgSound.isPlaying);
        Assert.Equal((Theme.Day, "en"), (ThemeManager.currentTheme, Localize.currentLanguage));
        Assert.True(Host.RunUntil(() => !loading.activeSelf, 1f));
        Assert.True(Find<MenuUI>().menuPanel.activeSelf);
        // The instance is kept across a trip to Levels and back. Assert.Same then shows that a
        // second Menu start makes no new Navigation.
        var services = Navigation.Instance;
        Host.LoadScene(nameof(Scenes.Levels));
        Host.LoadScene(nameof(Scenes.Menu));
        Host.Step();
        Assert.Same(services, Navigation.Instance);

        // A saved 1 means off for the three switches and Night for the theme key, as the
        // assertions after the restart expect.
        PlayerPrefs.SetInt(CONSTENT.NIGHT_MODE, 1);
        PlayerPrefs.SetInt("key_fx", 1);
        PlayerPrefs.SetInt("key_music", 1);
        PlayerPrefs.SetInt("key_vibration", 1);
        PlayerPrefs.SetString("language", "es");
        // Restart keeps these prefs but clears the statics, so the Menu below reads them the way a
        // new run's first start would.
        Restart();
        Host.LoadScene(nameof(Scenes.Menu));
        Host.Step();

        Assert.Equal(Theme.Night, ThemeManager.currentTheme);
        Assert.Equal(Night, Camera.main.backgroundColor);
        Assert.False(SoundManager.isFxOn || SoundManager.isMusicOn || VibrationManager.isVibrationOn);
        Assert.False(SoundManager.Instance.bgSound.isPlaying);
        Assert.Equal(("es", "Jugar"), (Localize.currentLanguage, Localize.GetTextValue("play")));
        // Ads still come up on the restarted run.
        Assert.True(AdService.IsVideoAdAvailable());
    }

    [Fact]
    public void SettingsSwitchesFlipWithTheirIconsAndMusicRecolourTheOpenScreensAndAreKept()
    {
        var ui = StartMenu();
        // Settings is opened with a Click; the toggles below need Press because they act once per
        // release.
        Host.Click(Obj("Settings"));
        Host.Run(0.5f);
        Assert.True(ui.settingsPanel.activeSelf && !ui.menuPanel.activeSelf);
        Assert.Equal("FxOn", Icon("Sound").name);

        // Each switch starts on and the theme starts Day, so one press of each turns all three off
        // and the theme to Night.
        foreach (var name in new[] { "Sound", "Music", "Vibration", "Theme" }) Press(Obj(name));

        Assert.False(SoundManager.isFxOn);
        Assert.Equal("FxOff", Icon("Sound").name);
        Assert.False(SoundManager.isMusicOn);
        Assert.False(SoundManager.Instance.bgSound.isPlaying);
        Assert.False(VibrationManager.isVibrationOn);
        Assert.Equal("VibrationOff", Icon("Vibration").name);
        Assert.Empty(DeviceStandIn.Haptics);
        Assert.Equal(Theme.Night, ThemeManager.currentTheme);
        Assert.Equal(Night, Camera.main.backgroundColor);
        Assert.Equal("NightLogo", Find<MenuTheme>().menu_logo.sprite.name);
        // transform.Find also reaches inactive children. This checks that the hidden loading panel
        // and the exit pop-up's background are recoloured even though neither is showing.
        Assert.Equal(Night, ui.transform.Find("LoadingPanel").GetComponent<Image>().color);
        Assert.Equal(Notification.nightPopupBgColor, Find<Notification>().exitPopup.popupBgImage.color);

        // Music is pressed while vibration is still off. The test expects exactly one haptic once
        // Vibration is back on.
        Press(Obj("Music"));
        Press(Obj("Vibration"));
        Assert.True(SoundManager.Instance.bgSound.isPlaying);
        Assert.Single(DeviceStandIn.Haptics);
        Host.Click(Obj("Back"));
        Host.Run(0.5f);
        Assert.True(ui.menuPanel.activeSelf && !ui.settingsPanel.activeSelf);

        Restart();
        StartMenu();
        // After the restart only the sound effects stay off: music and vibration were pressed
        // twice, and Night persists.
        Assert.Equal((false, true, true, Theme.Night),
            (SoundManager.isFxOn, SoundManager.isMusicOn, VibrationManager.isVibrationOn, ThemeManager.currentTheme));
    }

    [Theory]
    [InlineData("key_fx")]
    [InlineData("key_music")]
    [InlineData("key_vibration")]
    [InlineData("NightMode")]
    public void EachSavedSwitchTurnsOnlyItsOwnFlag(string savedAsOff)
    {
        // Only one key is saved as 1 per case. The "NightMode" literal has to equal
        // CONSTENT.NIGHT_MODE for that case to expect Night.
        PlayerPrefs.SetInt(savedAsOff, 1);
        Restart();
        Host.LoadScene(nameof(Scenes.Menu));
        Host.Step();

        Assert.Equal(savedAsOff != "key_fx", SoundManager.isFxOn);
        Assert.Equal(savedAsOff != "key_music", SoundManager.isMusicOn);
        // Background music plays only when the music flag is on.
        Assert.Equal(savedAsOff != "key_music", SoundManager.Instance.bgSound.isPlaying);
        Assert.Equal(savedAsOff != "key_vibration", VibrationManager.isVibrationOn);
        Assert.Equal(savedAsOff == CONSTENT.NIGHT_MODE ? Theme.Night : Theme.Day, ThemeManager.currentTheme);
    }

    [Fact]
    public void ChoosingALanguageMarksItRetitlesChangesTheTextsAndIsUsedAtTheNextStart()
    {
        Host.LoadScene(nameof(Scenes.Language));
        Host.Step();
        var languages = Find<Language>().languages;
        // Entry 0 starts selected. Entry 1 is the one whose texts turn out Spanish below.
        Assert.Equal(("Selected", "DeselectedDay"), (languages[0].languageBgImage.sprite.name, languages[1].languageBgImage.sprite.name));

        Host.Click(languages[1].gameObject);

        Assert.Equal(("DeselectedDay", "Selected"), (languages[0].languageBgImage.sprite.name, languages[1].languageBgImage.sprite.name));
        // The theme is toggled after the choice to show that the deselected sprite follows the
        // theme while "Selected" stays.
        ThemeManager.ToggelDayNightMode();
        Assert.Equal(("DeselectedNight", "Selected"), (languages[0].languageBgImage.sprite.name, languages[1].languageBgImage.sprite.name));
        Assert.Equal("Idioma", UITopBar.Instance.titleText.text);
        Assert.Equal("Jugar", Localize.GetTextValue("play"));
        // Both lookup paths must give the new language's text.
        Assert.Equal("Jugar", Localization.instance.languageManager.GetTextValue("play"));

        Restart();
        Host.LoadScene(nameof(Scenes.Language));
        Host.Step();
        // After a restart the saved choice is marked again and used for lookups.
        Assert.Equal("Selected", Find<Language>().languages[1].languageBgImage.sprite.name);
        Assert.Equal("Jugar", Localize.GetTextValue("play"));
    }

    [Theory]
    [InlineData(SystemLanguage.Spanish, "es", "Jugar")]
    [InlineData(SystemLanguage.Unknown, "en", "Play")]
    public void AMissingSavedLanguageFallsToTheDeviceLanguageOrEnglish(SystemLanguage device, string code, string play)
    {
        // No "language" key is saved, so the device language decides. An unsupported one, as in
        // the Unknown case, falls to English.
        Host.Language = device;
        Host.LoadScene(nameof(Scenes.Menu));
        Host.Step();

        Assert.Equal((code, play), (Localize.currentLanguage, Localize.GetTextValue("play")));
    }

    [Fact]
    public void HelpScreenTakesTheThemeAndFollowsAChange()
    {
        Host.LoadScene(nameof(Scenes.Help));
        Host.Step();
        // The first instruction panel stands for all of them.
        var panel = Find<HelpTheme>().in_Instructions[0].transform;
        Assert.Equal("HelpDay", panel.Find("Bg").GetComponent<Image>().sprite.name);
        Assert.Equal(Color.black, panel.Find("Tap").GetComponent<Text>().color);

        ThemeManager.ToggelDayNightMode();

        Assert.Equal("HelpNight", panel.Find("Bg").GetComponent<Image>().sprite.name);
        // At night all three instruction texts turn white and the camera background takes the
        // night colour.
        foreach (var text in new[] { "Tap", "LeftRight", "ToRotate" }) Assert.Equal(Color.white, panel.Find(text).GetComponent<Text>().color);
        Assert.Equal(Night, Camera.main.backgroundColor);
    }

    [Fact]
    public void BackKeyOnTheMenuOpensTheExitPopUpCancelClosesItSubmitQuits()
    {
        StartMenu();
        Host.KeyUp(KeyCode.Escape);
        Host.Run(0.5f);
        var exit = Find<ExitPopup>();
        Assert.Equal(("Exit", "Do you really want to quit the game?"), (exit.titleText.text, exit.descriptionText.text));

        // Cross cancels: no quit is requested and the pop-up is gone.
        Press(Obj("Cross"));
        Host.Run(0.5f);
        Assert.False(Notification.isNotificationOpened || Host.QuitRequested);
        Assert.Null(Find<ExitPopup>());

        Host.KeyUp(KeyCode.Escape);
        Host.Run(0.5f);
        // The reference from the first opening is pressed. If the pop-up were destroyed rather
        // than reused, using it here would throw, so the test relies on the same object being
        // shown again.
        Press(exit.transform.Find("Submit").gameObject);
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void TheProgressBarShownWithNoPopUpTakesItsCanvasAwayWhenHidden()
    {
        StartMenu();
        // The bar is shown while no pop-up is open, so hiding it must also switch the shared
        // canvas off.
        Notification.ShowProgressBar();
        Host.Run(0.5f);
        Notification.HideProgressBar();
        Host.Run(0.5f);
        Assert.False(Find<Notification>().canvas.activeSelf);
    }

    [Fact]
    public void OlderTextScreensAndTheScoreTextsReadTheLanguageFiles()
    {
        // Spanish is saved before the Menu starts, so every text checked below should read from
        // the Spanish files.
        PlayerPrefs.SetString("language", "es");
        StartMenu();
        Text label = null;
        ModeLocalizer modes = null;
        Host.Build(() =>
        {
            // "how.to" is the object name whose label this test expects UiLocalisation to fill
            // with the Spanish "how to play" text.
            label = new GameObject("how.to").AddComponent<Text>();
            label.gameObject.AddComponent<UiLocalisation>();
            modes = new GameObject("Modes").AddComponent<ModeLocalizer>();
            modes.mode = new GameObject("Mode").AddComponent<Text>();
            modes.classic = new GameObject("Classic").AddComponent<Text>();
            modes.blink = new GameObject("Blink").AddComponent<Text>();
            modes.colour = new GameObject("Colour").AddComponent<Text>();
            modes.modern = new GameObject("Modern").AddComponent<Text>();
            new GameObject("Debugging").AddComponent<Debugging>();
        });
        // The console is captured and Quiet turned off only for this frame, so the Debugging
        // component's printed text can be searched. The finally block restores both even if the
        // step throws.
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        Host.Quiet = false;
        try { Host.Step(); }
        finally { Console.SetOut(console); Host.Quiet = true; }

        Assert.Equal("Cómo jugar", label.text);
        Assert.Equal("Modo Clásico Parpadeo Color Moderno",
            string.Join(" ", modes.mode.text, modes.classic.text, modes.blink.text, modes.colour.text, modes.modern.text));
        Assert.Contains("¿Listo para la ronda extra?", log.ToString());

        Levels.SetLastPlayedLevel(Levels.CLASSIC_CIRCLE);
        LoadGameOverAfterRound();
        Host.Step();
        // No score has been saved, so the best score reads zero in Spanish.
        Assert.Equal("Mejor 0", Find<ScoreHandler>().highScore.text);
    }
}
