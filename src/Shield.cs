/*
 * Shield pickup. When the ball enters its trigger, it updates the GlobalData shield counters, puts
 * the ball in shield mode, plays the gain sound and calls the spike's OnDestroyShield.
 */
using UnityEngine;
public class Shield : MonoBehaviour
{
    private GameObject body;
    private void Start()
    {
        body = transform.Find("Body").gameObject;
    }

    private void Update()
    {
        // Resets the body's world rotation every frame to Euler (0, 0, 1) degrees, cancelling any
        // parent spin.
        body.transform.rotation = Quaternion.Euler(Vector3.forward);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == CONSTENT.BALL_TAG)
        {
            GlobalData.countTotalShowedSHIELD--;
            GlobalData.countTotalCollectedSHIELD++;
            other.gameObject.GetComponent<Ball>().OnShieldMode();
            SoundManager.PlaySound(SoundManager.Instance.shieldGain);
            GameManager.Instance.spike.GetComponent<Spike>().OnDestroyShield();
        }
    }
}
