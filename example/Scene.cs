/*
 * Builds the test level in code the way a loaded scene comes up. Each object is made inactive, its
 * fields are filled in, and only then is it activated, so SetActive wakes every MonoBehaviour with
 * its references already set. Level must run first: it creates the four named pools that Spawn
 * looks up, and the managers whose Awake stores their static instance. The prefab builders return
 * inactive transforms. The pool copies such a transform and activates only the copy, so each
 * spawned instance wakes on its own while the prefab never does. The remaining builders make
 * single UI objects and buttons and activate them last.
 */
using PathologicalGames;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// Builds the scene's objects as Unity loads them from a scene: inactive while the host sets the saved
// field values, then activated. A prefab stays inactive, as an asset does.
public static class Scene
{
	public const int PlayerLayer = 8;

	/// <summary>
	/// Deactivated while it still has only its Transform, so nothing wakes here; components added
	/// later wait for SetActive(true).
	/// </summary>
	public static GameObject Inactive (string name)
	{
		GameObject go = new GameObject (name);
		go.SetActive (false);
		return go;
	}

	public static T Add<T> (string name) where T : Component, new()
	{
		return Inactive (name).AddComponent<T> ();
	}

	// The player with its prefabs and UI canvas, the managers that the items and the boss call, and
	// the pools.
	public static PlayerControl Level (Vector3 playerAt)
	{
		// Create assigns into the pool dictionary, so calling Level a second time replaces each
		// pool with an empty one.
		foreach (string pool in new[] { "enemy", "Explosion", "danE", "ItemV" })
			PoolManager.Pools.Create (pool);
		Add<ManagerController> ("ManagerController").gameObject.SetActive (true);
		SoundManagerController sound = Add<SoundManagerController> ("SoundManager");
		// Added before activation because SoundManagerController's Awake fetches the AudioSource
		// with GetComponent; added afterwards, its source would stay null.
		sound.gameObject.AddComponent<AudioSource> ();
		// The order must match SoundTypes, since PlaySound indexes clips by (int)type: anItem is 0
		// and anItemDan is 1.
		sound.clips = new[] { new AudioClip { name = "anItem" }, new AudioClip { name = "anItemDan" } };
		sound.gameObject.SetActive (true);

		PlayerControl player = Add<PlayerControl> ("Player");
		player.gameObject.tag = "vachamp";
		player.gameObject.layer = PlayerLayer;
		// Without a Collider2D, Physics2D.CircleCast skips this object, and Example would have no
		// collider to pass to the item's trigger.
		player.gameObject.AddComponent<Collider2D> ();
		// Set before activation because Awake copies the transform's position into postP.
		player.transform.position = playerAt;
		// 1 << 8 = 256, the bit that CircleCast tests against an object's layer, so a cast with
		// this mask finds the player on layer 8.
		player.PLayerMask = 1 << PlayerLayer;
		player.EffectDanP2 = Inactive ("EffectDanP2").transform;
		player.EffectNo = Inactive ("EffectNo").transform;
		player.txtShow = Inactive ("txtShow").transform;
		new GameObject ("Text").AddComponent<Text> ().transform.parent = player.txtShow;
		player.Canvas = new GameObject ("Canvas").transform;
		player.gameObject.SetActive (true);
		return player;
	}

	/// <summary>
	/// The object stays inactive, and Instantiate copies that inactive state, so only Spawn's
	/// SetActive(true) wakes a clone.
	/// </summary>
	static Transform Prefab<T> (string name) where T : Component, new()
	{
		GameObject go = Inactive (name);
		go.AddComponent<Rigidbody2D> ();
		go.AddComponent<T> ();
		return go.transform;
	}

	public static Transform Fish ()
	{
		Transform fish = Prefab<SpriteRenderer> ("Fish");
		// Set on the prefab, so the memberwise copy made by Instantiate gives every spawned fish
		// speed 2.
		fish.gameObject.AddComponent<FishControl> ().speed = 2;
		return fish;
	}

	public static Transform Flower ()
	{
		Transform flower = Prefab<Animator> ("Flower");
		flower.gameObject.AddComponent<FlowerControl> ().danhoa = Prefab<Collider2D> ("danhoa");
		return flower;
	}

