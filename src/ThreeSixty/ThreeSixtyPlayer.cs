/*
 * Drives the ball in the 360 mode. Start loads the chosen ball skin, freezes the body and hides
 * collisions until OnGamePlayStart releases it with a push. FixedUpdate then keeps pulling its
 * speed toward a constant value. Border contacts give haptic and sound feedback, switch the
 * obstacle set and count hits. Leaving a border on non-circle shapes nudges the ball toward the
 * centre. Triggers grow the segment count on points, wear down obstacles, collect stars and end
 * the run on spikes through DestroyPlayer, which hands off to ThreeSixtyManager and sets
 * GameManager.isGameOver.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;
using Random = UnityEngine.Random;
using CandyCoded.HapticFeedback;
namespace ThreeSixty
{
    public class ThreeSixtyPlayer : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so the last instance to awaken is the one other classes reach.
        /// </summary>
        public static ThreeSixtyPlayer Instance;

        public Transform playerTextTransform;
        public Transform playerView;
        public Transform playerSpriteHolder;
        public Rigidbody2D rb;
        public Collider2D playerCollider;
        public SpriteRenderer ballRenderer;
        public TextMeshPro noOfSegments;
        public bool isPlayed;
        public bool isDead;
        public int hitCount;
        public float speed = 3.5f;
        public float factor = 10f;
        /// <summary>
        /// Count shown in noOfSegments: Add raises it and Remove lowers it, each refreshing the
        /// text.
        /// </summary>
        public int currentNoOfSegments = 3;
        public GameObject customizeBallContainer;
        
        /// <summary>
        /// Stays true for one wait after a border hit, so a burst of contacts adds only one to
        /// hitCount.
        /// </summary>
        private bool isHitCoolingDown;
        private bool isObstacleHitCoolingDown;

        private void Awake()
        {
            Instance = this;
        }

        private void OnEnable()
        {
            ThemeManager.OnThemeChange += this.OnThemeChange;
        }

        private void OnDisable()
        {
            ThemeManager.OnThemeChange -= this.OnThemeChange;
        }

        void GetCustomizeBall()
        {
            // Defaults to the first prefab; the loop has no break, so the last prefab whose ballId
            // matches the saved id wins, and with no match the first prefab is kept.
            var ballPurchase = PurchaseManager.Instance.characterPrefabs[0];
            var currentBallId = PlayerPrefs.GetString(CONSTENT.CUSTOMIZE_BALL);
            if (currentBallId != null)
            {
                try
                {
                    for (int i = 0; i < PurchaseManager.Instance.characterPrefabs.Length; i++)
                    {
                        if (currentBallId == PurchaseManager.Instance.characterPrefabs[i].ballId)
                        {
                            ballPurchase = PurchaseManager.Instance.characterPrefabs[i];
                        }
                    }
                    ballRenderer.sprite = ballPurchase.ballImage.sprite;
                    GameManager.Instance.explossionParticle = ballPurchase.explossionParticle.gameObject;
                    GameManager.Instance.ignoreNumbers = ballPurchase.ignoreColors.numbers;
                    SoundManager.Instance.bounceSound.clip = ballPurchase.bounceClip;
                    SoundManager.Instance.destroyBallSound.clip = ballPurchase.destroyClip;
                }
                catch (NullReferenceException e)
                {
                    print(e);
                }
                catch (UnassignedReferenceException e)
                {
                    print(e);
                }
            }
        }
        // Start is called before the first frame update
        void Start()
        {
            GetCustomizeBall();
            // The body stays kinematic with its collider off until OnGamePlayStart, so it neither
            // moves nor triggers anything before play begins.
            rb.isKinematic = true;
            playerCollider.enabled = false;
            noOfSegments.text = currentNoOfSegments.ToString();
            // Applies the current theme at once, because the subscription made in OnEnable only
            // fires on later changes.
            OnThemeChange();
        }
        void OnThemeChange()
        {
            if (ThemeManager.currentTheme == Theme.Night)
            {
                noOfSegments.color = Color.white;
            }
            else if (ThemeManager.currentTheme == Theme.Day)
            {
                noOfSegments.color = Color.black;
            }
        }
        private void UpdatePlayerColor()
        {
            // Tweens the ball over 0.25 s toward the colour at ThreeSixtyManager.currentColorIndex
            // in ColorManager.colorSwitchColors.
            ballRenderer.DOColor(ColorManager.colorSwitchColors[ThreeSixtyManager.currentColorIndex], 0.25f);
        }

        public void OnGamePlayStart()
        {
            isPlayed = true;
            rb.isKinematic = false;
            playerCollider.enabled = true;
            // The start push goes along +x with the default force mode.
            rb.AddForce(new Vector2(10f, 0));
        }
        // Update is called once per frame
        void Update()
        {
            // Resets the view's rotation every frame, so it does not spin with the physics body.
            playerView.rotation = Quaternion.Euler(PV.VECTOR_0);
            
        }
        /// <summary>
        /// Each step closes a fixed share of the gap to speed. With speed 3.5, factor 10 and a 0.02
        /// s step, t is 0.2, so a velocity of (7,0) becomes 7 + (3.5 − 7) × 0.2 = 6.3. A zero
        /// velocity normalises to zero, so a stopped ball stays stopped. Steering ends once the
        /// game is over.
        /// </summary>
        void FixedUpdate()
        {
            Vector2 currentVelocity = rb.velocity;
            Vector2 adjustedVelocity = currentVelocity.normalized * speed;
            if (!GameManager.Instance.isGameOver)
            {
                rb.velocity = Vector3.Lerp(currentVelocity, adjustedVelocity, Time.fixedDeltaTime * factor);
            }
        }

        private void OnCollisionEnter2D(Collision2D collisionInfo)
        {
            if (collisionInfo.gameObject.layer == ThreeSixtyLayers.BORDER)
            {
                VibrationManager.TriggerVibration(HapticTypes.LightImpact);
                SoundManager.PlaySound(SoundManager.Instance.bounceSound);
                // Feedback and the set change happen on every border contact; only the hit count
                // is gated by the cooldown.
                ThreeSixtyObstacleManager.Instance.ChangeSet();
                if (!isHitCoolingDown)
                {
                    isHitCoolingDown = true;
                    // A coroutine cannot be started on an inactive object, so the count only rises
                    // while the ball is active in the hierarchy.
                    if (gameObject.activeInHierarchy)
                    {
                        StartCoroutine(IncreaseHit());
                    }
                }
            }
        }

        IEnumerator IncreaseHit()
        {
            // The count rises at once; the flag clears only after the wait.
            hitCount++;
            yield return PV.WAIT_FOR_P2;
            isHitCoolingDown = false;
        }

        private void OnCollisionExit2D(Collision2D collisionInfo)
        {
            if (collisionInfo.gameObject.layer == ThreeSixtyLayers.BORDER)
            {
                // Circle shapes get no nudge; other shapes get one each time the ball leaves a
                // border.
                if (ThreeSixtyManager.shapeType != ShapeType.Circle)
                {
                    RandomnessInForce();
                }
            }
        }

        /// <summary>
        /// Pushes one unit per axis toward the origin, chosen by quadrant. At (2, −3) the push is
        /// (−1, 1). A position exactly on either axis matches no branch, so the impulse is (0, 0).
        /// </summary>
        void RandomnessInForce()
        {
            var playerPosition_X = transform.position.x;

            var playerPosition_Y = transform.position.y;

            int pushX = 0, pushY = 0;

            var random = Random.value;
            if (playerPosition_X > 0 && playerPosition_Y > 0)
            {

                pushX = -1;
                pushY = -1;
            }
            else if (playerPosition_X > 0 && playerPosition_Y < 0)
            {
                pushX = -1;
                pushY = 1;
            }
            else if (playerPosition_X < 0 && playerPosition_Y > 0)
            {
                pushX = 1;
                pushY = -1;
            }
            else if (playerPosition_X < 0 && playerPosition_Y < 0)
            {
                pushX = 1;
                pushY = 1;
            }
            rb.AddForce(new Vector2(pushX, pushY), ForceMode2D.Impulse);

        }

        /// <summary>
        /// Clears the obstacle cooldown after the wait, so only one obstacle hit counts per window,
        /// whichever obstacle it is.
        /// </summary>
        IEnumerator CheckObstacleHit()
        {
            yield return PV.WAIT_FOR_P5;
            isObstacleHitCoolingDown = false;
        }

        /// <summary>
        /// The layer checks are separate ifs rather than else-ifs, so each trigger goes through
        /// every check in turn.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D triggerInfo)
        {
            if (triggerInfo.gameObject.layer == ThreeSixtyLayers.LEVEL_FINISH)
            {
                ThreeSixtyCircleController.Instance.deadZone.SetActive(false);
            }
            if (triggerInfo.gameObject.layer == ThreeSixtyLayers.POINT)
            {
                var threeSixtyPoint = triggerInfo.gameObject.GetComponent<ThreeSixtyPoint>();

                if (threeSixtyPoint != null)
                {
                    // Grows the ball by the point's value, then returns the point to its manager.
                    Add(threeSixtyPoint.pointValue);
                    ThreeSixtyPointManager.Instance.DeactivePoint(threeSixtyPoint);
                    SoundManager.PlaySound(SoundManager.Instance.point);
                }
            }
            if (triggerInfo.gameObject.layer == ThreeSixtyLayers.OBSTACLE && !isObstacleHitCoolingDown)
            {
                isObstacleHitCoolingDown = true;
                StartCoroutine(CheckObstacleHit());
                ThreeSixtyObstacle threeSixtyObstacleInfo = triggerInfo.GetComponent<ThreeSixtyObstacleCollider>().threeSixtyObstacle;
                if (threeSixtyObstacleInfo != null)
                {
                    threeSixtyObstacleInfo.Reduce();
                    threeSixtyObstacleInfo.Animate();
                    // Marks the struck obstacle's box as the active one, then bursts particles in
                    // the obstacle's colour.
                    ThreeSixtyObstacleManager.Instance.currentActiveBox = threeSixtyObstacleInfo.obstacleSet.obstacleBox;
                    ParticleEffect(threeSixtyObstacleInfo.obstacleSpriteRenderer.color);
                }
            }
            if (triggerInfo.gameObject.layer == ThreeSixtyLayers.STAR)
            {
                var threeSixtyStar = triggerInfo.GetComponent<ThreeSixtyStar>();
                if (threeSixtyStar != null)
                {
                    // The collider goes off first, so the star cannot be collected twice before
                    // the manager deactivates it.
                    threeSixtyStar.boxCollider2D.enabled = false;
                    // Moves one pearl from the shown count to the collected count and adds one
                    // ruby.
                    GlobalData.countTotalShowedPEARL--;
                    GlobalData.countTotalCollectedPEARL++;
                    GlobalData.countCurrentRuby++;
                    ThreeSixtyPointManager.Instance.DeactiveStar(threeSixtyStar);
                    Instantiate(GameManager.Instance.bonusPoint, triggerInfo.gameObject.transform.position,
                        GameManager.Instance.bonusPoint.transform.rotation);
                    SoundManager.PlaySound(SoundManager.Instance.rubySound);
                }
                
            }
            if (triggerInfo.gameObject.layer == ThreeSixtyLayers.SPIKE)
            {
                // Spikes end the run at once, with a white burst at the ball.
                ParticleEffect(Color.white);
                DestroyPlayer();
            }
        }

        /// <summary>
        /// Takes an object from the pool, places it at the ball with the ball's rotation, tints its
        /// start colour, then activates it and plays it.
        /// </summary>
        private void ParticleEffect(Color color)
        {
            var particle = ThreeSixtyManager.Instance.particlePool.PoolFirstPrefab();
            particle.transform.position = transform.position;
            particle.transform.rotation = transform.rotation;
            var mainModule = particle.GetComponent<ParticleSystem>().main;
            mainModule.startColor = color;
            particle.SetActive(true);
            particle.GetComponent<ParticleSystem>().Play();
        }

        public void Add(int len)
        {
            // For example, 3 segments plus a point worth 4 shows 7.
            currentNoOfSegments += len;
            noOfSegments.text = currentNoOfSegments.ToString();

        }

        public void Remove(int len)
        {
            // The removed amount is added to the score, so removing 2 from 7 shows 5 and adds 2 to
            // GlobalData.score.
            GlobalData.score += len;
            currentNoOfSegments -= len;
            noOfSegments.text = currentNoOfSegments.ToString();
        }
        /// <summary>
        /// Hides the ball and label, blocks input and plays failure feedback.
        /// ThreeSixtyManager.GameOver runs before isGameOver is set, so on the first death it still
        /// sees the flag as false.
        /// </summary>
        public void DestroyPlayer()
        {
            isDead = true;
            ThreeSixtyCircleController.isToDisableInput = true;
            playerCollider.enabled = false;
            playerView.gameObject.SetActive(false);
            playerSpriteHolder.gameObject.SetActive(false);
            noOfSegments.gameObject.SetActive(false);
            VibrationManager.TriggerVibration(HapticTypes.Failure);
            SoundManager.PlaySound(SoundManager.Instance.destroyBallSound);
            ThreeSixtyManager.Instance.GameOver();
            if (!GameManager.Instance.isGameOver)
            {
                GameManager.Instance.isGameOver = true;
            }
        }
    }
}
