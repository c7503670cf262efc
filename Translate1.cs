using UnityEngine;

public class Translate1 : MonoBehaviour
{
    /// <summary>
    /// Static, so setting either flag moves every object with this script. Positive x is "left".
    /// </summary>
    public static bool isLeft, isRight;

	void Start ()
	{		
	}
	
	void Update ()
	{
        // Movement stops while the dying clip plays. The time-scale check also stops it at any
        // scale other than exactly 1, such as pause.
        if(gameObject.GetComponent<Animation>().IsPlaying("ARCH_Dying"))return;
        if (isLeft && Time.timeScale==1)
        {
            transform.Translate(0.02f, 0, 0);
            GetComponent<Animation>().CrossFade("ARCH_moving_left:", 0.2f,PlayMode.StopAll);
        }
        // If both flags are set, the moves cancel out and the right-moving crossfade wins because
        // it runs last.
        if (isRight && Time.timeScale == 1)
        {
            transform.Translate(-0.02f, 0, 0);
            GetComponent<Animation>().CrossFade("ARCH_moving_right", 0.2f, PlayMode.StopAll);
        }				
	}
}
