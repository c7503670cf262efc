/*
 * Drives the archer's scripted ride as a chain of Invoke calls, and each step crossfades an
 * animation and schedules the next. The static flags trans1 and trans2 move the Horse forward at 3
 * or 5 units per second, and trans3 and trans4 do the same for this object once it is on foot. At
 * 20 deaths from HorsePlayerControl the archer dismounts, walks, then runs, with its height pinned
 * to the terrain in LateUpdate. Reaching TriggerCube ends the run in a crouch that sets
 * isLastWave.
 */
using System;

[Serializable]
public class PlayerMove : UnityEngine.MonoBehaviour
{

	public UnityEngine.GameObject Horse  = null;
	[NonSerialized] public static  bool trans1;
	[NonSerialized] public static  bool trans2;
	public  bool trans3;
	public  bool trans4;
	public  bool check;
	public  bool lastCheck;
	[NonSerialized] public static  bool isLastWave;
	public UnityEngine.AudioClip soundjump = null;
	public UnityEngine.AudioClip soundWalk = null;
	public UnityEngine.AudioClip soundrun = null;
	public  bool checkSound;

	public virtual void  Start (){
 
		checkSound = true;
		trans1 = false;
		trans2 = false;
		trans3 = false;
		trans4 = false;
		isLastWave = false;
		check = true;
		lastCheck = true;

		this.gameObject.GetComponent<UnityEngine.Animation>().CrossFade("archerHorseGetOn", 0.2f ,UnityEngine.PlayMode.StopAll);
		// Starts the mounted timeline: get on at 0 s, rear at 1 s, walk at 2 s and run at 4 s. If
		// noOfDeath is under 10 it then walks at 12 s, stops at 14 s and hands control over at 15
		// s.
		Invoke("TwoLegs",1);
	}

	public virtual void  Update (){
		if(UnityEngine.PlayerPrefs.GetString("MusicOn") == "True")this.GetComponent<UnityEngine.AudioSource>().enabled = true;
		if(UnityEngine.PlayerPrefs.GetString("MusicOn") == "False")this.GetComponent<UnityEngine.AudioSource>().enabled = false;


		// trans1 is tested first, so if both horse flags are set the horse moves at 3 rather than
		// 5.
		if(trans1){
			this.Horse.transform.Translate(   0,0, (UnityEngine.Time.deltaTime * 3));
		}
		else if(trans2){
			this.Horse.transform.Translate(   0,0, (UnityEngine.Time.deltaTime * 5));
		}

		if(trans3){
			this.gameObject.transform.Translate(0,0, (UnityEngine.Time.deltaTime * 3));
		}
		else if(trans4){
			this.gameObject.transform.Translate(0,0, (UnityEngine.Time.deltaTime * 5));
		}

		// check is cleared inside, so the dismount runs once even though noOfDeath stays at 20 for
		// many frames.
		if(HorsePlayerControl.noOfDeath == 20 && check){
			this.gameObject.GetComponent<UnityEngine.Animation>().CrossFade("archerHorseGetOff", 0.2f ,UnityEngine.PlayMode.StopAll);
			this.gameObject.transform.parent = null;
			check = false;
			Invoke("PlayerWalk",1);
		}

		// Runs once, on the first frame in which isEnd is false, and puts the horse back into its
		// walk.
		if(!EnemyWaypointsActivation.isEnd && lastCheck){
			Horse.SetActive(true);
			trans1 = true;
			trans2 = false;

			Horse.GetComponent<UnityEngine.Animation>().CrossFade("horseWalk", 0.2f ,UnityEngine.PlayMode.StopAll);
			lastCheck = false;
		}

		// Only the clip already on the AudioSource plays here. makingTrue re-arms checkSound after
		// 0.5 s, which gives about two plays per second while walking.
		if(this.gameObject.GetComponent<UnityEngine.Animation>().IsPlaying("walkBow") && checkSound){
			this.GetComponent<UnityEngine.AudioSource>().Play();
			Invoke("makingTrue",0.5f);
			checkSound = false;
		}
		if(this.gameObject.GetComponent<UnityEngine.Animation>().IsPlaying("runBow")){
			this.GetComponent<UnityEngine.AudioSource>().clip = this.soundrun;
			if(checkSound){
				this.GetComponent<UnityEngine.AudioSource>().Play();
				Invoke("makingTrue",0.45f);
				checkSound = false;
			}
		}
	}

