using UnityEngine;

/// <summary>
/// Blink mode's bars: counts the bars that flickered out, and lets the power-ups bring one back
/// or reset the bars that are still there.
/// </summary>
public class BlinkManager : MonoBehaviour
{
    public static BlinkManager Instance;

    // The ring's bars, set in the scene.
    public Blink[] bars;
    // Raised by Blink's flicker when a bar goes out, lowered by Blink.ReenableBar.
    public int inactiveBarCount;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Brings back the first bar that went out; does nothing while every bar is there.
    /// </summary>
    public void BarGainWithPowerup()
    {
        foreach (Blink bar in bars)
        {
            if (!bar.gameObject.activeSelf)
            {
                bar.ReenableBar();
                return;
            }
        }
    }

    /// <summary>
    /// Gives every remaining bar a fresh countdown, as a hit would. Blink.ResetBlink skips the bar
    /// reset just before, so the bar the ball last hit keeps its own.
    /// </summary>
    public void ResetBlinkWithPowerup()
    {
        foreach (Blink bar in bars)
        {
            if (bar.gameObject.activeSelf)
                bar.ResetBlink();
        }
    }
}
