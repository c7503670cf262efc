/*
 * Loops roar and idle animations: Start plays one roar, then anim and anim2 schedule each other
 * every 4 seconds, without end.
 */
using UnityEngine;

[System.Serializable]
public class beari : MonoBehaviour {
	public virtual void  Start (){
		// StopAll fades out any other playing clip over the 0.2-second crossfade.
		GetComponent<Animation>().CrossFade("4LegsRoar",0.2f,PlayMode.StopAll);
		Invoke("anim",4);
	}
	public virtual void  Update (){
	}
	public virtual void  anim (){
		GetComponent<Animation>().CrossFade("2LegsRoar",0.2f,PlayMode.StopAll);
		Invoke("anim2",4);
	}
	public virtual void  anim2 (){
		GetComponent<Animation>().CrossFade("idle1",0.2f,PlayMode.StopAll);
		Invoke("anim",4);
	}
	public virtual void  Main (){}
}
