using UnityEngine;

namespace ThreeSixty
{
    /// <summary>
    /// Scene singleton for the pickups: a taken point or star goes and another spot shows one.
    /// </summary>
    public class ThreeSixtyPointManager : MonoBehaviour
    {
        public static ThreeSixtyPointManager Instance;

        // Every spot a point or a star can show at, set in the scene.
        public ThreeSixtyPoint[] points;
        public ThreeSixtyStar[] stars;

        private void Awake()
        {
            Instance = this;
        }

        public void DeactivePoint(ThreeSixtyPoint point)
        {
            point.gameObject.SetActive(false);
            // Enabling draws the new point's value.
            Other(points, point).gameObject.SetActive(true);
        }

        public void DeactiveStar(ThreeSixtyStar star)
        {
            star.gameObject.SetActive(false);
            // The player turned the taken star's collider off; the shown one needs its own on.
            ThreeSixtyStar next = Other(stars, star);
            next.boxCollider2D.enabled = true;
            next.gameObject.SetActive(true);
            // Counted as shown, as the player uncounts a taken one.
            GlobalData.countTotalShowedPEARL++;
        }

        /// <summary>
        /// A random entry other than the taken one; the same one when it is the only entry.
        /// </summary>
        T Other<T>(T[] all, T taken) where T : Component
        {
            if (all.Length < 2)
            {
                return taken;
            }
            T next;
            do
            {
                next = all[Random.Range(0, all.Length)];
            } while (next == taken);
            return next;
        }
    }
}
