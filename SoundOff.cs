/*
 * Turns sound back on: releasing the object named Soundbuttonoff stores MusicOn as "True" and
 * swaps which of the two linked buttons is visible.
 */
using System;

[Serializable]
public class SoundOff : UnityEngine.MonoBehaviour
{

	public UnityEngine.Vector3 soundSize;
	public UnityEngine.AudioClip buttonClick;
	public UnityEngine.GameObject soundBtnOn  = null;
	public UnityEngine.GameObject soundBtnOff  = null;


	public virtual void  Start (){
		soundSize = this.gameObject.transform.localScale;
		// Normalises the preference at load. "False" stays, and any other value, including an
		// unset key, is written as "True", so readers elsewhere see one of the two.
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
        
        // Same per-axis GUI scaling as the share button, for a 1280x800 layout.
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

		if(bname == "Soundbuttonoff"){
		    // The check reads the value from before the switch, so the click plays only if MusicOn
		    // was already "True".
		    if (UnityEngine.PlayerPrefs.GetString("MusicOn") == "True") this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.buttonClick, 2);

			UnityEngine.PlayerPrefs.SetString("MusicOn", "True");
			UnityEngine.PlayerPrefs.Save();
			print("soundOn");
			soundBtnOn.SetActive(true);
			soundBtnOff.SetActive(false);
		}
	}

	public virtual void  Main (){
	}

}
