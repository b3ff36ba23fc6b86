// Jobs 23 and 24: cross promotion, house ads, more games and the featured ad, against the local ad server.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

/// <summary>
/// xUnit builds one instance per test, so each test starts a fresh local ad server mapped into
/// HostMap and clears the ad flags; Dispose stops whichever server the field holds by then and
/// empties the static host map.
/// </summary>
public class AdsTests : GameTest
{
    /// <summary>
    /// ServeOwnList reassigns this field, so Dispose stops the new server.
    /// </summary>
    LocalAdServer server = LocalAdServer.Start();

    public AdsTests()
    {
        server.MapHosts();
        ResetAdStatics();
    }

    public override void Dispose()
    {
        server.Stop();
        // Hosts is static, so entries left here would send a later test's requests to a stopped
        // server.
        HostMap.Hosts.Clear();
        base.Dispose();
    }

    static void ResetAdStatics()
    {
        // Zero clears these by name; JSONService.hasUpdated is read statically below, and a flag
        // left true would let a Wait return before this test's own requests finish.
        Zero(typeof(CrossPromotion), "isThumbnailClicked", "isThumbnailDownloaded");
        Zero(typeof(JSONService), "hasUpdated");
    }

    // A new start of the program on the same data folder.
    void Relaunch()
    {
        Restart();
        ResetAdStatics();
        // Cleared under the same lock that Hit and Hits take, so checks after a relaunch see only
        // the new start's requests.
        lock (server.Hits) server.Hits.Clear();
    }

    // Frames go on in real time until the HTTP replies are in.
    static void Wait(Func<bool> done)
    {
        // A wall-clock deadline, since the requests finish on thread-pool tasks rather than in
        // frames; ten seconds without done() fails the test.
        var until = DateTime.UtcNow.AddSeconds(10);
        while (!done())
        {
            Assert.True(DateTime.UtcNow < until, "timed out");
            Host.Step();
            Thread.Sleep(2);
        }
    }

    /// <summary>
    /// Hit matches a recorded request exactly (host, path and query); Hits keeps those starting
    /// with a prefix, so Hits("mygames") covers the whole mygames.studio.example host.
    /// </summary>
    bool Hit(string request) { lock (server.Hits) return server.Hits.Contains(request); }
    string[] Hits(string host) { lock (server.Hits) return server.Hits.Where(h => h.StartsWith(host)).ToArray(); }
    static byte[] Served(string path) => File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Server", "content", path));
    static byte[] Png(Texture t) => ((Texture2D)t).EncodeToPNG();

    static void GameOverAfterStart()
    {
        Host.LoadScene(nameof(Scenes.Menu));
        Wait(CrossPromotion.IsToShowThumbnail);
        LoadGameOverAfterRound();
        Host.Step();
    }

    [Fact]
    public void TheNextAppsVideoShowsOnGameOverAndATapOpensItsPageOnce()
    {
        GameOverAfterStart();

        var video = Obj("ThumbnailRawImage");
        Assert.True(video.GetComponent<RawImage>().enabled);
        Assert.Equal("Sample App Two", Obj("ThumbnailBG").transform.Find("Text").GetComponent<Text>().text);
        var player = video.GetComponent<VideoPlayer>();
        Assert.True(player.isPlaying);
        Assert.Equal(Path.Combine(DataDir, "video.mp4"), player.url);
        Assert.Equal(Served("crosspromo.example/videos/app02.mp4"), File.ReadAllBytes(player.url));
        // Index 0 is this app itself, as the hit paths below show, so a new list picks index 1.
        Assert.Equal(1, PlayerPrefs.GetInt("THUMBNAIL_INDEX_KEY"));
        Assert.Matches(@"^crosspromo\.example/api\?p=\d+$", Hits("crosspromo.example/api").Single());
        // Polled rather than checked at once, since the hit request completes on another thread.
        Wait(() => Hit("crosspromo.example/hits/thumb/com.example.app01/com.example.app02"));

        Host.Click(video);
        Assert.Equal(new[] { "https://play.example/store/apps/com.example.app02" }, Host.OpenedUrls);
        Assert.False(video.activeInHierarchy);
        Wait(() => Hit("crosspromo.example/hits/thumbclick/com.example.app01/com.example.app02"));

        LoadGameOverAfterRound();
        Host.Step();
        Assert.False(video.activeInHierarchy);
    }

