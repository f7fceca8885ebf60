using UnityEngine;

public class ManagerController : MonoBehaviour {

	public static ManagerController Ins;
	// False while a boss locks the scrolling.
	public bool CanMove = true;

	void Awake () {
		Ins = this;
	}
}
