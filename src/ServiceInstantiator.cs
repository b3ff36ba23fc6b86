/*
 * Creates the service prefab once per run and names the copy "[SERVICE]".
 */
using UnityEngine;

public class ServiceInstantiator : MonoBehaviour {

	public GameObject servicePrefab;
	/// <summary>
	/// Being static, the flag outlives scene loads, so later Awake calls create no second copy.
	/// </summary>
	private static bool isServiceInstantiated;

	// Use this for initialization
	void Awake () {
		if(!isServiceInstantiated)
		{
			isServiceInstantiated = true;
			GameObject go =Instantiate(servicePrefab);
			go.name = "[SERVICE]";
		}
	}
}
