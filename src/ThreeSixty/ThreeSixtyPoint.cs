/*
 * A number pickup. Each enable rolls a value, shows it and subscribes to theme changes, and
 * disable unsubscribes. The text is white at night and black by day, and Update holds the pickup
 * at a fixed rotation.
 */
using UnityEngine;
using TMPro;
namespace ThreeSixty
{
    public class ThreeSixtyPoint : MonoBehaviour
    {
        public Transform pointTransform;
        public SpriteRenderer pointSpriteRenderer;
        public TextMeshPro text;
        public int pointValue;
        private void OnEnable()
        {
            ThemeManager.OnThemeChange += this.OnThemeChange;
            // The integer overload of Random.Range excludes its upper bound, so the value is 1 to
            // 4.
            pointValue = Random.Range(1, 5);
            text.text = pointValue.ToString();
            OnThemeChange();
        }

        private void OnDisable()
        {
            ThemeManager.OnThemeChange -= this.OnThemeChange;
        }

        void Update()
        {
            transform.rotation = Quaternion.Euler(PV.VECTOR_0);
        }
        void OnThemeChange()
        {
            if (ThemeManager.currentTheme == Theme.Night)
            {
                text.color = Color.white;
            }
            else if (ThemeManager.currentTheme == Theme.Day)
            {
                text.color = Color.black;
            }
        }
    }
}
