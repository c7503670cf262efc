using UnityEngine;

public class HorseRun : MonoBehaviour {
	public AudioClip horsVoice;
	public AudioClip horsWalkSound;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// for running
		if (gameObject.GetComponent<Animation>().IsPlaying("ARCH_Run")) {
			// Only while ARCH_Run plays with music on: this enables the AudioSource and sets
			// horsVoice as its clip; nothing here starts playback or disables the source.
			if (PlayerPrefs.GetString ("MusicOn") == "True") {
				((AudioSource)gameObject.GetComponent (typeof(AudioSource))).enabled = true;
				gameObject.GetComponent<AudioSource> ().clip = horsVoice;
			}
		}
	}
}
