// The host's part for the Blink, Colour, Modern, Halloween, Christmas and BumpyWheel rounds, built from code on the classic round's builder.
using System;
using System.Linq;
using System.Reflection;
using ThreeSixty;
using TMPro;
using UnityEngine;

public static partial class GameScenes
{
    static void RegisterRounds()
    {
        foreach (var shape in new[] { "Circle", "Triangle", "Rectangle", "Octagon" })
        {
            Host.RegisterScene("Blink" + shape, Blink);
            Host.RegisterScene("Colour" + shape, Colour);
            Host.RegisterScene("Modern" + shape, Modern);
        }
        Host.RegisterScene(nameof(Scenes.HalloweenCircle), HalloweenCircle);
        Host.RegisterScene(nameof(Scenes.ChristmasCircle), ChristmasCircle);
        Host.RegisterScene(nameof(Scenes.BumpyWheel), BumpyWheel);
    }

    // Red, gold, blue, green (ColorBank's names).
    static Color[] Palette() => new[] { new Color(1, 0, 0), new Color(1, 0.84f, 0), new Color(0, 0, 1), new Color(0, 1, 0) };

    // ClassicCircle's round with CollisionEnter on the ball; the spikes or the point a round lacks are switched off before they wake.
    static GameManager Round(bool spikes = true, bool point = true)
    {
        ClassicCircle();
        var gm = UnityEngine.Object.FindObjectOfType<GameManager>();
        gm.ball.AddComponent<CollisionEnter>();
        gm.spike.SetActive(spikes);
        if (!point)
        {
            gm.circlePoint.gameObject.SetActive(false);
            gm.circlePoint = null;
        }
        return gm;
    }

    /// <summary>Blink*: the round without spikes; six bars of three segments on the circle (Blink, BlinkManager); the bar-gain and reset power-ups (PowerupManager).</summary>
    public static void Blink()
    {
        var gm = Round(spikes: false);
        Add<BlinkManager>("BlinkManager").bars = Enumerable.Range(0, 6).Select(i =>
        {
            var bar = Add<Blink>("Bar" + i, gm.circle.transform);
            bar.transform.localEulerAngles = new Vector3(0, 0, i * 60);
            for (int k = 0; k < 3; k++)
            {
                var segment = Obj("Segment", bar.transform);
                segment.tag = CONSTENT.BORDER;
                segment.AddComponent<SpriteRenderer>();
                segment.AddComponent<PolygonCollider2D>();
            }
            return bar;
        }).ToArray();
        var powerups = Add<PowerupManager>("PowerupManager");
        powerups.barGain = Powerup("BarGain", Ball.BAR_GAIN_LAYER);
        powerups.resetBlink = Powerup("ResetBlink", Ball.RESET_BLINK_LAYER);
    }

    static GameObject Powerup(string name, int layer)
    {
        var g = Obj(name);
        g.layer = layer;
        g.AddComponent<Collider2D>();
        return g;
    }

    /// <summary>Colour*: the round without spikes and point; four parts of the bank's colours (CheckColorOnCollision), the ball's colour overlay (CollisionEnter), ColorBank.</summary>
    public static void Colour()
    {
        var gm = Round(spikes: false, point: false);
        var bank = Add<ColorBank>("ColorBank");
        bank.colors = Palette();
        var enter = gm.ball.GetComponent<CollisionEnter>();
        enter.overloadImageRend = Add<SpriteRenderer>("Overlay", gm.ball.transform);
        // The colour ColorBank.Start keeps out of its first pick.
        enter.firstTargetColor = bank.colors[Navigation.GetCurrentScene() == Scenes.ColourCircle ? 1 : 3];
        for (int i = 0; i < bank.colors.Length; i++)
        {
            var check = Add<CheckColorOnCollision>("Part" + i, gm.circle.transform);
            check.tag = CONSTENT.BORDER;
            check.gameObject.AddComponent<PolygonCollider2D>();
            check.childRend = check.gameObject.AddComponent<SpriteRenderer>();
            check.childRend.color = bank.colors[i];
            check.ballRend = enter.overloadImageRend;
        }
    }

