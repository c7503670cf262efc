/*
 * Same per-frame sideways movement as Translate1, driven by its own static isLeft/isRight flags
 * and blocked while dying or when time scale is not 1.
 */
using UnityEngine;

public class Translate17 : MonoBehaviour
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
            transform.Translate(0.02f, 0, 0);
            // The left clip name, trailing colon included, must match the Animation component's
            // clip name for this crossfade to play.
            GetComponent<Animation>().CrossFade("ARCH_moving_left:", 0.2f, PlayMode.StopAll);
        }
        if (isRight && Time.timeScale == 1)
        {
            transform.Translate(-0.02f, 0, 0);
            GetComponent<Animation>().CrossFade("ARCH_moving_right", 0.2f, PlayMode.StopAll);
        }				
	}
}
