using System.Collections;
using UnityEngine;

/// <summary>
/// Blink mode's power-ups. The ball hides a power-up it takes, uses it through BlinkManager and
/// marks it claimed; a claimed power-up comes back after respawnDelay seconds while the round
/// goes on.
/// </summary>
public class PowerupManager : MonoBehaviour
{
    public static PowerupManager Instance;

    public bool isBarGainClaimed, isResetBlinkClaimed;
    // The pick-ups on Ball.BAR_GAIN_LAYER and Ball.RESET_BLINK_LAYER.
    public GameObject barGain, resetBlink;
    public float respawnDelay = 10f;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (isBarGainClaimed)
        {
            isBarGainClaimed = false;
            StartCoroutine(Respawn(barGain));
        }
        if (isResetBlinkClaimed)
        {
            isResetBlinkClaimed = false;
            StartCoroutine(Respawn(resetBlink));
        }
    }

    IEnumerator Respawn(GameObject powerup)
    {
        yield return PV.Wait(respawnDelay);
        if (!GameManager.Instance.isGameOver)
            powerup.SetActive(true);
    }
}
