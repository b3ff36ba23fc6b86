/*
 * Once, at Start, moves the object to the world point at the middle of the chosen screen edge. The
 * main camera converts the screen position to world space. Later screen resizes do not move it.
 */
using UnityEngine;

public class AllignScreenEdge : MonoBehaviour {

	public enum ScreenEdge{
		Left,Right,Bottom,Top
	}

	public ScreenEdge se;

	void Start () {
		if (se == ScreenEdge.Left) {
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (0, Screen.height * 0.5f, 0));
		} else if (se == ScreenEdge.Right) {
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height * 0.5f, 0));
		} else if (se == ScreenEdge.Bottom) {
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width * 0.5f, 0, 0));
		} else if (se == ScreenEdge.Top) {
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width * 0.5f, Screen.height, 0));
		}

	}
}
