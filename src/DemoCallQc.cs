/*
 * Wires two UI buttons to ManagerAds: one shows the interstitial for the saved ad type, the other
 * the QcChartBoots one.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemoCallQc : MonoBehaviour {

	public Button BtnShowQcFull, BtnShowQc;
	// Use this for initialization
	void Start () {
		BtnShowQcFull.onClick.AddListener (ShowAdmobFull);
		BtnShowQc.onClick.AddListener (ShowCBFull);
	}

	public void ShowAdmobFull()
	{
		ManagerAds.ShowAdmobFull();
	}

	public void ShowCBFull()
	{
		ManagerAds.ShowQcChartBoots();
		
	}
}
