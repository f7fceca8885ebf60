/*
 * Drives a pooled enemy fish that kills the player on contact and goes back to the "enemy" pool
 * when it reaches ground, or a "boxdie" trigger while not rising. FishDie is called from outside;
 * it marks the fish dead, knocks it upward and awards 100 points. OnEnable undoes that state when
 * the pool reuses the object.
 */
using UnityEngine;
using PathologicalGames;

public class FishControl : MonoBehaviour {

	// Use this for initialization
	public float speed;
	Rigidbody2D _rigid;
	bool fishdie;
	void Start () {
		_rigid = GetComponent<Rigidbody2D> ();
	}
	void OnEnable()
	{
		GetComponent<SpriteRenderer> ().color = Color.white;
		fishdie = false;
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		// Once fishdie is set, the green, falling fish can no longer harm the player.
		if(other.tag== "vachamp" && PlayerControl.Instance.playerDie==false && !fishdie)
		{
			PlayerControl.Instance.PlayerDie();
			PoolManager.Pools["enemy"].Despawn (transform);
		}
		if(other.tag == "ground")
		{
			PoolManager.Pools ["enemy"].Despawn (transform);
		}
		if(other.tag=="boxdie")
		{
			if (GetComponent<Rigidbody2D> ().velocity.y <= 0) {
				PoolManager.Pools ["enemy"].Despawn (transform);
			}
		}

	}
	public void FishDie()
	{
		if (fishdie) {
			return;
		}
        PoolManager.Pools["Explosion"].Spawn(PlayerControl.Instance.EffectDanP2, transform.position, Quaternion.identity);

        _rigid.velocity = Vector2.zero;
		_rigid.AddForce (new Vector2 (0, 200));
		PlayerControl.Instance.anDiem (100);

        GetComponent<SpriteRenderer>().color = Color.green;
        fishdie = true;
      
	}
}
