using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The screen's top bar; its title is set again when the language changes (Language.cs).
/// </summary>
public class UITopBar : MonoBehaviour
{
    public static UITopBar Instance;

    public Text titleText;

    private void Awake()
    {
        Instance = this;
    }
}
