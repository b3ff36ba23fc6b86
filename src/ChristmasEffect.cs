/*
 * Moves Christmas figures up and down in step with the player's circle rotation, and plays a
 * background track that follows the music switch. Each rotation event calls Animate, which moves
 * the figures between two local heights as t rises from 0 to 1, then flips the bounds so the
 * motion ping-pongs. Turning the other way swaps the bounds and mirrors t, so the figures continue
 * from where they stand. Handlers are added on enable and removed on disable, which also stops the
 * music.
 */
using UnityEngine;

public class ChristmasEffect : MonoBehaviour {

	public static ChristmasEffect instance;

	public GameObject santaCart;
	public GameObject deer1;
	public GameObject deer2;
	public GameObject deer3;
	public GameObject sock_doll;
	public GameObject panda_smallTree;
	public GameObject fairy_bigTree;
    public Transform transformBall;

	/// <summary>
	/// Defaults to 0, so the figures travel between local y -1 and 0.
	/// </summary>
	float maximum;
	private float minimum = -1;
	/// <summary>
	/// Progress of the current sweep. It is static, so instances share it, and Start resets it.
	/// </summary>
	static float t = 0;
	float deer2Adjust;
	float deer3Adjust;
	float santaAdjust;
	private int prevDirection = 1;
	private bool isDirectionChanged = false;
    public AudioSource christmasBG;
    private bool wasDay;

    private void OnEnable()
    {
        Controller.OnCircleRotate += OnCircleRotate;
        SoundManager.OnMusicToggled += OnSoundToggled;
    }

    private void OnDisable()
    {
        Controller.OnCircleRotate -= OnCircleRotate;
        SoundManager.OnMusicToggled -= OnSoundToggled;
        christmasBG.Stop();
    }

    void OnCircleRotate(int dir)
    {
        Animate(dir);
        
    }

    void OnSoundToggled()
    {
        PlayBackGroundSound();
    }

    void PlayBackGroundSound()
    {
        // Follows the music switch. Stop before Play restarts the track from the beginning.
        if (SoundManager.isMusicOn)
        {
            christmasBG.Stop();
            christmasBG.Play();
        }
        else
        {
            christmasBG.Stop();
        }
    }

    void Awake()
    {
        // Keeps the first instance; a later one does not replace it.
        instance = (instance == null) ? this : instance;
    }
    void Start () {

        t = 0;
		deer2Adjust = 0.1f;
		deer3Adjust = 0.2f;
		santaAdjust = 0.3f;
		santaCart.transform.localPosition = new Vector3 (0, minimum, 0);
		deer1.transform.localPosition = new Vector3 (0, minimum, 0);
		deer2.transform.localPosition = new Vector3 (0, minimum, 0);
		deer3.transform.localPosition = new Vector3 (0, minimum, 0);
		panda_smallTree.transform.localPosition = new Vector3 (0, maximum, 0);
		sock_doll.transform.localPosition = new Vector3 (0, minimum, 0);
		fairy_bigTree.transform.localPosition = new Vector3 (0, maximum, 0);
        PlayBackGroundSound();
	}

	public void Animate (int direction) {

		if (direction == -1 && prevDirection == 1) {
			isDirectionChanged = true;
			prevDirection = -1;
		} 
		else if (direction == 1 && prevDirection == -1) {
			isDirectionChanged = true;
			prevDirection = 1;
		}

		if (isDirectionChanged) {
			isDirectionChanged = false;
			float swap = maximum;
			maximum = minimum;
			minimum = swap;
			// Mirroring keeps positions continuous. Example: t 0.3 becomes 0.7, and Lerp over the
			// swapped bounds at 0.7 lands on the same point as before.
			t = Mathf.Abs (1 - t);
		}

		deer1.transform.localPosition = new Vector3 (0, Mathf.Lerp(minimum, maximum, t), 0);

		// The second and third deer and the cart start moving only once t reaches 0.2, 0.4 and
		// 0.6, and then trail deer1 by 0.1, 0.2 and 0.3.
		if (t >= 0.2f)
			deer2.transform.localPosition = new Vector3 (0, Mathf.Lerp(minimum, maximum, t - deer2Adjust), 0);
		if (t >= 0.4f)
			deer3.transform.localPosition = new Vector3 (0, Mathf.Lerp(minimum, maximum, t - deer3Adjust), 0);
		if (t >= 0.6f)
			santaCart.transform.localPosition = new Vector3 (0, Mathf.Lerp(minimum, maximum, t - santaAdjust), 0);


		// The trees move opposite to the deer and the doll.
		panda_smallTree.transform.localPosition = new Vector3 (0, Mathf.Lerp(maximum, minimum, t), 0);
		sock_doll.transform.localPosition = new Vector3 (0, Mathf.Lerp(minimum, maximum, t), 0);
		fairy_bigTree.transform.localPosition = new Vector3 (0, Mathf.Lerp(maximum, minimum, t), 0);

		// Advanced once per rotation event. The events come from Controller.FixedUpdate, where
		// Time.deltaTime reports the physics step, so a full sweep takes about one second of
		// rotation.
		t += 1f * Time.deltaTime;

		// Past the end of a sweep, the bounds swap and t restarts at 0, reversing the travel.
		if (t > 1.0f) {
			float swap = maximum;
			maximum = minimum;
			minimum = swap;
			t = 0.0f;
		}

	}
}