    // A new list starts from its top, past this app itself (the test above); the same list goes on from the last start's pick.
    [Theory]
    [InlineData(1, "Sample App Three", 2)]
    [InlineData(2, "Sample App Two", 1)]      // one past the end wraps to the top
    public void EachStartPicksTheNextApp(int lastPick, string shown, int pick)
    {
        // Storing the served list makes this start see the same list as the last one, so the pick
        // goes on from lastPick: 1 gives 2; 2 steps past the last index, wraps to the top and
        // skips this app at 0, giving 1.
        PlayerPrefs.SetString("CROSS_PROMOTION_KEY_JSON_ARRAY", System.Text.Encoding.UTF8.GetString(Served("crosspromo.example/api")));
        PlayerPrefs.SetInt("THUMBNAIL_INDEX_KEY", lastPick);
        GameOverAfterStart();
        Assert.Equal(shown, Obj("ThumbnailBG").transform.Find("Text").GetComponent<Text>().text);
        Assert.Equal(pick, PlayerPrefs.GetInt("THUMBNAIL_INDEX_KEY"));
    }

    [Fact]
    public void AFailedListLeavesNoThumbnail()
    {
        HostMap.Hosts.Remove("crosspromo.example");
        Host.LoadScene(nameof(Scenes.Menu));
        Host.Step(3);
        LoadGameOverAfterRound();
        Host.Step();
        Assert.Null(Obj("ThumbnailRawImage"));
        // The title stays at y 800, the position ClassicRoundTests also expects after an ordinary
        // round.
        Assert.Equal(800f, Find<GameOver>().gameOverTitleText.anchoredPosition3D.y);
    }

    [Fact]
    public void HouseAdsShowTheFeaturedOneListTheGamesOpenTheirPagesAndComeFromDiskNextStart()
    {
        Host.LoadScene(nameof(Scenes.Menu));
        Wait(() => HouseAd.isReady);
        var ad = Find<FeaturedAdUi>();
        Assert.True(FeaturedAdUi.isOpen);
        Assert.Equal(Served("mygames.studio.example/images/app02_featured.png"), Png(ad.adImage.texture));
        Host.Click(ad.adImage.gameObject);
        Assert.False(ad.adPanel.activeSelf);

        Host.Click(Obj("MoreGames"));
        var items = Obj("Content").GetComponentsInChildren<MoreGameUiItem>();
        Assert.Equal(2, items.Length);
        foreach (var item in items) Host.PointerEvent(item.gameObject, "click");
        // The featured tap comes first, then one URL per list cell in order.
        Assert.Equal(new[] { "02", "02", "03" }.Select(n => "https://play.example/store/apps/com.example.app" + n), Host.OpenedUrls);

        Relaunch();
        Host.LoadScene(nameof(Scenes.Menu));
        Wait(() => HouseAd.isReady);
        // Only the list is asked for again: the images, the featured one included, are read back
        // from disk.
        Assert.Equal(new[] { "mygames.studio.example/api?buildId=com.example.app01" }, Hits("mygames"));
        Assert.All(HouseAd.allPerfectHouseAd, a => Assert.True(a.loadedFromDisc));
        Assert.Equal(Served("mygames.studio.example/images/app03.png"), Png(HouseAd.allPerfectHouseAd[1].texture));
        Assert.Equal(Served("mygames.studio.example/images/app02_featured.png"), Png(Find<FeaturedAdUi>().adImage.texture));
    }

    [Fact]
    public void OfflineTheMoreGamesListIsThePreloadedOne()
    {
        HostMap.Hosts.Remove("mygames.studio.example");
        Host.LoadScene(nameof(Scenes.Menu));
        Host.Step(3);
        Host.Click(Obj("MoreGames"));
        var items = Obj("Content").GetComponentsInChildren<MoreGameUiItem>();
        Assert.Equal(2, items.Length);
        Assert.False(FeaturedAdUi.isOpen);
        Assert.False(HouseAd.GetRandomFeaturedAd(out _, true));
        Host.PointerEvent(items[1].gameObject, "click");
        Assert.Equal(new[] { "https://play.example/store/apps/com.example.app03" }, Host.OpenedUrls);
    }

