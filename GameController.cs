/*
 * Runs the archer level's HUD, pause, level-complete and level-failed flow, and steers the main
 * camera's field of view from the player's current animation. Start sizes the screen rectangles
 * and resets the static flags, since statics outlive scene loads. Update handles camera zoom, the
 * Escape pause toggle and death detection. OnGUI draws the HUD under a 1280x800 GUI matrix and
 * opens the pause, complete and fail panels, each once, using one-shot booleans. The button
 * handlers hide the native ad, restore time scale and volume, and either reload the current scene,
 * load build index 1, or just unpause. A chain of timed calls toggles `blink` while
 * `FireButton.Playerhealth` is 2 or less.
 */
using UnityEngine;

using UnityEngine.UI;
using Object = UnityEngine.Object;

#pragma warning disable 618,168

public class GameController : MonoBehaviour
{
    public AnimationClip dieAnim;
    public bool Once;
    public bool isbutton;
    /// <summary>
    /// Static HUD switch: OnGUI draws the crosshair, coins, wave, health bar and pause button only
    /// while this is true, and the fail branch sets it false.
    /// </summary>
    public static bool isGUI;
    public float intForTex;
    public bool levelComplete;
    public controller control;
    public static bool isSecondLevel;
    private int aa;
    public int w;
    public int h;
    public Texture CoinsTexture;
    int[] lapTimes;
    //---fire
    public Texture2D targetPointer;
    private Rect crossRect, crossRectH;
    //-----
    private float SW, SH;
    public GUISkin guiSkin;
    public Texture texPause;
    Texture texResume, texRestart, texMenu;
    public Texture texBG;
    public static bool levelFailed, iscrossbars, blink, blinkcontrol;
    public static int arrowHitted, totalArrows;
    public Texture pausetex, gameOver,TimeOver, missionCom;
    public static bool isPause;
    public Texture clockBG, clockFG;
    public GUIStyle texSnipper;
  public  Texture FireTexture, FireTextureHover;

    //paincontrol
    public float currentHealth;
    /// <summary>
    /// Static, and used as the player's live health rather than a fixed cap: Start sets it to 200,
    /// Update treats 0 or less as death, and the health bar has a separate formula for the value
    /// 999.
    /// </summary>
    public static float MAX_HEALTH;
	public static int coinsTotal, XpTotal;
	int btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight;
    //paincontrol ends
    public int timeReload;
    /// <summary>
    /// One-shot gates: OnGUI activates the fail or pause panel only while the matching flag is
    /// true, then clears it. The handlers set it back to true.
    /// </summary>
    public bool isDeathAds, LevelClearAds , isPauseAds = true;
    public  GameObject joystick, touchpad,roundTex, fireButton, level;
	public static bool stage1, stage2, stage3, stage4, stage5;
    public static bool isSnipper;
    public GameObject playerRagdoll;
	public static int score;
	int bestScore;
	/// <summary>
	/// Statics shared with other scripts: OnGUI, Update and the handlers set `playerDeath` true
	/// whenever play is paused, complete or failed.
	/// </summary>
	public static bool playerDeath, onDeath, missionComplete;

    public AudioClip buttonClick;
    string textTime; int minutes, seconds, fraction;
    //-------------rects
    public Rect rectPause, rectPauseNormal, rectPauseHover;
    public Rect rectFire, rectFireNormal, rectFireHover;

    public  Rect rectSniper, rectSniperNormal, rectSniperHover;
    public  Rect rectRestart, rectRestartNormal, rectRestartHover; 
    public  Rect rectMenu, rectMenuNormal, rectMenuHover;
    public  Rect rectResume, rectResumeNormal, rectResumeHover;
    //---------------------
    public  GameObject   failPanel, pausePanel, levelComPanel;
    public GUIStyle fnt;
    public GameObject ads;
    void Awake()
    {
    }

