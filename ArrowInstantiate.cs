/*
 * Each frame, keeps this object's AudioSource in step with the MusicOn preference and, while the
 * death animation plays, shows the arrow object picked by the first numbered tag found in the
 * scene, spawns the blood prefab at cube1 and calls sound(). Tags are checked in order 1 to 5, so
 * only the first match counts, and tags 4 and 5 both show arrow4.
 */
using UnityEngine;

public class ArrowInstantiate : MonoBehaviour {
	public GameObject arrow1;
	public GameObject arrow2;
	public GameObject arrow3;
	public GameObject arrow4;
	public GameObject cube1;
	public GameObject bloodPrefab;
	public AudioClip deerDeathaudio;
	public GameObject playerBloodEffect;  
	public bool issound;
	public bool isactive;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// A MusicOn value that is neither "True" nor "False", including an unset one, leaves the
		// AudioSource as it was.
		if (PlayerPrefs.GetString ("MusicOn") == "True")
			this.GetComponent<AudioSource>().enabled=true;
		if (PlayerPrefs.GetString ("MusicOn") == "False")
			this.GetComponent<AudioSource>().enabled=false;
		if(GameObject.FindWithTag("1")){
			if(this.GetComponent<Animation>().IsPlaying("death"))
			{
				arrow1.SetActive(true);
				// This runs on every frame the death clip is playing, so a new blood instance is
				// made each such frame and playerBloodEffect keeps only the latest.
				playerBloodEffect = Instantiate(bloodPrefab, cube1.transform.position, cube1.transform.rotation) as GameObject;
				sound();
			}		        
		}else if(GameObject.FindWithTag("2")){
			if(this.GetComponent<Animation>().IsPlaying("death"))
			{
				arrow2.SetActive(true);
				playerBloodEffect = Instantiate(bloodPrefab, cube1.transform.position, cube1.transform.rotation) as GameObject;
				sound();
			}		        
		}else if(GameObject.FindWithTag("3")){
			if(this.GetComponent<Animation>().IsPlaying("death"))
			{
				arrow3.SetActive(true);
				playerBloodEffect = Instantiate(bloodPrefab, cube1.transform.position, cube1.transform.rotation) as GameObject;
				sound();
			}		        
		}else if(GameObject.FindWithTag("4")){
			if(this.GetComponent<Animation>().IsPlaying("death"))
			{
				arrow4.SetActive(true);
				playerBloodEffect = Instantiate(bloodPrefab, cube1.transform.position, cube1.transform.rotation) as GameObject;
				sound();
			}		        
		}else if(GameObject.FindWithTag("5")){
			if(this.GetComponent<Animation>().IsPlaying("death"))
			{
				arrow4.SetActive(true);
				playerBloodEffect = Instantiate(bloodPrefab, cube1.transform.position, cube1.transform.rotation) as GameObject;
				sound();
			}	
		}
	}
	public void sound()
	{
		// issound works as a one-shot latch: it is cleared on the first call even when music is
		// off, so later calls play nothing until it is set true again.
		if(issound)
		{
			if (PlayerPrefs.GetString ("MusicOn") == "True")
					AudioSource.PlayClipAtPoint (deerDeathaudio, cube1.transform.position);
			issound=false;
		}
	}

}
