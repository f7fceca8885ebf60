/*
 * Runs the game's scripts one behaviour at a time under xUnit. The constructor builds a fresh
 * scene with cleared preferences and a player at the origin. Each test then spawns or adds the
 * component under study, advances time with Host.Play and asserts on the player's score and state,
 * on pool contents, on animator states and on the ad, sharing and analytics counters. Those
 * counters are read before acting and compared as differences. PlayerPrefs keys set before a
 * component's first step choose its branch.
 */
using System;
using System.Globalization;
using System.Linq;
using Facebook.Unity;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test goes through the scripts as the start's scene joins them, in an empty scene of its own.
public class GameTests
{
	/// <summary>
	/// The player that the level places at the origin. Tests read its diem, dan, bom and playerDie
	/// to see what enemies and items did.
	/// </summary>
	readonly PlayerControl player;

	public GameTests ()
	{
		// A fresh scene and no saved keys, so that ads_type, popup_time and the other keys set by
		// one test cannot steer another.
		Host.NewScene ();
		PlayerPrefs.DeleteAll ();
		// An interstitial that an earlier test left loaded is shown, so that none is loaded.
		AdMobAndroid.displayInterstital ();
		player = Scene.Level (new Vector3 (0, 0, 0));
	}

	/// <summary>
	/// SendMessage reaches every script on the object, so a collider carrying the given tag drives
	/// each script's trigger branch without a physics step.
	/// </summary>
	static void Touch (Component by, string tag)
	{
		by.gameObject.SendMessage ("OnTriggerEnter2D", Scene.Collider (tag));
	}

	[Fact]
	public void ButtonControlShowsPressedLookAndFiresItsEvents ()
	{
		ButtonControl button = Scene.ButtonControl (KeyCode.Space);
		string fired = "";
		button.OnPointerDownEvent.AddListener (() => fired += "down ");
		button.OnPointerUpEvent.AddListener (() => fired += "up ");
		button.OnClickEvent.AddListener (() => fired += "click ");
		Host.Play (Host.Step);
		Image look = button.transform.FindChild ("Animation").GetComponent<Image> ();
		button.OnPointerDown (null);
		// While it is pressed, the child image takes the press sprite and colour, and the button
		// shrinks to 0.9 scale.
		Assert.Equal ((button.PressSprite, button.PressColor, new Vector2 (0.9f, 0.9f)), (look.sprite, look.color, (Vector2)button.transform.localScale));
		button.OnPointerUp (null);
		button.OnPointerClick (null);
		// The bound key adds only a fourth "down" to the fired string. After one step the look is
		// back to normal sprite, colour and scale.
		Host.Press (KeyCode.Space);
		Host.Play (Host.Step);
		Assert.Equal ((button.NormalSprite, button.NormalColor, new Vector2 (1, 1)), (look.sprite, look.color, (Vector2)button.transform.localScale));
		Assert.Equal ("down up click down ", fired);
	}

	[Fact]
	public void FirstAdButtonFollowsAdsType ()
	{
		DemoCallQc demo = Scene.AdButtons (true);
		Host.Play (Host.Step);
		// The unit is saved after the first step, yet the click still loads it, so the button
		// reads the key when it is clicked.
		PlayerPrefs.SetString ("admob_popup", "unit-7");
		int admob = AdMobAndroid.shown, chartboost = Chartboost.shown;
		// The first click only loads the saved unit and shows nothing. The second click shows it.
		demo.BtnShowQcFull.onClick.Invoke ();
		Assert.Equal (("unit-7", admob), (AdMobAndroid.loadedUnit, AdMobAndroid.shown));
		demo.BtnShowQcFull.onClick.Invoke ();
		Assert.Equal (admob + 1, AdMobAndroid.shown);
		// With ads_type "2" the same button goes to Chartboost instead, and the AdMob count stays
		// where it was.
		PlayerPrefs.SetString ("ads_type", "2");
		demo.BtnShowQcFull.onClick.Invoke ();
		Assert.Equal ((admob + 1, chartboost + 1), (AdMobAndroid.shown, Chartboost.shown));
	}

	[Theory, InlineData (true), InlineData (false)]
	public void SecondAdButtonShowsChartboostOnlyWithQcChartBootsOnApi (bool withQcChartBoots)
	{
		DemoCallQc demo = Scene.AdButtons (withQcChartBoots);
		Host.Play (Host.Step);
		int shown = Chartboost.shown;
		demo.BtnShowQc.onClick.Invoke ();
		// The flag given to AdButtons decides whether a click adds one to the count or nothing.
		Assert.Equal (shown + (withQcChartBoots ? 1 : 0), Chartboost.shown);
	}