    void Start()
    {
        
        // Centres the crosshair at half its texture size. For example, on a 1280-wide screen with
        // a 64-pixel texture the width is 32 and x = (1280 - 32) / 2 = 624. crossRectH uses 48% of
        // the height, which puts it higher.
        crossRect = new Rect((Screen.width - targetPointer.width / 2) / 2, (Screen.height - targetPointer.height / 2) / 2, targetPointer.width / 2, targetPointer.height / 2);
        crossRectH = new Rect((Screen.width - targetPointer.width / 2) / 2, (Screen.height * 0.48f - targetPointer.height / 2) / 2, targetPointer.width / 2, targetPointer.height / 2);
        arrowHitted = 0;
        totalArrows = 10;

        // Normal and hover rects here are identical, so HoverControl swapping between them changes
        // nothing visible for pause.
        rectPauseNormal = new Rect(Screen.width * 0.915f + 30, Screen.height * 0.035f + 5, texPause.width * 1.5f, texPause.height * 1.5f);
        rectPauseHover = new Rect(Screen.width * 0.915f + 30, Screen.height * 0.035f + 5, texPause.width * 1.5f, texPause.height * 1.5f);

        rectFireNormal = new Rect(Screen.width * 0.8f, Screen.height * 0.7f + 30, FireTextureHover.width, FireTextureHover.width);
        rectFireHover = new Rect(Screen.width * 0.8f, Screen.height * 0.7f + 30, Screen.width * 0.15f, Screen.width * 0.15f);


       

        rectRestartNormal = new Rect(Screen.width * 0.27f, Screen.height * 0.56f, Screen.width * 0.145f, Screen.width * 0.0433f);
        rectRestartHover = new Rect(Screen.width * 0.263f, Screen.height * 0.555f, Screen.width * 0.165f, Screen.width * 0.0633f);

        rectMenuNormal = new Rect(Screen.width * 0.435f, Screen.height * 0.56f, Screen.width * 0.145f, Screen.width * 0.0433f);
        rectMenuHover = new Rect(Screen.width * 0.427f, Screen.height * 0.555f, Screen.width * 0.165f, Screen.width * 0.0633f);

        rectResumeNormal = new Rect(Screen.width * 0.6f, Screen.height * 0.56f, Screen.width * 0.145f, Screen.width * 0.0433f);
        rectResumeHover = new Rect(Screen.width * 0.592f, Screen.height * 0.555f, Screen.width * 0.165f, Screen.width * 0.0633f);


        // Clearing this key matters: Update adds one to arrowHitted on every frame that finds it
        // set to "yes".
        PlayerPrefs.SetString("practice", "no");
        PlayerPrefs.Save();
        isbutton = false;
        //--------
        levelComplete = true;
       
        Once = true;
        isGUI = true;
        blinkcontrol = true;
        blink = false;
        LevelClearAds = true;
        isDeathAds = true;
        AudioListener.volume = 1;
        w = Screen.width; h = Screen.height;
        SW = Screen.width; SH = Screen.height;
        PlayerPrefs.SetInt("selectlevel", 1);
        PlayerPrefs.Save();
        iscrossbars = false;
        isPauseAds = true;
     
        levelFailed = false;
        // Static flags and Time.timeScale carry over from a previous scene, for example one left
        // while paused, so they are reset here before play starts.
        Time.timeScale = 1;
		coinsTotal = 0;
		XpTotal = 0;
        minutes = 0;
        seconds = 0;
        fraction = 0;
		//game complete variables
		playerDeath = false;
		missionComplete = false;
        joystick.SetActive(true);
        touchpad.SetActive(true);
        fireButton.SetActive(true);
        onDeath = false;
        isPause = false;
        score = 0;
        // Health bar sizes are fractions of the screen height only, so they keep their proportions
        // across aspect ratios. They are used only in the MAX_HEALTH == 999 branch of OnGUI.
        btnHealthWidth = (int)(Screen.height * 0.332f);
		btnHealthHeight = (int)(Screen.height  * 0.043f);
        btnHealthX = (int)(Screen.height * 0.06f);
        btnHealthY =(int)( Screen.height * 0.030f);


        loadResources(); //load resource files 
		// Set after loadResources. From here on, Update and OnGUI read MAX_HEALTH as the current
		// health.
		MAX_HEALTH = 200; //health value
		currentHealth = MAX_HEALTH;
        isSnipper = false;
     
    }

