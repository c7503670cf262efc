/*
 * Loops idle and attack animations: idle holds 4 seconds and attack3 holds 3, with anim and anim2
 * scheduling each other through Invoke.
 */
using UnityEngine;

[System.Serializable]
public class boari : MonoBehaviour {
	public virtual void  Start (){
		GetComponent<Animation> ().CrossFade ("idle1", 0.2f, PlayMode.StopAll);
		Invoke ("anim", 4);
	
	}
	public virtual void  Update (){
	}
	public virtual void  anim (){
		GetComponent<Animation>().CrossFade("attack3",0.2f,PlayMode.StopAll);
		Invoke("anim2",3);
	}
	public virtual void  anim2 (){
		GetComponent<Animation>().CrossFade("idle1",0.2f,PlayMode.StopAll);
		Invoke("anim",4);
	}
	public virtual void  Main (){}
}
