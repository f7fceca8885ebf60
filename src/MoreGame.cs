/*
 * Popup that shows a stored description and opens a stored store URL, both read from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreGame : MonoBehaviour
{

	public static MoreGame Ins;
	public Button BtnMoreGame;
	public Button BtnExit;
	public Text Description;
	// Use this for initialization
	void Awake ()
	{
		Ins = this;
	}

	void Start ()
	{
		BtnMoreGame.onClick.AddListener (MoreGane);
		BtnExit.onClick.AddListener (HidePopup);
	}

	public void MoreGane ()
	{
		string url = PlayerPrefs.GetString ("MoreGameStore");
		Application.OpenURL (url);
	}

	public void HidePopup ()
	{
		gameObject.SetActive (false);
	}
	void OnEnable ()
	{
		// Read on every activation, so an updated value shows the next time the popup opens.
		string des = PlayerPrefs.GetString ("MoreGameDescription");
		Description.text = des;
	}
}