    /// <summary>Modern*: the classic round; a part that moves back when hit (MoveBackCaller, MoveBack) and the gap that closes:
    /// a turned piece (CircleBehavior) in Circle and Triangle, a sliding part (MovableOctPart) in Rectangle and Octagon, with the
    /// octagon's two slices (SyncSizeOctagon, ThreeSlice).</summary>
    public static void Modern()
    {
        var gm = Round();
        var scene = Navigation.GetCurrentScene();
        var part = Obj("Part", gm.circle.transform);
        part.tag = CONSTENT.BORDER;
        part.AddComponent<PolygonCollider2D>();
        part.AddComponent<MoveBackCaller>().moveback = part.AddComponent<MoveBack>();
        var gap = Obj("Gap", gm.circle.transform);
        if (scene == Scenes.ModernCircle || scene == Scenes.ModernTriangle)
        {
            gap.transform.localEulerAngles = new Vector3(0, 0, 30);
            gap.AddComponent<CircleBehavior>();
            return;
        }
        gap.transform.localPosition = new Vector3(-0.9f, 0, 0);
        var slide = gap.AddComponent<MovableOctPart>();
        if (scene == Scenes.ModernRectangle)
            Set(slide, "levelType", Enum.ToObject(typeof(MovableOctPart).GetNestedType("Type", BindingFlags.NonPublic), 1));
        else
        {
            var sync = gap.AddComponent<SyncSizeOctagon>();
            foreach (var side in new[] { "left", "right" })
                Set(sync, side, Add<ThreeSlice>(side, gm.circle.transform).gameObject);
            foreach (var slice in gm.circle.GetComponentsInChildren<ThreeSlice>()) slice.lScale = 1.5f;
        }
    }

    /// <summary>HalloweenCircle: the classic round and its scenery (HalloweenEffect; the bat hidden until the ball dies).</summary>
    public static void HalloweenCircle()
    {
        var gm = Round();
        Scenery<HalloweenEffect>(gm.ball).batAnim.SetActive(false);
    }

    /// <summary>ChristmasCircle: the classic round, its scenery and music (ChristmasEffect).</summary>
    public static void ChristmasCircle() => Scenery<ChristmasEffect>(Round().ball);

    // A scenery script's inspector fields: each GameObject a sprite, each component its own child, the Transform the ball's.
    static T Scenery<T>(GameObject ball) where T : MonoBehaviour
    {
        var fx = Add<T>(typeof(T).Name);
        foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (f.FieldType == typeof(GameObject)) f.SetValue(fx, Add<SpriteRenderer>(f.Name, fx.transform).gameObject);
            else if (f.FieldType == typeof(Transform)) f.SetValue(fx, ball.transform);
            else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(fx, Obj(f.Name, fx.transform).AddComponent(f.FieldType));
        return fx;
    }

    /// <summary>BumpyWheel: the camera (ThreeSixtyCamera), GameManager, the palette (ThreeSixtyReferences), ThreeSixtyObstacleManager,
    /// the ball (ThreeSixtyPlayer) and ThreeSixtyManager with the four shape prefabs, the tutorial, background and particle pool.</summary>
    public static void BumpyWheel()
    {
        Services();
        var cam = MainCamera();
        var shake = cam.gameObject.AddComponent<ThreeSixtyCamera>();
        shake.mainCamera = cam;
        shake.mainCameraTransform = cam.transform;
        var gm = Add<GameManager>("GameManager");
        gm.explossionParticle = Asset("ExplossionParticle", g => g.AddComponent<ParticleSystem>());
        gm.bonusPoint = Asset("StarPoint", g =>
        {
            var bonus = g.AddComponent<ThreeSixtyBonusPoint>();
            bonus.pointRend = Add<SpriteRenderer>("Point", g.transform);
            bonus.point = bonus.pointRend.transform;
        });
        Add<ThreeSixtyReferences>("References").blinkColors = Palette();
        Add<ThreeSixtyObstacleManager>("ObstacleManager");

        var player = Add<ThreeSixtyPlayer>("Ball");
        player.gameObject.layer = ThreeSixtyLayers.BALL;
        player.rb = player.gameObject.AddComponent<Rigidbody2D>();
        player.playerCollider = player.gameObject.AddComponent<Collider2D>();
        player.playerView = Obj("View", player.transform).transform;
        player.playerSpriteHolder = Obj("Sprite", player.playerView).transform;
        player.ballRenderer = player.playerSpriteHolder.gameObject.AddComponent<SpriteRenderer>();
        player.noOfSegments = Add<TextMeshPro>("Segments", player.playerView);

        var manager = Add<ThreeSixtyManager>("ThreeSixtyManager");
        manager.shapeHolder = Obj("ShapeHolder").transform;
        manager.circleController = Wheel(ShapeType.Circle);
        manager.pentagonController = Wheel(ShapeType.Pentgon);
        manager.hexagonController = Wheel(ShapeType.Hexagon);
        manager.heptagonController = Wheel(ShapeType.Heptagon);
        manager.tutorial = Obj("Tutorial");
        manager.bgSprite = Add<SpriteRenderer>("Background");
        manager.particlePool = manager.gameObject.AddComponent<ObjectPooler>();
        manager.particlePool.prefabs = new[] { Asset("HitParticle", g => g.AddComponent<ParticleSystem>()) };
    }

