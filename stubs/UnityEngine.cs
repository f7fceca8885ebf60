// A plain stand-in for the Unity engine: the members that the game's scripts call, behaving as Unity
// does for them, and Host, the host's part (playing frames, pressing keys, loading an empty scene).
// No rendering, no physics step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, an object that its scene's unloading destroyed equals null.
		public static bool operator == (Object a, Object b)
		{
			bool aGone = a is null || a.destroyed, bGone = b is null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		// Copies the GameObject of original (or the one its component belongs to), with its components'
		// field values and its children, and returns the copy of original.
		public static T Instantiate<T> (T original) where T : Object
		{
			Component component = original as Component;
			GameObject source = component is null ? (GameObject)(Object)original : component.gameObject;
			GameObject copy = Copy (source, null);
			return (T)(component is null ? copy : (Object)copy.components [source.components.IndexOf (component)]);
		}

		static GameObject Copy (GameObject source, Transform parent)
		{
			GameObject copy = new GameObject (parent == null ? source.name + "(Clone)" : source.name) { tag = source.tag, layer = source.layer };
			copy.activeSelf = false;
			copy.transform.parent = parent;
			copy.transform.position = source.transform.position;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform))
					copy.Attach (c.Copy ());
			foreach (Transform child in source.transform.children)
				Copy (child.gameObject, copy.transform);
			copy.SetActive (source.activeSelf);
			return copy;
		}
	}
