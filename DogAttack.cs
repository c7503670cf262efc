/*
 * Reacts to any collider entering this trigger. It raises the shared hit flags, and when the
 * entrant is the player it plays hit and death sounds, spawns blood one unit above ArcherPlayer
 * and sets the health to -1. Then, 0.9 seconds later, it resets the fire flags and the shoot
 * animation speed.
 */
using UnityEngine;

public class DogAttack : MonoBehaviour {
	public GameObject bloodPrefab;
	static public bool playerHit;
	public AudioClip arrowHitPlayer;
	public AudioClip playerDeath;
	// Use this for initialization
	void Start () {
		playerHit=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)            
	{ 
		// These flags are set for any collider, before the name check below.
		playerHit=true;
		PlayerRelativeControl.check=true;
		if(other.gameObject.name == "Third Person Control" || other.gameObject.name == "ArcherPlayer")                
		{
			if (GameController.MAX_HEALTH > 0 ) 
				if(PlayerPrefs.GetString("MusicOn")=="True")
				this.GetComponent<AudioSource>().PlayOneShot(arrowHitPlayer,0.5F);

			GameObject PlayerBloodEffect =null;
			PlayerBloodEffect = Instantiate (bloodPrefab, GameObject.Find("ArcherPlayer").transform.position+new Vector3(0,1,0), GameObject.Find("ArcherPlayer").transform.rotation) as GameObject;
			Invoke("playerHitFalse",0.9f);
			// Assigning -1 makes the check below true on every player hit, so the death clip
			// follows the hit clip.
			GameController.MAX_HEALTH=-1;
			if (GameController.MAX_HEALTH <=  0) 
				if(PlayerPrefs.GetString("MusicOn")=="True")
				this.GetComponent<AudioSource>().PlayOneShot(playerDeath,0.5F);
		}
	}
	public void playerHitFalse()
	{
		FireButton.general = false;
		FireButton.check = true;
		GameObject.Find ("ArcherPlayer").GetComponent<Animation>()["shoot"].speed=1;
		playerHit=false;
	}
}
