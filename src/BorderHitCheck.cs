/*
 * Ends the run when the ball enters this trigger. A ready shield breaks instead when the trigger
 * sits under a Spike. Otherwise the ball is hidden and an explosion coroutine starts. If
 * isGameOver is still false, the destroy sound plays, isGameOver is set and OnGameOver is raised.
 * The coroutine tints the particle to contrast with the theme, vibrates, waits Wait.S_1, freezes
 * the ball and loads the GameOver scene.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class BorderHitCheck : MonoBehaviour
{
    /// <summary>
    /// Raised only when this trigger ends the run while GameManager.isGameOver was still false.
    /// </summary>
    public static event System.Action OnGameOver;
    private GameObject spike, spikeSprite;

    private void Start()
    {
        spike = GameObject.FindGameObjectWithTag("Spike");
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == CONSTENT.BALL_TAG)
        {
            // A ready shield takes a spike's hit and breaks instead of the ball.
            Ball ball = collider.GetComponent<Ball>();
            if (ball.isShieldReady && GetComponentInParent<Spike>() != null) { ball.OnDestroyShieldMode(); return; }
            collider.gameObject.SetActive(false);
            StartCoroutine(ExplodeEffect(collider.transform));
            // The flag keeps the sound and event to one time even if several borders are hit.
            if (!GameManager.Instance.isGameOver)
            {
                SoundManager.PlaySound(SoundManager.Instance.destroyBallSound);
                GameManager.Instance.isGameOver = true;
                if (OnGameOver != null) OnGameOver();
            }
        }
    }

    IEnumerator ExplodeEffect(Transform tr)
    {
        var instance = Instantiate(GameManager.Instance.explossionParticle, tr.position, tr.rotation);
        // Night gets a white burst and Day a black one; any other theme keeps the prefab color.
        if (ThemeManager.currentTheme == Theme.Night)
        {
            var main = instance.GetComponent<ParticleSystem>().main;
            main.startColor = Colors.RGB(255, 255, 255);
        }
        else if (ThemeManager.currentTheme == Theme.Day)
        {
            var main = instance.GetComponent<ParticleSystem>().main;
            main.startColor = Colors.RGB(0, 0, 0);
        }
        VibrationManager.TriggerVibration(HapticTypes.Failure);
        yield return Wait.S_1;
        // Making the ball kinematic stops physics from moving it before the scene switches.
        GameManager.Instance.ball.GetComponent<Rigidbody2D>().isKinematic = true;
        Navigation.LoadScene(Scenes.GameOver);
        Destroy(instance.gameObject);
    }
}
