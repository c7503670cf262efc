/*
 * Moves sideways like Translate1, but each step also drifts 0.001 forward on local z in both
 * directions, so the object slowly advances while strafing.
 */
using UnityEngine;

public class Translate18 : MonoBehaviour
{
    public static bool isLeft, isRight;
	void Start ()
	{
		
	}
	
	void Update ()
	{
        if (gameObject.GetComponent<Animation>().IsPlaying("ARCH_Dying")) return;
        if (isLeft && Time.timeScale == 1)
        {
            transform.Translate(0.02f, 0, 0.001f);
            GetComponent<Animation>().CrossFade("ARCH_moving_left:", 0.2f, PlayMode.StopAll);
        }
        if (isRight && Time.timeScale == 1)
        {
            transform.Translate(-0.02f, 0, 0.001f);
            GetComponent<Animation>().CrossFade("ARCH_moving_right", 0.2f, PlayMode.StopAll);
        }				
	}
}
