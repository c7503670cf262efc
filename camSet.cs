/*
 * Runs a short slow-motion camera shot. Start toggles HorsePlayerControl.isActive, then either
 * hides the touch pad, slows time and schedules Camoff, or disables this object. Update slides the
 * camera each frame until Camoff restores the touch pad, time scale and GUI flag.
 */
using System;
using UnityEngine;

[System.Serializable]
public class camSet : MonoBehaviour {
	public GameObject touchPad;
	public virtual void  Start (){
		touchPad= GameObject.Find("_Single_TouchPad");
		HorsePlayerControl.isActive = !HorsePlayerControl.isActive;
		// This if has no braces, so its body is only the next if; any other tag falls through to
		// the deactivation below.
		if(FireButton.hit1.collider.tag =="EnemyArcher1")
		
		if(HorsePlayerControl.isActive || HorsePlayerControl.noOfDeath == 20)
		{
			
			if(!touchPad)
				touchPad= GameObject.Find("_Single_TouchPad");
			touchPad.SetActive(false);
		
			GameController.isGUI = false;
			GameController.iscrossbars = true;
			// Invoke counts scaled time, so at 0.15 scale Camoff runs after about 7.3 real
			// seconds.
			Invoke("Camoff", 1.1f);
			Time.timeScale = 0.15f;
			return;
		}
		gameObject.SetActive(false);	
			
	}
	public virtual void  Update (){
		if(!touchPad)
					touchPad= GameObject.Find("_Single_TouchPad");
		// x rises by 0.1 while below 7 and z drops by 0.5 while above -30, each stopping at the
		// first step past its limit.
		if(transform.localPosition.x < 7)
		{
			Vector3 position = transform.localPosition;
			position.x += 0.1f;
			transform.localPosition = position;
		}
		if(transform.localPosition.z > -30)
		{
			Vector3 position = transform.localPosition;
			position.z -= 0.5f;
			transform.localPosition = position;
		}
	}
	public virtual void  Camoff (){
	 	touchPad.SetActive(true);
		Time.timeScale = 1;
		GameController.isGUI = true;
		gameObject.SetActive(false);
	}
	public virtual void  Main (){}
}
