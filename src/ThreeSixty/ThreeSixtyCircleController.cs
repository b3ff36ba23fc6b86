/*
 * Turns the player's shape while the mouse button or a touch is held. Update ignores input over
 * UI, starts the game on the first press and sets isRotating. FixedUpdate then rotates the
 * Rigidbody2D one way or the other, depending on which side of world x = 0 the pointer is on.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace ThreeSixty
{
    public class ThreeSixtyCircleController : MonoBehaviour
    {
        public static ThreeSixtyCircleController Instance;
        public bool isRotating;
        public SpriteRenderer circleBodyRend;
        public Rigidbody2D circleRB;
        public Collider2D circleCollider;
        public GameObject deadZone;
        public float rotationSpeed = 120f;
        public static bool isToDisableInput;
        private void Awake()
        {
            Instance = this;
            ThreeSixtyCircleController.isToDisableInput = false;
        }

        // Update is called once per frame
        void Update()
        {
            // A touch over any UI element skips the rest of the frame, including the release
            // check, so isRotating keeps its value.
            foreach (Touch t in Input.touches)
            {
                if (EventSystem.current.IsPointerOverGameObject(t.fingerId)) return;
            }

            if (EventSystem.current.IsPointerOverGameObject()) return;

            // The first press both starts play and hides the tutorial. Later presses only set
            // isRotating.
            if (Input.GetMouseButtonDown(0))
            {
                if (ThreeSixtyPlayer.Instance.isPlayed == false)
                {
                    ThreeSixtyPlayer.Instance.OnGamePlayStart();
                    ThreeSixtyManager.Instance.DisableTutorial();
                }
                isRotating = true;
            }

            if (Input.GetMouseButtonUp(0))
            {
                isRotating = false;
            }

            // Once the player is dead, rotation is switched off every frame whatever the input.
            if (ThreeSixtyPlayer.Instance.isDead)
            {
                isRotating = false;
            }
        }

        private void FixedUpdate()
        {
            if (isRotating)
            {
                Vector2 touchPoint = ThreeSixtyCamera.Instance.mainCamera.ScreenToWorldPoint(Input.mousePosition);

                // A pointer to the right of world x = 0 adds rotation, and one on or left of it
                // subtracts rotation.
                if (touchPoint.x > 0)
                {
                    Rotate(1);
                }
                else
                {
                    Rotate(-1);
                }
            }
        }

        void Rotate(int rotationSide)
        {
            // At 120 degrees per second with a fixed step of 0.02 s, each step turns the body by
            // 2.4 degrees. MoveRotation moves it through the physics engine.
            circleRB.MoveRotation(circleRB.rotation + (rotationSide * rotationSpeed * Time.fixedDeltaTime));
        }
    }
}
