/*
 * Per-scene game controller. Awake makes the first instance the static Instance and builds the
 * spike table. Start resets the GlobalData counters for a new run, records the scene, starts a
 * seconds counter, adds one to games played, notifies AdExpert and applies the theme once. Later
 * theme changes arrive through ThemeManager.OnThemeChange, subscribed only while enabled. The
 * remaining fields are Inspector tuning and prefab references read through Instance, such as
 * explossionParticle and ball in the collision handlers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public static bool GOD_MODE = false;
    public static bool IsToShowBorder = true;


    #region Spike Init
    /// <summary>
    /// Filled from SpikeCellList in Awake, so every instance holds the same four pairs.
    /// </summary>
    public Dictionary<int, int> spikeCell;

    public int MAX_SPIKE_PER_REGION = 8;

    public int MIN_SPIKE_PER_REGION = 2;

    public int MAX_SPIKE_SCORE = 100;

    public int NUMBER_OF_REGION = 4;

    public GameObject spike;

    public int MIN_GAP_BETWEEN_SPIKE_SET = 3;

    public int SURPRISE_SPIKE_LENGTH = 3;

    public int[,] SURPRISE_STEP = new int[5, 2] {
        { 10, 24 },
        { 7, 60 },
        { 6, 90 },
        { 5, 115},
        { 3, 135}
    };

    public int EASE_LIMIT = 10;



    /// <summary>
    /// Set by the collision handlers on the first ball loss and checked there so loss effects play
    /// once.
    /// </summary>
    public bool isGameOver = false;    // flag for game over
    public int[] ignoreNumbers;        // numbers to ignore from random generation

    #endregion

    public IEnumerator showRuby;
    [HideInInspector]
    public string currentLevelName;

    #region currLevel

    public int currentSceneIndex;

    #endregion

    public GameObject ball;        // ball
    public GameObject circle;
    public SpriteRenderer circleBorder;
    public ColorPoint circlePoint;
    public GameObject explossionParticle;  // explosion particle	
    public GameObject hitParticle;
    public GameObject shieldExplore;
    public GameObject pearl;
    public GameObject bonusPoint;
    public GameObject shield;

    private void Awake()
    {
        // A later instance does not replace Instance, but it still builds its own spikeCell.
        if (Instance == null)
        {
            Instance = this;
        }
        spikeCell = SpikeCellList();
    }

    private void OnEnable()
    {
        ThemeManager.OnThemeChange += OnThemeChange;
    }

    private void OnDisable()
    {
        ThemeManager.OnThemeChange -= OnThemeChange;
    }

    void Start()
    {
        GlobalData.hit = 0;
        GlobalData.isInGamePlay = true;
        GlobalData.score = 0;
        GlobalData.bounces = 0;
        GlobalData.pearls = 0;
        GlobalData.shield = 0;

        GlobalData.countTotalShowedPEARL = 0;
        GlobalData.countTotalCollectedPEARL = 0;
        GlobalData.countTotalShowedSHIELD = 0;
        GlobalData.countTotalCollectedSHIELD = 0;
        GlobalData.countCurrentRuby = 0;

        // Counting starts at 1, so after the first tick the value is 2.
        Stat.secondsPlayed = 1;
        GlobalData.doUnloack5Diamond = false;
        GlobalData.noShieldCollected = true;
        this.currentLevelName = SceneManager.GetActiveScene().name;
        this.currentSceneIndex = SceneManager.GetActiveScene().buildIndex;

        StartCoroutine(TimeCount());
        SetGamePlay();

        AdExpert.Instance.OnGamePlay();

        // Called directly so colors match the starting theme without waiting for a change event.
        OnThemeChange();
    }

    private void SetGamePlay()
    {
        // A missing key reads as 0, so the first game stores 1.
        PlayerPrefs.SetInt(CONSTENT.GAME_PLAYED, PlayerPrefs.GetInt(CONSTENT.GAME_PLAYED) + 1);
    }

    private void OnThemeChange()
    {
        ThemeManager.SetCameraColor(Camera.main);

        // bumpywheel specific
        if (!(Navigation.GetCurrentScene() == Scenes.BumpyWheel
            || Navigation.GetCurrentScene() == Scenes.BlinkCircle
            || Navigation.GetCurrentScene() == Scenes.BlinkOctagon
            || Navigation.GetCurrentScene() == Scenes.BlinkRectangle
            || Navigation.GetCurrentScene() == Scenes.BlinkTriangle
            || Navigation.GetCurrentScene() == Scenes.ColourCircle
            || Navigation.GetCurrentScene() == Scenes.ColourOctagon
            || Navigation.GetCurrentScene() == Scenes.ColourRectangle
            || Navigation.GetCurrentScene() == Scenes.ColourTriangle
            ))
        {
            // Both themes set the border to the camera background so it blends in; with
            // IsToShowBorder false, the sprite is removed instead.
            if (IsToShowBorder)
            {
                switch (ThemeManager.currentTheme)
                {
                    case Theme.Day:
                        circleBorder.color = Camera.main.backgroundColor;
                        break;
                    case Theme.Night:
                        circleBorder.color = Camera.main.backgroundColor;
                        break;
                }
            }
            else
            {
                circleBorder.sprite = null;
            }
        }
    }

    IEnumerator TimeCount()
    {
        while (true)
        {
            // Each loop waits Wait.S_1 plus one more frame, so the count trails real time
            // slightly. The loop ends only when the object is destroyed or deactivated.
            yield return Wait.S_1;
            Stat.secondsPlayed += 1;

            yield return null;
        }
    }

    Dictionary<int, int> SpikeCellList()
    {
        // Built new on each call, so each caller gets its own copy.
        return new Dictionary<int, int>
        {
            {0, 2},
            {5, 3},
            {10, 6},
            {20, 7}
        };
    }


    public Dictionary<int, int> Points()
    {
        // A new dictionary on every call, with five ascending keys each mapped to a value.
        return new Dictionary<int, int>
        {
            { 10, 5 },
            { 25, 8 },
            { 50, 15 },
            { 100, 30 },
            { 250, 100 }
        };
    }
}
