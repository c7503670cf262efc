/*
 * Drives a dog that patrols until the player comes within 1.5 units. It then stops patrolling and
 * runs a one-time attack chain: Jump High, Attack one second later, and after another second Fight
 * Idle every frame. Two seconds after start, myCam is shown briefly with time slowed to 0.2, and
 * patrolling is re-enabled once.
 */
using UnityEngine;

public class DogControl : MonoBehaviour {
	public GameObject myCam;
	public float dist;
	public Transform player;
	public bool check;
	public bool isThrust;
	public bool isSwing;
	static public bool isTrigger;
	// Use this for initialization
	void Start () {
		myCam.SetActive(false);
		check=false;
		isThrust=false;
		isSwing=true;
		isTrigger=false;
		Invoke("myCamActive",2);
	}
	
	// Update is called once per frame
	void Update () {

				
		dist=(player.position-transform.position).magnitude;
						
		if(dist<1.5)                        
		{
			isTrigger=true;
			gameObject.GetComponent<PatrolBehaviornew>().enabled = false;
			if(isSwing){Invoke("SwingLeft",0);isSwing=false;}
			if(isThrust)
			gameObject.GetComponent<Animation>().CrossFade("Fight Idle",0.4f,PlayMode.StopSameLayer);
		}
		// check is raised only by myCamActive, so PatrolBehaviornew is switched on once, on the
		// first frame after the camera appears.
		if(check){gameObject.GetComponent<PatrolBehaviornew>().enabled=true;check=false;}
	}
	public void myCamActive()
	{
		Time.timeScale=0.2f;
		myCam.SetActive(true);
		check=true;
		// Invoke uses scaled time, so at timeScale 0.2 this 0.8-second delay lasts about 4 real
		// seconds.
		Invoke("myCamDeactive",0.8f);
	}
	public void myCamDeactive()
	{
		myCam.SetActive(false) ;
		Time.timeScale=1;
	}
	public void SwingLeft()
	{
		gameObject.GetComponent<Animation>().CrossFade("Jump High",0.4f,PlayMode.StopSameLayer);
		Invoke("SwingRight",1);
	}
	public void SwingRight()
	{
		gameObject.GetComponent<Animation>().CrossFade("Attack",0.4f,PlayMode.StopSameLayer);
		Invoke("Thrust",1);
	}
	public void Thrust()
	{
		isThrust=true;
	}
	
}
