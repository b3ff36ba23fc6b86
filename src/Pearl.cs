using UnityEngine;

/// <summary>
/// The pearl prefab's pick-up (ColorPoint shows it): the ball takes it, it is counted for the
/// round, the bonus point pops up and ColorPoint hides the pearl.
/// </summary>
public class Pearl : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<Ball>() != null)
        {
            // Turned off first so a second trigger while the pearl hides cannot count it twice.
            GetComponent<Collider2D>().enabled = false;
            GlobalData.countTotalShowedPEARL--;
            GlobalData.countTotalCollectedPEARL++;
            GlobalData.countCurrentRuby++;
            Instantiate(GameManager.Instance.bonusPoint, transform.position, GameManager.Instance.bonusPoint.transform.rotation);
            SoundManager.PlaySound(SoundManager.Instance.rubySound);
            ColorPoint point = GameManager.Instance.circlePoint;
            // The bonus round's pearls lie in the scene, with no ColorPoint showing them: the taken one goes.
            if (point == null) Destroy(gameObject);
            else point.StartCoroutine(point.HidePearl());
        }
    }
}
