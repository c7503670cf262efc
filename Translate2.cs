/*
 * Has empty Start and Update methods, so attaching it changes no behaviour.
 */
using UnityEngine;

public class Translate2 : MonoBehaviour
{
	void Start ()
	{
		
	}
	
	void Update ()
	{				
	}
}
