/*
 * At Start, fills the attached EdgeCollider2D with a circle of NumPoints segments and radius
 * Radius, in local space.
 */
using UnityEngine;

namespace ThreeSixty
{
    [RequireComponent(typeof(EdgeCollider2D))]
    public class ThreeSixtyCircleEdgeCollider2D : MonoBehaviour
    {
        private EdgeCollider2D EdgeCollider;
        private float CurrentRadius;
        public float Radius = 1f;
        public int NumPoints = 32;

        void Start()
        {
            CreateCircle();
        }

        private void CreateCircle()
        {
            // One extra point is needed because the last angle, 2π, lands on the first point and
            // closes the loop.
            var points = new Vector2[NumPoints + 1];
            EdgeCollider = GetComponent<EdgeCollider2D>();
            for (var i = 0; i <= NumPoints; i++)
            {
                // Using sin for x and cos for y starts at (0, Radius) and runs clockwise. With 32
                // points, each step is 11.25 degrees.
                var angle = (2 * Mathf.PI / NumPoints) * i;
                var x = Mathf.Sin(angle);
                var y = Mathf.Cos(angle);
                points[i] = new Vector2(x, y) * Radius;
            }
            EdgeCollider.points = points;
            CurrentRadius = Radius;
        }
    }
}
