/*
 * Handles release of the share button. It restores the scale saved at startup, plays a click when
 * MusicOn is "True" and passes a title and store link to SocialNetworks.ShareURL.
 */
using System;

[Serializable]
public class Sharebtn : UnityEngine.MonoBehaviour
{

	public UnityEngine.Vector3 shareSize;
	public UnityEngine.AudioClip buttonClick;

	public virtual void  Start (){
		shareSize = this.gameObject.transform.localScale;
	}

	public virtual void  Update (){
	}

    public static void  AutoResize ( int screenWidth  ,  int screenHeight  ){
        
        // Scales GUI drawn for the given reference size to the real screen. For example, a
        // 1920x1200 screen against 1280x800 gives a factor of 1.5 on both axes.
        UnityEngine.Vector2 resizeRatio = new UnityEngine.Vector2(UnityEngine.Screen.width / (float) screenWidth, UnityEngine.Screen.height / (float) screenHeight);
        UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity, new UnityEngine.Vector3(resizeRatio.x, resizeRatio.y, 1));
    }

	public virtual void  OnGUI (){
        AutoResize(1280, 800);
	}

	public virtual void  OnMouseDown (){
	}

	public virtual void  OnMouseUp (){
		string bname = this.gameObject.name;

		this.gameObject.transform.localScale = shareSize;

		if(bname == "Sharebutton"){
		    if (UnityEngine.PlayerPrefs.GetString("MusicOn") == "True") this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.buttonClick, 2);
			SocialNetworks.ShareURL("Archer Forest Action","https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID");

		}


	}

	public virtual void  Main (){
	}

}
