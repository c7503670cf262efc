/*
 * A variant of the enemy arrow that moves along its negative local x axis and is destroyed 4 s
 * after it starts. Each frame it measures the distance to camm; under 192.45 it disables itself
 * and schedules Broken for 0.2 s later. Broken turns on gravity and shifts the centre of mass so
 * the arrow falls. Hits on the player follow the on-foot path of EnemyProjectile. While the
 * component is enabled, OnGUI covers the whole screen with isDrawTex, whatever the value of
 * isDraw.
 */
using System;
using UnityEngine;

/// <summary>
/// Arrow variant: 10 units per second, one health point per hit against GameController.MAX_HEALTH, and
/// it breaks once near camm.
/// </summary>
[Serializable]
public class Ep : MonoBehaviour
{
	private Vector3 velocity;
	private bool disabled = true;
	private bool setSpeed;
	private float life = 5f;
	private float shootTime;
	private bool goBackToQuiver;
	private Vector3 quiverLocalPosition;
	private Vector3 quiverLocalRotation;
	private Transform quiver;
	private bool forOnce1;
	private bool forOnce2;
	private float directionSetting;
	public GameObject arrowPrefab;
	[NonSerialized]
	public static bool check = false;
	[NonSerialized]
	public bool isBroken = false;
	public bool isDraw = false;
	public Texture isDrawTex;
	public bool arrowIns = true;
	public GameObject archerRagdoll;
	public GameObject bloodPrefab;
	public AudioClip arrowHitPlayer;
	public AudioClip arrowHitPlayer1;
	public AudioClip playerDeath;
	public GameObject archer;
	[NonSerialized]
	public static bool playerHit;
	public float dist;
	public GameObject camm;
	public virtual void Start ()
	{
		// Each Ep arms its own break.
		isBroken = true;
		check = false;
		Invoke ("colliderOn", 0.5f);
		gameObject.GetComponent<Renderer> ().enabled = true;
		GetComponent<Rigidbody> ().isKinematic = false;
		quiverLocalPosition = transform.localPosition;
		quiverLocalRotation = transform.localRotation.eulerAngles;
		quiver = transform.parent;
		forOnce1 = true;
		forOnce2 = true;
		playerHit = false;
	}

	public virtual void Update ()
	{
		velocity = transform.right * -10f;
		transform.position = transform.position + velocity * Time.deltaTime;
		UnityEngine.Object.Destroy (gameObject, 4f);
		dist = Mathf.Abs ((gameObject.transform.position - camm.transform.position).magnitude);
		// Disabling this component stops its Update and OnGUI calls, so the flight, the distance
		// check and the full-screen overlay all end here; isBroken makes sure Broken is scheduled
		// only once.
		if (dist < 192.45f) {
			((Ep)gameObject.GetComponent (typeof(Ep))).enabled = false;
			if (isBroken) {
				Invoke ("Broken", 0.2f);
				isBroken = false;
			}
		}
	}

	public virtual void OnGUI ()
	{
		GUI.DrawTexture (new Rect (0f, 0f, Screen.width, Screen.height), isDrawTex);
	}

	public virtual void Broken ()
	{
		gameObject.GetComponent<Rigidbody> ().useGravity = true;
		Vector3 centerOfMass = gameObject.GetComponent<Rigidbody> ().centerOfMass;
		// Moves the centre of mass 5 units along local negative x, the direction of flight.
		centerOfMass.x = -5f;
		gameObject.GetComponent<Rigidbody> ().centerOfMass = centerOfMass;
		isDraw = true;
	}

	public virtual void OnCollisionEnter (Collision other)
	{
		PlayerRelativeControl.check = true;
		if (other.gameObject.name == "Third Person Control" || other.gameObject.name == "ArcherPlayer" || other.gameObject.name == "Player") {
			gameObject.GetComponent<Collider> ().enabled = false;
			((FireButton)GameObject.Find ("_FireButton").GetComponent (typeof(FireButton)).gameObject.GetComponent (typeof(FireButton))).zoomin ();
			if (GameController.MAX_HEALTH > 0 && PlayerPrefs.GetString ("MusicOn") == "True") {
				GetComponent<AudioSource> ().PlayOneShot (arrowHitPlayer, 0.5f);
				GetComponent<AudioSource> ().PlayOneShot (arrowHitPlayer1, 0.5f);
			}
			GameObject blood = null;
			gameObject.GetComponent<Renderer> ().enabled = false;
			blood = ((GameObject)Instantiate (bloodPrefab, GameObject.Find ("ArcherPlayer").transform.position + new Vector3 (0f, 1f, 0f), GameObject.Find ("ArcherPlayer").transform.rotation));
			playerHit = true;
			UnityEngine.Object.Destroy (blood, 1f);
			print ("...........................before invoke...");
			Invoke ("playerHitFalse", 0.9f);
			// Each hit costs one health point; the hit that reaches 0 plays the death sound.
			GameController.MAX_HEALTH--;
			if (!(GameController.MAX_HEALTH > 0))
				if (PlayerPrefs.GetString ("MusicOn") == "True")
					GetComponent<AudioSource> ().PlayOneShot (playerDeath, 0.5f);
		}
	}

	/// <summary>
	/// Clears the hit state and restores the player's shoot animation to normal speed.
	/// </summary>
	public virtual void playerHitFalse ()
	{
		print ("...........................After invoke...");
		FireButton.general = false;
		FireButton.check = true;
		playerHit = false;
		Ep.check = true;
		GameObject.Find ("ArcherPlayer").GetComponent<Animation> () ["shoot"].speed = 1f;
	}

	/// <summary>
	/// An arrow that hits late in its 4 s life is destroyed before the reset is due, so the reset runs
	/// then.
	/// </summary>
	public virtual void OnDestroy ()
	{
		if (IsInvoking ("playerHitFalse"))
			playerHitFalse ();
	}

	public virtual void colliderOn ()
	{
		gameObject.GetComponent<Collider> ().enabled = true;
	}
}
