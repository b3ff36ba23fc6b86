// The host's part for the ad services: house ads and cross promotion on the service object; the more-games list, featured ad and JSONService on the Menu.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public static partial class GameScenes
{
    /// <summary>This game's id in the ad servers' lists.</summary>
    public const string BundleId = "com.example.app01";

    // HouseAd, and CrossPromotion with its interstitial and thumbnail canvases (a tap on the video opens the app).
    static void AdServices(GameObject s)
    {
        Set(Add<HouseAd>("HouseAd", s.transform), "buildId", BundleId);
        var cross = Obj("CrossPromotion", s.transform);
        var inter = Obj("InterstitialCanvas", cross.transform).transform;
        Add<Image>("BG", inter);
        Add<RawImage>("DownloadImage", inter);
        Add<Image>("Close", inter);
        var thumb = Obj("ThumbnailCrossPromo", Obj("ThumbnailCanvas", cross.transform).transform).transform;
        Add<Text>("Text", Obj("ThumbnailBG", thumb).transform);
        var video = Add<RawImage>("ThumbnailRawImage", thumb).gameObject;
        video.AddComponent<VideoPlayer>();
        var promo = cross.AddComponent<CrossPromotion>();
        promo.bundleId = BundleId;
        InspectorClick(video.AddComponent<Button>(), promo, nameof(CrossPromotion.OpenThumbnailLink));
    }

    // A button on a prefab with its On Click call (Instantiate keeps it).
    static void InspectorClick(Button button, MonoBehaviour target, string method, int argument = 0)
    {
        var click = button.gameObject.AddComponent<InspectorClick>();
        click.target = target;
        click.method = method;
        click.argument = argument;
    }

    // The "MoreGames" button opens the more-games panel (MoreGamesUi lists its items at its first showing);
    // the featured ad waits hidden for the house ads; JSONService refreshes the games list.
    static void MenuAds(MenuUI ui)
    {
        var panel = Obj("MoreGamesPanel", ui.transform);
        var more = panel.AddComponent<MoreGamesUi>();
        Set(more, "parent", Obj("Content", panel.transform).transform);
        Set(more, "itemPrefab", Asset("MoreGameItem", g => Set(g.AddComponent<MoreGameUiItem>(), "image", g.AddComponent<RawImage>())));
        panel.SetActive(false);
        Add<Button>("MoreGames", ui.menuPanel.transform).onClick.AddListener(() => panel.SetActive(true));

        var featured = Add<FeaturedAdUi>("FeaturedAd", ui.transform);
        featured.adPanel = Obj("AdPanel", featured.transform);
        featured.adImage = Add<RawImage>("AdImage", featured.adPanel.transform);
        featured.adImage.gameObject.AddComponent<Button>().onClick.AddListener(featured.OpenAd);
        Add<Button>("AdClose", featured.adPanel.transform).onClick.AddListener(featured.Close);
        featured.adPanel.SetActive(false);

        Add<JSONService>("JSONService");
    }

    /// <summary>The games list's cells (its list view is not in the project): one a game of the list JSONService saved; a tap opens its URL.</summary>
    public static GamesCell[] GamesCells(Transform parent)
    {
        var games = SimpleJSON.JSON.Parse(JSONService.GetJSONFromResources())["moreGames"];
        return Enumerable.Range(0, games.Count).Select(i =>
        {
            var cell = Add<GamesCell>("GamesCell", parent);
            cell.url = JSONService.GetURL(games[i]);
            cell.gameObject.AddComponent<Button>().onClick.AddListener(cell.Open);
            return cell;
        }).ToArray();
    }
}

/// <summary>A button's On Click call set in the inspector (the target's method, given the int argument when it takes one):
/// unlike AddListener's, Instantiate keeps it (on the copy's own target).</summary>
public class InspectorClick : MonoBehaviour
{
    public MonoBehaviour target;
    public string method;
    public int argument;

    void Awake() => GetComponent<Button>().onClick.AddListener(() =>
    {
        var call = target.GetType().GetMethod(method);
        call.Invoke(target, call.GetParameters().Length == 0 ? null : new object[] { argument });
    });
}
