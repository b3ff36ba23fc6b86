/*
 * Plays a short pop and then destroys its own GameObject. It scales to 1.4 and then to 1.2, over
 * 0.4 s each, and fades pointRend starting at 0.6 s. It also moves point up 0.5 locally over 2 s.
 */
using UnityEngine;
using DG.Tweening;

namespace ThreeSixty
{
    public class ThreeSixtyBonusPoint : MonoBehaviour
    {
        public Transform point;
        public SpriteRenderer pointRend;
        private bool isStarted = false;

        private void Start()
        {
            if (isStarted == false)
            {
                isStarted = true;
                Show();
            }
        }

        void Show()
        {
            gameObject.transform.DOScale(1.4f, 0.4f);
            gameObject.transform.DOScale(1.2f, 0.4f).SetDelay(0.4f);
            pointRend.DOFade(0, 0.5f).SetDelay(0.6f);
            // Destroy is attached to the longest tween, which ends 2.6 s after Show is called.
            point.DOLocalMove(new Vector3(0, 0.5f), 2).SetDelay(0.6f)
                .OnComplete(() =>
                {
                    Destroy(gameObject);
                });
        }
    }
}
