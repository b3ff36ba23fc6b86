/*
 * Holds the sprites and font for the stats screens in one shared static instance.
 */
using UnityEngine;

public class StatAssets : MonoBehaviour
{
    public static StatAssets instance;

    //Level body
    public Sprite classicBanner;
    public Sprite classicBg;

    public Sprite blinkBanner;
    public Sprite blinkBg;

    public Sprite shrinkBanner;
    public Sprite shrinkBg;

    public Sprite bestScore;
    public Sprite gamePlayed;
    public Sprite totalScore;
    public Sprite averageScore;
    public Sprite timeSpent;

    public Font statFont;

    private void Awake()
    {
        // The first instance to wake stays in the static field; any later one leaves it unchanged.
        instance = (instance == null) ? this : instance;
    }
}
