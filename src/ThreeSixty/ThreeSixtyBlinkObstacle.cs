/*
 * Makes an obstacle fade toward a final colour and then flicker out, unless ResetBlink is called
 * in time. Update waits for play to start and for a random delay to pass. It then activates
 * obstacles one by one as the player's hitCount grows, and the static activeNowCount is shared
 * across all instances to track this. Once an obstacle is active, currentColor counts down. Below
 * 1.1 a 3-second colour tween to finalColor starts, and below 0.4 the Flicker coroutine runs and
 * finally sets isObstacleDead. ResetBlink restores the colour and restarts the countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace ThreeSixty
{
    public class ThreeSixtyBlinkObstacle : MonoBehaviour
    {
        public ThreeSixtyObstacle obstacle;
        private float currentColor = 1.2f;
        Tween myColorTo;
        float duration;
        private int hitsPerObstacle = 1;
        private float collisionInterval = 0.1f;
        private bool coroutineStart;
        IEnumerator flicker;
        private float startDelay;
        public static int activeNowCount;
        private bool isActive = false;
        private Color fromColor;
        private Color finalColor;
        public bool isObstacleDead;

        private void Reset()
        {
            obstacle = GetComponent<ThreeSixtyObstacle>();
        }

        private void Start()
        {
            fromColor = ThreeSixtyObstacleManager.Instance.blinkObstacleColor;
            finalColor = ThreeSixtyReferences.Instance.finalColor;
            currentColor = 1.2f;
            collisionInterval = 0;
            // activeNowCount is static, so every instance's Start sets the shared count back to
            // zero.
            activeNowCount = 0;
            duration = .2f;
            obstacle.obstacleSpriteRenderer.color = fromColor;
            obstacle.obstacleSpriteRenderer.enabled = true;
            // The int overload excludes the max and gives 2 to 5. Update subtracts 4 × deltaTime
            // from it, so the wait lasts 0.5 to 1.25 seconds of play.
            startDelay = Random.Range(2, 6);
            myColorTo = null;
            isObstacleDead = false;
        }

        private void Update()
        {
            if (!ThreeSixtyPlayer.Instance.isPlayed) return;

            startDelay -= Time.deltaTime * 4f;
            if (startDelay > 0)
            {
                return;
            }

            collisionInterval -= Time.deltaTime;

            // With hitsPerObstacle 1, only an instance that finds activeNowCount equal to hitCount
            // activates, and it then increments the count. The result is at most one newly active
            // obstacle for each hit.
            if (!isActive && (activeNowCount == (ThreeSixtyPlayer.Instance.hitCount / hitsPerObstacle)))
            {
               isActive = true;
                activeNowCount++;
            }

            if (!isActive)
            {
                return;
            }

            // At duration 0.2 per second, going from 1.2 down to 1.1 takes 0.5 s, and down to 0.4
            // takes 4 s.
            currentColor -= (duration * Time.deltaTime);
            if (currentColor < 1.1f && myColorTo == null)
            {
                myColorTo = obstacle.obstacleSpriteRenderer.DOColor(finalColor, 3f);
            }

            if (currentColor < 0.4f)
            {
                if (!coroutineStart)
                {
                    flicker = Flicker();
                    StartCoroutine(flicker);
                }
                // The flag stays set, so Flicker is not started again until ResetBlink clears it.
                coroutineStart = true;
            }

            if (currentColor < 0.0f)
            {
                currentColor = 0;
            }
        }

        /// <summary>
        /// Runs 26 steps that alternate the sprite between hidden and shown. Because i / 10 is
        /// integer division, each wait is 0.13 s for steps 0–9, 0.08 s for 10–19 and 0.03 s for
        /// 20–25, about 2.28 s in total. The sprite ends hidden.
        /// </summary>
        IEnumerator Flicker()
        {
            for (int i = 0; i < 26; i++)
            {
                if (i % 2 == 0)
                {
                    obstacle.obstacleSpriteRenderer.enabled = false;
                }
                else
                {
                    obstacle.obstacleSpriteRenderer.enabled = true;
                }

                yield return new WaitForSeconds(.13f - ((i / 10) * 0.05f));
            }

            obstacle.obstacleSpriteRenderer.enabled = false;
            isObstacleDead = true;
        }

        /// <summary>
        /// Ignored while collisionInterval is positive, which means within 0.2 s of the last
        /// accepted reset. Otherwise it restarts the countdown at 1.4 to 2.2, stops the flicker and
        /// shows the sprite again. It also tweens back to fromColor over 0.25 s and kills the fade
        /// tween so that it can start anew.
        /// </summary>
        public void ResetBlink()
        {
            if (collisionInterval <= 0)
            {
                duration = .2f;
                currentColor = 1.2f + Random.Range(0.2f, 1f);
                collisionInterval = 0.2f;
                coroutineStart = false;
                if (flicker != null)
                {
                    StopCoroutine(flicker);
                }

                obstacle.obstacleSpriteRenderer.enabled = true;
                isObstacleDead = false;
                obstacle.obstacleSpriteRenderer.DOColor(fromColor, .25f);
                if (myColorTo != null)
                {
                    myColorTo.Kill();
                    myColorTo = null;
                }
            }
        }
    }
}
