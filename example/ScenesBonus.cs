// The host's part for the bonus round: the game-over screen's bonus button and the Bonus and BonusRoundOver scenes, built from code.
using UnityEngine;
using UnityEngine.UI;

public static partial class GameScenes
{
    static void RegisterBonus()
    {
        Host.RegisterScene(nameof(Scenes.Bonus), Bonus);
        Host.RegisterScene(nameof(Scenes.BonusRoundOver), BonusRoundOver);
    }

    // The game-over screen's bonus offer: watch an ad, then play the bonus round.
    static void BonusButton(GameObject offer)
    {
        var menu = offer.AddComponent<ButtonMenu>();
        offer.AddComponent<Button>().onClick.AddListener(menu.WatchAdPlayBonusRound);
    }

    /// <summary>Bonus: the round's base without spikes, pearls around the circle, the Timer and Santa (off screen to the left).</summary>
    public static void Bonus()
    {
        Services();
        var gm = RoundBase(spikes: false);
        gm.hitParticle = Asset("HitParticle", g => g.AddComponent<ParticleSystem>());
        gm.bonusPoint = BonusPointPrefab();
        // Eight pearls on a ring inside the circle, turning with it.
        for (int i = 0; i < 8; i++)
            Object.Instantiate(PearlPrefab(), Quaternion.Euler(0, 0, i * 45) * new Vector3(0, 1.5f, 0), Quaternion.identity, gm.circle.transform).name = "Pearl";

        Add<Timer>("Timer").counterText = Add<Text>("TimerText");
        var santa = Add<Santa>("Santa");
        santa.santaSprite = santa.gameObject.AddComponent<SpriteRenderer>();
        santa.transform.position = new Vector3(-5, 3, 0);
    }

    /// <summary>BonusRoundOver: camera, the circle and the texts BonusRoundOver colours and fills.</summary>
    public static void BonusRoundOver()
    {
        Services();
        var cam = MainCamera();
        var over = Add<BonusRoundOver>("BonusRoundOver");
        over.mainCamera = cam;
        over.circleBody = Add<Image>("CircleBody", over.transform);
        over.circleBorder = Add<Image>("CircleBorder", over.transform);
        over.dayCircleBorderSprite = new Sprite();
        over.nightCircleBorderSprite = new Sprite();
        over.labelText = Add<Text>("Label", over.transform);
        over.currentRuby = Add<Text>("CurrentRuby", over.transform);
        over.gameText = Add<Text>("Game", over.transform);
        over.overText = Add<Text>("Over", over.transform);
        over.totalRuby = Add<Text>("TotalRuby", over.transform);
    }
}
