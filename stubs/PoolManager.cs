// A small stand-in for the PathologicalGames object pools: named pools that reuse despawned instances.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict ();
	}

	public class SpawnPoolsDict
	{
		readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool> ();

		public SpawnPool this [string poolName] {
			get { return pools [poolName]; }
		}

		public SpawnPool Create (string poolName)
		{
			return pools [poolName] = new SpawnPool ();
		}
	}

	public class SpawnPool
	{
		// The instances out of the pool now.
		public readonly List<Transform> spawned = new List<Transform> ();
		readonly List<Transform> despawned = new List<Transform> ();
		readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform> ();

		public Transform Spawn (Transform prefab, Vector3 pos, Quaternion rot)
		{
			Transform instance = despawned.Find (t => prefabOf [t] == prefab);
			if (instance != null) {
				despawned.Remove (instance);
			} else {
				instance = Object.Instantiate (prefab);
				prefabOf [instance] = prefab;
			}
			instance.position = pos;
			spawned.Add (instance);
			instance.gameObject.SetActive (true);
			return instance;
		}

		// An instance that this pool did not spawn is left as it is.
		public void Despawn (Transform instance)
		{
			if (spawned.Remove (instance)) {
				instance.gameObject.SetActive (false);
				despawned.Add (instance);
			}
		}
	}
}
