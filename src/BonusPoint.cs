/*
 * Plays a one-shot bonus-point pop-up and then removes the object. While GlobalData.isRubyShowing
 * is held true, the object zooms to 1.4 and settles at 1.2. Its "Point" child then drifts up and
 * fades before the whole object is destroyed.
 */
using UnityEngine;

public class BonusPoint : MonoBehaviour
{
    private bool isStarted = false;

    //Start animation
    private void Start()
    {
        if (!isStarted)
        {
            isStarted = true;

            StartCoroutine(Show());
        }
    }

    private System.Collections.IEnumerator Show()
    {
        GlobalData.isRubyShowing = true;

        StartCoroutine(Actions.ZoomTo(gameObject, new Vector2(1.4f, 1.4f), 0.4f));
        yield return Wait.SP_4;
        StartCoroutine(Actions.ZoomTo(gameObject, new Vector2(1.2f, 1.2f), 0.4f));
        yield return Wait.SP_2;
        StartCoroutine(Actions.MoveTo(gameObject.transform.Find("Point").gameObject, new Vector2(0, 0.5f), 2));
        StartCoroutine(Actions.FadeTo(gameObject.transform.Find("Point").gameObject, 0, 0.5f));
        yield return Wait.S_2;

        GlobalData.isRubyShowing = false;
        Destroy(gameObject);
    }
}
