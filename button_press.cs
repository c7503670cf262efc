/*
 * Moves the object while arrow keys are held, 0.2 units per frame along its own local axes.
 */
using UnityEngine;

[System.Serializable]
public class button_press : MonoBehaviour {
	public virtual void  Start (){}
	public virtual void  Update (){
		if(Input.GetKey("up"))
			transform.Translate(0,0,0.2f);
		if(Input.GetKey("down"))
			transform.Translate(0,0,-0.2f);
		
		// Holding opposite keys cancels out, since both translations run in the same frame.
		if(Input.GetKey("right"))
			transform.Translate(0.2f,0,0);
		if(Input.GetKey("left"))
			transform.Translate(-0.2f,0,0);
	}
	public virtual void  Main (){}
}
