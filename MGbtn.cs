/*
 * A button that scales the GUI to a 1280 by 800 reference layout. On release it restores the scale
 * saved in Start, plays a click when music is on and opens an external store page.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MGbtn : MonoBehaviour {

	public Vector3 MGSize;
	public AudioClip buttonClick;

	public virtual void Start ()
	{
		MGSize =gameObject.transform.localScale;
	}
	
	public virtual void Update ()
	{
	
	}
	
	public static  void AutoResize ( int screenWidth  ,   int screenHeight  )
	{
		// Ratio of the real screen to the reference size: a 1920 by 1200 screen gives 1.5 on both
		// axes.
		Vector2 resizeRatio = new Vector2(Screen.width / UnityBuiltins.parseFloat(screenWidth), Screen.height / UnityBuiltins.parseFloat(screenHeight));
		// GUI drawing after this call is scaled by that ratio, with no offset or rotation.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
	}
	
	public virtual  void OnGUI (  )
	{
		AutoResize(1280, 800);
	}
	
	public virtual  void OnMouseDown (  )
	{
	}
	
	public virtual  void OnMouseUp (  )
	{
		string bname = gameObject.name;
		
		gameObject.transform.localScale = MGSize; 
		
		if(bname == "MGbuttons")
		{
			if(PlayerPrefs.GetString("MusicOn") == "True")
			{
				GetComponent<AudioSource>().PlayOneShot(buttonClick ,2);
				
			}
			print("moreGames");
			// The page is opened only outside the Windows editor.
			if(Application.platform != RuntimePlatform.WindowsEditor)
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=App+Syridex");
			}
			
			
		
		}
		
		
	}
		    
	
	public virtual void Main(){}
}
