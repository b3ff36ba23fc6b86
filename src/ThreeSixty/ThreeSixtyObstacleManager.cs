using UnityEngine;

namespace ThreeSixty
{
    /// <summary>
    /// Scene singleton for the obstacle sets: the set the ball last took segments from gets new
    /// numbers at the next wall contact.
    /// </summary>
    public class ThreeSixtyObstacleManager : MonoBehaviour
    {
        public static ThreeSixtyObstacleManager Instance;

        // Set by ThreeSixtyPlayer when the ball goes through an obstacle.
        public ThreeSixtyObstacleBox currentActiveBox;
        // Start colour of the blinking obstacles.
        public Color blinkObstacleColor;

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Called on every wall contact. Cleared after the change, so later bounces leave the new
        /// numbers alone until the ball takes from a set again.
        /// </summary>
        public void ChangeSet()
        {
            if (currentActiveBox == null)
            {
                return;
            }
            currentActiveBox.Change();
            currentActiveBox = null;
        }
    }
}
