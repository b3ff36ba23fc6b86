/*
 * Moves the box's obstacle set between a shown local position at x 2.5 and a hidden one at x 3.
 * Awake hides the blink and level-finish sets. Show places the set at the shown position and
 * activates it directly. Change slides the set out over 0.2 s and deactivates it, then reactivates
 * it, rerolls its penalties with SetValue and slides it back in.
 */
using System;
using UnityEngine;
using DG.Tweening;

namespace ThreeSixty
{
    public class ThreeSixtyObstacleBox : MonoBehaviour
    {
        public ThreeSixtyObstacleSet obstacleSet;

        public Transform blinkSet;
        public Transform levelFinishSet;

        private Vector3 obstacleSetShownLocalPosition = new Vector3(2.5f, 0, 0);
        private Vector3 obstacleSetHiddenLocalPosition = new Vector3(3f, 0, 0);
        private void Awake()
        {
            blinkSet.gameObject.SetActive(false);
            levelFinishSet.gameObject.SetActive(false);
        }
        public void Show()
        {
            Transform setTransform = obstacleSet.transform;
            setTransform.localPosition = obstacleSetHiddenLocalPosition;
            setTransform.gameObject.SetActive(false);

            // Both variables refer to the same transform, so the set ends up active at the shown
            // position.
            Transform obstacleSetParent = obstacleSet.transform;
            obstacleSetParent.transform.localPosition = obstacleSetShownLocalPosition;
            obstacleSetParent.gameObject.SetActive(true);
        }
        public void Change()
        {
            HideAll(isDone => {
                Transform setTransform = obstacleSet.transform;
                setTransform.gameObject.SetActive(true);
                
                // SetValue runs after reactivation, so the new penalties are already on the labels
                // as the set slides in.
                setTransform.GetComponent<ThreeSixtyObstacleSet>().SetValue();
                setTransform.DOLocalMove(obstacleSetShownLocalPosition, 0.2f);
            });
        }
        private void HideAll(Action<bool> onHidden)
        {
            // The sequence holds only the move-out tween. onHidden runs when the sequence
            // completes and always receives true.
            var Seq = DOTween.Sequence();
            GameObject go = obstacleSet.gameObject;

            Seq.Join(obstacleSet.transform.DOLocalMove(obstacleSetHiddenLocalPosition, 0.2f).OnComplete(() => go.SetActive(false)));

            Seq.OnComplete(() => onHidden.Invoke(true));
        }
    }
}
