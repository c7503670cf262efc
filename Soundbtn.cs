/*
 * Turns sound off: releasing the object named Soundbutton stores MusicOn as "False" and shows the
 * off button in place of the on button. Other scripts read that value each frame to disable their
 * AudioSource.
 */
using System;

[Serializable]
public class Soundbtn : UnityEngine.MonoBehaviour
{

	public UnityEngine.Vector3 soundSize;
	public UnityEngine.AudioClip buttonClick;
	public UnityEngine.GameObject soundBtnOn  = null;
	public UnityEngine.GameObject soundBtnOff  = null;


	public virtual void  Start (){
		soundSize = this.gameObject.transform.localScale;
		// Same normalisation as SoundOff.Start: only "False" survives, and any other value,
		// including an unset key, becomes "True".
		if(UnityEngine.PlayerPrefs.GetString("MusicOn") == "False"){
			UnityEngine.PlayerPrefs.SetString("MusicOn", "False");
			UnityEngine.PlayerPrefs.Save();
		}
		else{
			UnityEngine.PlayerPrefs.SetString("MusicOn", "True");
			UnityEngine.PlayerPrefs.Save();
		}
	}

	public virtual void  Update (){


	}

    public static void  AutoResize ( int screenWidth  ,  int screenHeight  ){
        
        // Maps a 1280x800 GUI layout onto the current screen with one scale factor per axis.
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
		this.gameObject.transform.localScale = soundSize;

		if(bname == "Soundbutton"){
		    // Tested before the switch, so the click still plays when sound was on at the moment
		    // of the press.
		    if(UnityEngine.PlayerPrefs.GetString("MusicOn") == "True") this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.buttonClick, 2);

			UnityEngine.PlayerPrefs.SetString("MusicOn", "False");
			UnityEngine.PlayerPrefs.Save();
			print("soundOff");
			soundBtnOn.SetActive(false);
			soundBtnOff.SetActive(true);
		}
	}

	public virtual void  Main (){
	}

}
