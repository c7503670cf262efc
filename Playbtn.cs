/*
 * Handles release of the play button. It restores the scale saved at startup and plays a click
 * when MusicOn is "True". It then shows a large activity indicator, sends a message to the "Ads"
 * object and loads scene index 2.
 */
using System;

[Serializable]
public class Playbtn : UnityEngine.MonoBehaviour
{
	public UnityEngine.Vector3 playSize;
	public UnityEngine.AudioClip buttonClick;
	public UnityEngine.GameObject ads  = null;

	public virtual void  Start (){
		playSize = this.gameObject.transform.localScale;
	}

	public virtual void  Update (){

		// Searched every frame until an object named Ads exists, so the reference is set before a
		// click sends a message to it.
		if(!ads) ads = UnityEngine.GameObject.Find("Ads");
	}

	public virtual void  OnMouseDown (){
	}

	public virtual void  OnMouseUp (){
		string bname = this.gameObject.name;
		this.gameObject.transform.localScale = playSize;

		if(bname == "Playbutton"){
		    if (UnityEngine.PlayerPrefs.GetString("MusicOn") == "True") this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.buttonClick, 2);

			StartCoroutine_Auto(this.Load());
			print("play");
			this.ads.SendMessage("AdmobInterstital");

			UnityEngine.Application.LoadLevel(2);
		}
	}

	public virtual System.Collections.IEnumerator  Load (){
	    UnityEngine.Handheld.SetActivityIndicatorStyle(UnityEngine.AndroidActivityIndicatorStyle.Large);
        UnityEngine.Handheld.StartActivityIndicator();
		yield return new UnityEngine.WaitForSeconds(0);

	}

	public virtual void  Main (){
	}

}
