/*
 * Moves diagonally on local x and z while its static flags are set. It has no dying or time-scale
 * checks.
 */
using UnityEngine;

public class Translate23 : MonoBehaviour
{
	public static bool isLeft, isRight;

	void Start ()
	{
		
	}

	
	void Update ()
	{
		if(isLeft)
		{
			transform.Translate(0.008f,0,0.015f);
			GetComponent<Animation>().CrossFade("ARCH_moving_left:",0.2f,PlayMode.StopAll);
		}
		if(isRight)
		{
			transform.Translate(-0.008f,0,-0.015f);
			GetComponent<Animation>().CrossFade("ARCH_moving_right",0.2f,PlayMode.StopAll);
		}				

	}
}
