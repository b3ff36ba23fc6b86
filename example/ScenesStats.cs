// The host's part for the Menu's stats screen (StatsTotal, a StatsShow per level, share) and its sign-in buttons (GPGService, SocialService).
using UnityEngine;
using UnityEngine.UI;

public static partial class GameScenes
{
    public static readonly string[] StatNames = { "BestScore", "GamePlayed", "TotalScore", "AverageScore", "TimeSpent" };

    /// <summary>The Menu's achievement, leaderboard, sign-in and sign-out buttons (ButtonMenu's fields), GPGService, and the
    /// stats screen: StatsTotal, one StatsShow per level (named as the level), the share button.</summary>
    static void MenuStats(ButtonMenu menu)
    {
        var panel = menu.GetComponent<MenuUI>().menuPanel.transform;
        menu.achivement = MenuButton("Achievements", panel, SocialService.ShowAchievementsUI);
        menu.leaderboard = MenuButton("Leaderboard", panel, SocialService.ShowLeaderboardUI);
        menu.gpglogin = MenuButton("GPGLogin", panel, GPGService.Login);
        menu.gpglogout = MenuButton("GPGLogout", panel, GPGService.LogOut);
        menu.gpglogout.SetActive(false);
        Add<GPGService>("GPGService");

        var stats = Obj("Stats");
        var total = stats.AddComponent<StatsTotal>();
        foreach (var name in StatNames)
        {
            Set(total, char.ToLower(name[0]) + name.Substring(1), Add<Text>(name, stats.transform));
            Set(total, "UI" + name, Add<Text>("UI" + name, stats.transform));
        }
        foreach (var level in global::Levels.LEVELS)
        {
            var show = Add<StatsShow>(level, stats.transform);
            Add<Text>("Label", Obj("Banner", show.transform).transform);
            foreach (var name in StatNames)
            {
                var row = Obj(name, show.transform).transform;
                Add<Text>("Label", row);
                Add<Text>("Point", row);
            }
        }
        MenuButton("Share", stats.transform, menu.Share);
    }

    static GameObject MenuButton(string name, Transform parent, UnityEngine.Events.UnityAction onClick)
    {
        var button = Add<Button>(name, parent);
        button.onClick.AddListener(onClick);
        return button.gameObject;
    }

    // A button whose handler takes the button's object (ButtonMenu's scene loads).
    static GameObject MenuButton(string name, Transform parent, System.Action<GameObject> onClick)
    {
        GameObject button = null;
        return button = MenuButton(name, parent, () => onClick(button));
    }
}
