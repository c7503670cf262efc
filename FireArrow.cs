/*
 * While controller.checkPoint is 5, grows the particle start size by 0.01 per frame from 0.3 with
 * emission on, reaching 30 after about 2970 frames. Otherwise emission is switched off.
 */
using UnityEngine;

public class FireArrow: MonoBehaviour
{
	public Particle fire;
	public float x;
	// Use this for initialization
	void Start ()
	{
	x=0.3f;
	}
	// Update is called once per frame
	void Update ()	
	{	
		if(controller.checkPoint==5 && this.gameObject.GetComponent<ParticleSystem>().startSize < 30){
			x=x+0.01f;
			this.gameObject.GetComponent<ParticleSystem>().startSize = x;
			this.gameObject.GetComponent<ParticleSystem>().enableEmission = true;
		}
		else {this.gameObject.GetComponent<ParticleSystem> ().enableEmission=false;
		}
	}
}
