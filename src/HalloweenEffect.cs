/*
 * Halloween scenery that moves with the circle's turning. While enabled, it forces the Night
 * theme, and on disable it restores Day if that was the theme before. It hooks
 * BorderHitCheck.OnGameOver to place the bat animation at the ball, and Controller.OnCircleRotate
 * to Animate. Each Animate call slides the five props between maximum and minimum with opposing
 * phases. It reverses smoothly when the direction flips, and at Night it blinks the cat's eye by
 * height.
 */
using UnityEngine;

public class HalloweenEffect : MonoBehaviour
{
    public static HalloweenEffect instance;

    public GameObject house;
    public GameObject owlTree;
    public GameObject batTree;
    public GameObject capTree;
    public GameObject cat;

    public SpriteRenderer rendHouseBg, rendOwlTreeBg, rendBatTreeBg, rendCatBg;
    public SpriteRenderer rendBatBody, rendBatEye;

    public Color dayBgColor, nightBgColor;
    public Color dayFrontColor, nightFrontColor;

    public GameObject batAnim;

    public SpriteRenderer rendCatEye;

    public Animator animatorHouse;
    public Animator animatorBatHouse;

    public Transform transformBall;

    /// <summary>
    /// maximum starts at 0 and minimum at -1.5, and Animate swaps them, so either may be the larger
    /// value at any time.
    /// </summary>
    private float maximum;
    private float minimum = -1.5f;

    /// <summary>
    /// Static, so every instance shares one progress value; Start resets it for each scene.
    /// </summary>
    private static float t = 0.0f;

    private bool isDirectionChanged;
    private int prevDirection = 1;
    private bool wasDay = false;

    private void OnEnable()
    {
        // The theme is recorded before it is forced to Night, so OnDisable knows whether to
        // restore Day.
        if (ThemeManager.currentTheme == Theme.Night)
        {
            wasDay = false;
        }
        else if (ThemeManager.currentTheme == Theme.Day)
        {
            wasDay = true;
        }
        ThemeManager.currentTheme = Theme.Night;
        BorderHitCheck.OnGameOver += onGameOver;
        Controller.OnCircleRotate += Animate;
    }

    private void OnDisable()
    {
        if (wasDay)
        {
            ThemeManager.currentTheme = Theme.Day;
        }
        BorderHitCheck.OnGameOver -= onGameOver;
        Controller.OnCircleRotate -= Animate;
    }

    private void onGameOver()
    {
        // The bat appears where the ball was lost.
        batAnim.transform.position = transformBall.position;
        batAnim.SetActive(true);
    }

    private void Awake()
    {
        instance = instance == null ? this : instance;
    }

    void Start()
    {
        t = 0.0f;
        if (ThemeManager.currentTheme == Theme.Day)
        {
            animatorHouse.enabled = false;
            animatorBatHouse.enabled = false;
        }
        // House, bat tree and cat start at maximum, while owl tree and cap tree start at minimum,
        // matching the opposed lerps in Animate.
        house.transform.localPosition = new Vector3(0f, maximum, 0f);
        owlTree.transform.localPosition = new Vector3(0f, minimum, 0f);
        batTree.transform.localPosition = new Vector3(0f, maximum, 0f);
        capTree.transform.localPosition = new Vector3(0f, minimum, 0f);
        cat.transform.localPosition = new Vector3(0f, maximum, 0f);

        if (ThemeManager.currentTheme == Theme.Night)
        {
            SetDayNight(nightFrontColor, nightBgColor);
        }
        else if (ThemeManager.currentTheme == Theme.Day)
        {
            SetDayNight(dayFrontColor, dayBgColor);
        }
    }

    private void SetDayNight(Color colorFront, Color colorBG)
    {
        house.GetComponent<SpriteRenderer>().color = colorFront;
        owlTree.GetComponent<SpriteRenderer>().color = colorFront;
        batTree.GetComponent<SpriteRenderer>().color = colorFront;
        capTree.GetComponent<SpriteRenderer>().color = colorFront;
        cat.GetComponent<SpriteRenderer>().color = colorFront;

        rendBatBody.color = colorFront;
        rendBatEye.color = colorBG;

        rendHouseBg.color = colorBG;
        rendOwlTreeBg.color = colorBG;
        rendBatTreeBg.color = colorBG;
        rendCatBg.color = colorBG;
    }

    public void Animate(int direction)
    {
        if (direction == -1 && prevDirection == 1)
        {
            isDirectionChanged = true;
            prevDirection = -1;
        }
        else if (direction == 1 && prevDirection == -1)
        {
            isDirectionChanged = true;
            prevDirection = 1;
        }


        // A flip swaps the ends and sets t to 1-t, so props continue from where they are. At t 0.3
        // the house sits at 0.7·maximum+0.3·minimum, and after the swap, Lerp of the new ends at
        // 0.7 gives the same point.
        if (isDirectionChanged)
        {
            isDirectionChanged = false;
            float swap = maximum;
            maximum = minimum;
            minimum = swap;
            HalloweenEffect.t = Mathf.Abs(1 - HalloweenEffect.t);
        }

        house.transform.localPosition = new Vector3(0f, Mathf.Lerp(maximum, minimum, t), 0f);
        owlTree.transform.localPosition = new Vector3(0f, Mathf.Lerp(minimum, maximum, t), 0f);
        batTree.transform.localPosition = new Vector3(0f, Mathf.Lerp(maximum, minimum, t), 0f);
        capTree.transform.localPosition = new Vector3(0f, Mathf.Lerp(minimum, maximum, t), 0f);

        cat.transform.localPosition = new Vector3(0f, Mathf.Lerp(maximum, minimum, t), 0f);

        // t grows by frame time, so one sweep takes about one second of continuous rotation calls.
        t += 1f * Time.deltaTime;

        // At the end of a sweep the ends swap and t restarts, making the props ping-pong.
        if (t > 1.0f)
        {
            var swap = maximum;
            maximum = minimum;
            minimum = swap;
            HalloweenEffect.t = 0.0f;
        }

        if (ThemeManager.currentTheme == Theme.Night)
        {
            // Cat y is Lerp(maximum, minimum, t), so these tests light the eye while the cat is in
            // the upper half of its travel and make it black otherwise.
            if (minimum > maximum && t > 0.5f)
            {
                rendCatEye.color = nightBgColor;
            }
            else if (maximum > minimum && t < 0.5f)
            {
                rendCatEye.color = nightBgColor;
            }
            else
            {
                rendCatEye.color = Color.black;
            }
        }
    }
}
