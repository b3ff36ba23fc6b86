/*
 * Drives the player ball. It keeps the rigidbody's speed drifting toward a set value, applies the
 * chosen ball skin to shared managers, reacts to border, spike and powerup contacts, and runs the
 * shield show and hide sequences. Awake caches the rigidbody, the sprite renderer and the child
 * named Shield before Start uses them. Collisions write into shared state in GlobalData,
 * GameManager and SoundManager. Leaving a border contact gives a per-scene nudge, chosen once in
 * CheckLevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ball : MonoBehaviour {
    /// <summary>
    /// Physics layer numbers for the two powerup pickups checked in OnTriggerEnter2D; they must
    /// match the layers set on those pickup objects.
    /// </summary>
    public static int BAR_GAIN_LAYER = 18;
    public static int RESET_BLINK_LAYER = 19;


    public GameObject customizeBallContainer;

    // speed of ball
    public float speed = 10f;
    /// <summary>
    /// Sets how fast FixedUpdate pulls velocity toward the target speed; multiplied by the physics
    /// step, it becomes the Lerp fraction.
    /// </summary>
    public float factor = 6f;
    /// <summary>
    /// isInShieldMode covers the whole shield lifetime, while isShieldReady is true only from 0.5 s
    /// after activation until the hide sequence starts.
    /// </summary>
    public bool isInShieldMode, isShieldReady;
    bool isPause; // is game pause    

    Rigidbody2D rb;
    GameObject shield;
    SpriteRenderer ballSpriteRenderer;
    /// <summary>
    /// Scene flags set once in CheckLevel. At most one is true, and it picks the nudge in
    /// OnCollisionExit2D.
    /// </summary>
    bool isBlinkRectangle, isColourOrBlinkCircle, isOtherBlink;
    void Awake() {
        rb = gameObject.GetComponent<Rigidbody2D>();
        ballSpriteRenderer = GetComponent<SpriteRenderer>();
        shield = transform.Find("Shield").gameObject;
    }

    void Start ()
    {        
        // Initial push to the right, so the ball is moving before FixedUpdate steers its speed; a
        // zero velocity would stay zero, since its normalized form is zero.
        rb.AddForce(new Vector2(10f, 0.0f));
        GetCustomizeBall();
        CheckLevel();        
    }

    void CheckLevel()
    {
        if (Navigation.GetCurrentScene() == Scenes.BlinkRectangle)
        {
            isBlinkRectangle = true;
        }
        else if(Navigation.GetCurrentScene() == Scenes.ColourCircle || Navigation.GetCurrentScene() == Scenes.BlinkCircle)
        {
            isColourOrBlinkCircle = true;
        }
        else if(Navigation.GetCurrentScene() == Scenes.BlinkOctagon || Navigation.GetCurrentScene() == Scenes.BlinkTriangle)
        {
            isOtherBlink = true;
        }
    }

    void FixedUpdate()
    {
        Vector2 originalVel = rb.velocity;
        // Keeps the direction and sets the length to speed. Example: velocity (3,4) with speed 10
        // gives a target of (6,8).
        Vector2 newVel = originalVel.normalized * speed;
        // Each physics step closes only part of the gap. With factor 6 and a 0.02 s step the
        // fraction is 0.12, so speed 5 becomes 5.6 on its way to 10. Once the game is over,
        // velocity is left to the physics engine.
        if (!GameManager.Instance.isGameOver)
            rb.velocity = Vector3.Lerp(originalVel, newVel, Time.fixedDeltaTime * factor);
    }

    void GetCustomizeBall()
    {
        // Falls back to the first prefab when the saved id matches none; if several match, the
        // last one in the array wins.
        BallPurchase selectedBall = PurchaseManager.Instance.characterPrefabs[0];
        string selectedBallId = PlayerPrefs.GetString(CONSTENT.CUSTOMIZE_BALL);
        if (selectedBallId != null)
        {
            try
            {
                for (int i = 0; i < PurchaseManager.Instance.characterPrefabs.Length; i++)
                {
                    if (selectedBallId == PurchaseManager.Instance.characterPrefabs[i].ballId)
                    {
                        selectedBall = PurchaseManager.Instance.characterPrefabs[i];
                    }
                }
                // Pushes the chosen ball's sprite, explosion, ignored numbers and sounds into the
                // shared managers, where other code reads the skin from.
                ballSpriteRenderer.sprite = selectedBall.ballImage.sprite;
                GameManager.Instance.explossionParticle = selectedBall.explossionParticle.gameObject;
                GameManager.Instance.ignoreNumbers = selectedBall.ignoreColors.numbers;
                SoundManager.Instance.bounceSound.clip = selectedBall.bounceClip;
                SoundManager.Instance.destroyBallSound.clip = selectedBall.destroyClip;
            }
            catch(System.NullReferenceException error)
            {
                // A missing reference stops the copying at that point; settings already assigned
                // stay in place, and the error is only printed.
                print(error);
            }
            catch (UnassignedReferenceException error)
            {
                print(error);
            }               
        }
    }

    void OnCollisionEnter2D(Collision2D collision) {        
		// Every contact spawns a hit particle, whatever it hits; the coroutine can only start
		// while the ball is active in the hierarchy.
		if (gameObject.activeInHierarchy) {            
            StartCoroutine(ExplodeEffect (gameObject.transform));            
		}

        if (collision.gameObject.CompareTag(CONSTENT.BORDER) || collision.gameObject.CompareTag(CONSTENT.SPIKE_CELL_TAG))
        {
            // The bonus scene skips the pearl toggle; elsewhere a missing circle point is logged
            // rather than stopping the bounce handling.
            if (Navigation.GetCurrentScene() != Scenes.Bonus)
            {
                try
                {
                    GameManager.Instance.circlePoint.ShowHidePearl();
                }
                catch (System.NullReferenceException error)
                {
                    print(error);
                }
            }
            
            GlobalData.bounces++;
            // Sets the flag when the score has reached 5 within the first 10 counted bounces.
            // Example: score 5 on bounce 9 sets it, but on bounce 11 it does not.
            if (GlobalData.bounces <= 10 && GlobalData.score >= 5)
                GlobalData.doUnloack5Diamond = true;
            SoundManager.PlaySound (SoundManager.Instance.bounceSound);
            VibrationManager.TriggerVibration(HapticTypes.LightImpact);
        }		
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        // Each pickup is hidden first so it cannot trigger again, then its claim flag is set
        // before BlinkManager applies the effect.
        if(other.gameObject.layer == BAR_GAIN_LAYER)
        {
            other.gameObject.SetActive(false);
            PowerupManager.Instance.isBarGainClaimed = true;
            BlinkManager.Instance.BarGainWithPowerup();                        
        }
        else if(other.gameObject.layer == RESET_BLINK_LAYER)
        {
            other.gameObject.SetActive(false);
            PowerupManager.Instance.isResetBlinkClaimed = true;            
            BlinkManager.Instance.ResetBlinkWithPowerup();
        }
    }
    
	IEnumerator ExplodeEffect(Transform tr){
		GameObject instance = Instantiate (GameManager.Instance.hitParticle);
		// The particle sits at z -1 and is destroyed after one second.
		instance.transform.position = new Vector3 (tr.position.x, tr.position.y, -1f);
		yield return Wait.S_1;
		Destroy (instance);
    }

    #region Shield

    public void OnShieldMode()
    {
        // Marks that a shield was collected, shows the shield info and grows the shield; it
        // protects only once ShowShield sets isShieldReady.
        GlobalData.noShieldCollected = false;
        GamePlayUI.Instance.shieldInfo.SetActive(true);
        isInShieldMode = true;
        StartCoroutine(ShowShield());
    }

    public void OnDestroyShieldMode()
    {
        Handheld.Vibrate();
        // The int overload of Random.Range excludes the upper bound, so the next shield needs 20
        // to 24 more points. Example: score 37 gives 57 to 61.
        GameManager.Instance.spike.GetComponent<Spike>().minShowShieldScore = GlobalData.score + Random.Range(20, 25);
        GamePlayUI.Instance.shieldInfo.SetActive(false);
        StartCoroutine(HideShield());
    }

    IEnumerator ShowShield()
    {
        shield.SetActive(true);
        // Grows the shield to full scale over 0.4 s; readiness waits 0.5 s, so the growth has
        // finished.
        StartCoroutine(Actions.ZoomTo(shield, new Vector2(0.9144328f, 0.9144328f), 0.4f));
        yield return Wait.SP_5;
        isShieldReady = true;
        yield return null;
    }

    IEnumerator HideShield()
    {
        // Readiness ends at once, while isInShieldMode stays true until the blinking is done.
        isShieldReady = false;
        float showHideTime = 0.1f;
        // Three fade-out and fade-in pairs of 0.1 s each, plus one extra 0.1 s pause, give 0.7 s
        // before the shrink.
        StartCoroutine(Actions.FadeTo(shield, 0f, showHideTime));
        yield return Wait.SP_1;
        StartCoroutine(Actions.FadeTo(shield, 1f, showHideTime));
        yield return Wait.SP_1;
        StartCoroutine(Actions.FadeTo(shield, 0f, showHideTime));
        yield return Wait.SP_1;
        StartCoroutine(Actions.FadeTo(shield, 1f, showHideTime));
        yield return Wait.SP_1;
        StartCoroutine(Actions.FadeTo(shield, 0f, showHideTime));
        yield return Wait.SP_1;
        StartCoroutine(Actions.FadeTo(shield, 1f, showHideTime));
        yield return Wait.SP_1;
        yield return Wait.SP_1;
        isInShieldMode = false;
        // Shrinks to zero over 0.4 s and disables the object only after that wait, so the shrink
        // stays visible.
        StartCoroutine(Actions.ZoomTo(shield, new Vector2(0, 0), 0.4f));
        yield return Wait.SP_4;
        shield.SetActive(false);
        yield return null;
    }

    #endregion

    private void OnCollisionExit2D(Collision2D other)
    {
        // Checks the root object's tag, so a border built from child colliders still counts.
        if (other.collider.transform.root.CompareTag(CONSTENT.BORDER))
        {
            if (isBlinkRectangle)
            {
                RandomnessForBlinkRectangle();
            }
            else if (isColourOrBlinkCircle)
            {
                RandomnessForCircle();
            }
            else if (isOtherBlink)
            {
                RandomnessForOtherBlink();
            }
        }
    }

    void RandomnessForBlinkRectangle()
    {
        Vector2 velocity = rb.velocity;
        // Only slow horizontal motion gets pushed further in the same direction. Example: x
        // velocity -3 receives a -25.5 force; -9 or exactly 0 receives none.
        if (velocity.x > -8 && velocity.x < 0)
        {
            rb.AddForce(new Vector2(-25.5f, 0.0f));
        }
        else if (velocity.x > 0 && velocity.x <= 8)
        {
            rb.AddForce(new Vector2(25.5f, 0.0f));
        }
    }

    void RandomnessForOtherBlink()
    {
        Vector2 velocity = rb.velocity;
        // Same rule, with a narrower band of 6 and a weaker push of 15.5.
        if (velocity.x > -6 && velocity.x < 0)
        {
            rb.AddForce(new Vector2(-15.5f, 0.0f));
        }
        else if (velocity.x > 0 && velocity.x <= 6)
        {
            rb.AddForce(new Vector2(15.5f, 0.0f));
        }
    }

    void RandomnessForCircle()
    {
        float x, y;
        x = gameObject.transform.position.x;
        y = gameObject.transform.position.y;

        // Four bands near the left, right, bottom and top each pick one of two diagonal impulses
        // at random. A ball near a corner or the centre gets no impulse.
        if (x < -1.5f && y < 1.3f && y > -1.3f)
        {
            if (Random.value > 0.5)
            {
                rb.AddForce(new Vector2(1, 1), ForceMode2D.Impulse);
            }
            else
            {
                rb.AddForce(new Vector2(-1, -1), ForceMode2D.Impulse);
            }
        }
        else if (x > 1.5f && y < 1.3f && y > -1.3f)
        {
            if (Random.value > 0.5)
            {
                rb.AddForce(new Vector2(1, 1), ForceMode2D.Impulse);
            }
            else
            {
                rb.AddForce(new Vector2(-1, -1), ForceMode2D.Impulse);
            }
        }
        else if (y < -1.5f && x < 1.3f && x > -1.3f)
        {
            if (Random.value > 0.5)
            {
                rb.AddForce(new Vector2(-1, 1), ForceMode2D.Impulse);
            }
            else
            {
                rb.AddForce(new Vector2(1, 1), ForceMode2D.Impulse);
            }
        }
        else if (y > 1.5f && x < 1.3f && x > -1.3f)
        {
            if (Random.value > 0.5)
            {
                rb.AddForce(new Vector2(-1, -1), ForceMode2D.Impulse);
            }
            else
            {
                rb.AddForce(new Vector2(1, -1), ForceMode2D.Impulse);
            }
        }
    }
}
