// Job 11, the pause: the round's pause button or back key stops time under the pause pop-up, closing counts 3-2-1 and
// resumes, Home / Level select leave; the older overlay (Manage.DoPause, Pause.cs) likewise.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
    /// <summary>
    /// Both are set by StartRound and read by Moves.
    /// </summary>
    Transform ball, circle;

    public PauseTests() => GiftTakenToday();

    void StartRound()
    {
        Levels.SetLastPlayedLevel(Levels.CLASSIC_CIRCLE);
        Host.LoadScene(nameof(Scenes.ClassicCircle));
        // The pointer goes down right of the screen's centre and is never released, so the circle
        // keeps turning whenever time runs.
        Host.PointerDown(new Vector2(900, 960));
        Host.Step(5);
        ball = Find<Ball>().transform;
        circle = Obj("Circle").transform;
    }

    static GameObject PopupButton(string name) => Find<PausePopup>().transform.Find(name).gameObject;

    // Whether the ball moves and the circle turns (the pointer is held right of centre) over half a second.
    (bool, bool) Moves()
    {
        // Both are compared with their values half a second later; a paused round leaves both
        // unchanged.
        var (at, turn) = (ball.position, circle.eulerAngles.z);
        Host.Run(0.5f);
        return (ball.position != at, circle.eulerAngles.z != turn);
    }

    // Steps until the round runs again, collecting the countdown's texts.
    static List<string> CountDown()
    {
        var text = Obj("PauseCountDown").GetComponent<UnityEngine.UI.Text>();
        var seen = new List<string>();
        Assert.True(Host.RunUntil(() =>
        {
            // Only new, non-empty texts are kept, so each countdown number is recorded once.
            // Collection stops when timeScale is back to 1, and the assertion fails if that takes
            // over 3 seconds.
            if (!string.IsNullOrEmpty(text.text) && (seen.Count == 0 || seen[seen.Count - 1] != text.text)) seen.Add(text.text);
            return Time.timeScale == 1;
        }, 3));
        return seen;
    }

    [Fact]
    public void PauseButtonStopsTheRoundTogglesWorkAndClosingCountsThreeTwoOneThenResumes()
    {
        StartRound();
        Host.Click(Obj("Pause"));

        Assert.Equal(0, Time.timeScale);
        Assert.True(GlobalData.isInPause);
        Assert.True(Find<PausePopup>().gameObject.activeInHierarchy);
        Assert.Equal("Pause", Find<PausePopup>().titleText.text);
        Assert.Equal((false, false), Moves());

        // The switches are recorded first, so each press is checked as a flip. The theme starts
        // Day and is expected to become Night.
        var (fx, music, vibration) = (SoundManager.isFxOn, SoundManager.isMusicOn, VibrationManager.isVibrationOn);
        foreach (var name in new[] { "Sound", "Music", "Vibration", "Theme" }) Press(PopupButton(name));
        Assert.Equal((!fx, !music, !vibration, Theme.Night), (SoundManager.isFxOn, SoundManager.isMusicOn, VibrationManager.isVibrationOn, ThemeManager.currentTheme));
        Assert.Equal(Notification.nightPopupBgColor, Find<PausePopup>().popupBgImage.color);

        Press(PopupButton("Submit"));
        // Closing does not resume at once: 0.3 s later time is still stopped while the countdown
        // runs.
        Host.Run(0.3f);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { "3", "2", "1" }, CountDown());
        Assert.False(GlobalData.isInPause);
        Assert.False(Notification.isNotificationOpened);
        Assert.Equal((true, true), Moves());
    }

    [Theory]
    [InlineData("Home", Scenes.Menu)]
    [InlineData("LevelSelect", Scenes.Levels)]
    public void BackKeyPausesAndHomeOrLevelSelectLeaveWithTimeRunning(string button, Scenes scene)
    {
        StartRound();
        Host.KeyUp(KeyCode.Escape);
        Host.Step();
        Assert.True(GlobalData.isInPause);
        Assert.Equal(0, Time.timeScale);

        // Home and Level select must put timeScale back to 1 and clear both flags; otherwise the
        // next scene would start frozen.
        Press(PopupButton(button));
        Host.Run(0.5f);

        Assert.Equal(scene.ToString(), Scene);
        Assert.Equal(1, Time.timeScale);
        Assert.False(GlobalData.isInPause);
        Assert.False(GlobalData.isInGamePlay);
    }

    // While the countdown runs, a second pause and a second close are ignored: the pop-up stays down, the round resumes.
    [Theory]
    [InlineData("Pause")]
    [InlineData("Escape")]
    [InlineData("Submit")]
    [InlineData("Home")]
    public void DuringTheCountdownPauseAndCloseAreIgnored(string action)
    {
        StartRound();
        Host.Click(Obj("Pause"));
        Host.Run(0.5f);
        Press(PopupButton("Submit"));
        // 0.7 s into the countdown the second action comes. With the 0.4 s after it, 1.1 s have
        // passed by the time CountDown collects, so only "2" and "1" remain and no restart at "3"
        // is expected.
        Host.Run(0.7f);

        if (action == "Pause") Host.Click(Obj("Pause"));
        else if (action == "Escape") Host.KeyUp(KeyCode.Escape);
        else Press(PopupButton(action));

        Host.Run(0.4f);
        // A zero scale means the pop-up did not open again.
        Assert.Equal(Vector3.zero, Obj("PopUp").transform.localScale);
        Assert.Equal(new[] { "2", "1" }, CountDown());
        Host.Run(1);
        // Even the Home case stays in the round, because the press came during the countdown.
        Assert.Equal(nameof(Scenes.ClassicCircle), Scene);
        Assert.Equal(1, Time.timeScale);
        Assert.False(GlobalData.isInPause);
        Assert.False(Notification.isNotificationOpened);
        Assert.Equal((true, true), Moves());
    }

    // The older overlay's buttons are colliders under the pointer: SoundButton (0,2), Play (0,0), Home (0,-2) in world units.
    static void Tap(float worldY)
    {
        // The screen centre is (540, 960), with 192 pixels per world unit. Tap(2) therefore
        // presses at y 1344 and Tap(-2) at y 576.
        Host.PointerDown(new Vector2(540, 960 + worldY * 192));
        Host.Step();
        Host.PointerUp();
        Host.Step();
    }

    [Fact]
    public void OlderOverlayPausesFromItsButtonAndTheBackKeyPlayAndBackResumeHomeLoadsTheMenu()
    {
        // ClassicCircle is rebuilt with the older round, so its Pause overlay is tested instead of
        // the current pop-up.
        Host.RegisterScene(nameof(Scenes.ClassicCircle), GameScenes.OlderRound);
        Host.LoadScene(nameof(Scenes.ClassicCircle));
        Host.Step();
        var status = Obj("StatusLayer");

        Host.Click(Obj("Pause"));
        Host.Step();
        Assert.Equal(0, Time.timeScale);
        Assert.False(status.activeSelf);
        Assert.Equal("Pause", Find<Pause>().paused.text);
        Tap(2);
        // The sound button saves 1 under "Sound" and shows its off sprite.
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Same(Find<Pause>().soundOff, Find<Pause>().sound.GetComponent<SpriteRenderer>().sprite);
        Tap(0);
        // Play removes the overlay and restarts time; the status layer hidden by the pause
        // returns.
        Assert.Null(Find<Pause>());
        Assert.Equal(1, Time.timeScale);
        Assert.True(status.activeSelf);

        Host.KeyUp(KeyCode.Escape);
        // The back key is given two frames to open or close the overlay.
        Host.Step(2);
        Assert.NotNull(Find<Pause>());
        Assert.Equal(0, Time.timeScale);
        Host.KeyUp(KeyCode.Escape);
        Host.Step(2);
        Assert.Null(Find<Pause>());
        Assert.Equal(1, Time.timeScale);

        Host.Click(Obj("Pause"));
        Host.Step();
        // Home loads the Menu with time running again.
        Tap(-2);
        Host.Step();
        Assert.Equal(nameof(Scenes.Menu), Scene);
        Assert.Equal(1, Time.timeScale);
    }
}
