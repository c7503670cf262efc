/*
 * Coordinates the horse-riding section. Start resets the shared static flags, sizes the Skip
 * button from the screen and calls noSkip, which hides the fake cutscene and sets isControl. The
 * next Update then activates the real archer horse and marks firstEnemy. During the last wave
 * Update pins the real horse to LastPointCube. Otherwise, if TriggerCube has been hidden before
 * the end, it replays the fake cutscene and hides the GUI. OnGUI offers a Skip button that does
 * what noSkip does while the cutscene is visible.
 */
using UnityEngine;

public class HorsePlayerControl : MonoBehaviour {
	public ArcherEnemyAI archerEnemyAI;
	public GUISkin mySkin;
	public GameObject TriggerCube;
	public GameObject LastPointCube;
	public GameObject midPointCube;
	public GameObject fakeArcherHorse;
	public GameObject fakeArcher;
	public GameObject RealArcherHorse;
	public GameObject fakeCam;
	public GameObject fakeCamPlayer;
	public GameObject fakeCamEnemy1;
	public GameObject Rquiver;
	public GameObject Rbow;
	public GameObject RfireButton;
	
	static public bool isSkip;
	bool check;
	static public bool isControl;
	static public bool firstEnemy;
	public static bool isActive;
	public static int noOfDeath;
	public Rect rectSkip;
	public Rect rectSkipHover;
	public Rect rectSkipNormal;
	// Use this for initialization
	void Start () {
		// The rects are fractions of the screen, so they scale with resolution. The hover rect is
		// 2% wider and 4% taller, and its left edge moves 1% so it stays centred horizontally.
		rectSkipNormal = new Rect (Screen.width * 0.85f, Screen.height * 0.89f, Screen.width * 0.12f, Screen.height * 0.06f);
		rectSkipHover = new Rect (Screen.width * 0.84f, Screen.height * 0.88f, Screen.width * 0.14f, Screen.height * 0.1f); 
		isSkip = false;
		noOfDeath =0;
		isActive = false;
		firstEnemy=false;
		isControl=false;
		check=true;
		// noSkip sets isSkip, so the Skip button in OnGUI stays hidden until isSkip is set false
		// again.
		noSkip();
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isControl)
		{
			RealArcherHorse.SetActive(true);
			firstEnemy=true;
			fakeCam.SetActive(false);
			
			
			
			isControl=false;
		}
		// This branch runs every frame while isLastWave holds, so the horse keeps LastPointCube's
		// pose for as long as the flag stays set.
		if(PlayerMove.isLastWave)
		{
			if(GameObject.Find("archerPlayer1")!=null)
				GameObject.Find("archerPlayer1").SetActive(false);
			fakeCamPlayer.SetActive(false);
			TriggerCube.SetActive(false);
			RealArcherHorse.transform.position=LastPointCube.transform.position;
			RealArcherHorse.transform.rotation=LastPointCube.transform.rotation;
			RealArcherHorse.SetActive(true);
		}
		// If TriggerCube is found hidden before the end, outside the last wave that hides it, the
		// fake cutscene is shown again. Turning TriggerCube back on makes this run once for each
		// time it is hidden.
		else if(EnemyWaypointsActivation.isEnd==false && TriggerCube.activeSelf==false)
		{
			fakeCam.SetActive(true);
			GameObject.Find("archer").GetComponent<Renderer>().enabled=false;
			
			Rquiver.SetActive(false);
			Rbow.GetComponent<Renderer>().enabled=false;
			GameObject.Find("arrow1").GetComponent<Renderer>().enabled=false;
			RfireButton.SetActive(false);
			TriggerCube.SetActive(true);
			fakeArcherHorse.SetActive(true);
			fakeArcher.SetActive(true);
			fakeArcher.GetComponent<Animation>().CrossFade("idleBow",0.2f,PlayMode.StopSameLayer);
			GameController.isGUI=false;
		}
	}
	public void noSkip()
	{
		isSkip=true;
		fakeCam.SetActive(false);
		fakeArcherHorse.SetActive(false);
		fakeArcherHorse.transform.position=midPointCube.transform.position;
		fakeArcherHorse.transform.rotation=midPointCube.transform.rotation;
		// CancelInvoke drops any pending EnemyCamera call on archerEnemyAI before the camera is
		// changed directly.
		archerEnemyAI.CancelInvoke("EnemyCamera");
		archerEnemyAI.CameraChange();
		
		isControl=true;
		
	}
	void OnGUI()
	{
		if(!isSkip && fakeCam.activeSelf)
		{
			if(GUI.Button(rectSkip,string.Empty,mySkin.customStyles[7]))
			{
				isSkip=true;
				fakeCam.SetActive(false);
				fakeArcherHorse.SetActive(false);
				fakeArcherHorse.transform.position=midPointCube.transform.position;
				fakeArcherHorse.transform.rotation=midPointCube.transform.rotation;
				archerEnemyAI.CancelInvoke("EnemyCamera");
				archerEnemyAI.CameraChange();
				isControl=true;
			}
		}
		hoverControl();
		
	}
	public void hoverControl()
	{
		// GUI space has y growing downward while Input.mousePosition has y growing upward, hence
		// the flip. The hover rect is used only while a touch is down on the button. With no
		// touches the normal rect returns, and touches outside the button leave the current rect
		// unchanged.
		Vector2 mousePosition = new Vector2( Input.mousePosition.x, Screen.height - Input.mousePosition.y );
		if ( rectSkip.Contains( mousePosition ) && Input.touchCount > 0 )
			rectSkip =rectSkipHover;        	 
		else if (Input.touchCount  <= 0)
			rectSkip = rectSkipNormal;
	}
}