	[Fact]
	public void QcTimeRunsTheAdEveryFiftyFramesAPopupTime ()
	{
		// With popup_time 1, the ad loads on step 50, not 49, and is shown on step 100, so one
		// unit stands for fifty steps.
		PlayerPrefs.SetString ("popup_time", "1");
		new GameObject ("QcTime").AddComponent<QcTime> ();
		int shown = AdMobAndroid.shown;
		Host.Play (49 * Host.Step);
		Assert.False (AdMobAndroid.isInterstitalReady ());
		Host.Play (Host.Step);
		Assert.True (AdMobAndroid.isInterstitalReady ());
		Host.Play (49 * Host.Step);
		Assert.Equal (shown, AdMobAndroid.shown);
		Host.Play (Host.Step);
		Assert.Equal (shown + 1, AdMobAndroid.shown);
	}

	[Fact]
	public void QcTimeWithNegativePopupTimeShowsNothing ()
	{
		// A negative popup_time loads nothing over five seconds of play.
		PlayerPrefs.SetString ("popup_time", "-2");
		new GameObject ("QcTime").AddComponent<QcTime> ();
		Host.Play (5);
		Assert.False (AdMobAndroid.isInterstitalReady ());
	}

	[Fact]
	public void FacebookInitialisesThenSignsInToShare ()
	{
		FacebookController facebook = new GameObject ("FacebookController").AddComponent<FacebookController> ();
		// Adding the controller initialises and activates the SDK but does not log in. ShareLink
		// logs in with three read permissions, then shares the app link exactly once.
		Assert.True (FB.IsInitialized && FB.AppActivated && !FB.IsLoggedIn);
		facebook.ShareLink ();
		Assert.Equal (new[] { "public_profile", "email", "user_friends" }, AccessToken.CurrentAccessToken.Permissions);
		Assert.Equal (new Uri (facebook.AndroidAppLink), FB.SharedLinks.Single ());
	}

	[Fact]
	public void FishDiesOnceKillsThePlayerAndGoesBackToItsPool ()
	{
		Transform prefab = Scene.Fish ();
		FishControl fish = Scene.Spawn<FishControl> ("enemy", prefab, new Vector3 (2, 0, 0));
		Host.Play (Host.Step);
		// The repeat call hits a fish that is already dead. The single score of 100, the single
		// explosion and the upward velocity of 4 show that death takes effect once.
		fish.FishDie ();
		fish.FishDie ();
		Rigidbody2D body = fish.GetComponent<Rigidbody2D> ();
		Assert.Equal ((100, Color.green, new Vector2 (0, 4), 1), (player.diem, fish.GetComponent<SpriteRenderer> ().color, body.velocity, PoolManager.Pools ["Explosion"].spawned.Count));
		// A dying fish ignores the player and boxdie tags. Only ground returns it to its pool.
		Touch (fish, "vachamp");
		Touch (fish, "boxdie");
		Assert.True (fish.gameObject.activeSelf && !player.playerDie);
		Touch (fish, "ground");
		Assert.False (fish.gameObject.activeSelf);

		// The pool hands back the same instance, reset to white.
		Assert.Same (fish, Scene.Spawn<FishControl> ("enemy", prefab, new Vector3 (2, 0, 0)));
		Assert.Equal (Color.white, fish.GetComponent<SpriteRenderer> ().color);
		body.velocity = Vector2.zero;
		// A live fish touching boxdie despawns without dying.
		Touch (fish, "boxdie");
		Assert.False (fish.gameObject.activeSelf);
		Scene.Spawn<FishControl> ("enemy", prefab, new Vector3 (2, 0, 0));
		// A live fish touching a live player kills the player and despawns. Once the player is
		// dead, the same touch leaves the fish in place.
		Touch (fish, "vachamp");
		Assert.True (player.playerDie && !fish.gameObject.activeSelf);
		Scene.Spawn<FishControl> ("enemy", prefab, new Vector3 (2, 0, 0));
		Touch (fish, "vachamp");
		Assert.True (fish.gameObject.activeSelf);
	}

