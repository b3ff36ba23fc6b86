/*
 * Sets up the mode's scene. In Awake it records itself as Instance and instantiates the shape
 * chosen through ShapeHandler under shapeHolder. It keeps the background sprite in step with
 * ThemeManager's theme through an event subscription. On GameOver it shakes and flashes the
 * camera, then loads the game-over scene after a wait. It also holds the static index of the
 * current colour-switch colour and hides the tutorial when play starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace ThreeSixty
{
    public class ThreeSixtyManager : MonoBehaviour
    {
        public static ThreeSixtyManager Instance;
        private static Color dayBgSpriteColor = new Vector4(1, 1, 1, 1);
        /// <summary>
        /// Night colour is 46, 45, 59 out of 255 at full alpha, converted implicitly from Vector4.
        /// </summary>
        private static Color nightBgSpriteColor = new Vector4(46f/255f, 45f/255f, 59f/255f, 1);

        public static ShapeType shapeType = ShapeType.Circle;

        public Transform shapeHolder;
        public GameObject circleController;
        public GameObject pentagonController;
        public GameObject hexagonController;
        public GameObject heptagonController;
        public GameObject tutorial;

        public SpriteRenderer bgSprite;
        public ObjectPooler particlePool;

        private void Awake()
        {
            Instance = this;
            ActiveShape(ShapeHandler.type);
        }

        private void OnEnable()
        {
            // Subscribing here and unsubscribing in OnDisable keeps a disabled or destroyed
            // manager from receiving theme events.
            ThemeManager.OnThemeChange += OnThemeChange;

            OnThemeChange();
        }
        private void OnDisable()
        {
            ThemeManager.OnThemeChange -= OnThemeChange;
        }

        void Start()
        {
            OnThemeChange();
        }
        void OnGamePlay()
        {
            bgSprite.gameObject.SetActive(true);
            ActiveShape(ShapeType.Circle);
            tutorial.SetActive(true);
        }

        public void GameOver()
        {
            ThreeSixtyCamera.Instance.ShakeCamera();
            ThreeSixtyCamera.Instance.FlashCamera();
            StartCoroutine(IE_LoadLVL_GAME_OVER());
        }
        IEnumerator IE_LoadLVL_GAME_OVER()
        {
            // Waits for Wait.S_1 so the shake and flash can play before the scene changes.
            yield return Wait.S_1;
            Navigation.LoadScene(Scenes.GameOver, 0);
        }
        public void ActiveShape(ShapeType shapeType)
        {
            GameObject shape = null;
            // Only these four shapes have a prefab. Any other value leaves shape null when it
            // reaches Instantiate.
            switch (shapeType)
            {
                case ShapeType.Circle:
                    shape = circleController;
                    break;
                case ShapeType.Pentgon:
                    shape = pentagonController;
                    break;
                case ShapeType.Hexagon:
                    shape = hexagonController;
                    break;
                case ShapeType.Heptagon:
                    shape = heptagonController;
                    break;
            }

            // The variable now holds the new instance, parented under shapeHolder. The static
            // shapeType records which shape was chosen.
            shape = Instantiate(shape, 
                PV.V_0_0_0, 
                PV.QUATERNION_IDENTITY, 
                shapeHolder);

            ThreeSixtyManager.shapeType = shapeType;
        }

        public static int currentColorIndex = 0;
        /// <summary>
        /// Picks a random index that differs from the current one: a pick that equals current moves
        /// one step forward and wraps around. With 4 colours and current 3, a pick of 3 becomes 0.
        /// This makes the index after current twice as likely. With a single colour, the index
        /// stays 0.
        /// </summary>
        public static void SwitchToNextColor()
        {
            int randIndex = Random.Range(0, ColorManager.colorSwitchColors.Length);
            if (randIndex == currentColorIndex)
            {
                randIndex++;
                randIndex = randIndex % ColorManager.colorSwitchColors.Length;
            }
            currentColorIndex = randIndex;
        }

        public void DisableTutorial()
        {
            tutorial.SetActive(false);
        }

        void OnThemeChange()
        {
            // Themes other than Day and Night leave the colour unchanged.
            switch (ThemeManager.currentTheme)
            {
                case Theme.Day:
                    bgSprite.color = ThreeSixtyManager.dayBgSpriteColor;
                    break;

                case Theme.Night:
                    bgSprite.color = ThreeSixtyManager.nightBgSpriteColor;
                    break;

                default:
                    break;
            }
        }
    }
}
