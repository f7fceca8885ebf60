using UnityEngine;

public class PlayerControl : MonoBehaviour {

	public static PlayerControl Instance;
	public bool playerDie;
	// The player's position, refreshed from its transform each frame.
	public Vector3 postP;
	// The player's layer mask for CircleCast.
	public int PLayerMask;
	public Transform EffectDanP2, EffectNo, txtShow, Canvas;
	public int diem;
	// The gun carried: 0 the starting one, 1, 2 and 3 those of items 1, 1000 and 100.
	public int dan;
	public int bom;

	void Awake () {
		Instance = this;
		postP = transform.position;
	}

	void Update () {
		postP = transform.position;
	}

	public void PlayerDie () {
		playerDie = true;
	}

	public void anDiem (int diem) {
		this.diem += diem;
	}

	public void anDan () {
		dan = 1;
	}

	public void anDan2 () {
		dan = 2;
	}

	public void anDan3 () {
		dan = 3;
	}

	public void anBom () {
		bom++;
	}
}
