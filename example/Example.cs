// The start: does the host's part that Unity does for the game's scripts. It builds one scene holding
// each of the project's components, plays a few seconds of frames, delivers one touch of an item by
// the player and one click of each button, and prints what the stand-ins received.
using System;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Example
{
	static void Main ()
	{
		// The saved values are written before any scene object exists, so a component reading
		// PlayerPrefs while waking or starting already finds them.
		PlayerPrefs.SetString ("popup_time", "1");
		PlayerPrefs.SetString ("MoreGameStore", "market://search?q=shooter");
		PlayerPrefs.SetString ("MoreGameDescription", "More games like this one");
		// Level comes first: it creates the pools that every Spawn below looks up by name, and it
		// places the player at the origin.
		PlayerControl player = Scene.Level (new Vector3 (0, 0, 0));

		GA ga = Scene.Analytics ();
		DemoCallQc demo = Scene.AdButtons (true);
		MoreGame more = Scene.MoreGame ();
		GaSceans sceans = Scene.Add<GaSceans> ("GaSceans");
		sceans.sceanName = GaSceans.NameSceans.GamePlay;
		sceans.gameObject.SetActive (true);
		// These objects are active from creation, so AddComponent runs each Awake at once; Start
		// waits for the first played frame.
		new GameObject ("QcTime").AddComponent<QcTime> ();
		new GameObject ("PubNotification").AddComponent<PubNotification> ();
		new GameObject ("FacebookController").AddComponent<FacebookController> ();
		ButtonControl share = Scene.ButtonControl (KeyCode.Space);
		share.OnClickEvent.AddListener (FacebookController.Ins.ShareLink);

		// Spawning activates a copy of the inactive prefab, which wakes it; the item lands one
		// unit from the player.
		ItemControll item = Scene.Spawn<ItemControll> ("ItemV", Scene.Item (0), new Vector3 (1, 0, 0));
		Scene.Spawn<FishControl> ("enemy", Scene.Fish (), new Vector3 (3, 0, 0));
		Scene.Spawn<FlowerControl> ("enemy", Scene.Flower (), new Vector3 (6, 0, 0));
		Scene.Spawn<MasterControl> ("enemy", Scene.Master (), new Vector3 (9, 0, 0));
		// No physics step runs, so contacts are delivered by hand; SendMessage calls the method on
		// every behaviour of the object that has it.
		Scene.Spawn<bossMap4> ("enemy", Scene.Boss (), new Vector3 (1.9f, 0, 0)).gameObject.SendMessage ("OnTriggerEnter2D", Scene.Collider ("ac"));

		// Math.Round(3 / 0.02) gives 150 frames, letting three seconds of invokes and coroutines
		// come due before the touch.
		Host.Play (3);
		// The player's own Collider2D is the argument that the item's trigger method receives.
		item.gameObject.SendMessage ("OnTriggerEnter2D", player.GetComponent<Collider2D> ());
		// 0.2 / 0.02 gives 10 further frames before the buttons are clicked.
		Host.Play (0.2f);
		demo.BtnShowQcFull.onClick.Invoke ();
		demo.BtnShowQc.onClick.Invoke ();
		more.BtnMoreGame.onClick.Invoke ();
		more.BtnExit.onClick.Invoke ();
		// Down, up, then click, the order in which Unity's event system reports a tap.
		share.OnPointerDown (new PointerEventData ());
		share.OnPointerUp (new PointerEventData ());
		share.OnPointerClick (new PointerEventData ());

		// An inactive item counts as back in its pool because the pool's Despawn deactivates each
		// instance it takes back.
		Console.WriteLine ("Score: " + player.diem + ", item back in its pool: " + !item.gameObject.activeSelf);
		Console.WriteLine ("Scrolling locked by the boss: " + !ManagerController.Ins.CanMove);
		Console.WriteLine ("AdMob interstitials shown: " + AdMobAndroid.shown + ", next loaded for " + AdMobAndroid.loadedUnit);
		Console.WriteLine ("Chartboost interstitials shown: " + Chartboost.shown);
		Console.WriteLine ("Analytics screens: " + string.Join (", ", ga.googleAnalytics.screens));
		Console.WriteLine ("OneSignal.Init: " + OneSignal.appId + ", " + OneSignal.googleProjectNumber);
		// CurrentAccessToken stays null until LogInWithReadPermissions runs, so reading UserId
		// here relies on a sign-in having happened during the played frames.
		Console.WriteLine ("Facebook: initialised " + FB.IsInitialized + ", app activated " + FB.AppActivated + ", signed in as "
			+ AccessToken.CurrentAccessToken.UserId + ", shared " + string.Join (", ", FB.SharedLinks.Select (u => u.ToString ())));
		Console.WriteLine ("Opened: " + Application.openedURL + ", more games shown: " + more.gameObject.activeSelf);
	}
}
