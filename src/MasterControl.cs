/*
 * Counts hits on a pooled enemy. Once the count is spent, it plays a defeat sequence, slides the
 * enemy right, and then returns it to the pool.
 */
using UnityEngine;
using System.Collections;

public class MasterControl : ItemBase
{
	Animator aniMs;
	public int healthy = 15;

	void Start ()
	{
		aniMs = GetComponent<Animator> ();	
		aniMs.Play ("Master");	
	}
	
	void OnEnable ()
	{
		// Resets the count each time the pool respawns this enemy.
		healthy = 15;
	}

	public void MasterDie ()
	{
		// Starting at 15, the sixteenth call triggers defeat, and any later call restarts both
		// timers.
		if (healthy <= 0) {
			aniMs.Play ("MasterSory");
			StopCoroutine ("MasterRun");
			StartCoroutine ("MasterRun");
			StopCoroutine ("Despawn");
			StartCoroutine ("Despawn");
		} else
			healthy--;		
	}

	IEnumerator MasterRun ()
	{
		yield return new WaitForSeconds (2);
		aniMs.Play ("MasterThua");
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (4, 0);
	}


	IEnumerator Despawn ()
	{
		yield return new WaitForSeconds (4);
		PathologicalGames.PoolManager.Pools ["enemy"].Despawn (transform);
	}
}
