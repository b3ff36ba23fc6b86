using UnityEngine;

/// <summary>
/// The round's on-screen controls: the shield notice and the pause button.
/// </summary>
public class GamePlayUI : MonoBehaviour
{
    public static GamePlayUI Instance;

    public GameObject shieldInfo;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The pause button's handler: the same pause as the back key.
    /// </summary>
    public void PauseButton()
    {
        Navigation.DoPause();
    }
}