    // A shape's prefab: its controller and body, the border, one obstacle set of three, two points and two stars (one of each shown,
    // ThreeSixtyPointManager) and a spike.
    static GameObject Wheel(ShapeType shape) => Asset(shape.ToString(), w =>
    {
        var ctl = w.AddComponent<ThreeSixtyCircleController>();
        ctl.circleRB = w.AddComponent<Rigidbody2D>();
        ctl.circleRB.isKinematic = true;
        ctl.circleBodyRend = w.AddComponent<SpriteRenderer>();
        ctl.deadZone = Obj("DeadZone", w.transform);
        var border = Obj("Border", w.transform);
        border.layer = ThreeSixtyLayers.BORDER;
        ctl.circleCollider = border.AddComponent<EdgeCollider2D>();
        if (shape == ShapeType.Circle) border.AddComponent<ThreeSixtyCircleEdgeCollider2D>();

        var box = Add<ThreeSixtyObstacleBox>("ObstacleBox", w.transform);
        box.blinkSet = Obj("BlinkSet", box.transform).transform;
        box.levelFinishSet = Obj("LevelFinishSet", box.transform).transform;
        box.obstacleSet = Add<ThreeSixtyObstacleSet>("ObstacleSet", box.transform);
        box.obstacleSet.obstacleBox = box;
        box.obstacleSet.obstacles = Enumerable.Range(0, 3).Select(i =>
        {
            var obstacle = Add<ThreeSixtyObstacle>("Obstacle" + i, box.obstacleSet.transform);
            obstacle.gameObject.layer = ThreeSixtyLayers.OBSTACLE;
            obstacle.gameObject.AddComponent<BoxCollider2D>();
            obstacle.gameObject.AddComponent<ThreeSixtyObstacleCollider>().threeSixtyObstacle = obstacle;
            var holder = Obj("Holder", obstacle.transform).transform;
            Add<TextMeshPro>("Text", holder);
            Add<SpriteRenderer>("Sprite", holder);
            obstacle.SetReferences();
            return obstacle;
        }).ToArray();

        var pickups = w.AddComponent<ThreeSixtyPointManager>();
        pickups.points = Enumerable.Range(0, 2).Select(i =>
        {
            var point = Add<ThreeSixtyPoint>("Point" + i, w.transform);
            point.gameObject.layer = ThreeSixtyLayers.POINT;
            point.gameObject.AddComponent<Collider2D>();
            point.text = Add<TextMeshPro>("Text", point.transform);
            point.gameObject.SetActive(i == 0);
            return point;
        }).ToArray();
        pickups.stars = Enumerable.Range(0, 2).Select(i =>
        {
            var star = Add<ThreeSixtyStar>("Star" + i, w.transform);
            star.gameObject.layer = ThreeSixtyLayers.STAR;
            star.boxCollider2D = star.gameObject.AddComponent<BoxCollider2D>();
            star.spriteRenderer = Add<SpriteRenderer>("Sprite", star.transform);
            star.gameObject.SetActive(i == 0);
            return star;
        }).ToArray();
        var spike = Obj("Spike", w.transform);
        spike.layer = ThreeSixtyLayers.SPIKE;
        spike.AddComponent<Collider2D>();
    });
}
