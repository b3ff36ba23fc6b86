/*
 * Defines an empty Start and an empty static notification handler.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PushNotification : MonoBehaviour {

	void Start () {
	}

	static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {
	}
}
