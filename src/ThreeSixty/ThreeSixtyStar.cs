/*
 * Holds a star pickup's references; Update sets the sprite's rotation each frame to Euler(0,0,1),
 * one degree about z.
 */
using UnityEngine;

namespace ThreeSixty
{
    public class ThreeSixtyStar : MonoBehaviour
    {
        public Transform starTransform;
        public SpriteRenderer spriteRenderer;
        public BoxCollider2D boxCollider2D;

        void Update()
        {
            spriteRenderer.transform.rotation = Quaternion.Euler(Vector3.forward);
        }
    }
}
