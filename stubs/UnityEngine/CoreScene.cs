// Stand-in for the engine's scene loading, Application, Screen and Camera: scenes are host-registered builders, nothing is drawn.
using System;
using System.IO;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Application.Quit, Application.OpenURL and Handheld.Vibrate only record the request in Host,
    /// where Unity would quit, open the URL or vibrate, and scene loads go through
    /// Host.RequestLoad.
    /// </summary>
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Host.sceneName, buildIndex = Host.buildOrder.IndexOf(Host.sceneName) };
        public static void LoadScene(string sceneName) => Host.RequestLoad(sceneName);
        public static void LoadScene(int sceneBuildIndex) => Host.RequestLoad(Host.buildOrder[sceneBuildIndex]);
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            Host.RequestLoad(sceneName, op);
            return op;
        }
    }
}

namespace UnityEngine
{
    /// <summary>
    /// Only some of Unity's languages are listed, so the numeric values of these members differ
    /// from Unity's.
    /// </summary>
    public enum SystemLanguage
    {
        Arabic, Chinese, Dutch, English, French, German, Greek, Hebrew, Indonesian, Italian, Japanese, Korean, Polish,
        Portuguese, Romanian, Russian, Spanish, Swedish, Turkish, Vietnamese, Unknown
    }

    public static class Application
    {
        public static bool isPlaying => true;
        public static SystemLanguage systemLanguage => Host.Language;
        public static string loadedLevelName => Host.sceneName;
        public static string persistentDataPath { get { Directory.CreateDirectory(Host.DataPath); return Host.DataPath; } }
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static AsyncOperation LoadLevelAsync(string name) => SceneManagement.SceneManager.LoadSceneAsync(name);
        public static void Quit() => Host.QuitRequested = true;
        public static void OpenURL(string url)
        {
            Host.OpenedUrls.Add(url);
            if (!Host.Quiet) Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class Screen
    {
        public static int width => Host.ScreenWidth;
        public static int height => Host.ScreenHeight;
    }

    // Nothing is drawn: a screenshot is a blank screen-sized texture.
    public static class ScreenCapture
    {
        public static Texture2D CaptureScreenshotAsTexture() => new Texture2D(Screen.width, Screen.height);
    }

    public static class Handheld
    {
        public static void Vibrate() => Host.Vibrations++;
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor { get; set; }
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;

        public static Camera main
        {
            get
            {
                foreach (var g in Host.objects)
                    if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        // Orthographic: the screen spans 2*orthographicSize units high, centred on the camera.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // This mapping is used even when orthographic is false, where Unity would apply a
            // perspective projection.
            float h = orthographicSize, w = h * Screen.width / Screen.height;
            var c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * w, c.y + (p.y / Screen.height * 2 - 1) * h, c.z + p.z);
        }
    }
}
