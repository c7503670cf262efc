/*
 * Runs a main menu scene by switching menu, policy and quit-panel GameObjects on and off, and by
 * keeping the music AudioSource in step with the "MusicOn" PlayerPrefs string. Start sets that
 * preference to "True" unless it is already "False". Update handles Escape to open or close the
 * quit panel and sends ShowNativeAd/HideNativeAd messages to an object named "Ads". OnGUI
 * re-applies button visibility on every GUI pass from isQuit and the policy object.
 * showPolicy/noPolicy and yes/no change that state from outside.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	Texture playBtn;
	public GameObject playbtn;
	public GameObject sharebtn;
	public GameObject MGbtn;
	public GameObject soundbtn;
	public GameObject soundbtnoff;
	public GameObject title;
	public GameObject backimage;
	public Texture musicOnText;
	public Texture musicOffText;
	public Texture texShare;
	public Texture texApp;
	public Texture texTitle;
	public Texture texQuit;
	public Texture texTryMe;
	public Texture texDialogue;
	public Texture texCancel;
	public Texture texHelp;
	public Texture menu_bg;
	public Texture BG;
	public GUISkin mySkin;
	float SW, SH;
	/// <summary>
	/// Set by Escape in Update and cleared by no(); OnGUI reads it to hide the menu buttons.
	/// </summary>
	bool isQuit = false;
	bool istexTryMe = true;
	public bool isSetting = false;
	public bool isHelp = false;
	public AudioClip buttonClick;
	public Rect rectYes;
	public Rect rectYesHover;
	public Rect rectYesNormal;
	public Rect rectNo;
	public Rect rectNoHover;
	public Rect rectNoNormal;
	public GameObject quitPanel;
	Rect rectTryMe;
	public GameObject policy;
	public GameObject policyBtn;
	public GameObject mainMenu;
	public GameObject ads;
	/// <summary>
	/// Static, so it keeps its value across scene reloads and callStitial is scheduled only from
	/// the first Start.
	/// </summary>
	static public bool stitial = true;


	public virtual void Awake()
	{
		SW = Screen.width;
		SH = Screen.height;
		// Makes a square in the bottom-left corner with sides of 25.6% of screen height; GUI y
		// grows downward, so on a 1080-pixel screen it is 276.48 square at y 803.52.
		rectTryMe = new Rect(0, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
	}


	public
	virtual void  Start()
	{
		Time.timeScale = 1; //Persial Solution to not applying timescale =0;
		// Sizes scale with screen width only, so the button aspect holds; on 1920x1080 the normal
		// Yes is (710.4, 628.56, 134.4, 67.2) and the hover is (691.2, 617.76, 211.2, 144), which
		// grows around it.
		rectYesNormal = new Rect(Screen.width * 0.37f, Screen.height * 0.582f, Screen.width * 0.07f, Screen.width * 0.035f);
		rectYesHover = new Rect(Screen.width * 0.36f, Screen.height * 0.572f, Screen.width * 0.11f, Screen.width * 0.075f);
		
		rectNoNormal = new Rect(Screen.width * 0.55f, Screen.height * 0.582f, Screen.width * 0.07f, Screen.width * 0.035f);
		rectNoHover = new Rect(Screen.width * 0.54f, Screen.height * 0.572f, Screen.width * 0.11f, Screen.width * 0.075f);

		// A missing key or any value other than "False" is stored as "True", so music defaults to
		// on.
		if (PlayerPrefs.GetString("MusicOn") == "False")
		{
			PlayerPrefs.SetString("MusicOn", "False");
			PlayerPrefs.Save();

		}
		else
		{
			PlayerPrefs.SetString("MusicOn", "True");
			PlayerPrefs.Save();
		}

		if (stitial)
		{
			// Invoke looks the method up by its name string, so renaming callStitial stops this
			// silently.
			Invoke("callStitial", 2.0f);
			stitial = false;

		}

	}


	/// <summary>
	/// Hides every button so only the policy shows; Update ignores Escape while it is active.
	/// </summary>
	public virtual void showPolicy()
	{
		mainMenu.SetActive(false);
		policy.SetActive(true);
		soundbtn.SetActive(false);
		soundbtnoff.SetActive(false);
		policyBtn.SetActive(false);
		title.SetActive(false);
		playbtn.SetActive(false);
		MGbtn.SetActive(false);
		sharebtn.SetActive(false);

	}


	public virtual void noPolicy()
	{
		mainMenu.SetActive(true);
		policy.SetActive(false);
		// Shows exactly one sound button when the preference is "True" or "False".
		soundbtn.SetActive(PlayerPrefs.GetString("MusicOn") == "True");
		soundbtnoff.SetActive(PlayerPrefs.GetString("MusicOn") == "False");
		policyBtn.SetActive(true);
		title.SetActive(true);
		playbtn.SetActive(true);
		MGbtn.SetActive(true);
		sharebtn.SetActive(true); 
	}


	public virtual void Update()
	{
		// Unity's null test, so the name lookup repeats each frame until "Ads" exists, then hides
		// its ad once.
		if (!ads)
		{
			ads = GameObject.Find("Ads");
			if (ads != null)
				ads.SendMessage("HideNativeAd");
		}
		if (!policy.activeInHierarchy && Input.GetKeyDown(KeyCode.Escape))
		{
			isQuit = !isQuit;
			if (isQuit)
			{
				if (!quitPanel.activeInHierarchy)
				{
					ads.SendMessage("ShowNativeAd");
					mainMenu.SetActive(false);
					policyBtn.SetActive(false);
					quitPanel.SetActive(true);
				}

				// Both sound buttons stay hidden while the quit panel is up.
				if (soundbtnoff.activeInHierarchy || soundbtn.activeInHierarchy)
				{
					soundbtnoff.SetActive(false);
					soundbtn.SetActive(false);
				}
			}
			else if (!isQuit && quitPanel.activeInHierarchy)
			{
				ads.SendMessage("HideNativeAd");
				mainMenu.SetActive(true);
				policyBtn.SetActive(true);
				quitPanel.SetActive(false);
			}
		}

		// Re-applied every frame; any other value leaves the AudioSource as it is.
		if (PlayerPrefs.GetString("MusicOn") == "True")
		{
			this.GetComponent<AudioSource>().enabled = true;

		}

		if (PlayerPrefs.GetString("MusicOn") == "False")
		{
			this.GetComponent<AudioSource>().enabled = false;

		}

	}


	public virtual void callStitial()
	{
	}


	/// <summary>
	/// Scales GUI.matrix so that layout made for a reference size fills the screen; 960x540 on
	/// 1920x1080 gives a scale of (2, 2).
	/// </summary>
	public static void AutoResize(int screenWidth, int screenHeight)
	{
		Vector2 vector = new Vector2(Screen.width / (float)screenWidth, Screen.height / (float)screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(vector.x, vector.y, 1));
	}


	public virtual void yes()
	{

		Application.Quit();
	}


	/// <summary>
	/// Undoes the Escape-open path and clears isQuit, so the next Escape opens the panel again.
	/// </summary>
	public virtual void no()
	{
		ads.SendMessage("HideNativeAd");
		mainMenu.SetActive(true);
		policyBtn.SetActive(true);
		quitPanel.SetActive(false);
		isQuit = false;
	}


	/// <summary>
	/// Can run several times per frame and reactivates the buttons each pass unless quit or policy
	/// mode is on.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.skin = mySkin;
		if (!isQuit && !policy.activeInHierarchy)
		{
			playbtn.SetActive(true);
			sharebtn.SetActive(true);
			MGbtn.SetActive(true);
			if (PlayerPrefs.GetString("MusicOn") == "False")
				soundbtnoff.SetActive(true);
			else if (PlayerPrefs.GetString("MusicOn") == "True")
				soundbtn.SetActive(true);

			title.SetActive(true);
			backimage.SetActive(true);

		}
		else
		{
			playbtn.SetActive(false);
			sharebtn.SetActive(false);
			MGbtn.SetActive(false);
			if (PlayerPrefs.GetString("MusicOn") == "False")
				soundbtnoff.SetActive(false);
			else if (PlayerPrefs.GetString("MusicOn") == "True")
				soundbtn.SetActive(false);
			title.SetActive(false);
			backimage.SetActive(false);

		}
		// mousePosition has its origin at the bottom-left and GUI at the top-left, so y is
		// flipped: y 100 on 1080 becomes 980.
		Vector2 vec = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		// Swaps to the hover rect while a touch is over it and back when no touch remains; a touch
		// elsewhere keeps the current rect.
		if (this.rectYes.Contains(vec) && Input.touchCount > 0)
		{
			this.rectYes = this.rectYesHover;
		}
		else if (Input.touchCount <= 0)
		{
			this.rectYes = this.rectYesNormal;
		}
		if (this.rectNo.Contains(vec) && Input.touchCount > 0)
		{
			this.rectNo = this.rectNoHover;
		}
		else if (Input.touchCount <= 0)
		{
			this.rectNo = this.rectNoNormal;
		}
	}




	/// <summary>
	/// Runs only through StartCoroutine: it starts the large handheld activity indicator, then
	/// yields once.
	/// </summary>
	public virtual System.Collections.IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}


	public virtual void Main()
	{
	}

}
