/*
 * An archer enemy that chases the player across the terrain and, once close enough, stands and
 * fires arrows from a looping bow animation. It only acts while playerForDist and enemyForDist are
 * within enemyActivationDistance; outside that range its rigidbody is frozen. Start may first hand
 * the view to an intro camera for 7 seconds, unless HorsePlayerControl.isSkip is set, in which
 * case it goes straight to the main camera. Each frame, Update plays the sounds, moves toward the
 * player or calls Attack. The gates that Update and Attack close (isWalkSound, fireBow) are
 * reopened by Invoke-scheduled callbacks.
 */
using System;
using UnityEngine;

[Serializable]
public class ArcherEnemyAI : MonoBehaviour
{
	public float attackDist = 5f;
	public Transform player;
	public AnimationClip moveAnim;
	public AnimationClip attackAnim1;
	public AnimationClip attackAnim2;
	public AnimationClip attackAnim3;
	public AnimationClip idleAnim;
	public bool isAim = false;
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public AudioClip playerHit1;
	public AudioClip playerHit2;
	public Transform model;
	private Transform _me;
	public Transform enemyForDist;
	public Transform playerForDist;
	private float tempspeed;
	public int enemyActivationDistance = 30;
	public float localSpeed = 5f;
	private bool isZombieHit = false;
	private bool isZombieRun;
	[NonSerialized]

