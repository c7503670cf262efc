/*
 * Hides the bow and arrow and enters the three-step animation loop at the standing step. It stands
 * for 3 seconds, looks around for 4 and talks for 1, so the loop repeats every 8 seconds.
 */
using UnityEngine;

public class EnemyNormal2 : MonoBehaviour {
	public GameObject bow;
	public GameObject arrow;
	// Use this for initialization
	void Start () {
		bow.SetActive(false);
		arrow.SetActive(false);
		Invoke("anim2",0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void anim1(){
		GetComponent<Animation>().CrossFade("ARCH_talking",0.2f);
		Invoke ("anim2", 1);
	}
	public void anim2(){
		GetComponent<Animation>().CrossFade("ARCH_StandingFree",0.2f);
		Invoke ("anim3", 3);
	}
	public void anim3(){
		GetComponent<Animation>().CrossFade("ARCH_looking_around",0.2f);
		Invoke ("anim1", 4);
	}
}
