/*
 * Turns this object to face FireButton.transformBlood every frame.
 */
using UnityEngine;

[System.Serializable]
public class cam : MonoBehaviour {
	public virtual void  Start (){}
	public virtual void  Update (){
	transform.LookAt(FireButton.transformBlood);
	}
	public virtual void  Main (){}
}
