using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene loading, pause and the back key, on the service object. Scene names are the Scenes
/// member names.
/// </summary>
public class Navigation : MonoBehaviour
{
    public static Navigation Instance;

    private void Awake()
    {
        Instance = this;
        // The service object is made once per run (ServiceInstantiator), so it must outlive scene
        // loads.
        DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnBackKey();
        }
    }

    /// <summary>
    /// Back key: the Exit pop-up on the Menu, a pause in a round. An open pop-up keeps the key to
    /// its own buttons.
    /// </summary>
    private static void OnBackKey()
    {
        if (Notification.isNotificationOpened) return;

        if (GetCurrentScene() == Scenes.Menu)
        {
            Notification.OpenPopUp(Localize.GetTextValue("exit"), Localize.GetTextValue("exit.description"), NotificationType.Exit);
        }
        else if (Manage.instance != null)
        {
            // Older round: while its Pause overlay is up, the overlay takes the back key itself
            // (Pause.cs resumes), even in the frame it is being destroyed.
            if (FindObjectOfType<Pause>() == null)
            {
                Manage.instance.DoPause();
            }
        }
        else if (GlobalData.isInGamePlay)
        {
            DoPause();
        }
    }

    public static Scenes GetCurrentScene()
    {
        return (Scenes)System.Enum.Parse(typeof(Scenes), SceneManager.GetActiveScene().name);
    }

    public static void LoadScene(Scenes scene)
    {
        SceneManager.LoadScene(scene.ToString());
    }

    public static void LoadScene(Scenes scene, float delay)
    {
        if (delay <= 0)
        {
            LoadScene(scene);
        }
        else
        {
            Instance.StartCoroutine(LoadAfter(scene, delay));
        }
    }

    private static IEnumerator LoadAfter(Scenes scene, float delay)
    {
        yield return new WaitForSeconds(delay);
        LoadScene(scene);
    }

    /// <summary>
    /// Stops the round and shows the Pause pop-up; a second pause while paused does nothing.
    /// The back key and the round's pause button (GamePlayUI) both come here.
    /// </summary>
    public static void DoPause()
    {
        if (GlobalData.isInPause) return;

        GlobalData.isInPause = true;
        Time.timeScale = 0;
        Notification.OpenPopUp(Localize.GetTextValue(LANGUAGE_KEY.PAUSE), string.Empty, NotificationType.Pause);
    }

    /// <summary>
    /// Ends a pause; the Pause pop-up calls it when its countdown is over.
    /// </summary>
    public static void DoResume()
    {
        Time.timeScale = 1;
        GlobalData.isInPause = false;
    }
}
