/*
 * Runs the spike ring: on each wall hit it hides every spike, then raises a new pattern of spike
 * groups spaced around the ring, sometimes placing a shield instead of a spike. Awake orders the
 * cells found under SpikeCells into a nearest-neighbour chain and derives the difficulty step from
 * GameManager. Rising GlobalData.score adds spikes per region and surprise blocks, while scores
 * under the ease limit use one region fewer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class Spike : MonoBehaviour {

	/// <summary>
	/// spikePerRegion, scoreAtLastStep and SCORE_PER_STEP are overwritten by setupSpikeRules in
	/// Awake, so inspector values for them do not last.
	/// </summary>
	public int spikePerRegion = 0;
	public int scoreAtLastStep = 0;
	public int SCORE_PER_STEP = 0;
	int currentSurpriseLevel = 0;

	GameObject[] spikeCell;
	public GameObject[] spikeCellSprite;

	public float spikeShowSizeY = 1.3f;
	public float showDuration = 0.5f;

	// Shiled 
	public int minShowShieldScore = 0; // first time
	/// <summary>
	/// Index of the cell holding the shield; spikeCell.Length + 5 matches no cell and means no cell
	/// is reserved.
	/// </summary>
	int usedSpikeNumber = 0;
	bool isShieldShowing = false;
	GameObject shield;

	WaitForSeconds WaitForShowDuration;

	void Awake(){
		WaitForShowDuration = new WaitForSeconds (showDuration);
		minShowShieldScore = Random.Range (20, 25);
		spikeCell = Actions.FindGameObjectsWithTagInChild (gameObject.transform.Find("SpikeCells").gameObject,CONSTENT.SPIKE_CELL_TAG);
		// Sorting must come before any index walk, since nextIndex assumes neighbouring indices
		// are neighbouring cells, and before the sprite list, which follows the sorted cells.
		sortSpikes ();
		spikeCellSprite = new GameObject[spikeCell.Length];
		for (int i = 0; i < spikeCell.Length; i++) {
			spikeCellSprite [i] = spikeCell [i].transform.Find ("Sprite").gameObject;
		}
		setupSpikeRules ();
		usedSpikeNumber = spikeCell.Length + 5;

		if (GameManager.GOD_MODE) {
			for (int i = 0; i < spikeCell.Length; i++) {
				spikeCell [i].GetComponent<PolygonCollider2D> ().enabled = false;
			}
		}

	}

	public void HitWithWall(){
		StartCoroutine (DoShowHide ());
	}

	IEnumerator DoShowHide(){
		hideAllSpikes ();
		calculateCurrentSpikePerRegion ();
		int numberOfRegion = GameManager.Instance.NUMBER_OF_REGION;
		if(isEaseTime()){
			numberOfRegion--;
		}
		// With 40 cells, 3 spikes per region, 4 regions and no surprise, 12 spikes show and 28 gap
		// cells are shared out between the regions.
		int totalSpikeToShow = spikePerRegion * numberOfRegion;
		int surpriseSpikeLength = 0;
		if (isSurpriseTime ()) {
			surpriseSpikeLength = GameManager.Instance.SURPRISE_SPIKE_LENGTH;
		}
		totalSpikeToShow += surpriseSpikeLength;
		int totalGapLeft = spikeCell.Length - totalSpikeToShow;
		int start = Random.Range (0, spikeCell.Length);
		for (int i = 0; i < numberOfRegion; i++) {
			int current = start;
			int spikeToShow = spikePerRegion;
			if (i == 0) {
				spikeToShow += surpriseSpikeLength;
			}
				
			for (int j = 0; j < spikeToShow; j++) {
				// For 3 spikes in a region baseMiddle is 1, so a shield, when due, takes the
				// middle cell of the group.
				int baseMiddle = spikeToShow / 2; 
	
				// A shield needs the score past the threshold, no shield already out and an
				// unshielded ball; the threshold then rises by 20 to 24 and the cell is reserved
				// so no spike rises under it.
				if (GlobalData.score > minShowShieldScore && j == baseMiddle && !isShieldShowing && !GameManager.Instance.ball.GetComponent<Ball> ().isInShieldMode) {
					minShowShieldScore += Random.Range (20, 25);
					usedSpikeNumber = current;
					isShieldShowing = true;
					GetShieldSpace (spikeCell [current], spikeCell [current]);
				} else if (usedSpikeNumber != current) {
					StartCoroutine (showSpike (spikeCellSprite[current],spikeCell[current]));
				}
				current = nextIndex (current);
			} 
			int gap = calculateGap (totalGapLeft, (numberOfRegion - i) - 1);
			start = moveIndex (current, gap);
			totalGapLeft -= gap;
		}
		yield return null;
	}

	public void GetShieldSpace(GameObject cell, GameObject secondCell){
		StartCoroutine (ShowShield (cell,secondCell));
	}


	IEnumerator ShowShield(GameObject spike,GameObject secondCell){
		// Counts every shield shown, then parents it to the circle at the chosen cell's position
		// and rotation, and clears it through OnDestroyShield after waiting on Wait.S_5.
		GlobalData.countTotalShowedSHIELD++;
		shield = Instantiate (GameManager.Instance.shield);
		shield.transform.parent = GameManager.Instance.circle.transform;
		shield.transform.rotation = spike.transform.rotation;
		shield.transform.position = spike.transform.position;
		yield return Wait.S_5;
		OnDestroyShield ();
	}

	public void OnDestroyShield(){
		if (shield != null) {
			usedSpikeNumber = spikeCell.Length + 5;
			isShieldShowing = false;
			Destroy (shield.gameObject);
		}
	}

	public bool isEaseTime(){
		if (GlobalData.score < GameManager.Instance.EASE_LIMIT) {
			return true;
		}
		return false;
	}

	public bool isSurpriseTime(){
		if (currentSurpriseLevel >= 4) { 
			currentSurpriseLevel = 4;
		} else {
			int surpriseScoreLimit = GameManager.Instance.SURPRISE_STEP [currentSurpriseLevel, 1];
			if (GlobalData.score > surpriseScoreLimit) {
				currentSurpriseLevel++;
			}
		}
		// Random.Range(0, 1000) yields 0 to 999; with a chance of 10, the hundred multiples of 10
		// succeed, giving a 1 in 10 surprise.
		int diceRoll = Random.Range (0, 1000);
		int chance = GameManager.Instance.SURPRISE_STEP [currentSurpriseLevel, 0];
		return (diceRoll % chance == 0);
	}

	int calculateGap(int totalGapLeft,int regionLeft){
		if (regionLeft <= 0) {
			return 0;
		}
		int minRequiredGap = regionLeft * GameManager.Instance.MIN_GAP_BETWEEN_SPIKE_SET;
		int maxMakeableGap = totalGapLeft - minRequiredGap;
		// With 20 gap cells left, 2 regions still to come and a minimum of 3, 6 cells stay
		// reserved, so the gap is drawn from 3 to 13.
		int gap = Random.Range (GameManager.Instance.MIN_GAP_BETWEEN_SPIKE_SET,maxMakeableGap);
		if (gap <= 0) {
			return 0;
		}
		return gap;
	}

	int moveIndex(int index,int offset){
		index = index + offset;
		if (index < spikeCell.Length) {
			return index;
		}
		return index % spikeCell.Length;
	}

	int nextIndex(int index){
		return moveIndex (index, 1);
	}

	void calculateCurrentSpikePerRegion(){
		if (spikePerRegion >= GameManager.Instance.MAX_SPIKE_PER_REGION) {
			return;
		}
		// Adds at most one spike per call; with a step of 25 and the last step at 0, a score of 25
		// raises the count and moves the base to 25.
		if (GlobalData.score >= SCORE_PER_STEP + scoreAtLastStep) {
			this.spikePerRegion++;
			scoreAtLastStep = GlobalData.score;
		}
	}

	IEnumerator showSpike(GameObject spike,GameObject spikeCollider){
		StartCoroutine (Actions.ZoomTo ( spike,new Vector3(1, spikeShowSizeY, 1), showDuration ));
		yield return WaitForShowDuration;
	}

	void hideAllSpikes(){
		for (int i = 0; i < spikeCell.Length; i++) {
			StartCoroutine (hideSpike (spikeCellSprite[i],spikeCell[i]));
		}
	}

	IEnumerator hideSpike(GameObject spike,GameObject spikeCollider){
		StartCoroutine (Actions.ZoomTo (spike, new Vector3(1, 0f, 1), showDuration));
		yield return WaitForShowDuration;
	}

	void sortSpikes(){
		GameObject[] sortedSpikes = new GameObject[spikeCell.Length];
		// Greedy chain: starting from the first cell found, each next slot takes the closest cell
		// not yet placed, while unfilled slots are still null.
		sortedSpikes [0] = spikeCell [0];
		for (int i = 1; i < spikeCell.Length; i++) {
			sortedSpikes [i] = getNearestSpike (sortedSpikes[i-1], sortedSpikes);
		}
		spikeCell = sortedSpikes;
	}
	void setupSpikeRules(){
		scoreAtLastStep = 0;
		spikePerRegion = GameManager.Instance.MIN_SPIKE_PER_REGION;
		// Integer division: a MAX_SPIKE_SCORE of 100 with 2 to 6 spikes per region gives a step of
		// 25 points.
		SCORE_PER_STEP = GameManager.Instance.MAX_SPIKE_SCORE /(GameManager.Instance.MAX_SPIKE_PER_REGION -  GameManager.Instance.MIN_SPIKE_PER_REGION);
	}

	GameObject getNearestSpike(GameObject baseSpike,GameObject[] excludeList){
		float shortestDistance = 10000;
		GameObject nearestSpike = null;
		for (int i = 0; i < spikeCell.Length; i++) {
			GameObject currentSpike = spikeCell [i];
			if (currentSpike == baseSpike || System.Array.Exists(excludeList, x => x == currentSpike)) {
				continue;
			}
			float distance = Vector3.Distance (baseSpike.transform.position, currentSpike.transform.position);
			if (distance < shortestDistance) {
				shortestDistance = distance;
				nearestSpike = currentSpike;
			}
		}
		return nearestSpike;
	}

}