	[Fact]
	public void FlowerFacesShootsStrikesAndDies ()
	{
		// With seed 3 the first RandomAni draws 2 and stays still; a second run in the same frame
		// would draw 6 and move the flower.
		UnityEngine.Random.InitState (3);
		FlowerControl flower = Scene.Spawn<FlowerControl> ("enemy", Scene.Flower (), new Vector3 (-1, 0, 0));
		Animator animator = flower.GetComponent<Animator> ();
		Host.Play (2 * Host.Step);
		// Spawned left of the player, the flower takes x scale -1 and after two steps plays
		// FlowerDanh without moving.
		Assert.Equal ((new Vector3 (-1, 1, 1), "FlowerDanh"), (flower.transform.localScale, animator.state));
		Assert.Equal (Vector2.zero, flower.GetComponent<Rigidbody2D> ().velocity);

		SpawnPool bullets = PoolManager.Pools ["danE"];
		for (int seed = 0; seed < 20; seed++) {
			UnityEngine.Random.InitState (seed);
			// FlowerBan makes the same draw after reseeding. A draw below 3 fires nothing, and any
			// other draw fires three bullets.
			int shots = UnityEngine.Random.Range (0, 10) < 3 ? 0 : 3, before = bullets.spawned.Count;
			UnityEngine.Random.InitState (seed);
			flower.gameObject.SendMessage ("FlowerBan");
			Assert.Equal (shots, bullets.spawned.Count - before);
		}
		// Some seeds shot and some did not.
		Assert.InRange (bullets.spawned.Count, 3, 57);
		// Each volley leaves at y speeds 1, 0 and -1.
		Assert.Equal (new[] { 1f, 0, -1 }, bullets.spawned.Take (3).Select (b => b.GetComponent<Rigidbody2D> ().velocity.y));
		Assert.All (bullets.spawned, b => Assert.Equal (2, b.GetComponent<Rigidbody2D> ().velocity.x));

		// At x 1 the strike misses. At x 0, one unit from the flower, it kills.
		player.transform.position = new Vector3 (1, 0, 0);
		flower.gameObject.SendMessage ("FlowerDanh");
		Assert.False (player.playerDie);
		player.transform.position = new Vector3 (0, 0, 0);
		flower.gameObject.SendMessage ("FlowerDanh");
		Assert.True (player.playerDie);

		// Thirty hits score nothing. The thirty-first kills the flower for 150 points.
		for (int i = 0; i < 30; i++)
			flower.FlowerDie ();
		Assert.Equal (0, player.diem);
		flower.FlowerDie ();
		// A hit after death scores nothing more.
		flower.FlowerDie ();
		Host.Play (Host.Step);
		Assert.Equal ((150, "FlowerDie"), (player.diem, animator.state));
		flower.gameObject.SendMessage ("DespawnObj");
		Assert.False (flower.gameObject.activeSelf);
	}

	[Fact]
	public void MasterFallsOnTheSixteenthHitAndComesBackWhole ()
	{
		Transform prefab = Scene.Master ();
		MasterControl master = Scene.Spawn<MasterControl> ("enemy", prefab, new Vector3 (5, 0, 0));
		Animator animator = master.GetComponent<Animator> ();
		Host.Play (Host.Step);
		// Two rounds show that the respawned master is fully reset. Fifteen hits leave its state
		// alone. The sixteenth starts MasterSory, which lasts about 2 s before MasterThua sets
		// velocity (4, 0). About 2 s after that it despawns.
		for (int round = 0; round < 2; round++) {
			string state = animator.state;
			for (int i = 0; i < 15; i++)
				master.MasterDie ();
			Assert.Equal (state, animator.state);
			master.MasterDie ();
			Host.Play (1.98f);
			Assert.Equal ("MasterSory", animator.state);
			Host.Play (Host.Step);
			Assert.Equal (("MasterThua", new Vector2 (4, 0)), (animator.state, master.GetComponent<Rigidbody2D> ().velocity));
			Host.Play (1.98f);
			Assert.True (master.gameObject.activeSelf);
			Host.Play (Host.Step);
			Assert.False (master.gameObject.activeSelf);
			Assert.Same (master, Scene.Spawn<MasterControl> ("enemy", prefab, new Vector3 (5, 0, 0)));
		}
	}

	[Fact]
	public void MasterHitAfterDefeatRestartsItsTimers ()
	{
		MasterControl master = Scene.Spawn<MasterControl> ("enemy", Scene.Master (), new Vector3 (5, 0, 0));
		Host.Play (Host.Step);
		for (int i = 0; i < 16; i++)
			master.MasterDie ();
		Host.Play (1);
		// A hit one second into MasterSory restarts the timers. It is still MasterSory 2.5 s after
		// the defeat, and still active 2 s later.
		master.MasterDie ();
		Host.Play (1.5f);
		Assert.Equal ("MasterSory", master.GetComponent<Animator> ().state);
		Host.Play (2);
		Assert.True (master.gameObject.activeSelf);
	}

