/*
 * Links a collider object to the obstacle and blink components found on it or its parents. The
 * links are filled by Reset when the component is added or reset in the Editor, and nothing runs
 * at play time.
 */
using UnityEngine;

namespace ThreeSixty
{
    public class ThreeSixtyObstacleCollider : MonoBehaviour
    {
        public ThreeSixtyObstacle threeSixtyObstacle;
        public ThreeSixtyBlinkObstacle threeSixtyBlinkObstacle;

        private void Reset()
        {
            threeSixtyObstacle = transform.GetComponentInParent<ThreeSixtyObstacle>();
            threeSixtyBlinkObstacle = transform.GetComponentInParent<ThreeSixtyBlinkObstacle>();
        }
    }
}
