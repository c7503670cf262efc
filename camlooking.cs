/*
 * Drives an intro camera: it looks at EnemyArcher2 first, then at EnemyArcher5 from 9 seconds and
 * at EnemyArcher3 from 10. Meanwhile a chain of TimeScale methods changes game speed while
 * controller.isIntro is set. All Invoke delays run in scaled time, so the slow-downs stretch these
 * timings.
 */
using UnityEngine;

[System.Serializable]
public class camlooking : MonoBehaviour {
	public GameObject EnemyArcher1;
	public GameObject EnemyArcher2;
	public GameObject EnemyArcher3;
	public GameObject EnemyArcher4;
	public GameObject EnemyArcher5;
	public bool isenemy2;
	public bool isenemy3;
	public bool isenemy5;
	public virtual void  Start (){
		isenemy2 = true;
		isenemy3 = false;
		isenemy5 = false;
		Invoke("TimeScale1",1);
		Invoke("enemy5",9);
		Invoke("enemy3",10);
	}
	public virtual void  Update (){
		// Start and each switch method leave only one flag true, so one LookAt applies per frame.
		if(isenemy3)
			transform.LookAt(EnemyArcher3.transform); 
		if(isenemy5)
		{
			transform.LookAt(EnemyArcher5.transform); 
			// Set again every frame, this replaces the 1.5 speed from TimeScale4, and nothing here
			// resets it afterwards.
			if(controller.isIntro)
				Time.timeScale = 0.7f;
		}
		if(isenemy2)
		transform.LookAt(EnemyArcher2.transform);

	}
	public virtual void  TimeScale1 (){
		if(controller.isIntro)
			Time.timeScale = 0.2f;
	 // At 0.2 scale this 0.6-second delay lasts about 3 real seconds.
	 Invoke("TimeScale2",0.6f);
	}
	public virtual void  TimeScale2 (){
	  Time.timeScale = 1;	
	  Invoke("TimeScale3",5);
	}
	public virtual void  TimeScale3 (){
		if(controller.isIntro)
			Time.timeScale = 0.5f;
	  Invoke("TimeScale4",1);
	}
	public virtual void  TimeScale4 (){
		if(controller.isIntro)
	  		Time.timeScale = 1.5f;
	}
	public virtual void  enemy5 (){
		isenemy2 = false;
		isenemy3 = false;
		isenemy5 = true;
	}
	public virtual void  enemy3 (){
		isenemy2 = false;
		isenemy3 = true;
		isenemy5 = false;
	}
	public virtual void  Main (){}
}
