/*
 * Shows full-screen ads through static methods: ShowAdmobFull uses AdMob when the saved "ads_type"
 * is "1", and otherwise, like ShowQcChartBoots, uses the QcChartBoots component on the "API"
 * object.
 */
using UnityEngine;

public class ManagerAds : MonoBehaviour {

	public static ManagerAds managerAds;
	private string BannerDefault = "ca-app-pub-0000000000000000/0000000000";

	void Awake () {

		managerAds = this;
	}

	// Use this for initialization
	void Start () {
		
	}

	public static void ShowAdmobFull ()
	{
		string ads_type = PlayerPrefs.GetString ("ads_type", "1");
		if (ads_type == "1") {
				
				// If no interstitial is ready, this only starts loading one, so nothing shows on
				// this call; after a display, the next one is requested at once.
				if (!AdMobAndroid.isInterstitalReady ()) {
						AdMobAndroid.requestInterstital (PlayerPrefs.GetString ("admob_popup", "ca-app-pub-0000000000000000/1111111111"));
				} else {
						AdMobAndroid.displayInterstital ();
						AdMobAndroid.requestInterstital (PlayerPrefs.GetString ("admob_popup", "ca-app-pub-0000000000000000/1111111111"));
				}
				
		} else {
				GameObject api = GameObject.Find ("API");
				if (api.GetComponent<QcChartBoots> () != null) {
						QcChartBoots.Ins.getCacheInterstitial ();
						QcChartBoots.Ins.CBshowInterstitial ();
				} 
				
		}
	}

	public static void ShowQcChartBoots ()
	{
			GameObject api = GameObject.Find ("API");
			if (api.GetComponent<QcChartBoots> () != null) {
					QcChartBoots.Ins.getCacheInterstitial ();
					QcChartBoots.Ins.CBshowInterstitial ();
			} 

	}
				

}
