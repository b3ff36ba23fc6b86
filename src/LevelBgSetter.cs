/*
 * Gives every level tile in the four groups its group's day or night background, chosen from
 * ThemeManager.currentTheme, then marks the last played level as selected. Start does this once,
 * and SetLevelBGs is public so it can run again.
 */
using UnityEngine;

public class LevelBgSetter : MonoBehaviour
{
    public static LevelBgSetter Instance;

    public Sprite titleBG_SpriteDay;
    public Sprite titleBG_SpriteNight;

    public GameObject[] classicLevels;
    public GameObject[] blinkLevels;
    public GameObject[] colourLevels;
    public GameObject[] modernLevels;

    public Sprite classicDayBG, classicNightBG;
    public Sprite blinkDayBG, blinkNightBG;
    public Sprite colourDayBG, colourNightBG;
    public Sprite modernDayBG, modernNightBG;
    public Sprite selectedLevelBG;

    #region MEETHODS
    void Awake()
    {
        Instance = Instance == null ? this : null;
    }

    private void Start()
    {
        SetLevelBGs();
    }

    public void SetLevelBGs()
    {
        SetDayNightInLevel(ThemeManager.currentTheme, classicLevels, classicNightBG, classicDayBG);
        SetDayNightInLevel(ThemeManager.currentTheme, blinkLevels, blinkNightBG, blinkDayBG);
        SetDayNightInLevel(ThemeManager.currentTheme, colourLevels, colourNightBG, colourDayBG);
        SetDayNightInLevel(ThemeManager.currentTheme, modernLevels, modernNightBG, modernDayBG);

        LastSelectedLevelHighLight(selectedLevelBG);
    }

    /// <summary>
    /// Each tile must carry a Level component. Themes other than Night and Day leave the sprites
    /// unchanged.
    /// </summary>
    void SetDayNightInLevel(Theme currentTheme, GameObject[] levels, Sprite night_BG, Sprite day_BG)
    {
        if (currentTheme == Theme.Night)
        {
            for (int i = 0; i < levels.Length; i++)
            {
                GameObject levelGO = levels[i];
                levelGO.GetComponent<Level>().levelBgImage.sprite = night_BG;
            }
        }
        else if (currentTheme == Theme.Day)
        {
            for (int i = 0; i < levels.Length; i++)
            {
                GameObject levelGO = levels[i];
                levelGO.GetComponent<Level>().levelBgImage.sprite = day_BG;
            }
        }
    }

    /// <summary>
    /// Falls back to ClassicCircle when nothing is saved, because GetLastPlayedLevel then returns
    /// an empty string. The tile is found by GameObject name, so tiles must be named with the level
    /// constants. GameObject.Find only sees active objects, and when none is found nothing is
    /// marked.
    /// </summary>
    void LastSelectedLevelHighLight(Sprite selectBG)
    {
        string lastLevel = Levels.GetLastPlayedLevel();

        if (lastLevel == string.Empty)
        {
            lastLevel = Levels.CLASSIC_CIRCLE;
        }

        GameObject level = GameObject.Find(lastLevel);

        if (level != null)
        {
            level.transform.Find("SelectedImage").gameObject.SetActive(true);
        }
    }
    #endregion
}
