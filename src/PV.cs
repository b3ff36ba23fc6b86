using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cached values, so hot code does not build the same vectors and waits again and again.
/// </summary>
public class PV {
	public static Vector3 V_0_0_0 = Vector3.zero;
	public static Vector3 VECTOR_0 = Vector3.zero;
	public static Quaternion QUATERNION_IDENTITY = Quaternion.identity;

	public static WaitForSeconds WAIT_FOR_P2 = new WaitForSeconds(0.2f);
	public static WaitForSeconds WAIT_FOR_P5 = new WaitForSeconds(0.5f);

	private static Dictionary<float, WaitForSeconds> waits = new Dictionary<float, WaitForSeconds>();

	/// <summary>
	/// One shared WaitForSeconds per length, made on first use.
	/// </summary>
	public static WaitForSeconds Wait(float seconds) {
		WaitForSeconds wait;
		if (!waits.TryGetValue(seconds, out wait)) {
			wait = new WaitForSeconds(seconds);
			waits[seconds] = wait;
		}
		return wait;
	}
}
