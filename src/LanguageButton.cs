/*
 * Holds the parts of one language button. Reset, which Unity calls when the component is added or
 * reset in the editor, fills them from the object's own name and its FlagLabel and FlagBgImage
 * children.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageButton : MonoBehaviour
{
    public string languageName;
    public Image languageBgImage;
    public Text languageText;
    public Image languageFlagBgImage;

    #region MEETHODS
    void Reset()
    {
        languageName = gameObject.name;

        languageBgImage = GetComponent<Image>();
        languageText = transform.Find("FlagLabel").gameObject.GetComponent<Text>();
        languageFlagBgImage = transform.Find("FlagBgImage").gameObject.GetComponent<Image>();
    }
    #endregion
}
