/*
 * Picks and persists the UI language for SmartLocalization's LanguageManager. On Start it applies
 * the code saved in PlayerPrefs, or, when none is saved, the code mapped from the device's system
 * language, falling back to English. ChangeLanguage applies a code and saves it so the next launch
 * reuses it. The language codes are public serialized fields, so values set in the Inspector
 * replace the defaults here.
 */
using SmartLocalization;
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later instances leave it unchanged.
    /// </summary>
    public static Localization instance;

    private string LANGUAGE_KEY = "language";

    //This is defult english.
    public string ENGLISH = "en";
    public string SPANISH = "es";
    public string ARABIC = "ar";
    public string CHINESE = "zh-CN";
    public string KOREA = "ko";
    public string INDONESIA = "id";
    public string DUTCH = "nl";
    public string URDU = "ar-YE";
    public string SWIDISH = "sv";
    public string RUSSIAN = "ru";
    public string HEBREW = "he";
    public string BANGLA = "be";
    public string POLISH = "pl";
    public string ITALIAN = "it";
    public string FRENCH = "fr";
    public string TURKISH = "tr";
    public string ROMANIA = "ro";
    public string VIETNAM = "vi";
    public string GREEK = "el";
    public string GERMAN = "de-CH";
    public string PORTU = "pt-BR";
    public string JAPAN = "ja";

    private string currentLanguage;

    public LanguageManager languageManager;
    
    /// <summary>
    /// Keys are SystemLanguage names such as German, which maps to de-CH; URDU and BANGLA have no
    /// key, so they are reached only through ChangeLanguage.
    /// </summary>
    public Dictionary<string, string> LanguageMap()
    {
        return new Dictionary<string, string>
        {
            { SystemLanguage.English.ToString(), ENGLISH },
            { SystemLanguage.Spanish.ToString(), SPANISH },
            { SystemLanguage.Arabic.ToString(), ARABIC },
            { SystemLanguage.Chinese.ToString(), CHINESE },
            { SystemLanguage.Korean.ToString(), KOREA },
            { SystemLanguage.Indonesian.ToString(), INDONESIA },
            { SystemLanguage.Dutch.ToString(), DUTCH },
            { SystemLanguage.Swedish.ToString(), SWIDISH },
            { SystemLanguage.Russian.ToString(), RUSSIAN },
            { SystemLanguage.Hebrew.ToString(), HEBREW },            
            { SystemLanguage.Polish.ToString(), POLISH },            
            { SystemLanguage.Italian.ToString(), ITALIAN },            
            { SystemLanguage.French.ToString(), FRENCH },            
            { SystemLanguage.Turkish.ToString(), TURKISH },                        
            { SystemLanguage.Romanian.ToString(), ROMANIA },                        
            { SystemLanguage.Vietnamese.ToString(), VIETNAM },                        
            { SystemLanguage.Greek.ToString(), GREEK },                        
            { SystemLanguage.German.ToString(), GERMAN },                        
            { SystemLanguage.Portuguese.ToString(), PORTU },           
            { SystemLanguage.Japanese.ToString(), JAPAN }            
        };
    }

    void Awake()
    {
        if(instance == null)
            instance = this;
    }

    // Use this for initialization
    void Start ()
    {
        // languageManager may be assigned in the Inspector; otherwise the LanguageManager
        // singleton is used, and it must exist before GetCurrentLanguage runs.
        if (languageManager == null)
        {
            languageManager = LanguageManager.Instance;
        }
        GetCurrentLanguage();
    }
	
    void GetCurrentLanguage()
    {
        var curLanguage = PlayerPrefs.GetString(LANGUAGE_KEY);
        // GetString returns an empty string for an unset key, which marks a first launch or no
        // saved choice.
        if(curLanguage == string.Empty)
        {
            if (LanguageMap().ContainsKey(Application.systemLanguage.ToString()))
            {
                languageManager.ChangeLanguage(LanguageMap()[Application.systemLanguage.ToString()]);    
            }
            else
            {
                languageManager.ChangeLanguage(ENGLISH);
            }
        }
        else
        {
            // A saved code is applied as stored, without checking it against the map.
            languageManager.ChangeLanguage(curLanguage);
        }
    }

    public void ChangeLanguage(string lang)
    {   
        languageManager.ChangeLanguage(lang);
        // Saved after the change so the next Start reapplies it.
        PlayerPrefs.SetString(LANGUAGE_KEY, lang);
    }
}
