/*
 * Runs a swordsman intro and attack. The game starts slowed to 0.2 with the GUI hidden, and after
 * the camera delays it destroys SwordmanCam and restores normal speed and the GUI. Within 2 units
 * of the player it stops patrolling, swings left, swings right a second later, then thrusts every
 * frame.
 */
using UnityEngine;

public class EnemyNormal10 : MonoBehaviour {
	public GameObject bow;
	public GameObject arrow;
	public GameObject sword;
	public float dist;
	public GameObject myCam;
	private GameObject myCamClone;
	public Transform player;
	public bool check;
	static public bool isTrigger;
	public bool isThrust;
	public bool isSwing;
	// Use this for initialization
	void Start () {
		Time.timeScale=0.2f;
		check=true;
		bow.SetActive(false);
		arrow.SetActive(false);
		sword.SetActive(true);	
		isThrust=false;
		isSwing=true;
		isTrigger=false;
		GameController.isGUI=false;
		Invoke("myCamActive",2);
	}
	
	// Update is called once per frame
	void Update () {
		dist=(player.position-transform.position).magnitude;
						
		if(dist < 2)                        
		{
			isTrigger=true;
			gameObject.GetComponent<PatrolBehaviornew>().enabled = false;
			if(isSwing){Invoke("SwingLeft",0);isSwing=false;}
		} 	
		// isThrust is never cleared, so from then on this crossfades and sets MAX_HEALTH to -1
		// every frame, even if the player moves away.
		if(isThrust){gameObject.GetComponent<Animation>().CrossFade("ARCH_thrust",0.4f,PlayMode.StopSameLayer);GameController.MAX_HEALTH=-1;}
		if(check){gameObject.GetComponent<PatrolBehaviornew>().enabled=true;check=false;}
		
	}
	
	public void myCamActive()
	{
		// Both delays use scaled time: at 0.2 the 2 and 1.2 second delays take about 10 and 6 real
		// seconds, so SwordmanCam is removed after about 16 seconds.
		Invoke("myCamDeactive",1.2f);
	}
	public void myCamDeactive()
	{
				Destroy(GameObject.Find ("SwordmanCam"));

		GameController.isGUI=true;
		Time.timeScale=1;

		
	}
	public void SwingLeft()
	{
		gameObject.GetComponent<Animation>().CrossFade("ARCH_swing_left",0.4f,PlayMode.StopSameLayer);
		Invoke("SwingRight",1);
	}
	public void SwingRight()
	{
		gameObject.GetComponent<Animation>().CrossFade("ARCH_swing_right",0.4f,PlayMode.StopSameLayer);
		Invoke("Thrust",1);
	}
	public void Thrust()
	{
		isThrust=true;
	}
}
