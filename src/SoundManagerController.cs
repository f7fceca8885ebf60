using UnityEngine;

public enum SoundTypes { anItem, anItemDan }

public class SoundManagerController : MonoBehaviour {

	public static SoundManagerController Instance;
	// One clip for each of the SoundTypes, in their order.
	public AudioClip[] clips;
	AudioSource source;

	void Awake () {
		Instance = this;
		source = GetComponent<AudioSource> ();
	}

	public void PlaySound (SoundTypes type) {
		source.PlayOneShot (clips [(int)type]);
	}
}
