/*
 * Highlights the button of the current language when the screen opens. On a tap it moves the
 * highlight to the tapped button, switches the language and refreshes the top bar title. Taps are
 * ignored between StartDrag and EndDrag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Language : MonoBehaviour
{
    public static Language Instance;

    public LanguageButton[] languages;
    [HideInInspector]
    public int languagesLength;

    bool isScrolling;

    #region MEETHODS
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        languagesLength = languages.Length;
    }

    void Start()
    {
        StartCoroutine(SelectCurrentLanguage());
    }

    IEnumerator SelectCurrentLanguage()
    {
        // This runs before the first yield, so the highlight is set in the frame the coroutine
        // starts. If no button's name matches the current language, none is highlighted.
        for (int i = 0; i < languagesLength; i++)
        {
            if (Localize.currentLanguage == languages[i].languageName)
            {
                LanguageTheme.SetSelectedButtonUI(languages[i]);
                break;
            }
        }

        yield return null;
    }

    public void LanguageButton(GameObject buttonObject)
    {
        if (isScrolling) { return; }

        // The old highlight is found by the language that is still current, so this must run
        // before ChangeLanguage replaces it.
        for (int i = 0; i < languagesLength; i++)
        {
            if (Localize.currentLanguage == languages[i].languageName)
            {
                LanguageTheme.SetDeselectedButtonUI(languages[i]);
                break;
            }
        }

        LanguageButton languageButton = buttonObject.GetComponent<LanguageButton>();

        LanguageTheme.SetSelectedButtonUI(languageButton);

        Localize.ChangeLanguage(languageButton.languageName);

        // When lagnuage changes, need to manually call Localize to update
        UITopBar.Instance.titleText.text = Localize.GetTextValue(LANGUAGE_KEY.LANGUAGE);
    }

    public void StartDrag()
    {
        isScrolling = true;
    }

    public void EndDrag()
    {
        isScrolling = false;
    }
    #endregion
}
