// Jobs 6 to 10, the Blink, Colour, Modern, seasonal and BumpyWheel rounds, and the rules they rest on.
using System;
using System.Linq;
using System.Reflection;
using ThreeSixty;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives whole rounds through Host by loading scenes, pressing the pointer, colliding or
/// triggering the ball and running game time, then checks the round's components, GlobalData and
/// the current scene. Other tests call a component method directly, such as ResetBlink, GetColor,
/// Reduce or SetValue, to pin a rule to exact numbers. The BumpyWheel tests go through Wheel, which
/// clicks the level screen's tile so the scene and its shape are set up as in play. Right is the
/// one point every pointer press uses, so turning always goes the same way.
/// </summary>
public class RoundsTests : GameTest
{
    /// <summary>
    /// Three quarters across and halfway up, so a press here always lands on the screen's right
    /// half.
    /// </summary>
    static readonly Vector2 Right = new Vector2(Host.ScreenWidth * 0.75f, Host.ScreenHeight / 2f);

    /// <summary>
    /// xUnit builds a new instance for each test, so these resets run before every test: Blink's
    /// lastName and ShapeHandler's type are zeroed through Zero, and Timer.counter starts at 13.
    /// </summary>
    public RoundsTests()
    {
        Zero(typeof(Blink), "lastName");
        Zero(typeof(ShapeHandler), "type");
        Timer.counter = 13;
    }

    /// <summary>
    /// The bar's first child holds the sprite whose green channel the blink test watches.
    /// </summary>
    static SpriteRenderer Segment(Blink bar) => bar.transform.GetChild(0).GetComponent<SpriteRenderer>();

    [Fact]
    public void BlinkBarsFadeUnlessHitAndGoOutThenThePowerUpsResetAndBringThemBack()
    {
        var ball = PlayRound(Levels.BLINK_CIRCLE);
        var bars = BlinkManager.Instance.bars;
        var start = Segment(bars[0]).color;
        // A bar counts as faded once its green is more than 0.1 below the first bar's starting
        // green; for example, a start of 1.0 and a current 0.85 differ by 0.15 and count.
        Func<Blink, bool> faded = bar => start.g - Segment(bar).color.g > 0.1f;

        Assert.True(Host.RunUntil(() => bars.Any(faded), 3f));
        // Single fails unless exactly one bar has started fading, so fading picks out that one
        // bar.
        var fading = bars.Single(faded);
        var reset = Obj("ResetBlink");
        // The ResetBlink power-up must restore the fading bar's colour within 0.3 s and switch
        // itself off.
        Host.Trigger(ball, reset);
        Host.Run(0.3f);
        Assert.False(faded(fading));
        Assert.False(reset.activeSelf);

        Assert.True(Host.RunUntil(() => faded(fading), 7f));
        // Once the bar fades again, a direct hit on its segment counts one in GlobalData.hit and
        // also brings the colour back.
        Host.Collide(ball, Segment(fading).gameObject);
        Assert.Equal(1, GlobalData.hit);
        Host.Run(0.3f);
        Assert.False(faded(fading));

        // Left alone the bar goes out: the inactive count reaches 1 within 12 s and five bars are
        // still active.
        Assert.True(Host.RunUntil(() => BlinkManager.Instance.inactiveBarCount == 1, 12f));
        Assert.False(fading.gameObject.activeSelf);
        Assert.Equal(5, bars.Count(b => b.gameObject.activeSelf));
        // BarGain must reactivate the bar with every polygon collider enabled and set the inactive
        // count back to 0.
        Host.Trigger(ball, Obj("BarGain"));
        Assert.True(fading.gameObject.activeSelf);
        Assert.All(fading.GetComponentsInChildren<PolygonCollider2D>(), c => Assert.True(c.enabled));
        Assert.Equal(0, BlinkManager.Instance.inactiveBarCount);
        // Though it was the bar hit last, it comes back with its colour and a fresh countdown.
        Host.Run(0.3f);
        Assert.False(faded(fading));
    }

