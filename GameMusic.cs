using UnityEngine;

public class GameMusic : MonoBehaviour {
	public GameObject q;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Any value other than "True", including an unset key, mutes the music.
		if(PlayerPrefs.GetString("MusicOn")=="True")
			this.GetComponent<AudioSource>().enabled=true;
		
		else
			this.GetComponent<AudioSource>().enabled=false;
		
		//volume control mission and menu
		if(Application.loadedLevel == 1)
			this.GetComponent<AudioSource>().volume=1;
		else 
			this.GetComponent<AudioSource>().volume=0.2f;
		
	}
}