	[Fact]
	public void BossLocksScrollingRunsItsCycleAndFallsOnThe81stHit ()
	{
		bossMap4 boss = Scene.Spawn<bossMap4> ("enemy", Scene.Boss (), new Vector3 (3, 0, 0));
		Spine.Unity.SkeletonAnimation skeleton = boss.GetComponent<Spine.Unity.SkeletonAnimation> ();
		Host.Play (Host.Step);
		Assert.True (ManagerController.Ins.CanMove);
		// At x 1.2, 1.8 units left of the boss at 3, the player turns scrolling off.
		player.transform.position = new Vector3 (1.2f, 0, 0);
		Host.Play (Host.Step);
		Assert.False (ManagerController.Ins.CanMove);

		// A second "ac" restarts the cycle rather than running two.
		Touch (boss, "ac");
		Touch (boss, "ac");
		Host.Play (Host.Step);
		// The boss walks left for about five seconds (1 + 3.98 + one step), then switches to the
		// punch.
		float x = boss.transform.position.x;
		Host.Play (1);
		Assert.True (boss.transform.position.x < x && skeleton.AnimationName == "move");
		Host.Play (3.98f);
		Assert.Equal ("move", skeleton.AnimationName);
		Host.Play (Host.Step);
		Assert.Equal ("skill punch", skeleton.AnimationName);
		// Two units left of the boss and one unit up, the player dies within a second of the
		// punch.
		player.transform.position = new Vector3 (boss.transform.position.x - 2, 1, 0);
		Host.Play (1);
		Assert.True (player.playerDie);
		x = boss.transform.position.x;
		Host.Play (1.5f);
		Assert.True (boss.transform.position.x > x);
		// No shots come for 4.9 s. After 1.6 s more there are four, and after another 8 s there
		// are eight.
		SpawnPool shots = PoolManager.Pools ["danE"];
		Host.Play (4.9f);
		Assert.Empty (shots.spawned);
		Host.Play (1.6f);
		Assert.Equal (4, shots.spawned.Count);
		Host.Play (8);
		Assert.Equal (8, shots.spawned.Count);

		boss.bossDie ();
		// Each hit tints the material (1, 0.5, 0.5), and it is white again half a second later.
		Assert.Equal (new Color (1, 0.5f, 0.5f, 1), boss.material.color);
		Host.Play (0.5f);
		Assert.Equal (Color.white, boss.material.color);
		// The 80 hits so far (1 + 79) score nothing. The 81st gives 200 points and two effects,
		// despawns the boss and turns scrolling back on.
		for (int i = 0; i < 79; i++)
			boss.bossDie ();
		SpawnPool effects = PoolManager.Pools ["Explosion"];
		int spawned = effects.spawned.Count;
		Assert.Equal (0, player.diem);
		boss.bossDie ();
		Assert.Equal ((200, spawned + 2, false, true), (player.diem, effects.spawned.Count, boss.gameObject.activeSelf, ManagerController.Ins.CanMove));
	}

	/// <summary>
	/// Each row holds an id and the expected dan, diem, bom and sound. Ids 1, 1000 and 100 set dan
	/// to 1, 2 and 3. Ids 0 and 2 to 6 award 100 to 350 in steps of 50, and 7 to 10 restart at 100.
	/// Id 11 awards 100, and id 12 adds a bomb.
	/// </summary>
	[Theory]
	[InlineData (1, 1, 0, 0, "anItemDan"), InlineData (1000, 2, 0, 0, "anItemDan"), InlineData (100, 3, 0, 0, "anItemDan")]
	[InlineData (0, 0, 100, 0, "anItem"), InlineData (2, 0, 150, 0, "anItem"), InlineData (3, 0, 200, 0, "anItem")]
	[InlineData (4, 0, 250, 0, "anItem"), InlineData (5, 0, 300, 0, "anItem"), InlineData (6, 0, 350, 0, "anItem")]
	[InlineData (7, 0, 100, 0, "anItem"), InlineData (8, 0, 150, 0, "anItem"), InlineData (9, 0, 200, 0, "anItem")]
	[InlineData (10, 0, 250, 0, "anItem"), InlineData (11, 0, 100, 0, "anItem"), InlineData (12, 0, 0, 1, "anItemDan")]
	public void ItemGivesWhatItsIdSaysThenGoesBack (int id, int dan, int diem, int bom, string sound)
	{
		ItemControll item = Scene.Spawn<ItemControll> ("ItemV", Scene.Item (id), new Vector3 (1, 0, 0));
		// Ground must not use up the item. Only the player's touch collects it.
		Touch (item, "ground");
		Touch (item, "vachamp");
		Assert.Equal ((dan, diem, bom), (player.dan, player.diem, player.bom));
		Assert.Equal (sound, SoundManagerController.Instance.GetComponent<AudioSource> ().played.Single ().name);
		// Only point items spawn a text, and it shows the amount.
		Transform text = PoolManager.Pools ["Explosion"].spawned.SingleOrDefault ();
		Assert.Equal (diem > 0 ? diem.ToString () : null, text?.GetChild (0).GetComponent<Text> ().text);
		// The item stays about 0.08 s after pickup, then despawns.
		Host.Play (0.08f);
		Assert.True (item.gameObject.activeSelf);
		Host.Play (Host.Step);
		Assert.False (item.gameObject.activeSelf);
	}

