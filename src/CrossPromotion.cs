/*
 * Runs a cross-promotion overlay for other apps. In play mode the first instance becomes the
 * singleton, hides both canvases and fetches a JSON app list from APIBridge.API_URL. It then
 * searches that list for an app to feature, downloads that app's video to persistent storage, and
 * ShowThumbnail loops the video into a RawImage. An interstitial panel fades in and out, and Open
 * only works once fade-in has finished. The static fields hold progress through the list, and the
 * rotation indices persist in PlayerPrefs, so DownloadContents must succeed before ShowThumbnail
 * has anything to play.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using System;
using UnityEngine.Video;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Networking;
using System.Linq;

/// <summary>
/// Awake also runs in the editor, but Initialize does nothing unless Application.isPlaying is true.
/// </summary>
[ExecuteInEditMode()]
public class CrossPromotion : MonoBehaviour
{
    [HideInInspector]
    public string[] appSchemes = {
        "com.thecyravan.app01", "com.thecyravan.app02", "com.thecyravan.app03", "com.thecyravan.app04",
        "com.thecyravan.app05", "com.thecyravan.app06", "com.thecyravan.app07", "com.thecyravan.app08",
        "com.thecyravan.app09", "com.thecyravan.app10", "com.thecyravan.app11", "com.thecyravan.app12",
        "com.thecyravan.app13", "com.thecyravan.app14", "com.thecyravan.app15", "com.thecyravan.app16",
        "com.thecyravan.app17", "com.thecyravan.app18", "com.thecyravan.app19", "com.thecyravan.app20",
        "com.thecyravan.app21", "com.thecyravan.app22", "com.thecyravan.app23", "com.thecyravan.app24",
        "com.thecyravan.app25", "com.thecyravan.app26", "com.thecyravan.app27", "com.thecyravan.app28",
        "com.thecyravan.app29", "com.thecyravan.app30", "com.thecyravan.app31", "com.thecyravan.app32",
        "com.thecyravan.app33", "com.thecyravan.app34", "com.thecyravan.app35", "com.thecyravan.app36",
        "com.thecyravan.app37", "com.thecyravan.app38", "com.thecyravan.app39", "com.thecyravan.app40",
        "com.thecyravan.app41", "com.thecyravan.app42", "com.thecyravan.app43", "com.thecyravan.app44",
        "com.thecyravan.app45",
    };


    /// <summary>
    /// Compared with each entry's "buildId" so this app never promotes itself, and sent as a path
    /// segment of the impression and click URLs.
    /// </summary>
    public string bundleId;
    public string urlScheme;


    /// <summary>
    /// Set by the first component that initializes in play mode; every static entry point does
    /// nothing or returns false while it is null.
    /// </summary>
    public static CrossPromotion Instance;

    private GameObject canvasObj;
    private Image bgImage;
    private RawImage downloadImage;

    private Image closeImage;

    /// <summary>
    /// Becomes true only after the fade-in coroutine completes, and it gates Open.
    /// </summary>
    private bool isShowed;

    /// <summary>
    /// Static; true from the start of fade-in until Close finishes hiding the canvas.
    /// </summary>
    private static bool isShowing;

    private String interstitialAppUrl = String.Empty;
    private String thumbnailAppUrl = String.Empty;

    private String interstitialBuildID;
    private String thumbnailBuildID;


    String THUMBNAIL_URL;
    private JSONNode node;
    /// <summary>
    /// PlayerPrefs sees only the string value, which differs from this field's name.
    /// </summary>
    private string INTERSTITIAL_INDEX_KEY = "CROSS_PROMOTION_KEY";
    private string THUMBNAIL_INDEX_KEY = "THUMBNAIL_INDEX_KEY";
    /// <summary>
    /// Stores the last fetched JSON text so a changed list can be detected on the next fetch.
    /// </summary>
    private string CROSS_PROMOTION_KEY_JSON_ARRAY = "CROSS_PROMOTION_KEY_JSON_ARRAY";
    /// <summary>
    /// Position in the JSON array where the next thumbnail search starts; restored from PlayerPrefs
    /// on each fetch.
    /// </summary>
    private static int thumbnailInex;
    private static int interstitialIndex;
    private static bool isThumbnailClicked;

    //Thumbnail Stuffs
    private GameObject thumbnailCanvasObj;
    private RawImage thumbnail;
    private Text thumbnailGameName;
    private GameObject thumbnailBG;
    private VideoPlayer videoPlayer;
    private static bool isThumbnailShown;
    /// <summary>
    /// Set as soon as a download starts, so IsThumbnailVideoAvailable still checks that the file
    /// exists.
    /// </summary>
    private static String playbackPath;
    /// <summary>
    /// Set only by SaveVideoFile after the bytes are written.
    /// </summary>
    private static bool isThumbnailDownloaded;


    private static string thumbnailName;

    // Use this for initialization
    private void Awake()
    {
        Initialize();
    }

    private void Initialize()
    {
        if (Instance == null && Application.isPlaying)
        {
            Instance = this;
            canvasObj = transform.Find("InterstitialCanvas").gameObject;
            bgImage = canvasObj.transform.Find("BG").gameObject.GetComponent<Image>();
            downloadImage = canvasObj.transform.Find("DownloadImage").gameObject.GetComponent<RawImage>();
            closeImage = canvasObj.transform.Find("Close").gameObject.GetComponent<Image>();

            thumbnailCanvasObj = transform.Find("ThumbnailCanvas").gameObject;
            thumbnailBG = thumbnailCanvasObj.transform.Find("ThumbnailCrossPromo").Find("ThumbnailBG").gameObject;
            thumbnail = thumbnailCanvasObj.transform.Find("ThumbnailCrossPromo").Find("ThumbnailRawImage")
                .GetComponent<RawImage>();
            thumbnailGameName = thumbnailBG.transform.Find("Text").GetComponent<Text>();

            // Zeroing the alphas here lets the first Fade(1) start from fully transparent;
            // CloseThumbnail also fires OnThumbnailClose at startup.
            ResetInterstitial();
            CloseThumbnail();
            DownloadContents(delegate(bool done) { });
        }
    }

    public static Action OnThumbnailOpen = delegate() { };
    public static Action OnThumbnailClose = delegate() { };

    /// <summary>
    /// The callback reports only whether the JSON arrived; the thumbnail video is still downloading
    /// when it runs.
    /// </summary>
    public static void DownloadContents(Action<bool> downloaded)
    {
        if (Instance != null)
        {
            Instance.GetJSON((bool done) =>
            {
                if (done) Instance.StartCoroutine(Instance.DownloadThumbnail());
                downloaded(done);
            });
        }
    }

    public static void ShowThumbnail()
    {
        if (IsToShowThumbnail())
        {
            // Constructing the WWW starts the impression request; nothing waits on its result.
            WWW www = new WWW(APIBridge.THUMBNAIL_VIDEO_IMPRESSION_URL + "/" + Instance.bundleId + "/" + Instance
                                  .thumbnailBuildID);
            Instance.StartCoroutine(Instance.PlayVideo(playbackPath));
            Instance.thumbnailGameName.text = thumbnailName;

            OnThumbnailOpen();
        }
    }

    public static bool IsToShowThumbnail()
    {
        return Instance != null && !isThumbnailClicked && Instance.node != null && isThumbnailDownloaded &&
               Instance.IsThumbnailVideoAvailable();
    }

    private bool IsThumbnailVideoAvailable()
    {
        string[] savedFiles = Directory.GetFiles(Application.persistentDataPath);
        // GetFiles returns full paths, and playbackPath is built with Path.Combine on the same
        // folder, so an exact match works.
        return savedFiles.Contains(playbackPath);
    }


    void GetJSON(Action<bool> gotJson)
    {
        StartCoroutine(GetJSONFromServer((bool done) => { gotJson(done); }));
    }

    private bool IsJSONDownloaded()
    {
        return node != null;
    }

    private bool IsToShowIntertitialOnThisApp()
    {
        int length = node.Count;
        for (int i = 0; i < length; i++)
        {
            // ToString keeps the JSON quotes around string values, so they are trimmed before
            // comparing.
            string appBuildId = node[i]["buildId"].ToString().Trim(new char[] {'"'});
            if (appBuildId.Equals(bundleId))
            {
                // The quoted literal matches only the JSON string "1", not the number 1.
                return node[i]["isToShowInterstitialOnThisAppAndroid"].ToString().Equals("\"1\"");
            }
        }


        return false;
    }

    /// <summary>
    /// Scans from thumbnailInex to the end without wrapping and stops at the first eligible entry.
    /// With 5 entries and a start of 2, a match at 3 stores 3; if nothing matches, 5 is stored, and
    /// the next fetch of the same JSON advances to 6 and wraps to 0.
    /// </summary>
    private IEnumerator DownloadThumbnail()
    {
        int length = node.Count;

        int i;
        for (i = thumbnailInex; i < length; i++)
        {
            string appBuildId = node[i]["buildId"].ToString().Trim(new char[] {'"'});
            string appUrlScheme = node[i]["urlScheme"].ToString().Trim(new char[] {'"'});

            // Skips this app's own entry and any app whose package is already installed.
            if (!appBuildId.Equals(bundleId) && !IsAlreadyInstalled(appBuildId, appUrlScheme))
            {
                // Assigned before the video check, so after the loop it holds the URL of the last
                // entry that passed the test above.
                thumbnailAppUrl = node[i]["androidUrl"].ToString().Trim(new char[] {'"'});
                if (IsToShowVideoImage(i))
                {
                    string thumbnailVideo = node[i]["thumbnailVideo"].ToString().Trim(new char[] {'"'});
                    thumbnailBuildID = appBuildId;
                    thumbnailName = node[i]["name"].ToString().Trim(new char[] {'"'});
                    // Started without waiting; the break leaves i on the chosen entry for the save
                    // below.
                    StartCoroutine(DownloadThumbnailVideo(thumbnailVideo, "video.mp4"));
                    break;
                }
            }
        }

        PlayerPrefs.SetInt(THUMBNAIL_INDEX_KEY, i);
        yield return null;
    }

    public static void CloseThumbnail()
    {
        if (Instance != null)
        {
            Instance.thumbnailBG.SetActive(false);
            Instance.thumbnail.enabled = false;

            Instance.thumbnailCanvasObj.SetActive(false);

            OnThumbnailClose();
        }
    }


    private bool IsToShowThumbImage(int index)
    {
        return node[index]["isToShowThumbImgOnAndroid"].ToString().Equals("\"true\"");
    }

    private bool IsToShowVideoImage(int index)
    {
        return node[index]["isToShowThumbVideoOnAndroid"].ToString().Equals("\"true\"");
    }

    /// <summary>
    /// On success parses the list and sets both rotation indices. New or changed JSON restarts both
    /// at 0; unchanged JSON advances each by one, wrapping at node.Count. With 4 entries and a
    /// stored 3, the next value is 4, which wraps to 0.
    /// </summary>
    private IEnumerator GetJSONFromServer(Action<bool> gotJson)
    {
        WWW www = new WWW(URLAntiCacheRandomizer(APIBridge.API_URL));
        yield return www;

        // Either a null or an empty error string counts as success.
        if (www.error == null || www.error == string.Empty)
        {
            node = JSON.Parse(www.text);

            interstitialIndex = PlayerPrefs.GetInt(INTERSTITIAL_INDEX_KEY);
            thumbnailInex = PlayerPrefs.GetInt(THUMBNAIL_INDEX_KEY);

            // Show Every thumbnail even after first launch
            if (!PlayerPrefs.GetString(CROSS_PROMOTION_KEY_JSON_ARRAY).Equals(www.text))
            {
                // A new or changed list is stored and both searches restart at the first entry.
                PlayerPrefs.SetString(CROSS_PROMOTION_KEY_JSON_ARRAY, www.text);
                interstitialIndex = 0;
                thumbnailInex = 0;
            }
            else
            {
                interstitialIndex++;
                thumbnailInex++;

                if (thumbnailInex >= node.Count)
                {
                    thumbnailInex = 0;
                }

                if (interstitialIndex >= node.Count)
                {
                    interstitialIndex = 0;
                }
            }

            gotJson(true);
        }
        else
        {
            gotJson(false);
        }
    }


    /// <summary>
    /// Returns the stored interstitial index; length is not read.
    /// </summary>
    private int GetLastShownIndex(int length)
    {
        return PlayerPrefs.GetInt(INTERSTITIAL_INDEX_KEY);
    }


    private bool IsReleased(JSONNode node, int i)
    {
        return node[i]["showingOnAndroid"].ToString().Equals("\"true\"");
    }

    /// <summary>
    /// Asks the Android PackageManager for a launch intent for buildId; a null intent or any
    /// exception counts as not installed.
    /// </summary>
    private bool IsAlreadyInstalled(string buildId, string urlScheme)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject launchIntent = null;
        try
        {
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", buildId);
        }
        catch (Exception)
        {
        }

        if (launchIntent == null)
        {
            return false;
        }

        return true
            ;
    }

    private void SetIntertitialFlagToThisBuildID(int index)
    {
        PlayerPrefs.SetInt(INTERSTITIAL_INDEX_KEY, index);
    }

    /// <summary>
    /// With timeScale at 0, Time.deltaTime is 0 and Fade's loop would never advance, so the panel
    /// is hidden at once.
    /// </summary>
    public void Close()
    {
        if (Time.timeScale == 0)
        {
            isShowed = false;
            isShowing = false;
            canvasObj.SetActive(false);
            return;
        }

        StartCoroutine(IE_ClosingIntertitial());
    }

    /// <summary>
    /// Ignored during fade-in or fade-out, since isShowed is true only between the two.
    /// </summary>
    public void Open()
    {
        if (isShowed)
        {
            Application.OpenURL(interstitialAppUrl);
        }
    }

    /// <summary>
    /// The static click flag makes IsToShowThumbnail return false for the rest of the session; it
    /// is not written to PlayerPrefs.
    /// </summary>
    public void OpenThumbnailLink()
    {
        isThumbnailClicked = true;

        CloseThumbnail();
        String clickUrl = APIBridge.THUMBNAIL_VIDEO_CLICK_URL + "/" + Instance.bundleId + "/" + Instance.thumbnailBuildID;
        print(clickUrl);
        // Constructing the WWW sends the click request; nothing waits on its response.
        var www = new WWW(clickUrl);
        Application.OpenURL(thumbnailAppUrl);
    }

    /// <summary>
    /// Hides the panel and sets all three graphics to alpha 0 while keeping their RGB.
    /// </summary>
    void ResetInterstitial()
    {
        canvasObj.SetActive(false);

        Color bgColor = bgImage.color;
        Color downloadImageColor = downloadImage.color;
        Color closeButtonColor = closeImage.color;

        bgColor.a = 0;
        downloadImageColor.a = 0;
        closeButtonColor.a = 0;

        bgImage.color = bgColor;
        downloadImage.color = downloadImageColor;
        closeImage.color = closeButtonColor;
    }

    IEnumerator IE_ShowingIntertital()
    {
        isShowing = true;
        canvasObj.SetActive(true);
        yield return StartCoroutine(Fade(1));
        isShowed = true;

        yield return null;
    }

    IEnumerator IE_ClosingIntertitial()
    {
        yield return StartCoroutine(Fade(0));
        isShowed = false;
        isShowing = false;
        canvasObj.SetActive(false);
    }

    /// <summary>
    /// Fades over about 0.3 seconds. The background targets 0.7 alpha when fading in and 0
    /// otherwise, and the other graphics target alpha itself. At 60 fps t grows about 0.056 per
    /// frame, so the fade takes about 18 frames; Color.Lerp clamps the last step, where t passes 1.
    /// </summary>
    IEnumerator Fade(float alpha)
    {
        float t = 0;

        Color bgColor = bgImage.color;
        Color bgTargetColor = bgColor;

        Color downloadImageColor = downloadImage.color;
        Color downloadImageTargetColor = downloadImageColor;

        Color closeButtonColor = closeImage.color;
        Color closeButtonTargetColor = closeButtonColor;


        bgTargetColor.a = alpha != 0 ? 0.7f : 0;
        downloadImageTargetColor.a = alpha;
        closeButtonTargetColor.a = alpha;

        while (t < 1)
        {
            t += Time.deltaTime / 0.3f;
            bgImage.color = Color.Lerp(bgColor, bgTargetColor, t);
            downloadImage.color = Color.Lerp(downloadImageColor, downloadImageTargetColor, t);
            closeImage.color = Color.Lerp(closeButtonColor, closeButtonTargetColor, t);
            yield return null;
        }
    }

    public static bool IsShowingIntertital()
    {
        return isShowing;
    }


    /// <summary>
    /// Appends two numbers from 0 to 49, so 7 and 23 give "?p=723", to defeat caching. It assumes
    /// url has no query string yet.
    /// </summary>
    public static string URLAntiCacheRandomizer(string url)
    {
        string rand = string.Empty;
        rand += UnityEngine.Random.Range(0, 50);
        rand += UnityEngine.Random.Range(0, 50);
        return url + "?p=" + rand;
    }


    IEnumerator DownloadThumbnailVideo(string videoUrl, string saveFileName)
    {
        // Always saves to the fixed name video.mp4, so each download replaces the last.
        string savePath = Path.Combine(Application.persistentDataPath, saveFileName);

        playbackPath = savePath;

        bool downloadSuccess = false;
        byte[] vidData = null;

        string[] savedFiles = Directory.GetFiles(Application.persistentDataPath);

        // The callback only runs on success, so downloadSuccess stays false on a network or HTTP
        // error or an empty URL.
        yield return DownloadData(videoUrl, (status, dowloadData) =>
        {
            downloadSuccess = status;
            vidData = dowloadData;
        });
        // A failed download leaves any earlier file in place, and isThumbnailDownloaded keeps its
        // previous value.
        if (downloadSuccess)
        {
            SaveVideoFile(savePath, vidData);
        }
    }

    /// <summary>
    /// An empty URL skips the request, and on a network or HTTP error the callback is never called.
    /// </summary>
    IEnumerator DownloadData(string videoUrl, Action<bool, byte[]> result)
    {
        if (!videoUrl.Equals(string.Empty))
        {
            var webRequest = UnityWebRequest.Get(videoUrl);
            // The loop below polls isDone once per frame instead of yielding on the request.
            webRequest.Send();
            while (!webRequest.isDone)
            {
                yield return null;
            }

            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                webRequest.Dispose();
                yield break;
            }

            // Reached only without a network or HTTP error, so the first argument is always true
            // here.
            result(!webRequest.isNetworkError, webRequest.downloadHandler.data);
            webRequest.Dispose();
        }

        yield return null;
    }


    /// <summary>
    /// FileMode.Create truncates any existing file. The flag is set only after a complete write,
    /// and any exception is swallowed and returns false.
    /// </summary>
    bool SaveVideoFile(string savePath, byte[] vidData)
    {
        try
        {
            using (FileStream fs = new FileStream(savePath, FileMode.Create))
            {
                fs.Write(vidData, 0, vidData.Length);
            }
            isThumbnailDownloaded = true;
            return true;
        }
        catch (Exception)
        {
        }

        return false;
    }

    /// <summary>
    /// Needs a VideoPlayer on the thumbnail's GameObject. The canvas is activated before Prepare,
    /// but the RawImage and background stay hidden until the player is prepared.
    /// </summary>
    private IEnumerator PlayVideo(String path)
    {
        videoPlayer = thumbnail.gameObject.GetComponent<VideoPlayer>();
        videoPlayer.playOnAwake = false;
        videoPlayer.source = VideoSource.Url;
        videoPlayer.isLooping = true;
        videoPlayer.enabled = true;

        videoPlayer.url = path;

        thumbnailCanvasObj.SetActive(true);

        videoPlayer.Prepare();

        while (!videoPlayer.isPrepared)
        {
            yield return null;
        }

        // The texture is assigned only after preparation, once the player has frames to show.
        thumbnail.texture = videoPlayer.texture;
        videoPlayer.Play();

        thumbnail.enabled = true;
        thumbnailBG.SetActive(true);

        // Set only the first time a thumbnail video is prepared and played; later plays leave it
        // true.
        if (!isThumbnailShown)
        {
            isThumbnailShown = true;
        }
    }
}
