/*
 * Runs seven enemy waves held in EnemyCollection. Update activates the first wave when
 * HorsePlayerControl.firstEnemy is raised. A wave counts as cleared once no CapsuleCollider
 * remains under it: it is then destroyed and the static EnemyCollectionActive advances. Clearing
 * waves 1 to 6 starts the waveComplete coroutine, and clearing the seventh sets
 * GameController.missionComplete. complete blocks a second advance until that coroutine clears it,
 * and OnGUI scales IMGUI drawing to a 1280×800 layout.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[Serializable]
public class EnemyWaypointsActivation : MonoBehaviour
{
	public GameObject[] EnemyCollection;
	[NonSerialized]
	public static int EnemyCollectionActive;
	public PlayerRelativeControl playerRelativeControlScript;
	public GameObject player;
	public GameObject horse;
	public Transform cameraPivotParent;
	public EnemyWaypointsActivation thisScript;
	public PatrolBehaviornew nextScript;
	public AudioClip playerJump;
	public GameObject horseForVanish;
	public GameObject mainCamera;
	[NonSerialized]
	public static bool isEnd;
	[NonSerialized]
	public static bool complete;
	public GameObject wavePanel;
	public GameObject fade;
	public GUIStyle fnt;
	public Text waveText;
	public GameObject horseSadle;
	public virtual void Awake ()
	{
		// The wave counters are static, so each load of the level starts them again at wave 1.
		EnemyCollectionActive = 0;
		complete = false;
	}

	public virtual void Start ()
	{
		isEnd = true;
	}

	/// <summary>
	/// Scales all IMGUI drawing from the reference size to the screen; for example, a 1920×1200
	/// screen against 1280×800 gives a factor of 1.5 on both axes.
	/// </summary>
	public static void AutoResize (int screenWidth, int screenHeight)
	{
		Vector2 vector = new Vector2 (Screen.width / (float)screenWidth, Screen.height / (float)screenHeight);
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (vector.x, vector.y, 1f));
	}

	public virtual void OnGUI ()
	{
		AutoResize (1280, 800);
	}

	public virtual IEnumerator waveComplete ()
	{
		fade.SetActive (true);
		gameObject.SendMessage ("fadeInOut", false);
		// Shows the next wave, then the number of waves cleared so far (1 after the first); the
		// panel appears after 2 s, fades out after 3 s more, and complete is released 0.5 s later,
		// 6.5 s in total.
		if (EnemyCollectionActive < 7) {
			EnemyCollection [EnemyCollectionActive].SetActive (true);
		}
		waveText.text = string.Empty + EnemyCollectionActive;
		yield return new WaitForSeconds (2f);
		wavePanel.SetActive (true);
		yield return new WaitForSeconds (3f);
		gameObject.SendMessage ("fadeInOut", true);
		waveText.text = string.Empty;
		wavePanel.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		complete = false;
		yield return new WaitForSeconds (1f);
		fade.SetActive (false);
	}

	public virtual void Update ()
	{
		if (HorsePlayerControl.firstEnemy) {
			EnemyCollection [EnemyCollectionActive].SetActive (true);
			HorsePlayerControl.firstEnemy = false;
		}
		// Indexes up to 6, so EnemyCollection must hold at least seven entries.
		if (EnemyCollectionActive < 7 && !GameController.missionComplete && EnemyCollection [EnemyCollectionActive].GetComponentsInChildren (typeof(CapsuleCollider)).Length == 0 && EnemyCollection [EnemyCollectionActive].activeSelf) {
			UnityEngine.Object.Destroy (EnemyCollection [EnemyCollectionActive]);
			if (!complete) {
				// EnemyCollectionActive is static, shared by all instances, only ever incremented
				// in this class, and zeroed by Awake on each load of the level.
				EnemyCollectionActive++;
				complete = true;
				if (EnemyCollectionActive < 7) {
					StartCoroutine (waveComplete ());
				} else if (EnemyCollectionActive == 7) {
					GameController.missionComplete = true;
				}
			}
		}
	}

	public virtual void JumpAudio ()
	{
		GetComponent<AudioSource> ().PlayOneShot (playerJump, 2f);
	}

	public virtual void DisableScript ()
	{
		horse.GetComponent<Animation> ().CrossFade ("horseWalk", 0.5f, PlayMode.StopAll);
		horseForVanish.SetActive (false);
		// Puts the camera back at a fixed local pose with a 60-degree field of view, then passes
		// control to nextScript and disables thisScript.
		mainCamera.transform.localPosition = new Vector3 (0.5868913f, 0.7341168f, -2.404646f);
		mainCamera.transform.localEulerAngles = new Vector3 (3f, 0f, 0f);
		mainCamera.GetComponent<Camera> ().fieldOfView = 60f;
		nextScript.enabled = true;
		thisScript.enabled = false;
	}
}