	[Fact]
	public void ItemInforComesBackTheSameUnderACommaCulture ()
	{
		// Under a comma decimal separator, 1.5, 1.25 and -2.5 must come back exactly after
		// GetInfor and SetInfor.
		CultureInfo culture = CultureInfo.CurrentCulture, comma = (CultureInfo)CultureInfo.InvariantCulture.Clone ();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		CultureInfo.CurrentCulture = comma;
		try {
			ItemBase a = Scene.Add<ItemBase> ("a"), b = Scene.Add<ItemBase> ("b");
			a.Id = 7;
			a.Type = "Master";
			a.speedrun = 1.5f;
			a.transform.position = new Vector3 (1.25f, -2.5f, 0.1f);
			b.SetInfor (a.GetInfor ());
			Assert.Equal ((7, "Master", 1.5f, a.transform.position), (b.Id, b.Type, b.speedrun, b.transform.position));
		} finally {
			// Restored in finally, so a failed assertion leaves no later test under the comma
			// culture.
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void EachScreenLogsItsNameThroughGAWhenThereIsOne ()
	{
		GA ga = Scene.Analytics ();
		// One screen per enum value logs its name once on activation, in enum order.
		foreach (GaSceans.NameSceans name in Enum.GetValues<GaSceans.NameSceans> ()) {
			GaSceans screen = Scene.Add<GaSceans> ("screen");
			screen.sceanName = name;
			screen.gameObject.SetActive (true);
		}
		Assert.Equal (new[] { Decrypt.DecryptString (""), "MapLevel", "GamePlay", "Win", "Lose" }, ga.googleAnalytics.screens);
		// Without a GA object, a new screen logs nothing more and throws nothing.
		Host.NewScene ();
		new GameObject ("screen").AddComponent<GaSceans> ();
		Assert.Equal (5, ga.googleAnalytics.screens.Count);
	}

	[Fact]
	public void MoreGameShowsItsDescriptionOpensTheStoreAndHides ()
	{
		// The description and the store URL come from keys saved before the component's first
		// step.
		PlayerPrefs.SetString ("MoreGameDescription", "More");
		PlayerPrefs.SetString ("MoreGameStore", "market://more");
		MoreGame more = Scene.MoreGame ();
		Host.Play (Host.Step);
		Assert.Equal ("More", more.Description.text);
		more.BtnMoreGame.onClick.Invoke ();
		Assert.Equal ("market://more", Application.openedURL);
		more.BtnExit.onClick.Invoke ();
		Assert.False (more.gameObject.activeSelf);
	}

	[Fact]
	public void PubNotificationHandsItsKeysToOneSignal ()
	{
		// Without notify_token and notify_api, the component hands its built-in values to
		// OneSignal. A new instance started after the keys are saved hands over the saved values
		// instead.
		new GameObject ("PubNotification").AddComponent<PubNotification> ();
		Host.Play (Host.Step);
		Assert.Equal (("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER"), (OneSignal.appId, OneSignal.googleProjectNumber));
		PlayerPrefs.SetString ("notify_token", "app");
		PlayerPrefs.SetString ("notify_api", "project");
		new GameObject ("PubNotification").AddComponent<PubNotification> ();
		Host.Play (Host.Step);
		Assert.Equal (("app", "project"), (OneSignal.appId, OneSignal.googleProjectNumber));
	}
}
