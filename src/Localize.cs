using SmartLocalization;
using UnityEngine;

/// <summary>
/// Static front on the one language state: Localization.instance and its LanguageManager.
/// </summary>
public static class Localize
{
    // The key Localization saves the player's choice under.
    private const string LANGUAGE_KEY = "language";

    /// <summary>
    /// Localization's manager once its Start has run; the library's shared one before that.
    /// </summary>
    private static LanguageManager Manager
    {
        get
        {
            if (Localization.instance != null && Localization.instance.languageManager != null)
            {
                return Localization.instance.languageManager;
            }
            return LanguageManager.Instance;
        }
    }

    public static string GetTextValue(string key)
    {
        return Manager.GetTextValue(key);
    }

    /// <summary>
    /// The language code in use: the saved choice, else the one Localization picked from the
    /// device language (English when the device language is not in its map).
    /// </summary>
    public static string currentLanguage
    {
        get
        {
            string saved = PlayerPrefs.GetString(LANGUAGE_KEY);
            if (saved != string.Empty || Localization.instance == null)
            {
                return saved;
            }

            var map = Localization.instance.LanguageMap();
            string device = Application.systemLanguage.ToString();
            return map.ContainsKey(device) ? map[device] : Localization.instance.ENGLISH;
        }
    }

    /// <summary>
    /// Switches and saves the language through Localization.
    /// </summary>
    public static void ChangeLanguage(string code)
    {
        Localization.instance.ChangeLanguage(code);
    }
}
