/*
 * Exposes the scene camera through a static Instance set in Awake and provides two hit effects.
 * ShakeCamera shakes the camera transform for 0.5 s with strength 0.1. FlashCamera sets the
 * background to white and tweens it back to its earlier colour over 0.6 s.
 */
using UnityEngine;
using DG.Tweening;

namespace ThreeSixty
{
    public class ThreeSixtyCamera : MonoBehaviour
    {
        public static ThreeSixtyCamera Instance;

        public Camera mainCamera;
        public Transform mainCameraTransform;
        private float initCamOrthoSize = 4.5f;
        private float finalCamOrthoSize = 5f;
        private Color cameraColor = new Color(0.105882354f, 0.105882354f, 0.15555556f, 1f);
        private void Awake()
        {
            Instance = this;
        }
        // Start is called before the first frame update
        void Start()
        {

        }

        private void OnGamePlay()
        {
        }

        public void ShakeCamera()
        {
            mainCameraTransform.DOShakePosition(.5f, 0.1f);
        }
        public void FlashCamera()
        {
            // The colour is read before it is overwritten, so the tween returns to whatever
            // background was showing at that moment.
            Color fromColor = mainCamera.backgroundColor;
            mainCamera.backgroundColor = Color.white;
            mainCamera.DOColor(fromColor, 0.6f);
        }
    }
}