    public void Update()
    {
        // The ad object is looked up lazily each frame until it is found, and its native ad is
        // hidden on the frame it is first found.
        if (!ads) { 
            ads = GameObject.Find("Ads");
            if (ads != null)
                ads.SendMessage("HideNativeAd");   
        }
         // Lerp moves the FOV a fraction Time.deltaTime * k of the way toward the target each
         // frame. For example, from 35 toward 65 with k = 1 and deltaTime 0.02, one frame gives 35
         // + 30 * 0.02 = 35.6. Shooting zooms to 20 in sniper mode, or to 35 when SS4Cam is not
         // -1; dying widens to 100. The branch order decides which case wins.
         if (FireButton.isHorse == false)
         {
             if  (GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot") && ! isSnipper && FireButton.SS4Cam ==-1)
                    Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 65, Time.deltaTime * 1);

             else if (GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("die1"))
                    Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 100, Time.deltaTime * 4);
            else if (GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot") && isSnipper)
                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 20, Time.deltaTime * 4);
            else if (GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot") && !isSnipper && FireButton.SS4Cam !=-1)
                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 35, Time.deltaTime * 3);
             else
                    Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 65, Time.deltaTime * 2); 
         }
         else if (FireButton.isHorse)
         {
            // Same zoom rules as on foot, keyed to the mounted shooting clip instead of "shoot".
            if (GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("idleHorseBowShoot") && !isSnipper && FireButton.SS4Cam == -1)
                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 65, Time.deltaTime * 1);

            else if (GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("die1"))
                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 100, Time.deltaTime * 4);
            else if (GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("idleHorseBowShoot") && isSnipper)
                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 20, Time.deltaTime * 4);
            else if (GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("idleHorseBowShoot") && !isSnipper && FireButton.SS4Cam != -1)
                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 35, Time.deltaTime * 3);
            else
                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 65, Time.deltaTime * 2); 
         }
        // Escape toggles pause. Pausing freezes time and hides the touch controls; unpausing
        // restores time, volume and controls and closes the pause panel.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isPause = !isPause;
            if (isPause)
            { 	//pause
				playerDeath = true;
                touchpad.SetActive(false);
                fireButton.SetActive(false);
                isPauseAds = true;
                ads.SendMessage("ShowNativeAd");
              
				Time.timeScale = 0; 
            }
            else
            {  	//run
				playerDeath = false;
                AudioListener.volume = 1;
				Time.timeScale = 1;
                touchpad.SetActive(true);
                fireButton.SetActive(true);
                isPauseAds = true;
                ads.SendMessage("HideNativeAd");
                pausePanel.SetActive(false);
                if (PlayerPrefs.GetString("MusicOn") == "True")
                    GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
                
                isPause = false;
            }
        }


        //--------------
        if (PlayerPrefs.GetString("practice") == "yes")
        {
            arrowHitted++;
            PlayerPrefs.SetString("practice", "no");
            PlayerPrefs.Save();
        }
        //--------------
        if (MAX_HEALTH <= 0)
        {
           
            GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(dieAnim.name,0.2f, PlayMode.StopAll);
            if (Once)
            {
                Invoke("levelfailfunc", 1.5f);
                Once = false;
            }

        }
        // When mounted, death also hides the archer, quiver and bow and switches on the ragdoll
        // object.
        if ((MAX_HEALTH <= 0) &&FireButton.isHorse==true)
        {

            GameObject.Find("archer").GetComponent<Renderer>().enabled = false;
            if (GameObject.Find("quiver") != null)
                GameObject.Find("quiver").SetActive(false);
            GameObject.Find("bow").GetComponent<Renderer>().enabled = false;
            playerRagdoll.SetActive(true);

        }
    }

    /// <summary>
    /// Invoked from Update after death. OnGUI reacts to the flag by freezing time and showing the
    /// fail panel.
    /// </summary>
    public void levelfailfunc()
    {
        levelFailed = true;
    }

    public void DeathDialogueBox()
    {
        onDeath = true;
    }

    /// <summary>
    /// Loads these textures by name from a Resources folder and overwrites any values assigned in
    /// the Inspector, including texBG.
    /// </summary>
    public void loadResources()
    {
        texResume = ((Texture) Resources.Load("texResume", typeof(Texture)));
        texRestart = ((Texture)Resources.Load("texRestart", typeof(Texture)));
        texMenu = ((Texture)Resources.Load("texMenu", typeof(Texture)));
        texBG = ((Texture)Resources.Load("texBG", typeof(Texture)));
    }

    public void  HoverControl()
    {
          // Input.mousePosition counts y from the bottom, but GUI rects count from the top, so y
          // is flipped before the hit tests.
          Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

          // Pause, fire and sniper show their hover rect only while a touch is active and the
          // pointer is inside the rect; otherwise they fall back to normal.
          if (rectPause.Contains(mouse) && Input.touchCount > 0)
              rectPause = rectPauseHover;
          else
              rectPause = rectPauseNormal;

        if (rectFire.Contains(mouse) && Input.touchCount > 0)
            rectFire = rectFireHover;
        else
            rectFire = rectFireNormal;

        if (rectSniper.Contains(mouse) && Input.touchCount > 0)
            rectSniper = rectSniperHover;
        else
            rectSniper = rectSniperNormal;

        // Restart, menu and resume switch to hover as soon as the pointer is inside. They return
        // to normal only when the pointer is outside and no touch is active.
        if (rectRestart.Contains(mouse))
            rectRestart = rectRestartHover;
        else if (Input.touchCount <= 0)
            rectRestart = rectRestartNormal;

        if (rectMenu.Contains(mouse))
            rectMenu = rectMenuHover;
        else if (Input.touchCount <= 0)
            rectMenu = rectMenuNormal;

        if (rectResume.Contains(mouse))
            rectResume = rectResumeHover;
        else if (Input.touchCount <= 0)
            rectResume = rectResumeNormal;
    }

    /// <summary>
    /// The wave counter is static; it is zeroed here before leaving the scene, and again by
    /// EnemyWaypointsActivation.Awake when the level loads.
    /// </summary>
    public void restartAtComp()
    {
        EnemyWaypointsActivation.EnemyCollectionActive = 0;
        ads.SendMessage("HideNativeAd");
        pausePanel.SetActive(false);

        if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
        Time.timeScale = 1;
        isPauseAds = true;
        isPause = false;
        AudioListener.volume = 1;
        // Loads build index 1. The static flags set after this call still apply, because statics
        // persist across scene loads.
        Application.LoadLevel(1);
        playerDeath = false;
    }

    /// <summary>
    /// Fail-panel restart: clears the fail state and re-arms the one-shot flags, then reloads the
    /// currently loaded scene.
    /// </summary>
    public void restartAtOver()
	{
        ads.SendMessage("HideNativeAd");
        failPanel.SetActive(false);
        levelFailed = false;
        if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
		AudioListener.volume = 1;
        isDeathAds = true;
        Once = true;
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
		playerDeath = false;
    }

	/// <summary>
	/// Clears the same fail state as restartAtOver but loads build index 1 instead of the current
	/// scene.
	/// </summary>
	public void resumeAtOver()
	{
        ads.SendMessage("HideNativeAd");
        failPanel.SetActive(false);
		if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
		AudioListener.volume = 1;
        levelFailed = false;
        Once = true;
        Time.timeScale = 1;
		playerDeath = false;
        Application.LoadLevel(1);
        isDeathAds = true;
    }

	/// <summary>
	/// Unpauses in place without loading a scene. It restores time, volume and touch controls and
	/// re-arms isPauseAds so the next pause shows the panel again.
	/// </summary>
	public void resumeAtPause()
	{
        ads.SendMessage("HideNativeAd");
        pausePanel.SetActive(false);
		if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
		AudioListener.volume = 1;
        isPause = false;
        isPauseAds = true;
        touchpad.SetActive(true); 
        fireButton.SetActive(true);
        Time.timeScale = 1;
		playerDeath = false;
		
	}

	/// <summary>
	/// Pause-panel restart: reloads the current scene with time and volume restored.
	/// </summary>
	public void restartAtPause()
	{
		 ads.SendMessage("HideNativeAd");
        pausePanel.SetActive(false);
		if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
        Time.timeScale = 1;
        isPause = false;
        isPauseAds = true;
        AudioListener.volume = 1;
        Application.LoadLevel(Application.loadedLevel);
		playerDeath = false;
	}

    public void menuAtPause()
    {
        ads.SendMessage("HideNativeAd");
		pausePanel.SetActive(false);
		if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
		Time.timeScale = 1;
        isPauseAds = true;
        isPause = false;
        AudioListener.volume = 1;
        Application.LoadLevel(1);
		playerDeath = false;
    }

    /// <summary>
    /// Scales all later GUI drawing so coordinates written for a reference size fill the real
    /// screen. For example, 1920x1200 against 1280x800 gives a scale of (1.5, 1.5), so a 260-wide
    /// rect draws 390 pixels wide.
    /// </summary>
    public static void AutoResize(int screenWidth, int screenHeight)
    {
        Vector2 resizeRatio = new Vector2(Screen.width / (float)screenWidth, Screen.height / (float)screenHeight);
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1f));
    }

    void OnGUI()
    {

        // Every literal rect below is in 1280x800 units. The Rect fields built in Start are in
        // screen pixels and are scaled again by this matrix.
        AutoResize(1280, 800);
        //--------------
      //--pain
        
		if (!onDeath && !missionComplete && !isPause && isGUI && !EnemyWaypointsActivation.complete)
        {
            // The crosshair is drawn lower on foot (y 386.5) than when mounted (y 180.75).
            if(!FireButton.isHorse)
            GUI.DrawTexture(new Rect(627.5f,386.5f ,25, 25), targetPointer);///for animation
            else
            GUI.DrawTexture(new Rect(627.5f, 180.75f, 25, 25), targetPointer);///for horse

            GUI.DrawTexture(new Rect(40, 90, 80, 78), CoinsTexture);
            GUI.Label(new Rect(145, 105, 80, 78), "" + coinsTotal, guiSkin.customStyles[9]);
            GUI.DrawTexture(new Rect(1080, 590, 180, 200), FireTextureHover);
            // The wave counter starts at 0, so it is shown plus one: a value of 0 displays "1/7".
            GUI.Label(new Rect(20, 720, 50, 50), "WAVE : " + ( EnemyWaypointsActivation.EnemyCollectionActive + 1)+"/7", fnt);
            if (FireButton.fireTexChange)
            {
            }

            //health bar
            float a;
            // A MAX_HEALTH of exactly 999 uses currentHealth scaled by the screen-based bar width.
            // Any other value copies MAX_HEALTH into currentHealth, clamps it at 0 and maps 0..200
            // onto 0..224 units. For example, 100 gives 112, half the bar.
            if (MAX_HEALTH == 999)
            {
                a = ((currentHealth / 100) * btnHealthWidth) * 0.85f;
            }
            else
            {
                currentHealth = MAX_HEALTH;
                if (currentHealth < 0)
                    currentHealth = 0;
                a = ((currentHealth / 200) * 224f);
            }
			// Background frame first, then the fill on top, whose width `a` was computed above.
			GUI.DrawTexture(new Rect(34, 27.25f, 260, 34),clockBG);
			GUI.DrawTexture(new Rect(70.25f , 32.25f, a, 18),clockFG);
            //health bar ends
            //--------------------
            if (isSnipper)
            {
            }
            else
            {
                joystick.SetActive(true);
                roundTex.SetActive(true);
            }
            
            
         
			if (!FireButton.isHorse)
			{
			}
			//pause button
            if (MAX_HEALTH > 0)
                if (GUI.Button(new Rect(1200, 30, 51, 60), texPause, guiSkin.customStyles[0]))
				{
                    if (PlayerPrefs.GetString("MusicOn") == "True")
                       
                        GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
                    // The pause button only freezes time and sets the flag. The block below shows
                    // the panel and hides the controls.
                    isPause = true;

                    ads.SendMessage("ShowNativeAd");
                    Time.timeScale = 0;
				}
        }
		//pause----------
		if (MAX_HEALTH > 0 && isPause)
		{
			// Runs on every OnGUI pass while paused. Volume and controls are forced off
			// repeatedly, but the panel is activated only on the first pass, gated by isPauseAds.
			AudioListener.volume = 0;
			if (isPauseAds)
			{
                pausePanel.SetActive(true);
				isPauseAds = false;

			}
	
			playerDeath = true;
			touchpad.SetActive(false);
			fireButton.SetActive(false);
		}
		//----------
		if (missionComplete)
		{
			// levelComplete is set true in Start and cleared here, so the panel, the wave-counter
			// reset and the ad happen once per scene.
			if (levelComplete)
			{
                levelComPanel.SetActive(true);
                EnemyWaypointsActivation.EnemyCollectionActive = 0;
				levelComplete = false;
                ads.SendMessage("ShowNativeAd");
			}
			
			AudioListener.volume = 0;
			// Time stays frozen until the resume button below sets the scale back to 1 and loads
			// build index 1.
			Time.timeScale = 0;
            playerDeath = true;
			touchpad.SetActive(false);
			
			if (GUI.Button(rectResume, string.Empty, guiSkin.customStyles[2]))
			{
				if (PlayerPrefs.GetString("MusicOn") == "True")
                      GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
                Time.timeScale = 1;
                Application.LoadLevel(1);
                missionComplete = false;
				playerDeath = false;
				AudioListener.volume = 1;
			}
			
		}
		//----------
		if (levelFailed)
		{
            // Hiding the HUD stops its pause button from being drawn over the fail panel.
            isGUI = false;

			Time.timeScale = 0;

			// Shows the fail panel and ad once. The check at the end of this block re-clears the
			// flag, so restartAtOver and resumeAtOver must set isDeathAds back to true.
			if (isDeathAds)
			{
                failPanel.SetActive(true);
				isDeathAds = false;
                ads.SendMessage("ShowNativeAd");
				
			}
		
			
			AudioListener.volume = 0;
			playerDeath = true;
			touchpad.SetActive(false);
		
               
            if (isDeathAds)
                isDeathAds = false;
			
		}
		// Runs last, so rect changes made here take effect on the next GUI pass.
		HoverControl();
    }

    /// <summary>
    /// Clears the "mov" preference if it is "yes", then loads build index 1.
    /// </summary>
    public void sala()
    {
        if (PlayerPrefs.GetString("mov") == "yes")
        {
            PlayerPrefs.SetString("mov", "no");
            PlayerPrefs.Save();
        }
        
        Application.LoadLevel(1);
       
    }

    public void TravelingAdjust()
    {

    }

    /// <summary>
    /// Freezes time. Nothing here unfreezes it.
    /// </summary>
    public void okbuttonfunc()
    {
        isbutton = true;
        Time.timeScale = 0;
    }

    /// <summary>
    /// Together with blinkingg, forms a chain that toggles `blink` every 0.5 seconds of scaled
    /// time. It continues while FireButton.Playerhealth is 2 or less and stops on the first call
    /// that finds it above 2.
    /// </summary>
    public  void blinking()
    {
        if (FireButton.Playerhealth>2) return;
        blink = !blink;
        Invoke("blinkingg",0.5f);
    }

    public void blinkingg()
    {
        if (FireButton.Playerhealth > 2) return;
        blink = !blink;
        Invoke("blinking", 0.5f);
    }
}
