/*
 * Moves a Santa sprite to x 0.2 at its current height, starting one second after Start. Once
 * Timer.counter falls below 6, it sends the sprite out to x 5, and isWent makes that exit happen
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Santa : MonoBehaviour {

	public SpriteRenderer santaSprite;
	private Camera cam;

	private Vector3 exitPosition;

	public static Santa clause;
	private bool isWent;

	void Awake(){
		if (clause == null) {
			// Keeps the first instance as the static reference.
			clause = this;
		}
	}

	void Start(){
		cam = Camera.main;
		exitPosition = cam.ScreenToWorldPoint(new Vector3(Screen.width, 0, cam.nearClipPlane));

		Come();
	}

	void Update(){
		
		if (Timer.counter < 6 && isWent == false) {
			isWent = true;
			Go ();
		}
	}

	public void Come(){
		StartCoroutine (Coming ());
	}

	public void Go(){
		StartCoroutine (Actions.MoveTo (gameObject, new Vector2 (5, gameObject.transform.position.y), 2));
	}

	IEnumerator Coming(){
		yield return Wait.S_1;
		StartCoroutine (Actions.MoveTo (gameObject, new Vector2 (0.2f, gameObject.transform.position.y), 2));
	}
}
