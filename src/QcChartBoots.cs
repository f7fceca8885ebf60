/*
 * Caches and shows Chartboost interstitials at the one location "Default", through the instance
 * stored in Awake.
 */
using UnityEngine;

// Sits on the object named "API".
public class QcChartBoots : MonoBehaviour {

	public static QcChartBoots Ins;
	const string Location = "Default";

	void Awake () {
		Ins = this;
	}

	public void getCacheInterstitial () {
		Chartboost.cacheInterstitial (Location);
	}

	public void CBshowInterstitial () {
		Chartboost.showInterstitial (Location);
	}
}
