/*
 * Like Translate18, but each step also shifts local y by 0.001, up when moving left and down when
 * moving right, so strafing traces a slight diagonal.
 */
using UnityEngine;

public class Translate19 : MonoBehaviour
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
            transform.Translate(0.02f, 0.001f, 0.001f);
            GetComponent<Animation>().CrossFade("ARCH_moving_left:", 0.2f, PlayMode.StopAll);
        }
        if (isRight && Time.timeScale == 1)
        {
            transform.Translate(-0.02f, -0.001f, 0.001f);
            GetComponent<Animation>().CrossFade("ARCH_moving_right", 0.2f, PlayMode.StopAll);
        }				
	}
}
