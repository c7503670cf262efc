/*
 * Plays a looping ambient soundtrack. Each of seven steps plays one or two clips through the
 * AudioSource and then schedules the next with Invoke, and the last step schedules wind again.
 * Update enables or disables the AudioSource from MusicOn each frame. The chain itself never reads
 * the preference, so it keeps scheduling while sound is off.
 */
using System;

[Serializable]
public class Sounds : UnityEngine.MonoBehaviour
{

	public UnityEngine.AudioClip RabbitSound;
	public UnityEngine.AudioClip LionSound;
	public UnityEngine.AudioClip birdsSound;
	public UnityEngine.AudioClip wolfSound;
	public UnityEngine.AudioClip elephantSound;
	public UnityEngine.AudioClip airSound;
	public UnityEngine.AudioClip susscrofaSound;
	public UnityEngine.AudioClip bird1Sound;
	public UnityEngine.AudioClip foxSound;
	public UnityEngine.AudioClip zebraSound;
	public UnityEngine.AudioClip bird2Sound;

	public virtual void  Start (){
		this.wind();
	}

	public virtual void  Update (){
		if(UnityEngine.PlayerPrefs.GetString("MusicOn") == "True")this.GetComponent<UnityEngine.AudioSource>().enabled = true;
		if(UnityEngine.PlayerPrefs.GetString("MusicOn") == "False")this.GetComponent<UnityEngine.AudioSource>().enabled = false;
	}

	public virtual void  wind (){

		this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.airSound, 0.2f);
		// Random.Range with int arguments excludes the upper bound, so each delay is 6, 7 or 8
		// seconds and a full cycle of seven steps takes 42 to 56 seconds.
		Invoke("birds",UnityEngine.Random.Range(6, 9));
	}

	public virtual void  birds(){

		this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.RabbitSound, 0.2f);
		this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.foxSound, 0.2f);
		Invoke("deer",UnityEngine.Random.Range(6, 9));
	}

	public virtual void  deer(){

		this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.airSound, 0.2f);
		this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.wolfSound, 0.2f);
		Invoke("neww",UnityEngine.Random.Range(6, 9));
	}

	public virtual void  neww(){

		this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.LionSound, 0.2f);
		Invoke("neww2",UnityEngine.Random.Range(6, 9));
	}

	public virtual void  neww2(){

		// This clip plays at a quarter of the 0.2 volume scale used by most steps.
		this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.bird2Sound, 0.05f);
		Invoke("neww3",UnityEngine.Random.Range(6, 9));
	}

	public virtual void  neww3(){

		this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.zebraSound, 0.2f);
		Invoke("neww4",UnityEngine.Random.Range(6, 9));
	}

	public virtual void  neww4(){

		// The loudest step, at full volume scale, before the cycle returns to wind.
		this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.susscrofaSound, 1);
		Invoke("wind",UnityEngine.Random.Range(6, 9));
	}

	public virtual void  Main (){
	}

}