	public static Transform Master ()
	{
		Transform master = Prefab<Animator> ("Master");
		master.gameObject.AddComponent<MasterControl> ();
		return master;
	}

	public static Transform Boss ()
	{
		Transform boss = Prefab<Spine.Unity.SkeletonAnimation> ("bossMap4");
		bossMap4 script = boss.gameObject.AddComponent<bossMap4> ();
		script.material = new Material ();
		script.danTank = Prefab<Collider2D> ("danTank");
		script.danTank2 = Prefab<Collider2D> ("danTank2");
		script.EffectTank = Inactive ("EffectTank").transform;
		return boss;
	}

	public static Transform Item (int id)
	{
		GameObject item = Inactive ("Item" + id);
		item.AddComponent<ItemControll> ().id = id;
		return item.transform;
	}

	public static T Spawn<T> (string pool, Transform prefab, Vector3 at)
	{
		// The pool indexer throws KeyNotFoundException for a pool that Level did not create;
		// GetComponent gives null when the instance has no T.
		return PoolManager.Pools [pool].Spawn (prefab, at, Quaternion.identity).GetComponent<T> ();
	}

	// A collider whose object has the tag, for a trigger.
	public static Collider2D Collider (string tag)
	{
		// The tag is set in the initializer before the collider is added, so a trigger receiving
		// this collider sees the tag through Component.tag.
		return new GameObject (tag) { tag = tag }.AddComponent<Collider2D> ();
	}

	public static Button Button (string name)
	{
		return new GameObject (name).AddComponent<Button> ();
	}

	public static GA Analytics ()
	{
		GA ga = Add<GA> ("GA");
		ga.googleAnalytics = ga.gameObject.AddComponent<GoogleAnalyticsV4> ();
		ga.gameObject.SetActive (true);
		return ga;
	}

	// The "API" object, with or without QcChartBoots, and the DemoCallQc screen with its buttons.
	public static DemoCallQc AdButtons (bool chartboost)
	{
		GameObject api = Inactive ("API");
		api.AddComponent<ManagerAds> ();
		if (chartboost)
			api.AddComponent<QcChartBoots> ();
		// The API object wakes before DemoCallQc is even built, so ManagerAds and QcChartBoots
		// have run Awake by the time DemoCallQc wakes.
		api.SetActive (true);
		DemoCallQc demo = Add<DemoCallQc> ("DemoCallQc");
		demo.BtnShowQcFull = Button ("BtnShowQcFull");
		demo.BtnShowQc = Button ("BtnShowQc");
		demo.gameObject.SetActive (true);
		return demo;
	}

	public static MoreGame MoreGame ()
	{
		MoreGame more = Add<MoreGame> ("MoreGame");
		more.BtnMoreGame = Button ("BtnMoreGame");
		more.BtnExit = Button ("BtnExit");
		more.Description = new GameObject ("Description").AddComponent<Text> ();
		more.gameObject.SetActive (true);
		return more;
	}

	// A ButtonControl with the "Animation" child that draws its looks.
	public static ButtonControl ButtonControl (KeyCode key)
	{
		ButtonControl button = Add<ButtonControl> ("ButtonControl");
		new GameObject ("Animation").AddComponent<Image> ().transform.parent = button.transform;
		// All five events are created before activation, so ButtonControl's Awake or Start never
		// meets a null event.
		button.OnEnterEvent = new UnityEvent ();
		button.OnExitEvent = new UnityEvent ();
		button.OnClickEvent = new UnityEvent ();
		button.OnPointerUpEvent = new UnityEvent ();
		button.OnPointerDownEvent = new UnityEvent ();
		button.Key = key;
		button.NormalSprite = new Sprite { name = "normal" };
		button.PressSprite = new Sprite { name = "press" };
		button.NormalColor = Color.white;
		button.PressColor = new Color (0.8f, 0.8f, 0.8f, 1);
		button.ScaleWhenPress = true;
		button.gameObject.SetActive (true);
		return button;
	}
}
