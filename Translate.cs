/*
 * Moves the object along its local y axis by `speed` every frame, without scaling by frame time.
 */
using UnityEngine;

public class Translate : MonoBehaviour
{
	public float speed;
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		transform.Translate(0,speed,0);				
	}
}
