/*
 * Hides the bow and arrow, then cycles animations with no end: talking for 1 second, standing for
 * 6, looking around for 4, and back to talking. Each step schedules the next with Invoke.
 */
using UnityEngine;

public class EnemyNormal1 : MonoBehaviour {
	public GameObject bow;
	public GameObject arrow;
	// Use this for initialization
	void Start () {
		bow.SetActive(false);
		arrow.SetActive(false);
		Invoke("anim1",0);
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
				Invoke ("anim3", 6);
		}
		public void anim3(){
		GetComponent<Animation>().CrossFade("ARCH_looking_around",0.2f);
				Invoke ("anim1", 4);
		}


}
