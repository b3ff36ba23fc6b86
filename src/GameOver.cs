/*
 * Runs the game-over screen once on start: it ends the play state, may offer a bonus round, stores
 * the high score, reports the run to the stats and then clears the per-run counters. The score
 * texts take one of two layouts. They move up when a cross-promotion thumbnail is shown to players
 * without the no-ads purchase, and that thumbnail is closed when the object is destroyed.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
    public static int BONUS_FOR_SCORE_JUMP = 5;
    public static int BONUS_FOR_FAIL = 10, BONUS_FOR_FAIL_COUNT = 5, BONUS_FAIL_GAP = 20, BONUS_MIN_GAP = 5, BONUS_MAX_GAP = 10;
    public static int BONUS_OFFER_FREQ = 6, BONUS_OFFER_COUNT = 1;

    public GameObject bonusRoundButton;

    public GameObject circleShape;
    public GameObject triangleShape;
    public GameObject rectangleShape;
    public GameObject hexagonShape;

    public ScoreHandler scoreHandler;

    public RectTransform gameOverTitleText;
    public RectTransform gameOverScoreText;
    public RectTransform gameOverHighScoreText;
    public RectTransform gameOverHighScoreBadge;

    /// <summary>
    /// Set by CheckForBonusOFFER, which runs before the rate check in Start so the rate prompt is
    /// skipped whenever the bonus button is shown.
    /// </summary>
    bool isBonusOfferShowing;

    #region MEETHODS
    void Start()
    {
        GlobalData.isInGamePlay = false;

        CheckForBonusOFFER();

        scoreHandler.SetHighScore();

        if (!isBonusOfferShowing)
        {
            RateApp.CheckToShowRate();
        }

        AdService.ShowBannerAds();

        // Stats
        GlobalData.statScore = GlobalData.score;

        GameStats.UpdateStats(
            levelName: Levels.GetLastPlayedLevel(),
            score: GlobalData.score,
            secondsPlayed: Stat.secondsPlayed);

        GlobalData.statScore = 0;
        Stat.secondsPlayed = 0;

        // Adds this run's pearls to the stored total; PlayerPrefs.GetInt gives 0 for an unset key,
        // so the first run starts from zero.
        PlayerPrefs.SetInt(CONSTENT.PEARL_COUNT, PlayerPrefs.GetInt(CONSTENT.PEARL_COUNT) + GlobalData.countTotalCollectedPEARL);

        if (CrossPromotion.IsToShowThumbnail() && !IABilling.CheckPurchaseStatus(IACONSTENT.ITEM_ID_NO_AD))
        {
            CrossPromotion.ShowThumbnail();

            // The thumbnail takes screen space, so the texts move up; the return below keeps the
            // default layout from overwriting these positions.
            gameOverTitleText.anchoredPosition3D = new Vector3(0, 1000, 0);
            gameOverScoreText.anchoredPosition3D = new Vector3(0, 750, 0);
            gameOverHighScoreText.anchoredPosition3D = new Vector3(0, 595, 0);
            gameOverHighScoreBadge.anchoredPosition3D = new Vector3(375, 575, 0);

            return;
        }

        gameOverTitleText.anchoredPosition3D = new Vector3(0, 800, 0);
        gameOverScoreText.anchoredPosition3D = new Vector3(0, 150, 0);
        gameOverHighScoreText.anchoredPosition3D = new Vector3(0, -5, 0);
        gameOverHighScoreBadge.anchoredPosition3D = new Vector3(275, 275, 0);
    }

    void OnDestroy()
    {
        CrossPromotion.CloseThumbnail();
    }

    /// <summary>
    /// BONUS_OFFER_COUNT is static, so it carries over between game-over screens. From its starting
    /// value 1 with frequency 6, calls raise it to 2 through 7, and on the sixth call it resets to
    /// 1 and shows the button.
    /// </summary>
    void CheckForBonusOFFER()
    {
        BONUS_OFFER_COUNT++;
        if (BONUS_OFFER_COUNT > BONUS_OFFER_FREQ)
        {
            BONUS_OFFER_COUNT = 1;
            isBonusOfferShowing = true;
            bonusRoundButton.SetActive(true);
        }
    }

    void ShowLastPlayedLevelShape()
    {
        string lastLevel = GlobalData.lastPlayedLevel;

        circleShape.SetActive(Levels.IsCircle(lastLevel));
        hexagonShape.SetActive(Levels.IsOctagon(lastLevel));
        rectangleShape.SetActive(Levels.IsRectangle(lastLevel));
        triangleShape.SetActive(Levels.IsTriangle(lastLevel));
    }
    #endregion
}
