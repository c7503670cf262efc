/*
 * Makes a horse copy the animation state of the object named archerPlayer1, playing gait sounds
 * through one AudioSource. The check flag gates those sounds, and makingTrue reopens it after a
 * delay. Touching TriggerCube mounts the rider by parenting it to fakeHorseSpine, then calls
 * playermove.walkHorse one second later. LateUpdate keeps the horse at a set depth below the
 * terrain surface.
 */
using UnityEngine;

[System.Serializable]
public class HorseSetting : MonoBehaviour
{
	

	public PlayerMove playermove;
	public Transform fakeHorseSpine;
	public AudioSource source;
	public AudioClip soundTwoLegs;
	public AudioClip soundWalk;
	public AudioClip soundrun;
	
	/// <summary>
	/// Sound gate: it is set false when a sound starts and made true again by makingTrue after the
	/// Invoke delay, so a sound starts at most once per delay while the rider's clip keeps
	/// matching.
	/// </summary>
	public bool check;
	
	
	
	
	
	
	// Use this for initialization
	public virtual void  Start ()
	{
		check = true;
	
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
	

		// Only the exact strings True and False change the AudioSource; any other value, including
		// an unset key, leaves it as it was.
		if(PlayerPrefs.GetString("MusicOn") == "True")
		{
			GetComponent<AudioSource>().enabled = true;
		}

		if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			GetComponent<AudioSource>().enabled = false;
		}
	
		if(GameObject.Find("archerPlayer1")!= null)
		{
			// The else-if order sets precedence: only the first rider clip found playing is
			// mirrored each frame, and if none matches the horse animation is left as it is.
			if(GameObject.Find ("archerPlayer1").GetComponent<Animation>().IsPlaying("archerHorseGetOn"))
			{
				gameObject.GetComponent<Animation>().CrossFade("horseGetOn" ,0.2f,PlayMode.StopAll);
			}
			else if(GameObject.Find ("archerPlayer1").GetComponent<Animation>().IsPlaying("archerHorseTwoLegs"))
			{
				gameObject.GetComponent<Animation>().CrossFade("horseTwoLegs" ,0.2f,PlayMode.StopAll);
				if(check){
				
				GetComponent<AudioSource>().PlayOneShot(soundTwoLegs);
					
					// Keeping check false for one second stops the one-shot from repeating on
					// every frame the rider stays in this clip.
					Invoke("makingTrue", 1);
					check= false;
				}
				
			}
			else if(GameObject.Find ("archerPlayer1").GetComponent<Animation>().IsPlaying("walkHorseBow"))
			{
				gameObject.GetComponent<Animation>().CrossFade("horseWalk" ,0.2f,PlayMode.StopAll);
				// The clip is assigned every frame, but Play runs only while the gate is open; two
				// seconds later makingTrue stops it and the next matching frame starts it again
				// from the beginning.
				GetComponent<AudioSource>().clip = soundWalk;
				if(check){
					GetComponent<AudioSource>().Play();
					Invoke("makingTrue", 2);
					check= false;
				}
				
				
			}
			else if(GameObject.Find ("archerPlayer1").GetComponent<Animation>().IsPlaying("runHorseBow"))
			{
				
				gameObject.GetComponent<Animation>().CrossFade("horseRun" ,0.2f,PlayMode.StopAll);
				GetComponent<AudioSource>().clip = soundrun;
				if(check){
					GetComponent<AudioSource>().Play();
				
					Invoke("makingTrue", 2);
					check= false;
					
				}
				
			}
			else if(GameObject.Find ("archerPlayer1").GetComponent<Animation>().IsPlaying("idleHorseBow"))
			{
				gameObject.GetComponent<Animation>().CrossFade("horseIdleShake" ,0.2f,PlayMode.StopAll);
			}
			else if(GameObject.Find ("archerPlayer1").GetComponent<Animation>().IsPlaying("shoot"))
			{
				gameObject.GetComponent<Animation>().CrossFade("horseIdleShake" ,0.2f,PlayMode.StopAll);
				
			}
			else if(GameObject.Find ("archerPlayer1").GetComponent<Animation>().IsPlaying("archerHorseGetOff"))
			{
				gameObject.GetComponent<Animation>().CrossFade("horseIdleShake" ,0.2f,PlayMode.StopAll);
			}
		}
	
	
	
	}
	
	public virtual  void OnTriggerEnter ( Collider collision  )
	{
		if(collision.gameObject.name =="TriggerCube" )
		{
			PlayerMove.trans1 = false;
			PlayerMove.trans2 = false;
			
			
			GetComponent<Animation>().CrossFade("horseIdleShake" ,0.2f,PlayMode.StopAll);
			
			GameObject.Find ("archerPlayer1").GetComponent<Animation>().CrossFade("archerHorseGetOn" ,0.2f,PlayMode.StopAll);
			var riderPosition =GameObject.Find ("archerPlayer1").transform.position;
		
			
			// Moves the rider one unit along world x before parenting, so it keeps that world
			// position under fakeHorseSpine.
			riderPosition.x = riderPosition.x + 1;
			GameObject.Find ("archerPlayer1").transform.position = riderPosition;
			// Disables the capsule collider so it raises no further trigger contacts.
			GetComponent<CapsuleCollider>().enabled = false;
			
			GameObject.Find ("archerPlayer1").transform.parent = fakeHorseSpine.transform;
			// After the one-second mount blend, endingRun hands control to playermove.walkHorse.
			Invoke("endingRun",1);
		}
	}
	
	public virtual  void makingTrue (  )
	{
		GetComponent<AudioSource>().Stop();
		check = true;
	}
	
	public virtual  void endingRun (  )
	{
		playermove.walkHorse();
	}
	
	public virtual  void LateUpdate (  )
	{
		// Runs after all Update work and samples the active terrain under the horse, putting y
		// 16.5 units below that height; x and z stay unchanged.
		transform.position = new Vector3(transform.position.x, Terrain.activeTerrain.SampleHeight(transform.position) - 16.5f, transform.position.z);
	}
	public virtual void Main(){}
}
