/*
 * Runs the player's bow shot on the ArcherPlayer's legacy Animation as a two-press cycle, and
 * applies the effects of whatever the loose hits. A first press of the t key sets ShootAnim
 * (holding left ctrl in the Windows editor also drives the draw), and Update then calls
 * AttackWithBowNoHorse each frame. That method crossfades the on-foot "shoot" or mounted
 * "idleHorseBowShoot" clip, blends the current arrow from quiver to right hand, and past 70% of
 * the clip calls PausePlay to freeze the draw. A second press (t, or a touch on rectFire while
 * frozen) sets general, so PausePlay resumes the clip instead, and checkHit raycasts from the
 * crosshair and acts on PlayerPrefs flags for horse, dog, object and archer hits. generalfalse,
 * invoked a second later, clears ShootAnim and reopens the press gate invers. Much of the state is
 * public static and the class also writes GameController statics, so Start resets its own statics
 * because they outlive a scene load.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Start writes this GUITexture's pixelInset, so the component must be present.
/// </summary>
[RequireComponent(typeof(GUITexture))]
public class FireButton : MonoBehaviour {
	
	/// <summary>
	/// Set by holding the y key; Update consumes it in the same frame to run ReverseAnimation.
	/// </summary>
	public static bool controller1 = false;
	/// <summary>
	/// Picks the clip ("shoot" or "idleHorseBowShoot"), the aim point of the rays and the sniper
	/// camera offset; OnGUI keeps the Horse object's active state and the "horseIs" pref in step
	/// with it.
	/// </summary>
	public static bool isHorse = false;
	public static bool isVelocity = false;
	public static Vector3 velocity1;
	public static bool isInvoke = false;
	/// <summary>
	/// One-shot guard: the next AttackWithBowNoHorse forces the clip speed back to 1 and clears it;
	/// Start and each horse toggle in OnGUI re-arm it.
	/// </summary>
	public static bool isSpeedOne = false;
	/// <summary>
	/// Raised on an archer kill in checkHit and lowered by StagboolFunc.
	/// </summary>
	public static bool Stagbool = false;
	/// <summary>
	/// Raised by maincamera and lowered ten seconds later by stablefunc.
	/// </summary>
	public static bool stagExcited = false;
	/// <summary>
	/// Mirrors the draw clip's speed: 0 while frozen, 1 while playing forward, -1 while reversing.
	/// </summary>
	public static int SS4Cam = 0;
	public static int statespeed = 0;
	/// <summary>
	/// While true, Update waits for the draw clip to be back at normalizedTime 0 and then sets it
	/// to play forward and clears this flag.
	/// </summary>
	public static bool control = false;
	public static bool setHealthbar = false;
	public GameObject Horse;
	public GameObject bloodEffectStag;
	static GameObject CGO;
	static GameObject PGO;
	GameObject ac;
	public projectile projectileScript;
	public static Transform transformArrow;
	public static Transform transformBlood;
	public static Transform bloodeffect;
	
	int touchCount = 0;
	public static float MAX_HEALTH = 1000;
	public static int Playerhealth = 0;
	public static int staghealth1;
	public static int staghealth2;
	public static int staghealth3;
	public static int staghealth4;
	public static int staghealth5;
	
	public Transform parentTransform;
	
	
	public Texture2D FireTexture;
	
	public Texture2D JumpTexture;
	
	public Texture2D WeaponChangeTexture;
	
	public Texture2D FireNot;
	
	/// <summary>
	/// On the touch path, false means fire is held and starts the fireAllowed cooldown;
	/// FireAllowedTrue sets it back to true.
	/// </summary>
	public static bool istexFire = true;
	
	/// <summary>
	/// Flipped once per accepted fire press.
	/// </summary>
	public static bool fireTexChange = true;
	
	
	
	public static bool isZero = false;
	
	float SW;
	float SH;
	
	/// <summary>
	/// Touch area in screen pixels, kept square by using the width for both sides; on a 1280x800
	/// screen it is x 1024, y 24, 192 by 192.
	/// </summary>
	Rect rectFire;
	
	public AnimationClip shootFrontPlayerAnim;
	public AnimationClip attackPlayerWithoutWeaponAnim1;
	public AnimationClip attackPlayerWithoutWeaponAnim2;
	public AnimationClip attackPlayerWithSwordAnim1;
	public AnimationClip attackPlayerWithSwordAnim2;
	public AnimationClip attackPlayerWithBowAnim;
	public AnimationClip HorseAttackWithBowAnim;
	public AnimationClip PlayerAttackWithBowAnim;
	public Animation animcheck;
	public AnimationClip tempStandingAnim;
	public AnimationClip tempStandingAnim1;
	public AnimationClip tempStandingAnim2;
	public AnimationClip tempHorseAttackAnim;
	public GameObject ArrowInstantiate;
	public GameObject Arroww;
	public GameObject Actioncam;
	public GameObject prefebBlood;
	public GameObject prefebSmoke;
	public GameObject prefebDirt;
	public AudioClip FireSound;
	public AudioClip arrowRelease;
	public AudioClip DeerSound;
	public AudioClip ArcherDeathSound;
	public AudioClip DeerDeathSound;
	public AudioClip[] objectSound;
	public AudioClip HorseSound;
	public AudioClip DogSound;
	public AudioClip rabbitDeath;
	public AudioClip boardeathsound;
	public AudioClip wolfdeathsound;
	public AudioClip Elephantdeathsound;
	public AudioClip beardeathsound;
	public AudioClip liondeathsound;
	public AudioClip wolfdeath;
	/// <summary>
	/// Reference resolution for the GUI matrix: on a 1920x1200 screen both scales are 1.5.
	/// </summary>
	public float native_width = 1280;
	public float native_height = 800;
	public GameObject muzzelFlash;
	/// <summary>
	/// Filled by checkHit's raycast, and only while general is true; every hit branch in checkHit
	/// reads it.
	/// </summary>
	public static RaycastHit hit;
	/// <summary>
	/// Filled at the end of every Update from ray1; since checkHit runs before that raycast,
	/// checkHit sees the previous frame's result here.
	/// </summary>
	public static RaycastHit hit1;
	public static RaycastHit hit2;
	public Animation idle_Anim;
	public Animation playerA;
	public GameObject horseOfPlayer;
	public static bool isHitOne;
	/// <summary>
	/// True during the release phase of a shot; it makes checkHit process hits and PausePlay resume
	/// rather than freeze. generalfalse clears it.
	/// </summary>
	public static bool general;
	/// <summary>
	/// Press gate: a fire press is accepted only while true and clears it, so a held key counts
	/// once; PausePlayAnimation and generalfalse reopen it.
	/// </summary>
	public static bool invers;
	public bool isgeneral;
	public static bool swordSelected;
	public static bool bowSelected;
	public static bool enableHorse;
	public static bool getOn;
	public static bool playIdleNow;
	public int integ;
	/// <summary>
	/// Random.Range(0,2) on ints gives 0 or 1.
	/// </summary>
	public int forRandomAttack = 1;
	public int forWeapon = 1;
	public static bool fireSelected;
	public bool startFireSound;
	public int enemyPower = 10;
	public Transform archer;
	public Transform sword;
	public Transform bow;
	public Transform quiver;
	/// <summary>
	/// The arrows sitting in the quiver; currentArrow indexes into it, and Start records each one's
	/// local pose.
	/// </summary>
	public GameObject[] arrows;
	public UnityScript.Lang.Array Firedarrows;
	public int n;
	public Transform horse;
	public Transform rightHand;
	int currentArrow;
	/// <summary>
	/// Local quiver poses captured in Start and used to put arrows back.
	/// </summary>
	Vector3[] arrowsQuiverPosition;
	Vector3[] arrowsQuiverRotation;
	/// <summary>
	/// Copy of the current arrow's quiver pose, which OnGUI uses to return an arrow still in the
	/// hand when the draw clip restarts.
	/// </summary>
	public Vector3 tempArrowPos;
	public Vector3 tempArrowRot;
	/// <summary>
	/// Set while the draw clip is between 12% and 20%, cleared after the release.
	/// </summary>
	bool arrowGrabbed;
	bool arrowGrabbed_Horse;
	public static bool jump;
	public stickTo stickToScript;
	Rect rectJump;
	bool istexJump = true;
	Rect rectWeapon;
	bool istexWeaponChange = true;
	public static bool fireClicked;
	public ZoomCamera zoomScript;
	public projectile script;
	public GameObject MainCamera;
	public GameObject touchpad;
	public GameObject joystick;
	public bool isEnemyCameraActive;
	public GameObject arrowPrefab;
	public Ray ray1;
	public Ray ray2;
	public Vector3 p1;
	public Vector3 p2;
	public Vector3 player1;
	
	/// <summary>
	/// Alternates so PausePlay runs once per phase: true before the freeze, false once frozen, true
	/// again after the resume.
	/// </summary>
	public static bool check = true;
	public static bool noWeaponSelected = true;
	public static bool getOff = true;
	public static bool isOne = true;
	public static bool isShooting = true;
	
	/// <summary>
	/// Resets every static the shot cycle reads, because statics keep their values from an earlier
	/// scene load.
	/// </summary>
	public void Start ()
	{
		SW = Screen.width;
		SH = Screen.height;
		// Matches isHorse = true below, the same pref OnGUI writes on each horse toggle.
		PlayerPrefs.SetString("horseIs", "true");
		PlayerPrefs.Save();
		
		isHorse = true;
		isVelocity = true;
		isSpeedOne = true;
		n = 0;
		isInvoke = true;
		stagExcited = false;
		Stagbool = false;
		setHealthbar = true;
		isHitOne = false;
		staghealth1 = 2;
		staghealth2 = 2;
		staghealth3 = 2;
		staghealth4 = 2;
		staghealth5 = 2;
		// Each loose in ResumePlayAnimation takes one from this, starting at 12.
		Playerhealth = 12;
		controller1 = false;
		control = true;
		ShootAnim = false;
		check = true;
		statespeed = 1;
		currentArrow = 0;
		
		fireTexChange = true;
		fireClicked = false;
		forWeapon = 3;
		general = false;
		invers = true;
		noWeaponSelected = true;
		swordSelected = false;
		bowSelected = false;
		enableHorse = false;
		jump = false;
		playIdleNow = true;
		startFireSound = true;
		
		// Fire, jump and weapon rects are sized from the screen width so they stay square whatever
		// the aspect ratio.
		rectFire = new Rect (Screen.width*0.8f, Screen.height*0.03f, Screen.width*0.15f, Screen.width*0.15f);
		
		rectJump = new Rect(Screen.width*0.85f, Screen.height*0.25f, Screen.width*0.1f, Screen.width*0.1f);
		
		rectWeapon = new Rect(Screen.width*0.8f, Screen.height*0.65f, Screen.width*0.1f, Screen.width*0.1f);
		
		// pixelInset returns a Rect struct copy, so it is edited locally and then assigned back.
		Rect inset = GetComponent<GUITexture>().pixelInset;
		inset.x =  Screen.width*0.8f;
		inset.y =  Screen.height*0.1f;
		inset.width =  Screen.width*0.1f;
		inset.height =  Screen.width*0.1f;
		GetComponent<GUITexture>().pixelInset = inset;
		
		// Gives each attack clip its own layer; in the legacy Animation system higher layers get
		// their weight first, so these clips win over lower-layer locomotion.
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[attackPlayerWithoutWeaponAnim1.name].layer = 27;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[attackPlayerWithoutWeaponAnim2.name].layer = 28;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[attackPlayerWithSwordAnim1.name].layer = 29;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[attackPlayerWithSwordAnim2.name].layer = 30;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[attackPlayerWithBowAnim.name].layer = 31;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[PlayerAttackWithBowAnim.name].layer = 59;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[tempStandingAnim.name].layer = 80;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[tempHorseAttackAnim.name].layer = 81;
		
		// Snapshots each arrow's pose relative to its current parent, before any shot moves it to
		// the hand.
		arrowsQuiverPosition = new Vector3[arrows.Length];
		arrowsQuiverRotation = new Vector3[arrows.Length];
		
		for (int i=0; i<arrows.Length; i++)
		{
			arrowsQuiverPosition[i] = arrows[i].transform.localPosition;
			arrowsQuiverRotation[i] = arrows[i].transform.localRotation.eulerAngles;
		}
		
		// The stickTo component on the bowStringHand sibling of the bow; the draw code toggles its
		// disabled flag. A string lookup with "as" leaves it null if the component is absent.
		stickToScript = bow.parent.Find("bowStringHand").GetComponent("stickTo") as stickTo;
		
		// These final values override the weapon flags set above: the player starts with the bow.
		noWeaponSelected = false;
		swordSelected = false;
		bowSelected = true;
	}
	
	/// <summary>
	/// Per frame: process hits, place the sniper camera, finish a pending rewind, handle the y
	/// reverse key, refresh hit1, then advance the draw while ShootAnim is set.
	/// </summary>
	public void Update()
	{
		print("shoot anim is........."+ShootAnim);
		
		checkHit();
		
		
		// In sniper mode the camera sits at a fixed local offset that depends on whether the
		// player is mounted; zoomin and zoomout toggle this mode.
		if(GameController.isSnipper==true)
		{
			if(isHorse==false)
			{
				Vector3 camPos = MainCamera.transform.localPosition;
				
				camPos.x = 0.2780986f;
				
				camPos.y = 0.42f;
				
				camPos.z = -0.01f;
				
				MainCamera.transform.localPosition = camPos;
			}
			else if(isHorse==true)
			{
				MainCamera.transform.localPosition = new Vector3(0.07093525f,1.533754f,-0.1736817f);
			}
		}
		
		
		
		// Runs after Start or a reverse: once the clip is back at time 0, it plays forward again
		// at speed 1 and the flag is cleared, so this block runs once per rewind.
		if(control == true)
		{
			if(isHorse == false && GameObject.Find("ArcherPlayer").GetComponent<Animation>()["shoot"].normalizedTime == 0)
			{
				ShootAnim = false;
				
				
				foreach (AnimationState a in animcheck)
				{
					if(a.name != "shoot")
						continue;
					
					
					a.speed =1;
					
					SS4Cam = 1;
					
					control = false;
				}
			}
			
			
			if(isHorse == true && GameObject.Find("ArcherPlayer").GetComponent<Animation>()["idleHorseBowShoot"].normalizedTime == 0)
			{
				ShootAnim = false;
				
				foreach (AnimationState a in animcheck)
				{
					if(a.name != "idleHorseBowShoot")
						continue;
					
					
					a.speed =1;
					
					SS4Cam = 1;
					
					control = false;
				}
			}
			
			
			
		}
		
		
		// GetKey is true on every frame the key is held, so each held frame calls ReverseAnimation
		// again and schedules its Invokes again.
		if(Input.GetKey("y"))
		{
			statespeed = -1;
			controller1 = true;
		}
		
		
		if(controller1)
		{
			// check and control are set so that after the reversed clip reaches time 0 the control
			// block restarts it forward.
			check = true;
			control = true;
			
			ReverseAnimation(animcheck);
			controller1 = false;
		}
		
		
		
		player1 = GameObject.Find("RayPoint").transform.position;
		
		// Mounted aim uses a point higher on screen, at 0.766 of the viewport height.
		if(isHorse==false)
			ray1 = Camera.main.ViewportPointToRay(new Vector3(0.505f,0.505f,0));
		
		else if(isHorse==true)
			ray1 = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.766f,0));
		
		// Computed from hit1 before the raycast below refreshes it, so the debug lines show last
		// frame's hit; vel is the aim direction mirrored off the surface normal and is only drawn.
		Vector3 dir = hit1.point - player1;
		
		Vector3 vel = Vector3.Reflect (dir, hit1.normal);
		
		Debug.DrawLine(player1, hit1.point, Color.green);
		
		Debug.DrawRay(hit1.point,vel, Color.red);
		
		Physics.Raycast(ray1, out hit1);
		
		Debug.Log("isHorse"+isHorse);
		
		
		
		// OnGUI can also call AttackWithBowNoHorse; it runs several times per frame, once per GUI
		// event.
		if(ShootAnim == true)
		{
			AttackWithBowNoHorse();
		}
		
	}
	
	public void OnGUI()
	{
		// Keeps the Horse object's active state in step with isHorse and persists the choice;
		// isSpeedOne is re-armed so the next draw resets the other clip's speed.
		if(isHorse == true && Horse.activeInHierarchy == false)
		{
			Horse.SetActive(true);
			isSpeedOne = true;
			
			PlayerPrefs.SetString("horseIs", "true");
			PlayerPrefs.Save();
		}
		else if(isHorse == false && Horse.activeInHierarchy == true)
		{
			Horse.SetActive(false);
			isSpeedOne = true;
			
			PlayerPrefs.SetString("horseIs", "false");
			PlayerPrefs.Save();
		}
		
		// Keyboard fire, outside the platform check so it works on any platform: a first press
		// starts the draw, and a press while ShootAnim is already set sets general to release it.
		if (Input.GetKey("t") && invers)
		{
			fireTexChange = !fireTexChange;
			
			if(ShootAnim == false)
				ShootAnim = true;
			else
				general = true;
			
			invers = false;
		}
		
		
		// The Windows editor takes keyboard input; every other platform reads touches.
		if(Application.platform == RuntimePlatform.WindowsEditor )
		{
			
			
			// Holding left ctrl drives the draw each GUI call without setting ShootAnim; with no
			// bow selected it only rerolls the melee variant and resets the bow string and muzzle
			// flash.
			if(Input.GetKey("left ctrl") || ShootAnim)
			{
				if(enableHorse==false)
				{
					
					if(bowSelected==true)
					{
						AttackWithBowNoHorse();
					}
					
					else
					{
						
						forRandomAttack = Random.Range(0,2);
						
						stickToScript.disabled = false;
						
						fireClicked = false;
						
						muzzelFlash.SetActiveRecursively(false);
						
					}
				}
				
			}
			
			
			if(isHorse==false)
			{
				// If the clip has restarted (under 15%) while the arrow is still parented to the
				// hand bone, the arrow goes back to its saved quiver pose.
				if(arrows[currentArrow].transform.parent.name == "Bip01 R Hand" 
				   && GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot")
				   && GameObject.Find("ArcherPlayer").GetComponent<Animation>()["shoot"].normalizedTime < 0.15f)
				{
					arrows[currentArrow].transform.parent = quiver;
					arrows[currentArrow].transform.localPosition = tempArrowPos;
					arrows[currentArrow].transform.localRotation = Quaternion.Euler(tempArrowRot);
				}
			}
			
			else if(isHorse==true)
			{
				if(arrows[currentArrow].transform.parent.name == "Bip01 R Hand" 
				   && GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("idleHorseBowShoot")
				   && GameObject.Find("ArcherPlayer").GetComponent<Animation>()["idleHorseBowShoot"].normalizedTime < 0.15f)
				{
					arrows[currentArrow].transform.parent = quiver;
					arrows[currentArrow].transform.localPosition = tempArrowPos;
					arrows[currentArrow].transform.localRotation = Quaternion.Euler(tempArrowRot);
				}
			}
			
			
			
		}
		
		else
		{
			
			for (int i=0; i<Input.touchCount; i++)
			{
				// A touch on the fire rect counts only while isZero is set. PausePlayAnimation
				// sets it when the draw is frozen, and ResumePlayAnimation clears it on the loose.
				if (rectFire.Contains(Input.GetTouch(i).position) && Input.touchCount > 0 && isZero && invers)
				{
					
					fireTexChange = !fireTexChange;
					
					if(ShootAnim == false)
						ShootAnim = true;
					else
						general = true;
					
					invers = false;
				}
			}
			
			
			// Fire held: mark it and start a cooldown once, 2.4 s with the bow and 0.7 s
			// otherwise, after which FireAllowedTrue re-arms fire and resets istexFire.
			if (istexFire == false)
			{
				fireClicked = true;
				
				fireSelected = true;
				
				
				if (fireAllowed == true)
				{
					fireAllowed = false;
					
					if(bowSelected==true)
						Invoke("FireAllowedTrue",2.4f);
					else
						Invoke("FireAllowedTrue",0.7f);
				}
			}
			else if (istexFire == true)
			{
				// Fire not held: reroll the melee variant, clear the fire flags and return an
				// arrow left in the hand at the start of the clip.
				forRandomAttack = Random.Range(0,2);
				
				fireSelected = false;
				
				fireClicked = false;
				
				isShooting = false;
				
				if(isHorse==false)
				{
					if(arrows[currentArrow].transform.parent.name == "Bip01 R Hand" 
					   && GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot")
					   && GameObject.Find("ArcherPlayer").GetComponent<Animation>()["shoot"].normalizedTime < 0.15f)
					{
						arrows[currentArrow].transform.parent = quiver;
						arrows[currentArrow].transform.localPosition = tempArrowPos;
						arrows[currentArrow].transform.localRotation = Quaternion.Euler(tempArrowRot);
					}
				}
				
				else if(isHorse==true)
				{
					if(arrows[currentArrow].transform.parent.name == "Bip01 R Hand" 
					   && GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("idleHorseBowShoot")
					   && GameObject.Find("ArcherPlayer").GetComponent<Animation>()["idleHorseBowShoot"].normalizedTime < 0.15f)
					{
						arrows[currentArrow].transform.parent = quiver;
						arrows[currentArrow].transform.localPosition = tempArrowPos;
						arrows[currentArrow].transform.localRotation = Quaternion.Euler(tempArrowRot);
					}
				}
			}
		}
		
		//Calculate the game's width and height scales in relation to the device's resolution
		float rw = Screen.width / native_width;
		float rh = Screen.height / native_height;
		//Set the GUI's scale with a Matrix4x4 scaled by 'rw' and 'rh'
		GUI.matrix = Matrix4x4.TRS (new Vector3(0,0,0), Quaternion.identity, new Vector3(rw, rh, 1));
		
		
	}
	
	/// <summary>
	/// Cleared by a caller and re-armed by WeaponChangeAllowedTrue.
	/// </summary>
	public bool weaponChangeAllowed = true;
	public void WeaponChangeAllowedTrue()
	{
		weaponChangeAllowed = true;
	}
	
	/// <summary>
	/// Cooldown gate for the touch fire path; only one FireAllowedTrue is scheduled per cooldown.
	/// </summary>
	public bool fireAllowed = true;
	public void FireAllowedTrue()
	{
		fireAllowed = true;
		istexFire = true;
	}
	
	/// <summary>
	/// Casts from the crosshair, using a higher viewport point when mounted, and acts on the hit
	/// only during the release phase; with no hit it returns at once. Each PlayerPrefs flag is
	/// reset after use so it acts once per raise, and several branches can run in one call.
	/// </summary>
	public void checkHit()
	{
		Ray ray;
		
		if(isHorse==false)
			ray = Camera.main.ViewportPointToRay(new Vector3(0.505f,0.505f,0));
		else
			ray = Camera.main.ViewportPointToRay(new Vector3(0.505f,0.766f,0));
		
		// Set on every call, whether or not anything is hit.
		fireClicked = true;
		
		if(general==true)
		{
			
			if(Physics.Raycast(ray, out hit)==false)
				return;
			
			
			Vector3 player = GameObject.Find("RayPoint").transform.position;
			
			
			
			Vector3 dir = hit.point - player;
			
			Vector3 vel = Vector3.Reflect (dir, hit.normal);
			
			Debug.DrawLine(player, hit.point, Color.red);
			
			Debug.DrawRay(hit.point,vel, Color.green);
			
			
			// Horse hit: return to the main camera after 2.5 s, play the sound when music is on,
			// restart the target's patrol and remove it after 5 s; the target needs a
			// PatrolBehaviornew.
			if(PlayerPrefs.GetString("Horse") == "yes")
			{
				PlayerPrefs.SetString("Horse","no");
				PlayerPrefs.Save();
				
				
				Invoke("maincamera",2.5f);
				if(PlayerPrefs.GetString("MusicOn") == "True")
					AudioSource.PlayClipAtPoint(HorseSound,hit.collider.gameObject.transform.position);
				
				hit.collider.gameObject.GetComponent<PatrolBehaviornew>().enabled = true;
				Destroy(hit.collider.gameObject,5);
				
			}
			
			
			// Dog hit: stop its AI scripts, play Death01 at layer 104 and 0.7 speed over
			// everything else, and remove it after 4.5 s, which leaves time for the slowed clip.
			if(PlayerPrefs.GetString("Dog") == "yes")
			{
				PlayerPrefs.SetString("Dog","no");
				PlayerPrefs.Save();
				
				
				Invoke("maincamera",2.5f);
				
				if(PlayerPrefs.GetString("MusicOn") == "True")
					AudioSource.PlayClipAtPoint(DogSound,hit.collider.gameObject.transform.position);
				
				hit.collider.gameObject.GetComponent<PatrolBehaviornew>().enabled = false;
				
				hit.collider.gameObject.GetComponent<DogAttack>().enabled = false;
				hit.collider.gameObject.GetComponent<DogControl>().enabled = false;
				
				
				hit.collider.gameObject.GetComponent<Animation>()["Death01"].layer = 104; 
				
				hit.collider.gameObject.GetComponent<Animation>()["Death01"].speed = 0.7f; 
				
				hit.collider.gameObject.GetComponent<Animation>().CrossFade("Death01",0.2f,PlayMode.StopAll); 
				
				
				Destroy(hit.collider.gameObject,4.5f);
				
			}       
			
			if(PlayerPrefs.GetString("ENVobj") == "yes")
			{
				PlayerPrefs.SetString("ENVobj","no");
				PlayerPrefs.Save();
				if(PlayerPrefs.GetString("MusicOn") == "True")
				{	
					// Random.Range with ints excludes the upper bound, so the clip is 0 or 1 and
					// objectSound needs at least two clips.
					AudioSource.PlayClipAtPoint(objectSound[Random.Range(0,2)],hit.collider.gameObject.transform.position);
				}
			}
			
			
			// Archer kill: reset the flag to "Alive", show the touchpad and GUI, spawn blood at
			// the hit for 3 s, play the dying clip, count the death and add 10 coins.
			if(PlayerPrefs.GetString("ArcherEnemyDeath") == "Death")
			{
				touchpad.SetActive(true);
				PlayerPrefs.SetString("ArcherEnemyDeath","Alive");
				PlayerPrefs.Save();
				
				Stagbool = true;
				
				
				GameController.isGUI = true;
				GameController.iscrossbars = false;
				
				if(PlayerPrefs.GetString("MusicOn") == "True")
					AudioSource.PlayClipAtPoint(ArcherDeathSound,hit.collider.gameObject.transform.position,10);
				
				
				bloodEffectStag = (GameObject)Instantiate(prefebBlood,  hit.point+new Vector3(0,0,0),  transform.rotation);
				
				// Read from hit1, which here is last frame's ray1 result, while the sound and
				// blood use hit.
				transformBlood = hit1.collider.gameObject.transform;
				
				// Each kill gets its own kill camera: camSet's Start decides whether it runs.
				Instantiate(Actioncam);
				
				Destroy(bloodEffectStag,3);
				
				
				isHitOne = true;
				
				
				
				// The collider and AI are turned off so the body neither blocks nor acts during
				// the 5 s before it is destroyed.
				hit1.collider.gameObject.GetComponent<CapsuleCollider>().enabled = false;
				hit1.collider.gameObject.GetComponent<ArcherEnemyAI>().enabled = false;
				
				hit1.collider.gameObject.GetComponent<Animation>()["ARCH_Dying"].layer = 104; 
				
				hit1.collider.gameObject.GetComponent<Animation>()["ARCH_Dying"].speed = 0.7f; 
				
				// ClampForever holds the final dying pose instead of looping or snapping back.
				hit1.collider.gameObject.GetComponent<Animation>()["ARCH_Dying"].wrapMode = WrapMode.ClampForever;
				
				hit1.collider.gameObject.GetComponent<Animation>().CrossFade("ARCH_Dying",0.2f,PlayMode.StopAll); 
				
				// Puts time back at normal speed.
				Time.timeScale = 1;
				
				HorsePlayerControl.noOfDeath++;
				
				Destroy(hit1.collider.gameObject, 5);
				
				
				GameController.coinsTotal = GameController.coinsTotal + 10;
				
			}
			
		}
	}
	
	/// <summary>
	/// After an archer kill (isHitOne), switches hit1's target from patrol to wolfAI and
	/// PatrolToplayer, once per kill.
	/// </summary>
	public void getHitSetting()
	{
		if(isHitOne)
		{
			hit1.collider.gameObject.GetComponent<PatrolBehaviornew>().enabled = false;
			hit1.collider.gameObject.GetComponent<wolfAI>().enabled = true;
			isHitOne = false;
			hit1.collider.gameObject.GetComponent<PatrolToplayer>().enabled = true;
		}
	}
	
	public void levelcomplete()
	{
		GameController.missionComplete = true;
	}
	
	/// <summary>
	/// Hides the object last hit by checkHit, except the one with that exact name.
	/// </summary>
	public void deActive()
	{
		if(hit.collider.gameObject.name != "MEP_F_Isle_top")
			hit.collider.gameObject.SetActive(false);
	}
	
	public void StagboolFunc()
	{
		Stagbool = false;
	}
	public void stablefunc()
	{
		
		stagExcited =false;
		
	}
	
	/// <summary>
	/// Scheduled 2.5 s after a horse or dog hit: restores the GUI and main camera and raises
	/// stagExcited for ten seconds.
	/// </summary>
	public void maincamera()
	{
		GameController.isGUI = true;
		GameController.iscrossbars = false;
		
		MainCamera.SetActive(true);
		
		stagExcited = true;
		Invoke ("stablefunc", 10);
	}
	
	public void StartSoundAgain()
	{
		startFireSound = true;
	}
	
	public void jumpFalse()
	{
		jump = false;
	}
	
	public void getOnFalse()
	{
		getOn = false;
	}
	
	public void getOffFalse()
	{
		getOff = false;
	}
	
	/// <summary>
	/// Re-arms idle play and snaps ArcherPlayer to its parent's origin with no rotation.
	/// </summary>
	public void playIdleNowTrue()
	{
		playIdleNow = true;
		
		GameObject.Find("ArcherPlayer").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("ArcherPlayer").transform.localEulerAngles = new Vector3(0,0,0);
	}
	
	public void ZoomCameraTrue()
	{
		zoomScript.enabled = true;
	}
	
	
	/// <summary>
	/// True from the first fire press until generalfalse; while it holds, Update advances the draw
	/// every frame.
	/// </summary>
	public static bool ShootAnim = false;
	
	
	
	/// <summary>
	/// Drives one frame of the draw by the clip's normalizedTime: after 12% the arrow blends from
	/// quiver to hand, and past 70% PausePlay freezes the draw or, once general is set, resumes it.
	/// The mounted half repeats this on "idleHorseBowShoot".
	/// </summary>
	public void AttackWithBowNoHorse()
	{
		// Runs once per re-arm: clears any leftover release, readies check for a fresh freeze, and
		// sets the clip back to normal speed.
		if(isSpeedOne==true)
		{
			general = false;
			check = true;
			
			if(isHorse==false)
				GameObject.Find("ArcherPlayer").GetComponent<Animation>()["shoot"].speed =1 ;
			else if(isHorse==true)
				GameObject.Find("ArcherPlayer").GetComponent<Animation>()["idleHorseBowShoot"].speed =1 ;
			
			
			isSpeedOne=false;
		}
		
		if(isHorse==false)
		{
			
			// The draw is only started when none of these clips are playing, so a running draw
			// isn't restarted and hit, death and strafe clips aren't cut off.
			if(!(GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot")||
				 GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("die1")||	
				 GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("hit1")||	
				 GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("strafeLBow")||	
				 GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("strafeRBow")))
				
				GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade("shoot",0.2f,PlayMode.StopAll);
			
		}
		else if(isHorse==true)
		{
			
			if(!(GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("idleHorseBowShoot")
				 ||GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("die1")
				 ||GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("runHorseSword")	
				 ||GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("strafeLBow")	
				 ||GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("strafeRBow")))
				
				GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade("idleHorseBowShoot",0.2f,PlayMode.StopAll);
		}
		
		
		// Set unconditionally, so the two blocks below depend only on isHorse.
		isShooting = true;
		
		
		
		
		if(isShooting == true && isHorse == false)
		{
			// Weight reaches 1 only once the 0.2 s crossfade has fully blended in; until then the
			// arrow stays in the quiver.
			if(GameObject.Find("ArcherPlayer").GetComponent<Animation>()["shoot"].weight ==1)
			{
				// Past the end of the clip (over 1) the time is wrapped back to 0.
				if(!(GameObject.Find("ArcherPlayer").GetComponent<Animation>()["shoot"].normalizedTime <=1))
					GameObject.Find("ArcherPlayer").GetComponent<Animation>()["shoot"].normalizedTime =0;
				
				// The bow string follows the hand only while the shoot clip is past 43.75% and
				// attackPlayerWithBowAnim is under 74%; for example 0.5 and 0 enable it.
				if(!(GameObject.Find("ArcherPlayer").GetComponent<Animation>()["shoot"].normalizedTime <=0.4375f
					 ||GameObject.Find("ArcherPlayer").GetComponent<Animation>()[attackPlayerWithBowAnim.name].normalizedTime >=0.74f))
				{
					stickToScript.disabled = false;
					
				}
				else
				{
					stickToScript.disabled = true;
				}
				
				Vector3 oldpos = new Vector3(0,0,0);
				Vector3 newpos = new Vector3(0,0,0);
				
				Quaternion oldrot = new Quaternion(0,0,0,0);
				Quaternion newrot = new Quaternion(0,0,0,0);
				
				
				
				float duration = 0.12f;
				
				if(GameObject.Find("ArcherPlayer").GetComponent<Animation>()["shoot"].normalizedTime > duration)
				{
					
					// Each frame both poses are measured anew, by parenting to the quiver and then
					// to the hand, so the blend follows the moving bones.
					arrows[currentArrow].transform.parent = quiver;
					arrows[currentArrow].transform.localPosition = arrowsQuiverPosition[currentArrow];
					arrows[currentArrow].transform.localRotation = Quaternion.Euler(arrowsQuiverRotation[currentArrow]);
					
					
					
					tempArrowPos = arrowsQuiverPosition[currentArrow];
					tempArrowRot = arrowsQuiverRotation[currentArrow];
					
					
					oldpos = arrows[currentArrow].transform.position;
					oldrot = arrows[currentArrow].transform.rotation;
					
					
					arrows[currentArrow].transform.parent = rightHand;
					arrows[currentArrow].transform.localPosition = new Vector3(-0.19f,0.04f,0.05f);
					arrows[currentArrow].transform.localRotation = Quaternion.Euler(new Vector3(0, 4.8f, 269.3f));
					
					
					newpos = arrows[currentArrow].transform.position;
					newrot = arrows[currentArrow].transform.rotation;
					
					
					
					
					// p runs from 0 at 12% to 1 at 22% (0.17 gives 0.5); r starts at 21% and
					// reaches 1 near 37.7% (0.3 gives 0.54). Lerp and Slerp clamp a negative value
					// to 0.
					float p = Mathf.Min((GameObject.Find("ArcherPlayer").GetComponent<Animation>()["shoot"].normalizedTime-duration)*10, 1);
					float r = Mathf.Min((GameObject.Find("ArcherPlayer").GetComponent<Animation>()["shoot"].normalizedTime-duration-0.09f)*6, 1);
					
					
					arrows[currentArrow].transform.position = Vector3.Lerp(oldpos,newpos,  p);
					
					arrows[currentArrow].transform.rotation = Quaternion.Slerp(oldrot,newrot,  r);
					
					
					if(GameObject.Find("ArcherPlayer").GetComponent<Animation>()["shoot"].normalizedTime < 0.2f)
					{
						arrowGrabbed = true;
					}
					
					
					// While drawing, the first frame past 70% freezes the clip; after release, the
					// first such frame resumes it and then the arrow is put back in the quiver
					// each frame.
					if(GameObject.Find("ArcherPlayer").GetComponent<Animation>()["shoot"].normalizedTime > 0.7f)
					{
						if(general == false)
						{
							
							if(check)
							{
								PausePlay();
								check = false;
							}
							
						}
						
						else
						{
							
							if(check == false)
							{
								PausePlay();
								check = true;
							}
							
							
							if(!general)
								return;
							
							
							if(arrowGrabbed == true)
								arrowGrabbed = false;
							
							
							arrows[currentArrow].transform.parent = quiver;
							arrows[currentArrow].transform.localPosition = arrowsQuiverPosition[currentArrow];
							arrows[currentArrow].transform.localRotation = Quaternion.Euler(arrowsQuiverRotation[currentArrow]);
							
						}
						
					}
					
				}
			}
			else
			{
				// Not yet fully blended in: keep the arrow in the quiver and the string free of
				// the hand.
				arrows[currentArrow].transform.parent = quiver;
				arrows[currentArrow].transform.localPosition = arrowsQuiverPosition[currentArrow];
				arrows[currentArrow].transform.localRotation = Quaternion.Euler(arrowsQuiverRotation[currentArrow]);
				
				stickToScript.disabled = true;
			}
			
		}
		
		
		
		// Mounted copy of the block above, driven by "idleHorseBowShoot".
		if(isShooting == true && isHorse == true)
		{
			if(GameObject.Find("ArcherPlayer").GetComponent<Animation>()["idleHorseBowShoot"].weight ==1)
			{
				if(!(GameObject.Find("ArcherPlayer").GetComponent<Animation>()["idleHorseBowShoot"].normalizedTime <=1))
					GameObject.Find("ArcherPlayer").GetComponent<Animation>()["idleHorseBowShoot"].normalizedTime =0;
				
				
				if(!(GameObject.Find("ArcherPlayer").GetComponent<Animation>()["idleHorseBowShoot"].normalizedTime <=0.4375f
					 ||GameObject.Find("ArcherPlayer").GetComponent<Animation>()[attackPlayerWithBowAnim.name].normalizedTime >=0.74f))
				{
					stickToScript.disabled = false;
					
				}
				else
				{
					stickToScript.disabled = true;
				}
				
				Vector3 oldpos1 = new Vector3(0,0,0);
				Vector3 newpos1 = new Vector3(0,0,0);
				
				Quaternion oldrot1 = new Quaternion(0,0,0,0);
				Quaternion newrot1 = new Quaternion(0,0,0,0);
				
				
				
				
				float duration1 = 0.12f;
				
				if(GameObject.Find("ArcherPlayer").GetComponent<Animation>()["idleHorseBowShoot"].normalizedTime > duration1)
				{
					
					arrows[currentArrow].transform.parent = quiver;
					arrows[currentArrow].transform.localPosition = arrowsQuiverPosition[currentArrow];
					arrows[currentArrow].transform.localRotation = Quaternion.Euler(arrowsQuiverRotation[currentArrow]);
					
					tempArrowPos = arrowsQuiverPosition[currentArrow];
					tempArrowRot = arrowsQuiverRotation[currentArrow];
					
					
					oldpos1 = arrows[currentArrow].transform.position;
					oldrot1 = arrows[currentArrow].transform.rotation;
					
					
					arrows[currentArrow].transform.parent = rightHand;
					arrows[currentArrow].transform.localPosition = new Vector3(-0.19f,0.04f,0.05f);
					arrows[currentArrow].transform.localRotation = Quaternion.Euler(new Vector3(0, 4.8f, 269.3f));
					
					
					newpos1 = arrows[currentArrow].transform.position;
					newrot1 = arrows[currentArrow].transform.rotation;
					
					
					
					
					float p1 = Mathf.Min((GameObject.Find("ArcherPlayer").GetComponent<Animation>()["idleHorseBowShoot"].normalizedTime-duration1)*10, 1);
					float r1 = Mathf.Min((GameObject.Find("ArcherPlayer").GetComponent<Animation>()["idleHorseBowShoot"].normalizedTime-duration1-0.09f)*6, 1);
					
					
					arrows[currentArrow].transform.position = Vector3.Lerp(oldpos1,newpos1,  p1);
					
					arrows[currentArrow].transform.rotation = Quaternion.Slerp(oldrot1,newrot1,  r1);
					
					
					if(GameObject.Find("ArcherPlayer").GetComponent<Animation>()["idleHorseBowShoot"].normalizedTime < 0.2f)
					{
						arrowGrabbed = true;
					}
					
					
					if(GameObject.Find("ArcherPlayer").GetComponent<Animation>()["idleHorseBowShoot"].normalizedTime > 0.7f)
					{
						if(general == false)
						{
							
							if(check)
							{
								PausePlay();
								check = false;
							}
							
						}
						
						else
						{
							
							if(check == false)
							{
								PausePlay();
								check = true;
							}
							
							
							
							if(!general)
								return;
							
							
							if(arrowGrabbed == true)
								arrowGrabbed = false;
							
							
							arrows[currentArrow].transform.parent = quiver;
							arrows[currentArrow].transform.localPosition = arrowsQuiverPosition[currentArrow];
							arrows[currentArrow].transform.localRotation = Quaternion.Euler(arrowsQuiverRotation[currentArrow]);
							
						}
						
					}
					
				}
			}
			else
			{
				arrows[currentArrow].transform.parent = quiver;
				arrows[currentArrow].transform.localPosition = arrowsQuiverPosition[currentArrow];
				arrows[currentArrow].transform.localRotation = Quaternion.Euler(arrowsQuiverRotation[currentArrow]);
				
				stickToScript.disabled = true;
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Freezes while the player is still drawing and resumes once general has been set by a second
	/// press.
	/// </summary>
	public void PausePlay()
	{
		if(general == false)
			PausePlayAnimation(animcheck);
		else
			ResumePlayAnimation(animcheck);
	}
	
	/// <summary>
	/// Freezes only the first state with the current draw clip's name; t1 starts equal to stop and
	/// is cleared after that change. It also sets isZero, so a touch can release, and reopens
	/// invers for that press.
	/// </summary>
	public void PausePlayAnimation(Animation animcheck)
		
	{
		
		bool t1 = true;
		
		bool stop = true;
		
		foreach (AnimationState a in animcheck)
		{
			if(!isHorse)
			{
				if(a.name != "shoot")
					continue;
			}
			else if(isHorse)
			{
				if(a.name != "idleHorseBowShoot")
					continue;
			}
			
			if(t1 == stop)
			{
				a.speed = 0; 
				
				SS4Cam = 0;
				
				isZero = true;
				
				
				PlayerPrefs.SetString("General","false");
				PlayerPrefs.Save();
				
				
				playIdleNow = false;
				
				
				invers = true;
				
				t1 = false;
				
			}
		}
	}
	
	/// <summary>
	/// Resumes the first state with the current draw clip's name. On level index 3 it also takes
	/// one from GameController.totalArrows. The release phase lasts one second, until generalfalse
	/// runs.
	/// </summary>
	public void ResumePlayAnimation(Animation animcheck)
		
	{
		
		bool t1 = true;
		
		bool stop = true;
		
		foreach (AnimationState a in animcheck)
		{
			if(!isHorse)
			{
				if(a.name != "shoot")
					continue;
			}
			else if(isHorse)
			{
				if(a.name != "idleHorseBowShoot")
					continue;
			}
			
			if(t1 == stop)
			{
				Playerhealth --;
				
				if(Application.loadedLevel == 3)
					GameController.totalArrows --;
				
				
				a.speed = 1; 
				
				SS4Cam = 1;
				
				isZero = false;
				
				
				general = true;
				
				Invoke ("generalfalse", 1);
				
				PlayerPrefs.SetString("General","true");
				PlayerPrefs.Save();
				
				t1 = false;
				
			}
			
			
			playIdleNow = true;
			
			
		}
	}
	
	
	/// <summary>
	/// Plays the draw clip backward with the bow string released; the caller sets control so Update
	/// restarts it forward at time 0. It also ends the release half a second later and calls zoomin
	/// after one second.
	/// </summary>
	public void ReverseAnimation(Animation animcheck)
		
	{
		bool t1 = true;
		
		bool stop = true;
		
		
		stickToScript.disabled = true;
		
		foreach (AnimationState a in animcheck)
		{
			if(!isHorse)
			{
				if(a.name != "shoot")
					continue;
			}
			else if(isHorse)
			{
				if(a.name != "idleHorseBowShoot")
					continue;
			}
			
			
			if(t1 == stop)
			{
				a.speed = -1; 
				
				SS4Cam = -1;
				
				Invoke ("zoomin", 1);
				
				Invoke ("generalfalse", 0.5f);
				
				
				t1 = false;
				
				
				playIdleNow = true;
				
			}
		}
	}
	
	
	
	/// <summary>
	/// Ends the shot cycle: Update stops driving the draw and a new fire press is accepted.
	/// </summary>
	public void generalfalse()
	{
		general = false;
		
		playIdleNow = true;
		
		ShootAnim = false;
		invers = true;
	}
	
	/// <summary>
	/// Hides CGO and brings the GUI back unless the last ray1 hit was tagged EnemyArcher1; it also
	/// sets setHealthbar.
	/// </summary>
	public void flyDeactive()
	{
		
		CGO.SetActive(false);
		
		
		
		if(hit1.collider.tag != "EnemyArcher1")
		{
			GameController.isGUI = true;
			GameController.iscrossbars = false;
		}
		
		setHealthbar = true;
		
		
	}
	
	
	
	
	
	/// <summary>
	/// Drops out of sniper mode for 2.5 s and then restores it through zoomout; it does nothing
	/// when sniper mode is off.
	/// </summary>
	public void zoomin()
	{
		if(GameController.isSnipper==true)
		{
			
			GameController.isSnipper=false;
			
			
			Invoke("zoomout",2.5f);
		}
	}
	
	public void zoomout()
	{
		if(GameController.isSnipper==false)
			GameController.isSnipper=true;
	}
	
	
	
	/// <summary>
	/// Coroutine, run through StartCoroutine: after one second it calls GoBackToQuiver, puts every
	/// arrow back at its saved quiver pose and restarts at the first arrow.
	/// </summary>
	public IEnumerator lastArrow()
	{
		yield return new WaitForSeconds (1);
		projectileScript.GoBackToQuiver();       
		
		currentArrow = 0;
		
		for (int i=0; i<arrows.Length; i++)
		{
			arrows[i].transform.parent = quiver;
			arrows[i].transform.localPosition = arrowsQuiverPosition[i];
			Quaternion a = arrows[i].transform.localRotation;
			a.eulerAngles = arrowsQuiverRotation[i];
			arrows[i].transform.localRotation = a;
		}
		
	}
}
