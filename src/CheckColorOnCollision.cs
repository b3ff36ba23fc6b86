/*
 * Judges each ball collision by color. If this part's child sprite color differs from the ball's,
 * the ball is hidden and explodes. On the first loss only, vibration, sound and the game-over flag
 * follow. A matching color adds one to GlobalData.score. Unlike BorderHitCheck, it raises no
 * event, and its coroutine does not vibrate again.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class CheckColorOnCollision : MonoBehaviour
{
    private GameObject spike;

    public SpriteRenderer childRend;
    public SpriteRenderer ballRend;

    private void Start()
    {
        spike = GameObject.FindGameObjectWithTag("Spike");
    }


    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == CONSTENT.BALL_TAG)
        {
            // A mismatch means the ball struck a part of a different color.
            if (childRend.color != ballRend.color)
            {
                collision.gameObject.SetActive(false);
                StartCoroutine(ExplodeEffect(collision.transform));
                if (!GameManager.Instance.isGameOver)
                {
                    VibrationManager.TriggerVibration(HapticTypes.Failure);
                    SoundManager.PlaySound(SoundManager.Instance.destroyBallSound);
                    GameManager.Instance.isGameOver = true;
                }
            }
            else
            {
                // Each matching collision entry adds one point.
                GlobalData.score++;
            }
        }
    }

    IEnumerator ExplodeEffect(Transform tr)
    {
        var instance = Instantiate(GameManager.Instance.explossionParticle, tr.position, tr.rotation);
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
        // After the wait, the ball is frozen and the GameOver scene is loaded.
        yield return Wait.S_1;
        GameManager.Instance.ball.GetComponent<Rigidbody2D>().isKinematic = true;
        Navigation.LoadScene(Scenes.GameOver);
        Destroy(instance.gameObject);
    }
}
