// Job 27, the older-version parts not tested with the Menu or the store: Controller_v2, FBGiveGift, RubyScreen, BackBGSetter, RubyStatus.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OlderScreensTests : GameTest
{
    /// <summary>
    /// Today's gift counts as claimed, so the gift pop-up never opens over the Menu these tests
    /// load.
    /// </summary>
    public OlderScreensTests() => GiftTakenToday();

    /// <summary>
    /// Maps the 0 to 360 angle into -180 to 180. For example, 350 gives (530 % 360) - 180 = -10,
    /// and 150 stays 150.
    /// </summary>
    static float Turn(Transform t) => (t.eulerAngles.z + 180) % 360 - 180;

    static void Hold(float x, float y, float seconds)
    {
        // The press is placed at a fraction of the screen size, held for the given seconds, then
        // released. One more frame lets the release take effect.
        Host.PointerDown(new Vector2(Screen.width * x, Screen.height * y));
        Host.Run(seconds);
        Host.PointerUp();
        Host.Step();
    }

    [Fact]
    public void Controller_v2TurnsTheCircleAt150DegreesASecondWhileAPressBegunLowIsHeld()
    {
        PlayRound(Levels.CLASSIC_CIRCLE);
        var circle = Find<GameManager>().circle;
        // The older controller in the current one's place.
        Find<Controller>().enabled = false;
        Host.Build(() =>
        {
            // The circle is switched off before the older controller is added. The assertion one
            // frame later expects it active again.
            circle.SetActive(false);
            var v2 = new GameObject("Controller_v2").AddComponent<Controller_v2>();
            v2.circle = circle;
            // circleRB is non-public, so it is set through reflection.
            typeof(Controller_v2).GetField("circleRB", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(v2, circle.GetComponent<Rigidbody2D>());
        });
        Host.Step();
        Assert.True(circle.activeSelf);

        // Screen y 0.74 is world y 2.4: right of centre for 1 s, then left for 0.5 s.
        Hold(0.8f, 0.74f, 1);
        // 150 degrees a second for 1 second gives 150, within a degree either way.
        Assert.InRange(Turn(circle.transform), 149f, 151f);
        Hold(0.2f, 0.74f, 0.5f);
        // Turning left for half a second takes 75 degrees back off: 150 - 75 = 75.
        Assert.InRange(Turn(circle.transform), 74f, 76f);
        // A press begun higher (world y 2.6) does not turn it.
        Hold(0.8f, 0.76f, 1);
        Assert.InRange(Turn(circle.transform), 74f, 76f);
    }

    [Fact]
    public void FBGiveGiftOpensTheGiftEachTimeItIsEnabledThenHidesItself()
    {
        Host.LoadScene(nameof(Scenes.Menu));
        Host.Step();
        GameObject gift = null;
        FBGiveGift fb = null;
        Host.Build(() =>
        {
            gift = new GameObject("FBGiveGift");
            gift.SetActive(false);
            fb = gift.AddComponent<FBGiveGift>();
            // Every public field FBGiveGift declares gets its own child, each with an AudioSource.
            // Only giftBox and the giftSound fields start active.
            foreach (var f in typeof(FBGiveGift).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                var part = new GameObject(f.Name);
                part.transform.SetParent(gift.transform);
                part.AddComponent<AudioSource>();
                part.SetActive(f.Name == "giftBox" || f.Name.StartsWith("giftSound"));
                f.SetValue(fb, part);
            }
        });
        AudioSource Sound(GameObject g) => g.GetComponent<AudioSource>();

        // Two rounds check that enabling the object again replays the whole sequence.
        for (int shown = 0; shown < 2; shown++)
        {
            // The sounds are stopped first, so isPlaying reflects only this showing.
            Sound(fb.giftSound1).Stop();
            Sound(fb.giftSound2).Stop();
            gift.SetActive(true);
            Assert.True(PopUp.isOpen && Sound(fb.giftSound1).isPlaying);
            Host.Run(1.3f);
            Assert.True(!fb.giftBox.activeSelf && fb.glow.activeSelf && fb.text.activeSelf);
            // The timeline checked: at 1.3 s the box gives way to the glow and the text. The
            // second sound has not started by 6.2 s but plays by 6.4 s. By 7.6 s the pop-up is
            // closed and the object hidden.
            Host.Run(4.9f);
            Assert.False(Sound(fb.giftSound2).isPlaying);
            Host.Run(0.2f);
            Assert.True(Sound(fb.giftSound2).isPlaying && PopUp.isOpen && gift.activeSelf);
            Host.Run(1.2f);
            Assert.False(PopUp.isOpen || gift.activeSelf);
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void RubyScreenTextAndBackBGSetterImageFollowTheSavedTheme(bool night)
    {
        PlayerPrefs.SetInt(CONSTENT.NIGHT_MODE, night ? 1 : 0);
        Restart();
        Host.LoadScene(nameof(Scenes.Menu));
        Host.Step();
        Host.LoadScene(nameof(Scenes.Purchase));
        Host.Step();
        Text rubies = null;
        BackBGSetter back = null;
        Host.Build(() =>
        {
            rubies = new GameObject("RubyText").AddComponent<Text>();
            rubies.gameObject.AddComponent<RubyScreen>();
            back = new GameObject("BackBG").AddComponent<Image>().gameObject.AddComponent<BackBGSetter>();
            // Two distinct sprites, so Assert.Same shows which one the setter picked.
            back.backBG_Day = new Sprite();
            back.backBG_Night = new Sprite();
        });
        Host.Step();

        // Night gives white text and Day gives black.
        Assert.Equal(night ? Colors.RGB(255, 255, 255) : Colors.RGB(0, 0, 0), rubies.color);
        Assert.Same(night ? back.backBG_Night : back.backBG_Day, back.GetComponent<Image>().sprite);
    }

    [Fact]
    public void RubyStatusShowsItsStatusWhileAPearlsRubyIsShowing()
    {
        Host.LoadScene(nameof(Scenes.Bonus));
        Host.Step();
        GameObject status = null;
        Host.Build(() => new GameObject("RubyStatus").AddComponent<RubyStatus>().rubyStatus = status = new GameObject("Status"));
        Host.Step();
        Assert.False(GlobalData.isRubyShowing || status.activeSelf);

        // The ball touching the Pearl brings up a ruby; the status shows while it does, and both
        // are gone 3 seconds later.
        Host.Trigger(Find<Ball>().gameObject, Find<Pearl>().gameObject);
        Host.Step();
        Assert.True(GlobalData.isRubyShowing && status.activeSelf);
        Host.Run(3);
        Assert.False(GlobalData.isRubyShowing || status.activeSelf);
    }
}