    /// <summary>
    /// The rows pin the score steps: 40 gives 0.2 and 41 gives 0.24, so the first step lies between
    /// them, followed by 0.28 from 61, 0.32 from 81 and 0.4 from 101.
    /// </summary>
    [Theory]
    [InlineData(40, 0.2f)]
    [InlineData(41, 0.24f)]
    [InlineData(61, 0.28f)]
    [InlineData(81, 0.32f)]
    [InlineData(101, 0.4f)]
    public void ABlinkBarHitAtAHigherScoreCountsDownFaster(int score, float rate)
    {
        var bar = new GameObject("Bar").AddComponent<Blink>();
        GlobalData.score = score;
        bar.ResetBlink();
        // duration is private and read by reflection, and the comparison is exact float equality.
        Assert.Equal(rate, (float)typeof(Blink).GetField("duration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bar));
    }

    [Fact]
    public void ColourHitOnTheBallsColourScoresAndTurnsTheOverlayAnotherOnEndsTheRound()
    {
        var ball = PlayRound(Levels.COLOUR_CIRCLE);
        var overlay = ball.GetComponent<CollisionEnter>().overloadImageRend;
        var parts = Enumerable.Range(0, 4).Select(i => Obj("Part" + i).GetComponent<CheckColorOnCollision>()).ToArray();
        var first = overlay.color;

        // The part whose colour matches the overlay scores one, and within 0.2 s the overlay
        // changes to a colour that some part carries.
        Host.Collide(ball, parts.Single(p => p.childRend.color == first).gameObject);
        Assert.Equal(1, GlobalData.score);
        Host.Run(0.2f);
        Assert.NotEqual(first, overlay.color);
        Assert.Contains(parts, p => p.childRend.color == overlay.color);

        // A part of another colour deactivates the ball and adds nothing to the score; a second
        // later the GameOver scene is current.
        Host.Collide(ball, parts.First(p => p.childRend.color != overlay.color).gameObject);
        Assert.False(ball.activeSelf);
        Assert.Equal(1, GlobalData.score);
        Host.Run(1f);
        Assert.Equal(nameof(Scenes.GameOver), Scene);
        Host.Step();
    }

    [Theory]
    [InlineData(Levels.COLOUR_CIRCLE, 1)]
    [InlineData(Levels.COLOUR_TRIANGLE, 3)]
    public void ColorBankNeverGivesTheSameColourTwiceInARow(string level, int startIndex)
    {
        // The last played level is set before the bank starts; the row's startIndex is the colour
        // the test treats as given last, 1 for the circle and 3 for the triangle.
        Levels.SetLastPlayedLevel(level);
        var bank = new GameObject("ColorBank").AddComponent<ColorBank>();
        // Four colours that differ only in red: 0, 0.25, 0.5 and 0.75.
        bank.colors = Enumerable.Range(0, 4).Select(i => new Color(i / 4f, 0, 0)).ToArray();
        Host.Step();
        var last = bank.colors[startIndex];
        var seen = new System.Collections.Generic.HashSet<Color>();
        // Over 200 draws, no draw may equal the one before it, and all four colours must turn up.
        for (int i = 0; i < 200; i++)
        {
            var next = bank.GetColor();
            Assert.NotEqual(last, next);
            seen.Add(last = next);
        }
        Assert.Equal(4, seen.Count);
    }

    [Fact]
    public void AColorSetterGivesBothSlicesOneColourOfTheBank()
    {
        var bank = new GameObject("ColorBank").AddComponent<ColorBank>();
        bank.colors = Enumerable.Range(0, 4).Select(i => new Color(i / 4f, 0, 0)).ToArray();
        var setter = new GameObject("ColorSetter").AddComponent<ColorSetter>();
        setter.slice1 = new GameObject("Slice1").AddComponent<SpriteRenderer>();
        setter.slice2 = new GameObject("Slice2").AddComponent<SpriteRenderer>();
        // One step lets the setter pick its colour; both slices must get the same one, and it must
        // come from the bank.
        Host.Step();
        Assert.Contains(setter.slice1.color, bank.colors);
        Assert.Equal(setter.slice1.color, setter.slice2.color);
    }

    [Theory]
    [InlineData(nameof(Scenes.ModernCircle))]
    [InlineData(nameof(Scenes.ModernOctagon))]
    public void ModernTurnsOneWayOnEitherSideClosesTheGapAndAHitPartMovesBack(string scene)
    {
        Host.LoadScene(scene);
        Host.Step();
        var gap = Obj("Gap").transform;
        // For the circle the opening is the gap's z angle; for the octagon it is the gap's x
        // distance from 0.05 plus ThreeSlice's lScale. Either one must shrink while the shape
        // turns.
        Func<float> opening = () => scene == nameof(Scenes.ModernCircle) ? gap.localEulerAngles.z
            : Mathf.Abs(gap.localPosition.x - 0.05f) + Find<ThreeSlice>().lScale;
        float before = opening();

        Host.PointerDown(Right);
        Host.Run(3f);
        Host.PointerUp();
        Host.Step();
        // eulerAngles wrap to 0..360, so 325 to 335 means turned about 30 degrees clockwise after
        // 3 s held on the right, in both scenes.
        Assert.InRange(Obj("Circle").transform.eulerAngles.z, 325f, 335f);
        Assert.True(opening() < before);

        var part = Obj("Part").transform;
        // A hit pushes the part above 0.03 within three steps, and 0.3 s later it is back within
        // 0.015 of zero.
        Host.Collide(Find<Ball>().gameObject, part.gameObject);
        Host.Step(3);
        Assert.True(part.localPosition.y > 0.03f);
        Host.Run(0.3f);
        Assert.InRange(part.localPosition.y, -0.015f, 0.015f);
    }

    [Fact]
    public void ASlidingPartSetToMoveAlongYMovesUpAndKeepsItsX()
    {
        Host.LoadScene(nameof(Scenes.ModernRectangle));
        var gap = Obj("Gap").transform;
        // isMoveX is cleared right after loading, before any step runs, and the x must then stay
        // exactly at -0.9.
        gap.GetComponent<MovableOctPart>().isMoveX = false;
        Host.Run(0.7f);
        Assert.Equal(-0.9f, gap.localPosition.x);
        Assert.InRange(gap.localPosition.y, MovableOctPart.moveDelta - 0.001f, MovableOctPart.moveDelta + 0.001f);
    }

    [Fact]
    public void HalloweenForcesNightMovesItsSceneryShowsTheBatWhereTheBallDiedAndGivesDayBack()
    {
        var ball = PlayRound(Levels.HALLOWEEN_CIRCLE);
        // The Halloween round runs at night whatever the theme was before, and turning moves the
        // house.
        Assert.Equal(Theme.Night, ThemeManager.currentTheme);
        var fx = Find<HalloweenEffect>();
        float house = fx.house.transform.localPosition.y;
        Host.PointerDown(Right);
        Host.Run(0.5f);
        Host.PointerUp();
        Assert.NotEqual(house, fx.house.transform.localPosition.y);

        // The border trigger shows the bat exactly at the ball's position; after a second the
        // GameOver scene shows with the day theme back.
        Host.Trigger(ball, Obj("BorderHitCheck"));
        Assert.True(fx.batAnim.activeSelf);
        Assert.Equal(ball.transform.position, fx.batAnim.transform.position);
        Host.Run(1f);
        Assert.Equal(nameof(Scenes.GameOver), Scene);
        Assert.Equal(Theme.Day, ThemeManager.currentTheme);
        Host.Step();
    }

    [Fact]
    public void ChristmasSceneryTurnsWithTheCircleAndItsMusicFollowsTheSwitch()
    {
        Host.LoadScene(nameof(Scenes.ChristmasCircle));
        Host.Step();
        var fx = Find<ChristmasEffect>();
        // The Christmas music is playing after the first step, and turning moves the first deer.
        Assert.True(fx.christmasBG.isPlaying);
        float deer = fx.deer1.transform.localPosition.y;
        Host.PointerDown(Right);
        Host.Run(0.5f);
        Host.PointerUp();
        Assert.NotEqual(deer, fx.deer1.transform.localPosition.y);

        // Two toggles must stop the music and then start it again.
        SoundManager.ToggleMusic();
        Assert.False(fx.christmasBG.isPlaying);
        SoundManager.ToggleMusic();
        Assert.True(fx.christmasBG.isPlaying);
    }

    // Santa comes in at the bonus round's start and leaves once its Timer falls below 6 (8 s in).
    [Fact]
    public void SantaComesAtTheBonusRoundsStartAndGoesOnItsCountdown()
    {
        Host.LoadScene(nameof(Scenes.Bonus));
        var santa = Obj("Santa").transform;
        // 3.2 s and then 7.9 s in, Santa is still near x 0.2; by 10.3 s, past the 8 s mark, it has
        // gone to about x 5.
        Host.Run(3.2f);
        Assert.InRange(santa.position.x, 0.1f, 0.3f);
        Host.Run(4.7f);
        Assert.InRange(santa.position.x, 0.1f, 0.3f);
        Host.Run(2.4f);
        Assert.InRange(santa.position.x, 4.9f, 5.1f);
    }

    // The BumpyWheel scene as the level screen's tile for the shape loads it.
    static ThreeSixtyPlayer Wheel(ShapeType shape)
    {
        Host.LoadScene(nameof(Scenes.Levels));
        // The tile's name is "BumpyWheel" plus the shape's enum name, such as "BumpyWheelHexagon".
        Assert.True(Host.Click(Obj("BumpyWheel" + shape)));
        Host.Step();
        return ThreeSixtyPlayer.Instance;
    }

    [Fact]
    public void BumpyWheelShowsTheShapeStartsOnTapAndPointsObstaclesStarsAndASpikeDoTheirPart()
    {
        var player = Wheel(ShapeType.Hexagon);
        var ball = player.gameObject;
        Assert.Equal(ShapeType.Hexagon, ThreeSixtyManager.shapeType);
        // Unity names an instantiated prefab with a "(Clone)" suffix, so this shows the Hexagon
        // prefab sits first under shapeHolder.
        Assert.Equal("Hexagon(Clone)", Find<ThreeSixtyManager>().shapeHolder.GetChild(0).name);
        // The player stays kinematic until a tap, which starts play, makes it dynamic and hides
        // the tutorial.
        Assert.True(player.rb.isKinematic);

        Host.PointerDown(Right);
        Host.Step();
        Host.PointerUp();
        Assert.True(player.isPlayed && !player.rb.isKinematic);
        Assert.False(Find<ThreeSixtyManager>().tutorial.activeSelf);

        var point = Find<ThreeSixtyPoint>();
        int value = point.pointValue;
        Host.Trigger(ball, point.gameObject);
        // The player starts with 3 segments and a point adds its pointValue; the point then hides
        // and Point1 shows.
        Assert.Equal(3 + value, player.currentNoOfSegments);
        Assert.False(point.gameObject.activeSelf);
        Assert.True(Obj("Point1").activeSelf);

        var set = Find<ThreeSixtyObstacleSet>();
        // The obstacle that takes the fewest segments takes them off the player and adds the same
        // number to the score.
        var low = set.obstacles.OrderBy(o => o.noOfSegmentsToDeduct).First();
        int taken = low.noOfSegmentsToDeduct;
        Host.Trigger(ball, low.gameObject);
        Assert.Equal(3 + value - taken, player.currentNoOfSegments);
        Assert.Equal(taken, GlobalData.score);
        // After a border hit and 0.5 s, the set is active and every obstacle's text shows its own
        // value, which is above zero.
        Host.Collide(ball, Obj("Border"));
        Host.Run(0.5f);
        Assert.True(set.gameObject.activeSelf);
        Assert.All(set.obstacles, o => Assert.Equal(o.noOfSegmentsToDeduct.ToString(), o.obstacleText.text));
        Assert.True(low.noOfSegmentsToDeduct > 0);

        Host.Trigger(ball, Find<ThreeSixtyStar>().gameObject);
        // A star gives one ruby.
        Assert.Equal(1, GlobalData.countCurrentRuby);

        var cam = Camera.main;
        // The spike kills the player and ends the game: the background turns white, the camera has
        // moved off zero after five steps, and a second later the GameOver scene shows.
        Host.Trigger(ball, Obj("Spike"));
        Assert.True(player.isDead && GameManager.Instance.isGameOver);
        Assert.Equal(new Color(1, 1, 1), cam.backgroundColor);
        Host.Step(5);
        Assert.NotEqual(Vector3.zero, cam.transform.localPosition);
        Host.Run(1f);
        Assert.Equal(nameof(Scenes.GameOver), Scene);
        Host.Step();
    }

    /// <summary>
    /// The rows show three cases: 3 segments against 3 leaves 0 and scores 3 without dying; 2
    /// against 3 keeps 2, scores 0 and kills the player; 4 against 0 changes nothing.
    /// </summary>
    [Theory]
    [InlineData(3, 3, 0, 3, false)]
    [InlineData(2, 3, 2, 0, true)]
    [InlineData(4, 0, 4, 0, false)]
    public void AnObstacleTakesItsSegmentsIntoTheScoreOnceOrEndsTheRunWhenTheyAreShort(int segments, int deduct, int left, int score, bool dead)
    {
        var player = Wheel(ShapeType.Circle);
        var obstacle = Find<ThreeSixtyObstacle>();
        player.currentNoOfSegments = segments;
        obstacle.noOfSegmentsToDeduct = deduct;
        // Reduce is called twice, so the expected values prove the second call takes and scores
        // nothing more.
        obstacle.Reduce();
        obstacle.Reduce();
        Assert.Equal(left, player.currentNoOfSegments);
        Assert.Equal(score, GlobalData.score);
        Assert.Equal(dead, player.isDead);
    }

    [Fact]
    public void ABlinkObstacleThatWentOutIsAliveAgainOnceReset()
    {
        var player = Wheel(ShapeType.Circle);
        var obstacle = Find<ThreeSixtyObstacle>();
        ThreeSixtyBlinkObstacle blink = null;
        // The component is added and its obstacle assigned inside one Host.Build call.
        Host.Build(() => (blink = obstacle.gameObject.AddComponent<ThreeSixtyBlinkObstacle>()).obstacle = obstacle);
        player.isPlayed = true;
        // Once played, the blink obstacle must go out within 10 s; ResetBlink then makes it alive
        // again with its sprite showing.
        Assert.True(Host.RunUntil(() => blink.isObstacleDead, 10f));
        blink.ResetBlink();
        Assert.False(blink.isObstacleDead);
        Assert.True(obstacle.obstacleSpriteRenderer.enabled);
    }

    [Fact]
    public void RotateAgainstObjectTurnsTheSameWayWhereverThePairStands()
    {
        float Turned(Vector3 at)
        {
            var obj = new GameObject("Obj");
            obj.transform.position = at;
            var target = new GameObject("Target");
            target.transform.position = at + Vector3.right;
            // The target is one unit to the right; after 100 calls the angle at (5, 5) must be
            // within 0.5 degrees of the angle at the origin.
            for (int i = 0; i < 100; i++) Actions.RotateAgainstObject(obj, target);
            return obj.transform.eulerAngles.z;
        }
        float atOrigin = Turned(Vector3.zero);
        Assert.InRange(Turned(new Vector3(5, 5, 0)), atOrigin - 0.5f, atOrigin + 0.5f);
    }

    [Theory]
    [InlineData(3)]
    [InlineData(8)]
    public void AnObstacleSetHasOneLowObstacleAndTheRestTakeAtLeastAllSegments(int segments)
    {
        var player = Wheel(ShapeType.Circle);
        var set = Find<ThreeSixtyObstacleSet>();
        player.currentNoOfSegments = segments;
        set.SetValue();
        var values = set.obstacles.Select(o => o.noOfSegmentsToDeduct).OrderBy(v => v).ToArray();
        // The lowest value lies between 1 and segments/2 - 1 but never below 1: 8 segments allow 1
        // to 3, while 3 segments give 3/2 - 1 = 0, so it must be exactly 1.
        Assert.InRange(values[0], 1, Math.Max(1, segments / 2 - 1));
        // Each remaining obstacle takes at least all the segments and at most four more.
        Assert.All(values.Skip(1), v => Assert.InRange(v, segments, segments + 4));
    }
}
