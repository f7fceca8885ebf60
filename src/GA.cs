/*
 * Logs screen names to Google Analytics through the instance that Awake stores.
 */
using UnityEngine;

public class GA : MonoBehaviour {

	public static GA Ins;
	public GoogleAnalyticsV4 googleAnalytics;

	void Awake () {
		Ins = this;
	}

	public void LogScreen (string name) {
		googleAnalytics.LogScreen (name);
	}
}