    // Own list: a and b featured, c's featured image and broken's image missing, one id that climbs out of the folder.
    void ServeOwnList()
    {
        // The list is served from the data folder, laid out host then path; only ok.png is
        // written, so each image named missing has no file.
        string dir = Path.Combine(DataDir, "content", "mygames.studio.example");
        Directory.CreateDirectory(Path.Combine(dir, "images"));
        File.WriteAllBytes(Path.Combine(dir, "images", "ok.png"), Served("mygames.studio.example/images/app02.png"));
        string Game(string id, bool featured, int updated, string image = "ok", string featuredImage = "ok") =>
            $"{{\"buildId\": \"{id}\", \"iosUrl\": \"\", \"androidUrl\": \"https://play.example/{id}\", \"imageUrl\": \"http://mygames.studio.example/images/{image}.png\", " +
            $"\"featuredImageUrl\": \"http://mygames.studio.example/images/{featuredImage}.png\", \"featured\": {(featured ? "true" : "false")}, \"updated\": {updated}}}";
        File.WriteAllText(Path.Combine(dir, "api"), "{\"success\": true, \"games\": [" + string.Join(",", Game("a", true, 2), Game("b", true, 3),
            Game("c", true, 4, featuredImage: "missing"), Game("broken", false, 5, image: "missing"), Game("../../escape", false, 6)) + "]}");
        server.Stop();
        server = LocalAdServer.Start(Path.Combine(DataDir, "content"));
        server.MapHosts();
    }

    [Fact]
    public void ABrokenImageIsLeftOutAndNoFileLeavesTheImageFolder()
    {
        ServeOwnList();
        Host.LoadScene(nameof(Scenes.Menu));
        Wait(() => HouseAd.isReady);
        // broken (5) drops out for its missing image; c (4) stays a house ad but not a featured
        // one; the escaping id (6) is still listed on this first start.
        Assert.Equal(new[] { 2, 3, 4, 6 }, HouseAd.allPerfectHouseAd.Select(a => a.updated));
        Assert.Equal(new[] { 2, 3 }, HouseAd.allPerfectFeaturedAd.Select(a => a.updated));
        Assert.Empty(Directory.GetFiles(DataDir, "escape*", SearchOption.AllDirectories));

        Relaunch();
        Host.LoadScene(nameof(Scenes.Menu));
        Wait(() => HouseAd.isReady);
        // On the next start the escaping entry (6) is gone, while c (4) stays.
        Assert.Equal(new[] { 2, 3, 4 }, HouseAd.allPerfectHouseAd.Select(a => a.updated));
        Assert.Equal(new[] { 2, 3 }, HouseAd.allPerfectFeaturedAd.Select(a => a.updated));
    }

    [Theory]
    [InlineData(2, "b")]
    [InlineData(7, null)]   // the last one shown has left the list: any of them
    public void TheFeaturedAdIsNotTheOneShownLast(int lastShown, string shown)
    {
        ServeOwnList();
        // 2 is a's updated value, so b must show; 7 matches no entry's updated value (2 to 6), so
        // a or b may show.
        PlayerPrefs.SetInt("last_showed_ad_index", lastShown);
        Host.LoadScene(nameof(Scenes.Menu));
        Wait(() => HouseAd.isReady);
        Assert.True(FeaturedAdUi.isOpen);
        Host.Click(Find<FeaturedAdUi>().adImage.gameObject);
        Assert.Contains(Host.OpenedUrls.Single(), shown == null ? new[] { "https://play.example/a", "https://play.example/b" } : new[] { "https://play.example/" + shown });
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TheGamesListComesFromResourcesFirstThenFromTheServerAndACellOpensItsPage(bool firstStart)
    {
        if (!firstStart) PlayerPrefs.SetInt("FirstTimeMoreGames", 1);
        Host.LoadScene(nameof(Scenes.Menu));
        Wait(() => JSONService.hasUpdated);
        // Only a start after the first asks the server for the list and the game2 image.
        Assert.Equal(!firstStart, Hit("www.gamestudio.example/common/more.php"));
        Assert.Equal(!firstStart, Hit("www.gamestudio.example/common/images/game2.png"));
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTimeMoreGames"));
        Assert.True(File.Exists(Path.Combine(DataDir, "_MoreGames", "_ActiveDir", "game2.png")));

        // The second cell opens app03's page, as the second house-ad item does in the offline
        // test.
        Host.Click(GameScenes.GamesCells(null)[1].gameObject);
        Assert.Equal(new[] { "https://play.example/store/apps/com.example.app03" }, Host.OpenedUrls);
    }
}
