/*
 * Shows the particle effect only while controller.checkPoint is 5 by setting its start size to
 * 0.30, and to 0 otherwise.
 */
using System;

[Serializable]
public class PlayerFireArrow : UnityEngine.MonoBehaviour
{

	public virtual void  Start (){
	}

	public virtual void  Update (){
		if (controller.checkPoint == 5)
		    this.gameObject.GetComponent<UnityEngine.ParticleSystem>().startSize = 0.30f;
		else
		    this.gameObject.GetComponent<UnityEngine.ParticleSystem>().startSize = 0;
	}

	public virtual void  Main (){
	}

}
