using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Shares a screenshot with a message: the screen goes into Permission.screenShot, and the share
/// sheet gets it once Permission.AskWritePermission lets it (granted, or "share anyway").
/// </summary>
public class Sharing : MonoBehaviour
{
    public static Sharing instance;

    void Awake()
    {
        instance = instance == null ? this : instance;
    }

    public IEnumerator PostScreenshot(string message)
    {
        // The frame must be drawn before it can be read.
        yield return new WaitForEndOfFrame();
        Permission.Instance.screenShot = ScreenCapture.CaptureScreenshotAsTexture();
        Permission.Instance.AskWritePermission(() => Share(message));
    }

    void Share(string message)
    {
        string path = Path.Combine(Application.persistentDataPath, "screenshot.png");
        File.WriteAllBytes(path, Permission.Instance.screenShot.EncodeToPNG());
        ShareSheet.Share(path, message);
    }
}
