using UnityEngine;

namespace ThreeSixty
{
    /// <summary>
    /// Scene-wide tuning values and effect prefabs for this mode.
    /// </summary>
    public class ThreeSixtyReferences : MonoBehaviour
    {
        public static ThreeSixtyReferences Instance;
        public GameObject explossionParticle;
        public GameObject hitParticle;
        public GameObject bonusPoint;
        public Color[] blinkColors;
        public Color finalColor;
        public  static int blinkColorIndex;
        public int MAX_SPIKE_PER_REGION = 8;
        public int MAX_SPIKE_SCORE = 100;
        public int MIN_SPIKE_PER_REGION = 2;
        public int NUMBER_OF_REGION = 4;
        public int MIN_GAP_BETWEEN_SPIKE_SET = 3;
        public int SURPRISE_SPIKE_LENGTH = 3;
        /// <summary>
        /// Not read in this mode; laid out as GameManager.SURPRISE_STEP, one row per surprise level:
        /// the 1-in-N chance, then the score that moves on to the next row.
        /// </summary>
        public int[,] SURPRISE_STEP = new int[,]
        {
            {10, 24},
            {7, 60},
            {6, 90},
            {5, 115},
            {3, 135},
        };
        public int EASE_LIMIT = 10;
        private void Awake()
        {
            Instance = this;
        }
        /// <summary>
        /// Cycles the blink colours in order; blinkColorIndex is static, so the cycle is shared by
        /// every instance. An empty array throws.
        /// </summary>
        public  Color GetSequenceBlinkColor()
        {
            var color = blinkColors[blinkColorIndex];

            blinkColorIndex++;
            if (blinkColorIndex >= blinkColors.Length)
            {
                blinkColorIndex = 0;
            }
            return color;
        }
    }
}
