// The host's part for the pause: the pause pop-up's buttons and an older round with Manage and its Pause overlay.
using UnityEngine;
using UnityEngine.UI;

public static partial class GameScenes
{
    // The pause pop-up's buttons besides its Submit (which closes it into the countdown).
    static void PauseButtons(Transform popup)
    {
        foreach (var type in new[] { NotificationButtonType.Sound, NotificationButtonType.Music, NotificationButtonType.Vibration,
            NotificationButtonType.Theme, NotificationButtonType.Home, NotificationButtonType.LevelSelect })
            PopupButton(popup, type.ToString(), type);
    }

    /// <summary>An older round: camera, Manage with its status layer and Pause overlay prefab, ButtonMenu with the pause
    /// button. The overlay's SoundButton, Play and Home lie at world (0,2), (0,0), (0,-2).</summary>
    public static void OlderRound()
    {
        Services();
        MainCamera();
        var manage = Add<Manage>("Manage");
        manage.statusLayer = Obj("StatusLayer");
        manage.pause = Asset("PauseOverlay", g =>
        {
            var pause = g.AddComponent<Pause>();
            pause.paused = Add<Text>("Paused", g.transform);
            pause.soundOn = new Sprite();
            pause.soundOff = new Sprite();
            pause.sound = OverlayButton("SoundButton", g.transform, 2);
            pause.sound.AddComponent<SpriteRenderer>();
            OverlayButton("Play", g.transform, 0);
            OverlayButton("Home", g.transform, -2);
        });
        var menu = manage.gameObject.AddComponent<ButtonMenu>();
        Add<Button>("Pause", manage.statusLayer.transform).onClick.AddListener(menu.PauseGame);
    }

    static GameObject OverlayButton(string name, Transform parent, float y)
    {
        var b = Obj(name, parent);
        b.transform.position = new Vector3(0, y, 0);
        b.AddComponent<Collider2D>();
        return b;
    }
}
