/*
 * Runs one play session. It registers itself as the static instance, resets the per-game
 * GlobalData counters, counts games played and seconds played, and shows the current ruby count.
 * It pauses by setting Time.timeScale to 0 and creating a pause overlay, and resumes by reversing
 * both. Other scripts such as Pause reach it through Manage.instance, which is set in Awake so
 * that it exists before any Start runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class Manage : MonoBehaviour
{
	public static Manage instance;
	public Dictionary<int,int> spikeCell;
	

	public GameObject spike;
	public bool isPause = false;
	public bool isGameOver = false;
	public int[] ignoreNumbers;
	public int MAX_SPIKE_PER_REGION = 8;
	public int MAX_SPIKE_SCORE = 100;
	public int MIN_SPIKE_PER_REGION = 2;
	public int NUMBER_OF_REGION = 4;
	public int MIN_GAP_BETWEEN_SPIKE_SET = 3;
	public int SURPRISE_SPIKE_LENGTH = 3;
	public IEnumerator showRuby;
	public int[,] SURPRISE_STEP = new int[,]{{10,24},{7,60},{6,90},{5,115},{3,135}};

	public string currentLevel;

	public Text rubyCount;
	public GameObject shieldMode;
	public GameObject circle;
	public GameObject ball;
	public GameObject pause;

	private GameObject pauseOverlay;
	public GameObject statusLayer;
	public GameObject explossionParticle;
	public GameObject hitParticle;
	public GameObject shieldExplore;
	public GameObject pearl;
	public GameObject bonusPoint;
	public GameObject shield;
	public GameObject ballHitSound;

	public Sprite dayCircleBorderSprite;
	public Sprite nightCircleBorderSprite;
	public Sprite dayPauseButton;
	public Sprite nightPauseButton;

	public Image pauseButton;

	public  int EASE_LIMIT= 10;

	void Awake ()
	{
		init ();
	}

	void Start ()
	{
		// Every per-game counter is zeroed here because GlobalData members are static and would
		// otherwise carry the last game's values into this scene.
		GlobalData.hit = 0;
		GlobalData.score = 0;
		GlobalData.bounces = 0;

		GlobalData.pearls = 0;
		GlobalData.shield = 0;

		GlobalData.countTotalShowedPEARL = 0;
		GlobalData.countTotalCollectedPEARL = 0;
		GlobalData.countTotalShowedSHIELD = 0;
		GlobalData.countTotalCollectedSHIELD = 0;

		GlobalData.countCurrentRuby = 0;

		// Begins at 1 rather than 0; timeCount adds one for each second after that.
		Stat.secondsPlayed = 1;

		GlobalData.doUnloack5Diamond = false;

		GlobalData.noShieldCollected = true;


		currentLevel = Application.loadedLevelName;

		StartCoroutine (timeCount ());

		SetGamePlay ();

	}

	void SetGamePlay(){
		// GetInt returns 0 when the key is missing, so the first game stores 1.
		int gamePlayed = PlayerPrefs.GetInt(CONSTENT.GAME_PLAYED);
		PlayerPrefs.SetInt(CONSTENT.GAME_PLAYED, gamePlayed + 1);
	}

	private void SetDayNightMode(bool day){
		if(!day) {
			Camera.main.backgroundColor = Colors.RGB(46f, 45f, 59f);
			pauseButton.sprite = nightPauseButton;
			circle.transform.Find("CircleBorder").gameObject.GetComponent<SpriteRenderer>().sprite = nightCircleBorderSprite;
		}else {
			circle.transform.Find("CircleBorder").gameObject.GetComponent<SpriteRenderer>().sprite = dayCircleBorderSprite;
			Camera.main.backgroundColor = Colors.RGB(255f, 255f, 255f);
			pauseButton.sprite = dayPauseButton;
		}
	}

	
	void Update ()
	{
		if (rubyCount == null || !rubyCount.gameObject.activeInHierarchy)
			return;

		if (rubyCount != null) {
			rubyCount.text = (" " + GlobalData.countCurrentRuby);
		}
	}

	/// <summary>
	/// Runs for the scene's lifetime; Wait.S_1 is a shared WaitForSeconds(1) (see Wait.cs), which
	/// waits in scaled time, so the count stops while Time.timeScale is 0.
	/// </summary>
	IEnumerator timeCount ()
	{
		while (true) {
			yield return Wait.S_1;
			Stat.secondsPlayed++;
			yield return null;
		}
	}

	void init ()
	{
		instance = this;
		// Keys 0, 5, 10 and 20 map to 2, 3, 6 and 7. Add throws on a repeated key, so each key
		// must stay unique.
		spikeCell = SpikeCellList ();
	}

	Dictionary<int,int> SpikeCellList(){
		Dictionary<int,int> spikeCell = new Dictionary<int,int>();
		spikeCell.Add(0,2);
		spikeCell.Add(5,3);
		spikeCell.Add(10,6);
		spikeCell.Add(20,7);
		return spikeCell;
	}

	/// <summary>
	/// Builds a new dictionary on every call, so each caller gets its own copy; for example, key 50
	/// maps to 15.
	/// </summary>
	public Dictionary<int,int> Points(){
		Dictionary<int,int> points = new Dictionary<int,int>();
		points.Add (10, 5);
		points.Add (25, 8);
		points.Add (50, 15);
		points.Add (100, 30);
		points.Add (250, 100);
		return points;
	}

	public void DoPause ()
	{
		// The guard stops a second call from creating another overlay, which DoResume could not
		// remove because it holds only the latest one.
		if (!isPause) {
			isPause = true;
			statusLayer.SetActive (false);
			pauseOverlay = Instantiate (pause);
			// While timeScale is 0, scaled timers such as the wait in timeCount stop until
			// DoResume sets it back to 1.
			Time.timeScale = 0;

		} 
	}

	public void DoResume ()
	{
		isPause = false;
		statusLayer.SetActive (true);
		Time.timeScale = 1;
		Destroy (pauseOverlay);
	}

}
