/*
 * Starts OneSignal in Start with two IDs read from PlayerPrefs, falling back to placeholder
 * strings; received notifications go to a handler that does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class PubNotification : MonoBehaviour {
	private string notify_api;
	private string notify_id;
	
	// Use this for initialization
	void Start () {
		notify_id = PlayerPrefs.GetString("notify_api", "YOUR_GOOGLE_PROJECT_NUMBER");
		notify_api = PlayerPrefs.GetString("notify_token", "YOUR_ONESIGNAL_APP_ID");
		
		OneSignal.Init (notify_api, notify_id, HandleNotification);
	}
	
	private static void HandleNotification (string message, Dictionary<string, object> additionalData, bool isActive) {
	}
}