	public virtual void  makingTrue (){

		checkSound = true;
	}

	public virtual void  OnTriggerEnter ( UnityEngine.Collider collision  ){
		if(collision.gameObject.name == "TriggerCube"){

			trans4 = false;
			trans3 = false;
			this.gameObject.GetComponent<UnityEngine.Animation>().CrossFade("crouchBow", 0.4f,UnityEngine.PlayMode.StopAll);
			((UnityEngine.CapsuleCollider) this.gameObject.GetComponent(typeof(UnityEngine.CapsuleCollider))).enabled = false;
			Invoke("Crouch",2);
		}
	}

	public virtual void  LateUpdate (){

		// Runs after Update's Translate and replaces the height with the terrain height under the
		// archer minus 16.5, so the walk follows the ground.
		if(HorsePlayerControl.noOfDeath == 20)
			this.transform.position = new UnityEngine.Vector3(transform.position.x,  UnityEngine.Terrain.activeTerrain.SampleHeight(this.transform.position) - 16.5f ,this.transform.position.z);
	}

	public virtual void  Crouch (){

		isLastWave = true;
	}

	public virtual void  PlayerWalk (){

		trans3 = true;
		trans4 = false;

		UnityEngine.Vector3 walkPosition = this.gameObject.transform.position;
		walkPosition.x = walkPosition.x - 1;
		this.gameObject.transform.position = walkPosition;
		this.gameObject.GetComponent<UnityEngine.Animation>().CrossFade("walkBow", 0.2f ,UnityEngine.PlayMode.StopAll);
		Invoke("PlayerRun",2);
	}

	public virtual void  PlayerRun (){

		trans4 = true;
		trans3 = false;

		this.gameObject.GetComponent<UnityEngine.Animation>().CrossFade("runBow", 0.2f ,UnityEngine.PlayMode.StopAll);
	}

	public virtual void  TwoLegs (){

		this.gameObject.GetComponent<UnityEngine.Animation>().CrossFade("archerHorseTwoLegs", 0.2f ,UnityEngine.PlayMode.StopAll);
		Invoke("walkHorse",1);
	}

	public virtual void walkHorse(){
		trans1 = true;
		trans2 = false;

		this.gameObject.GetComponent<UnityEngine.Animation>().CrossFade("walkHorseBow", 0.2f ,UnityEngine.PlayMode.StopAll);
		Invoke("runHorse",2);
	}

	public virtual void runHorse(){
		trans2 = true;
		trans1 = false;

		this.gameObject.GetComponent<UnityEngine.Animation>().CrossFade("runHorseBow", 0.2f ,UnityEngine.PlayMode.StopAll);

		// From 10 deaths on, walkHorse2 is never scheduled, so the chain ends here with the horse
		// still running.
		if(HorsePlayerControl.noOfDeath < 10 )
			Invoke("walkHorse2",8);
	}

	public virtual void walkHorse2(){
		trans1 = true;
		trans2 = false;

		this.gameObject.GetComponent<UnityEngine.Animation>().CrossFade("walkHorseBow", 0.2f ,UnityEngine.PlayMode.StopAll);
		Invoke("stopHorse",2);
	}

	public virtual void stopHorse(){

		trans1 = false;
		trans2 = false;

		this.gameObject.GetComponent<UnityEngine.Animation>().CrossFade("idleHorseBow", 0.2f ,UnityEngine.PlayMode.StopAll);
		Invoke("boolTrue",1);
	}

	public virtual void  missionComplete (){
		GameController.missionComplete = true;
	}

	public virtual void  boolTrue (){

		HorsePlayerControl.isControl = true;
	}

	public virtual void  Main (){
	}

}
