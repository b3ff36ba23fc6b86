/*
 * After 0.2 seconds, eases the content panel to y -435, snaps it there, then eases it to -558 over
 * one second.
 */
using UnityEngine;
using System.Collections;

public class LevelSlider : MonoBehaviour {

	public RectTransform content;

	private Vector3 initPos = new Vector3(0, -650, 0);
	private	Vector3 endPos = new Vector3(0, -435, 0);
	private Vector3 finalPos = new Vector3(0, -558, 0);
		
	// Use this for initialization
	void Start () {
		Invoke("SlideLevels", 0.2f);
	}

	void SlideLevels () {
		StartCoroutine(Slide());
	}

	IEnumerator Slide () {

		float t = 0.0f;
		float time = 1.1f;

		Vector3 from = initPos;
		Vector3 to = endPos;

		t = 0.0f;

		while( t <= time ){
			float percentage = t/time;
			// Lerping from the current position by a rising fraction closes t/time of the
			// remaining gap each frame, so the motion slows near the target.
			content.anchoredPosition = Vector3.Lerp( content.anchoredPosition, to, percentage );

			// The int cast ends phase one once y truncates to -435, which happens within one unit
			// of it.
			if((int) content.anchoredPosition.y == endPos.y)
			break;
			
			yield return null;
			t += Time.deltaTime;
		}
		content.anchoredPosition = endPos;
		
		t = 0.0f;
		time = 1.0f;

		from = content.anchoredPosition;
		to = finalPos;
		t = 0.0f;
		while( t <= time ){
			float percentage = t/time;
			content.anchoredPosition = Vector3.Lerp( content.anchoredPosition, to, percentage );

			yield return null;
			t += Time.deltaTime;
		}
		content.anchoredPosition = finalPos;
	
}
}
