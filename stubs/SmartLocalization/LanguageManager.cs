// Stand-in for the SmartLocalization library's LanguageManager: texts from Resources/Localization/<code>.json (flat key -> text).
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace SmartLocalization
{
    public class LanguageManager : MonoBehaviour
    {
        static LanguageManager instance;
        Dictionary<string, string> texts;

        // Created on first use with English loaded, and kept across scene loads.
        public static LanguageManager Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("LanguageManager");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<LanguageManager>();
                    instance.ChangeLanguage("en");
                }
                return instance;
            }
        }

        // A code without a language file keeps the current language.
        public void ChangeLanguage(string languageCode)
        {
            var file = Resources.Load("Localization/" + languageCode) as TextAsset;
            if (file == null)
            {
                Debug.Log("LanguageManager: no language file for " + languageCode);
                return;
            }
            texts = JsonSerializer.Deserialize<Dictionary<string, string>>(file.text);
        }

        // null for a key the language file lacks.
        public string GetTextValue(string key)
        {
            string value = null;
            if (texts != null) texts.TryGetValue(key, out value);
            return value;
        }
    }
}
