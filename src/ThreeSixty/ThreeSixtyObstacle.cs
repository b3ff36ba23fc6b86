/*
 * Holds one obstacle's references and its penalty, which is the number of segments it takes from
 * the player. SetReferences fills the fields from the child hierarchy, and Start scales the label.
 * Reduce applies the penalty once, either removing segments from ThreeSixtyPlayer or destroying
 * the player when too few remain. Animate punches the holder's scale.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using DG.Tweening;
namespace ThreeSixty
{
    public class ThreeSixtyObstacle : MonoBehaviour
    {
        public ThreeSixtyObstacleSet obstacleSet;
        public Transform textTransform;
        public TextMeshPro obstacleText;
        public SpriteRenderer obstacleSpriteRenderer;
        public Transform holder;
        public int noOfSegmentsToDeduct = 0;
        public int colorIndex;

        private void Reset()
        {
            
        }
        private void Start()
        {
            SetInEditMode();
        }
        /// <summary>
        /// Divides 0.5 by the obstacle's x scale and halves the result. For an x scale of 2, the
        /// label gets 0.125 on every axis, so the label's scale times the obstacle's x scale is
        /// always 0.25.
        /// </summary>
        public void SetInEditMode()
        {
            float objectWidth
                = 0.5f;

            float restingObjectWidth = transform.localScale.x;
            float localScale = (objectWidth / restingObjectWidth) / 2;
            textTransform.localScale = new Vector3(localScale, localScale, localScale);
        }
        public void SetReferences()
        {
            // Expects the holder as child 0, the text as the holder's child 0 and the sprite as
            // the holder's child 1.
            obstacleSet = GetComponentInParent<ThreeSixtyObstacleSet>();
            holder = transform.GetChild(0);
            textTransform = holder.GetChild(0);
            obstacleText = holder.GetChild(0).GetComponent<TextMeshPro>();
            obstacleSpriteRenderer = holder.GetChild(1).GetComponent<SpriteRenderer>();
        }
        public void Reduce()
        {
            // A zero penalty means none was set or it has already been spent, since the penalty is
            // cleared at the end. A second hit therefore does nothing.
            if (noOfSegmentsToDeduct == 0)
            {
                return;
            }

            obstacleText.text = "0";
            // With equal counts every segment is removed. For example, 5 segments against a
            // penalty of 5 removes all 5, while a penalty of 6 destroys the player.
            if (ThreeSixtyPlayer.Instance.currentNoOfSegments >= noOfSegmentsToDeduct)
            {
                ThreeSixtyPlayer.Instance.Remove(noOfSegmentsToDeduct);
            }
            else
            {
                ThreeSixtyPlayer.Instance.DestroyPlayer();
            }
            noOfSegmentsToDeduct = 0;
        }
        public void Animate()
        {
            // Squashes the holder vertically by 0.1 for 0.2 s with 10 vibrations.
            holder.DOPunchScale(new Vector3(0f, -0.1f), 0.2f, 10);
        }
    }
}
