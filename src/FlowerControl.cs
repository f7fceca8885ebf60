/*
 * Runs a pooled flower enemy that turns to face the player, attacks up close and fires spreads of
 * pooled bullets. A three-second InvokeRepeating of RandomAni chooses between the shooting and
 * wandering animations. FlowerDanh, FlowerBan and DespawnObj perform the hit, the shot and the
 * return to the pool. FlowerDie counts hits down from healthy and, at zero, awards points and
 * plays the death animation.
 */
using UnityEngine;
using PathologicalGames;

public class FlowerControl : ItemBase {

	// Use this for initialization
	Vector3 localScale;
	Animator ani;
	public Transform danhoa;
	bool hoaRight;
	public int healthy = 30;
	bool hoadie;
	void Start () {
		ani = GetComponent<Animator> ();
		CancelInvoke ("RandomAni");
		InvokeRepeating ("RandomAni", 0, 3);
		
	}
	/// <summary>
	/// Pooled objects are re-enabled rather than recreated, so the health, the dead flag and the
	/// repeating timer are reset here.
	/// </summary>
	void OnEnable()
	{
		hoadie = false;
		healthy = 30;
		CancelInvoke ("RandomAni");
		InvokeRepeating ("RandomAni", 0, 3);
	}


	// Update is called once per frame
	void Update () {
		if (hoadie) {
			return;
		}
		// A 0.05-unit dead zone on each side leaves the previous facing unchanged while the player
		// stands almost level with the flower.
		if (PlayerControl.Instance.postP.x > this.transform.position.x + 0.05f) {
			localScale = new Vector3 (-1, 1, 1);
			hoaRight = true;
		} else {
			if (PlayerControl.Instance.postP.x < this.transform.position.x - 0.05f) {
				localScale = new Vector3 (1, 1, 1);
				hoaRight = false;
			}

		}
		transform.localScale = localScale;
		float dis = Vector2.Distance (transform.position, PlayerControl.Instance.postP);
		if (dis < 1.5f) {
			ani.Play ("FlowerDanh");
		} 

	}
	void RandomAni()
	{
		if (hoadie) {
			return;
		}
		// Integer Random.Range excludes 10. Values 0-4, half the time, play the shooting
		// animation; 5-9 play the idle one and set a random sideways speed between -3 and 3.
		int random = Random.Range (0, 10);
		if (random < 5) {
			ani.Play ("FlowerBan");
		} else {
			if (random >= 5 && random <= 9) {
				ani.Play ("FlowerNgi");
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (Random.Range (-3f, 3f), 0);

			} else {
				ani.Play ("FlowerNgi");
			}

		}
	}
	void FlowerDanh()
	{
		// A zero-distance circle cast works as an overlap test: a circle of radius 1.3, centred
		// half a unit up, checked against the player mask.
		RaycastHit2D hit = Physics2D.CircleCast (transform.position+Vector3.up*0.5f,1.3f, Vector2.zero, 0f,PlayerControl.Instance.PLayerMask);
		if (hit.collider != null) {

			PlayerControl.Instance.PlayerDie ();

		}
	}
	void FlowerBan()
	{
		// Values 0-2 cancel the volley. The other 70% of the time, three bullets fly toward the
		// facing side, angled up, level and down.
		int Id = Random.Range(0,10);

		if(Id<3)
		{
			return;
		}
		if (hoaRight) {
			PoolManager.Pools ["danE"].Spawn (danhoa, transform.position + Vector3.up, Quaternion.identity).GetComponent<Rigidbody2D> ().velocity = new Vector2(2,1);
			PoolManager.Pools ["danE"].Spawn (danhoa, transform.position + Vector3.up, Quaternion.identity).GetComponent<Rigidbody2D> ().velocity = new Vector2(2,0);
			PoolManager.Pools ["danE"].Spawn (danhoa, transform.position + Vector3.up, Quaternion.identity).GetComponent<Rigidbody2D> ().velocity = new Vector2(2,-1);
		} else {
			PoolManager.Pools ["danE"].Spawn (danhoa, transform.position + Vector3.up, Quaternion.identity).GetComponent<Rigidbody2D> ().velocity = new Vector2(-2,1);
			PoolManager.Pools ["danE"].Spawn (danhoa, transform.position + Vector3.up, Quaternion.identity).GetComponent<Rigidbody2D> ().velocity = new Vector2(-2,0);
			PoolManager.Pools ["danE"].Spawn (danhoa, transform.position + Vector3.up, Quaternion.identity).GetComponent<Rigidbody2D> ().velocity = new Vector2(-2,-1);
		}

	}
	public void FlowerDie()
	{
		if (hoadie) {
			return;
		}
		// Each call before death removes one point of health. Starting from 30, calls 1-30 bring
		// healthy to 0, and the 31st kills the flower for 150 points.
		if (healthy <= 0) {
			PlayerControl.Instance.anDiem (150);
			hoadie = true;
			ani.Play ("FlowerDie");

			CancelInvoke ("RandomAni");
			return;
		}
		healthy--;
	}
	void DespawnObj()
	{
		PoolManager.Pools ["enemy"].Despawn (this.transform);
	}
}
