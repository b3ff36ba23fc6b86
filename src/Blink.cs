/*
 * Runs one blinking bar. After a random start delay the bar waits for its turn, then drains a
 * countdown that tints its child sprites toward finalColor, flickers them and finally disables the
 * bar. The static activeNowCount, compared with GlobalData.hit divided by 3, hands out turns among
 * all bars. A hit calls ResetBlink to refill the countdown and restore the colour, and ReenableBar
 * brings a disabled bar back. Disabling and reenabling keep BlinkManager's inactiveBarCount in
 * step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Blink : MonoBehaviour
{
    // day night night color
    public static Color32 fromColor;
    /// <summary>
    /// Shared by all bars: each Awake resets it to 0, and each bar that activates adds one.
    /// </summary>
    public static int activeNowCount;

    SpriteRenderer[] ChildrenRenderer;

    private float angleDiff = 20f;

    private float duration = 0.1f;

    [SerializeField]
    private bool isCrcle = true;

    [SerializeField]
    private float currentColor = 1.5f;

    private int hitsPerBar = 3;

    private IEnumerator[] myColorTo;

    [SerializeField]
    bool coroutineStart = false;

    IEnumerator flicker;

    Color32 finalColor;

    float[] startDelays;

    bool isActive = false;

    float collisionInterval = 0.1f;

    IEnumerator[] colorTo;

    Color nightColor;
    Color dayColor;

    public delegate void OnPieceDead();
    public static event OnPieceDead onPieceDead;

    float collisionTimeStart = 0f;

    int ChildrenRendererLength;

    /// <summary>
    /// Name of the bar reset last, shared by all bars, so a second hit on the same bar in a row is
    /// ignored.
    /// </summary>
    static string lastName = string.Empty;

    void Awake()
    {
        nightColor = new Color(166f / 255, 162f / 255, 210f / 255);
        dayColor = new Color(107f / 255, 104f / 255, 144f / 255);
        if (ThemeManager.currentTheme == Theme.Night)
        {
            fromColor = nightColor;
        }
        else if (ThemeManager.currentTheme == Theme.Day)
        {
            fromColor = dayColor;
        }
        finalColor = new Color32(255, 13, 102, 255);
        currentColor = 1.2f;
        // Overrides the field initialisers. The countdown starts at 1.2 and drains 0.2 per second,
        // so tinting starts after 0.5 s of activity and flicker after 4 s.
        collisionInterval = 0f;
        activeNowCount = 0;
        duration = 0.2f;
        ChildrenRenderer = gameObject.GetComponentsInChildren<SpriteRenderer>();
        ChildrenRendererLength = ChildrenRenderer.Length;
        myColorTo = new IEnumerator[ChildrenRendererLength];
        startDelays = new float[ChildrenRendererLength];
        for (int i = 0; i < ChildrenRendererLength; i++)
        {
            // Fans the children 20 degrees apart: child 0 at -10, child 1 at 10, child 2 at 30.
            if (isCrcle)
                ChildrenRenderer[i].gameObject.transform.localEulerAngles = new Vector3(0, 0, -angleDiff / 2 + i * angleDiff);
            ChildrenRenderer[i].GetComponent<SpriteRenderer>().color = fromColor;
            ChildrenRenderer[i].enabled = true;
            // The int overload of Random.Range gives 2 to 5. Only startDelays[0] is used, as a start
            // delay: at 4 per second that is 0.5 to 1.25 s.
            startDelays[i] = Random.Range(2, 6);
            myColorTo[i] = null;
        }
    }

    public static void OnPieceDeadEvent()
    {
        // Needs at least one subscriber; with none the event is null and the call throws.
        onPieceDead();
    }

    public void SetAllCollidersStatus(bool active)
    {
        PolygonCollider2D[] childrenCollider = GetComponentsInChildren<PolygonCollider2D>();
        foreach (PolygonCollider2D child in childrenCollider)
        {
            child.enabled = active;
        }
    }

    IEnumerator Flicker()
    {
        // 26 passes alternate hidden and shown, ending shown. Integer j / 10 gives waits of 0.13 s
        // for passes 0-9, 0.08 s for 10-19 and 0.03 s for 20-25, about 2.28 s in all.
        for (int j = 0; j < 26; j++)
        {
            for (int i = 0; i < ChildrenRendererLength; i++)
            {
                if (j % 2 == 0)
                {
                    ChildrenRenderer[i].enabled = false;
                }
                else
                {
                    ChildrenRenderer[i].enabled = true;
                }
            }
            yield return new WaitForSeconds(0.13f - j / 10 * 0.05f);
        }
        // After flickering, the bar stops colliding and is counted as inactive; ReenableBar undoes
        // both.
        SetAllCollidersStatus(false);
        gameObject.SetActive(false);
        BlinkManager.Instance.inactiveBarCount++;

    }

    void Update()
    {

        // Nothing else in Update runs until this delay has run out.
        startDelays[0] -= Time.deltaTime * 4f;

        if (startDelays[0] > 0)
            return;

        collisionInterval -= Time.deltaTime;

        // A bar takes the next turn when the number of activated bars equals hits / 3. Example:
        // with hit 4 the quotient is 1, so a second bar may start only while the count is still 1.
        if (!isActive && activeNowCount == GlobalData.hit / hitsPerBar)
        {
            isActive = true;
            activeNowCount++;
        }

        if (!isActive)
            return;

        // Below 1.1, each child starts one colour tween toward finalColor. Below 0.4, the flicker
        // starts once, guarded by coroutineStart.
        currentColor -= duration * Time.deltaTime;
        if (currentColor < 1.1f)
        {
            for (int i = 0; i < ChildrenRendererLength; i++)
            {
                // A null slot means no tween runs for that child, so each child gets at most one
                // tween.
                if (myColorTo[i] == null)
                {
                    myColorTo[i] = Actions.ChangeColorTo(ChildrenRenderer[i].gameObject, finalColor.r, finalColor.g, finalColor.b, 3f);
                    StartCoroutine(myColorTo[i]);
                }
            }
        }
        if (currentColor < 0.4f)
        {
            if (!coroutineStart)
            {
                flicker = Flicker();
                StartCoroutine(flicker);
            }
            coroutineStart = true;
        }
        if (currentColor <= 0)
            currentColor = 0;
    }

    void updateChildren()
    {
        for (int i = 0; i < ChildrenRendererLength; i++)
        {
            myColorTo[i] = Actions.ChangeColorTo(ChildrenRenderer[i].gameObject, finalColor.r, finalColor.g, finalColor.b, 8f);
            StartCoroutine(myColorTo[i]);

        }
    }

    IEnumerator resetColor(GameObject go, int index)
    {
        go.GetComponent<SpriteRenderer>().enabled = true;
        yield return StartCoroutine(Actions.ChangeColorTo(go, fromColor.r, fromColor.g, fromColor.b, 0.25f));
    }

    public void ResetBlink()
    {
        // Ignored during the 0.2 s cooldown and when this bar was also the last one reset.
        if (collisionInterval <= 0 && gameObject.name != lastName)
        {
            // Higher scores drain the refilled countdown faster; at a score of 40 or below the
            // current rate is kept.
            if (GlobalData.score > 100)
            {
                duration = 0.4f;
            }
            else if (GlobalData.score > 80)
            {
                duration = 0.32f;
            }
            else if (GlobalData.score > 60)
            {
                duration = 0.28f;
            }
            else if (GlobalData.score > 40)
            {
                duration = 0.24f;
            }
            // Refills to between 1.4 and 2.2. Example: 1.8 at rate 0.24 reaches the tint threshold
            // of 1.1 after about 2.9 s.
            currentColor = 1.2f + Random.Range(0.2f, 1f);
            collisionInterval = 0.2f;
            coroutineStart = false;
            lastName = gameObject.name;
            if (flicker != null)
                StopCoroutine(flicker);
            for (int i = 0; i < ChildrenRendererLength; i++)
            {
                // resetColor re-enables each renderer, so a bar caught mid-flicker shows again.
                // Clearing the tween slots lets Update start fresh tweens later.
                StartCoroutine(resetColor(ChildrenRenderer[i].gameObject, i));
                if (myColorTo[i] != null)
                {
                    StopCoroutine(myColorTo[i]);
                    myColorTo[i] = null;
                }
            }
        }
    }

    public void ReenableBar()
    {
        gameObject.SetActive(true);
        SetAllCollidersStatus(true);
        // A bar brought back takes its fresh countdown even if it was the last one hit.
        lastName = string.Empty;
        ResetBlink();
        // Set after ResetBlink, so a returned bar drains at the base rate whatever the score.
        duration = 0.2f;
        BlinkManager.Instance.inactiveBarCount--;
    }
}
