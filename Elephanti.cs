/*
 * Loops the elephant between idleLookAround with its sound for 5 seconds and TuskComboAttack for 2
 * seconds. anim and anim2 schedule each other, so the cycle repeats every 7 seconds with nothing
 * here to stop it.
 */
using UnityEngine;

public class Elephanti : MonoBehaviour {
	public AudioClip Elesound;
	// Use this for initialization
	void Start () {
		GetComponent<Animation>().CrossFade("idleLookAround",0.2f,PlayMode.StopSameLayer);
		GetComponent<AudioSource>().PlayOneShot(Elesound,1);
		Invoke ("anim", 5);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void anim()
	{
		GetComponent<Animation>().CrossFade("TuskComboAttack",0.2f,PlayMode.StopSameLayer);
		
		Invoke ("anim2", 2);


	}
	public void anim2()
	{
		GetComponent<Animation>().CrossFade("idleLookAround",0.2f,PlayMode.StopSameLayer);
		GetComponent<AudioSource>().PlayOneShot(Elesound,1);
		Invoke ("anim", 5);

	}

}