#pragma warning restore CS0660, CS0661

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; private set; }

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			scene.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal void Attach (Component component)
		{
			component.gameObject = this;
			components.Add (component);
		}

		// A component added to an inactive object waits for the activation to wake.
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			Attach (component);
			if (activeInHierarchy && component is MonoBehaviour behaviour)
				behaviour.Enable ();
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				Activated (value);
		}

		void Activated (bool active)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ())
				if (active)
					behaviour.Enable ();
				else
					behaviour.Disable ();
			foreach (Transform child in transform.children.ToArray ())
				if (child.gameObject.activeSelf)
					child.gameObject.Activated (active);
		}

		public static GameObject Find (string name)
		{
			// Matches the name only; Unity's Find also accepts a slash-separated path.
			return scene.Find (g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// A behaviour lacking the method is skipped silently here, whereas Unity's SendMessage by
		/// default logs an error when no component has it.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ())
				behaviour.Call (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component Copy ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform> ();
		/// <summary>
		/// A plain stored value: moving a parent leaves its children where they are, whereas
		/// Unity's position is in world space and children follow their parent.
		/// </summary>
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent {
			get { return _parent; }
			set { SetParent (value); }
		}

		public void SetParent (Transform parent)
		{
			if (_parent != null)
				_parent.children.Remove (this);
			_parent = parent;
			if (parent != null)
				parent.children.Add (this);
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Transform FindChild (string name)
		{
			return children.Find (c => c.gameObject.name == name);
		}

		public void Translate (Vector3 translation)
		{
			position += translation;
		}
	}

	public class Coroutine
	{
		internal string name;
		internal IEnumerator body;
		internal double wake;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Component
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		class Invocation
		{
			internal string method;
			internal double next;
			internal float rate;
		}

		bool awoken;
		internal bool started;
		List<Coroutine> coroutines = new List<Coroutine> ();
		List<Invocation> invocations = new List<Invocation> ();

		internal override Component Copy ()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy ();
			copy.awoken = copy.started = false;
			copy.coroutines = new List<Coroutine> ();
			copy.invocations = new List<Invocation> ();
			return copy;
		}

		internal object Call (string method, object value = null)
		{
			MethodInfo info = GetType ().GetMethod (method, Members);
			if (info == null)
				return null;
			object[] args = info.GetParameters ().Length == 0 ? null : new[] { value };
			return info.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal void Enable ()
		{
			if (!awoken) {
				awoken = true;
				Call ("Awake");
			}
			Call ("OnEnable");
		}

		internal void Disable ()
		{
			coroutines.Clear ();
			Call ("OnDisable");
		}

		// Runs the invokes and coroutines that are due in this frame.
		internal void RunDue ()
		{
			foreach (Invocation invocation in invocations.ToArray ())
				if (Host.time >= invocation.next - Host.Epsilon && invocations.Contains (invocation)) {
					invocation.next += invocation.rate;
					Call (invocation.method);
				}
			foreach (Coroutine coroutine in coroutines.ToArray ())
				if (coroutine.frame < Host.frame && Host.time >= coroutine.wake - Host.Epsilon && coroutines.Contains (coroutine) && !Step (coroutine))
					coroutines.Remove (coroutine);
		}

		static bool Step (Coroutine coroutine)
		{
			if (!coroutine.body.MoveNext ())
				return false;
			// Only WaitForSeconds is honoured. Any other yielded value resumes the next frame,
			// including a Coroutine, which Unity would wait on until it finishes.
			WaitForSeconds wait = coroutine.body.Current as WaitForSeconds;
			coroutine.wake = Host.time + (wait == null ? 0 : wait.seconds);
			coroutine.frame = Host.frame;
			return true;
		}

		Coroutine Begin (IEnumerator body, string name)
		{
			Coroutine coroutine = new Coroutine { body = body, name = name };
			if (Step (coroutine) && gameObject.activeInHierarchy)
				coroutines.Add (coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Begin (routine, null);
		}

		public Coroutine StartCoroutine (string methodName)
		{
			return Begin ((IEnumerator)Call (methodName), methodName);
		}

		public void StopCoroutine (string methodName)
		{
			coroutines.RemoveAll (c => c.name == methodName);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			invocations.Add (new Invocation { method = methodName, next = Host.time + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			invocations.RemoveAll (i => i.method == methodName);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	// The host's part, which is not Unity's API.
	public static class Host
	{
		public const float Step = 0.02f;
		internal const double Epsilon = 0.0001;
		internal static double time;
		internal static int frame;
		static HashSet<KeyCode> pressed = new HashSet<KeyCode> ();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode> ();

		// Plays the given seconds of frames at the fixed step: for every active behaviour, Start
		// where due, Update, then its due invokes and coroutines.
		public static void Play (float seconds)
		{
			for (int i = (int)Math.Round (seconds / Step); i > 0; i--) {
				frame++;
				// Every frame lasts exactly Step scaled by timeScale, unlike Unity's measured
				// frame times, so a run times out the same way each time.
				Time.deltaTime = Step * Time.timeScale;
				time += Time.deltaTime;
				down = pressed;
				pressed = new HashSet<KeyCode> ();
				foreach (GameObject go in GameObject.scene.ToArray ())
					foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour> ().ToArray ()) {
						if (!go.activeInHierarchy)
							break;
						if (!behaviour.started) {
							behaviour.started = true;
							behaviour.Call ("Start");
						}
						behaviour.Call ("Update");
						behaviour.RunDue ();
					}
				down.Clear ();
			}
		}

		// The key counts as pressed down in the next frame.
		public static void Press (KeyCode key)
		{
			pressed.Add (key);
		}

		// Every object is gone, as when Unity loads a new scene.
		public static void NewScene ()
		{
			foreach (GameObject go in GameObject.scene) {
				go.destroyed = true;
				go.components.ForEach (c => c.destroyed = true);
			}
			GameObject.scene.Clear ();
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Host.down.Contains (key);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public static readonly Vector2 zero = new Vector2 (0, 0);

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator * (Vector2 v, float d) { return new Vector2 (v.x * d, v.y * d); }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }

		public static float Distance (Vector2 a, Vector2 b)
		{
			return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 one = new Vector3 (1, 1, 1), up = new Vector3 (0, 1, 0);
		public static readonly Vector3 left = new Vector3 (-1, 0, 0), right = new Vector3 (1, 0, 0);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator * (Vector3 v, float d) { return new Vector3 (v.x * d, v.y * d, v.z * d); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion ();
	}

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color white = new Color (1, 1, 1, 1), green = new Color (0, 1, 0, 1);

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public enum KeyCode { None, Space, Return, Escape }

	public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor }

	public class Collider2D : Component
	{
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
	}

	public static class Physics2D
	{
		// With the distance 0 that the scripts use: the first active collider on a layer of the mask
		// whose object lies within radius of origin.
		public static RaycastHit2D CircleCast (Vector2 origin, float radius, Vector2 direction, float distance, int layerMask)
		{
			// Direction and distance go unused, and an object counts by its transform position
			// alone, whereas Unity sweeps the circle along direction against each collider's
			// shape.
			foreach (GameObject go in GameObject.scene)
				if (go.activeInHierarchy && (layerMask & 1 << go.layer) != 0 && go.GetComponent<Collider2D> () != null
				    && Vector2.Distance (go.transform.position, origin) <= radius)
					return new RaycastHit2D { collider = go.GetComponent<Collider2D> () };
			return new RaycastHit2D ();
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;

		public void AddForce (Vector2 force)
		{
			// Changes velocity at once, as if the force acted for 0.02 s: a force of (10, 0) on
			// mass 1 adds 0.2 to x. Nothing moves the body afterwards, unlike Unity's physics
			// step.
			velocity += force * (0.02f / mass);
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	// No clip runs: the host fires a clip's events with SendMessage.
	public class Animator : Component
	{
		public string state { get; private set; }

		public void Play (string stateName)
		{
			state = stateName;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public readonly List<AudioClip> played = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip)
		{
			// Only records the clip; nothing is heard, unlike Unity.
			played.Add (clip);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static void InitState (int seed)
		{
			random = new System.Random (seed);
		}

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}

		public static float Range (float min, float max)
		{
			return min + (float)random.NextDouble () * (max - min);
		}
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string> ();

		public static string GetString (string key, string defaultValue = "")
		{
			return values.TryGetValue (key, out string value) ? value : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Application
	{
		// The platform this game is built for.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string openedURL { get; private set; }

		public static void OpenURL (string url)
		{
			// Logs and records the address instead of opening it, as Unity would.
			Debug.Log ("OpenURL " + url);
			openedURL = url;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}
}
