using UnityEngine;

public class QcTime : MonoBehaviour {

	int dem;
	int timeQc;

	// Use this for initialization
	void Start () {
		dem = 0;
		// int.Parse throws if the stored popup_time is not a whole number.
		timeQc = int.Parse(PlayerPrefs.GetString("popup_time", "-1"));
	}
	
	// Update is called once per frame
	void Update () {

		if(timeQc >=0)
		{
			dem++;
			// This counts frames, so a popup_time of "3" shows an ad every 150 frames; a negative
			// value turns it off and 0 shows one every frame.
			if(dem >= timeQc*50)
			{
				ManagerAds.ShowAdmobFull();
				dem = 0;
			}
		}
	
	}
}