	public static bool isZombieHitPlayer = false;
	public bool isDrawBloodTexture = false;
	public Texture bloodTexture;
	private float time;
	private float alpha;
	private GameObject arrowPrefab;
	private bool isShooting = true;
	private int currentArrow;
	private Vector3[] arrowsQuiverPosition;
	private Vector3[] arrowsQuiverRotation;
	public Transform[] arrows;
	public Transform quiver;
	private bool arrowGrabbed;
	public Vector3 tempArrowPos;
	public Vector3 tempArrowRot;
	public Transform rightHand;
	public stickTo stickToScript;
	public GameObject findStickToScript;
	public GameObject arrowEnemy;
	public GameObject arrowEnemyPrefab;
	public GameObject arrowEnemyhand;
	public GameObject mycamera;
	public GameObject fireButton;
	public GameObject mainCamera;
	public bool fireBow;
	public AudioClip walkSound;
	public bool isWalkSound = true;
	public AudioClip deathSound;
	public bool isDeathSound;
	public GameObject fakeArcherHorse;
	private float damage = 0.5f;
	public virtual void Start ()
	{
		isDeathSound = true;
		// EnemyCamera runs on the next Invoke tick and CameraChange 7 s later, ending with the
		// main camera, the fire button and no fakeArcherHorse; the skip branch sets that same end
		// state at once.
		if (mycamera != null && !HorsePlayerControl.isSkip) {
			Invoke ("EnemyCamera", 0f);
			Invoke ("CameraChange", 7f);
		} else if (mycamera != null && HorsePlayerControl.isSkip) {
			mycamera.SetActive (false);
			fireButton.SetActive (true);
			mainCamera.SetActive (true);
			fakeArcherHorse.SetActive (false);
		}
		fireBow = true;
		// The arrow held in the hand stays hidden until Attack shows it during the draw.
		arrowEnemyhand.GetComponent<Renderer> ().enabled = false;
		// This needs an object named Player in the scene; if there is none, Find returns null and
		// reading .transform throws.
		player = GameObject.Find ("Player").transform;
		// Attacking sets localSpeed to 0, and the chase branch restores it from tempspeed.
		tempspeed = localSpeed;
		if (!_me) {
			_me = transform;
		}
		// Movement and attack clips loop, so they keep cycling while the chase or attack branch
		// keeps calling Play; the idle clip plays once.
		model.GetComponent<Animation> () [moveAnim.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation> () [attackAnim1.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation> () [attackAnim2.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation> () [attackAnim3.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation> () [idleAnim.name].wrapMode = WrapMode.Once;
		bloodTexture = ((Texture)Resources.Load ("damage", typeof(Texture)));
		// Records each quiver arrow's starting local position and Euler rotation, one entry per
		// element of arrows.
		arrowsQuiverPosition = new Vector3[arrows.Length];
		arrowsQuiverRotation = new Vector3[arrows.Length];
		for (int i = 0; i < arrows.Length; i++) {
			arrowsQuiverPosition [i] = arrows [i].localPosition;
			arrowsQuiverRotation [i] = arrows [i].localRotation.eulerAngles;
			model.GetComponent<Animation> () [attackAnim1.name].layer = 100;
			model.GetComponent<Animation> () [attackAnim2.name].layer = 101;
			model.GetComponent<Animation> () [attackAnim3.name].layer = 102;
		}
	}

	public virtual void isWalkSoundTrue ()
	{
		isWalkSound = true;
	}

	public virtual void Update ()
	{
		// The death sound plays once per Start, because isDeathSound is cleared after the first
		// PlayOneShot; this check reads the Animation on this object, not on model.
		if (PlayerPrefs.GetString ("MusicOn") == "True"
			&& GetComponent<Animation> ().IsPlaying ("ARCH_Dying")
			&& isDeathSound) {
			GetComponent<AudioSource> ().PlayOneShot (deathSound, 2f);
			isDeathSound = false;
		}
		// Limits footsteps to one every 0.4 s or more while moving: playing a step clears
		// isWalkSound, and isWalkSoundTrue sets it again 0.4 s later.
		if (PlayerPrefs.GetString ("MusicOn") == "True"
			&& GetComponent<Animation> ().IsPlaying (moveAnim.name)
			&& !GetComponent<Animation> ().IsPlaying ("Side_Bow_Load_And_Fire")
			&& isWalkSound
			&& walkSound) {
			print ("Playing walk audio");
			GetComponent<AudioSource> ().PlayOneShot (walkSound, 0.5f);
			isWalkSound = false;
			Invoke ("isWalkSoundTrue", 0.4f);
		}
		// Activation is measured between the two Dist reference transforms, while the chase/attack
		// choice below uses _me and player; with the default 30, an enemy 31 units away is frozen
		// and does nothing.
		if (Vector3.Distance (playerForDist.position, enemyForDist.position) <= enemyActivationDistance) {
			if (model.GetComponent<Animation> ().IsPlaying ("fallBack") || model.GetComponent<Animation> ().IsPlaying ("fallToFace")) {
				// Freezes the body in place while a fall animation plays.
				GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
			}
			if (Vector3.Distance (_me.position, player.position) > attackDist) {
				arrowEnemyhand.GetComponent<Renderer> ().enabled = false;
				// A hit reaction or fall animation blocks movement.
				if (!model.GetComponent<Animation> ().IsPlaying ("hit1") && !model.GetComponent<Animation> ().IsPlaying ("fallBack") && !model.GetComponent<Animation> ().IsPlaying ("fallToFace")) {
					model.GetComponent<Animation> ().Stop (attackAnim1.name);
					localSpeed = tempspeed;
					isZombieHitPlayer = false;
					// Turns toward the player at a rate of deltaTime × 9, then zeroes pitch and
					// roll so that only the heading changes.
					_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (player.position - _me.position), Time.deltaTime * 9f);
					_me.eulerAngles = new Vector3 (0f, _me.eulerAngles.y, 0f);
					// Forward step along the local z axis, at localSpeed units per second.
					Vector3 step = _me.TransformDirection (0f, 0f, localSpeed);
					// Keeps the body's x and z, sets its height to the terrain height under it
					// minus 16.5, and adds the forward step; with localSpeed 5 at 60 fps, that is
					// about 0.083 units per frame.
					GetComponent<Rigidbody> ().MovePosition (new Vector3 (GetComponent<Rigidbody> ().position.x, Terrain.activeTerrain.SampleHeight (transform.position) - 16.5f, GetComponent<Rigidbody> ().position.z) + step * Time.deltaTime);
					model.GetComponent<Animation> ().Play (moveAnim.name);
					// isZombieRun lets ZombieRun be scheduled only once per approach; Attack
					// clears it so the next chase schedules it again.
					if (!isZombieRun) {
						isZombieRun = true;
						Invoke ("ZombieRun", 0.5f);
					}
				}
			} else if (Vector3.Distance (_me.position, player.position) <= attackDist) {
				// Stops movement and freezes the body while shooting.
				localSpeed = 0f;
				Attack ();
				GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
			} else {
				model.GetComponent<Animation> () [attackAnim1.name].layer = 100;
				localSpeed = tempspeed;
			}
		} else {
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
		}
	}

	public virtual void Attack ()
	{
		// The hand arrow shows for the first 87% of the attack cycle and hides from the release
		// point on.
		if (model.GetComponent<Animation> () [attackAnim1.name].normalizedTime < 0.87f) {
			arrowEnemyhand.GetComponent<Renderer> ().enabled = true;
		} else {
			arrowEnemyhand.GetComponent<Renderer> ().enabled = false;
		}
		if (!model.GetComponent<Animation> ().IsPlaying ("fallBack") && !model.GetComponent<Animation> ().IsPlaying ("fallToFace") && !model.GetComponent<Animation> ().IsPlaying ("hit1")) {
			model.GetComponent<Animation> ().Play (attackAnim1.name);
			model.GetComponent<Animation> () [attackAnim1.name].layer = 100;
			// Fires once per cycle: after 0.872222 of the clip, and only while fireBow is set;
			// fireBow then stays cleared for 1.5 s. isAim alternates the shots between the
			// muzzle's own rotation and that rotation turned 3 degrees about its local up axis.
			if (model.GetComponent<Animation> () [attackAnim1.name].normalizedTime > 0.872222f && fireBow) {
				if (isAim) {
					arrowPrefab = ((GameObject)Instantiate (arrowEnemyPrefab, arrowEnemy.transform.position, arrowEnemy.transform.rotation));
					isAim = false;
				} else {
					arrowPrefab = ((GameObject)Instantiate (arrowEnemyPrefab, arrowEnemy.transform.position, arrowEnemy.transform.rotation * Quaternion.AngleAxis (3f, Vector3.up)));
					isAim = true;
				}
				fireBow = false;
				Invoke ("fireBowTrue", 1.5f);
			}
			// Rewinding past 0.98 restarts the cycle, so the 0.87 and 0.872222 thresholds are
			// crossed again on the next shot.
			if (model.GetComponent<Animation> () [attackAnim1.name].normalizedTime > 0.98f) {
				model.GetComponent<Animation> () [attackAnim1.name].normalizedTime = 0f;
			}
			// The archer keeps facing the player while shooting, using the same yaw-only turn as
			// the chase.
			_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (player.position - _me.position), Time.deltaTime * 9f);
			_me.eulerAngles = new Vector3 (0f, _me.eulerAngles.y, 0f);
			isZombieRun = false;
		}
	}

	/// <summary>
	/// The integer Random.Range(0, 2) returns 0 or 1, so each attack clip has an even chance.
	/// </summary>
	public virtual void ZombieHitPlayer ()
	{
		if (UnityEngine.Random.Range (0, 2) == 0) {
			GetComponent<AudioSource> ().PlayOneShot (zombieAttack1, 2f);
		} else {
			GetComponent<AudioSource> ().PlayOneShot (zombieAttack2, 2f);
		}
		isZombieHit = false;
	}

	public virtual void ZombieRun ()
	{
	}

	public virtual void PlayerHit ()
	{
		GetComponent<AudioSource> ().PlayOneShot (playerHit1, 2f);
	}

	public virtual void ForDrawingBloodTexture ()
	{
		isDrawBloodTexture = false;
	}

	public virtual void EnemyCamera ()
	{
		if (mycamera != null) {
			mycamera.SetActive (true);
			fireButton.SetActive (false);
			mainCamera.SetActive (false);
		}
	}

	/// <summary>
	/// Restores gameplay after the intro: the intro camera off, the fire button and main camera on,
	/// and the fake horse hidden.
	/// </summary>
	public virtual void CameraChange ()
	{
		mycamera.SetActive (false);
		fireButton.SetActive (true);
		mainCamera.SetActive (true);
		fakeArcherHorse.SetActive (false);
	}

	/// <summary>
	/// Called by Invoke 1.5 s after a shot, to allow the next one.
	/// </summary>
	public virtual void fireBowTrue ()
	{
		fireBow = true;
	}
}
