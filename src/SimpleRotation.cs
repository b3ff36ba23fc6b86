using UnityEngine;

/// <summary>
/// Spins the object about its Z axis.
/// </summary>
public class SimpleRotation : MonoBehaviour {

	public float rotationSpeed = 20;
	
	// Update is called once per frame
	void Update () {
		// Degrees per second, frame-rate independent.
		gameObject.transform.Rotate (Vector3.forward * rotationSpeed * Time.deltaTime);
	}
}
