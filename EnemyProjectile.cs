/*
 * An enemy arrow that flies along its negative local x axis at 27 units per second and is
 * destroyed 4 s after it starts. Its collider turns on 0.5 s after Start. Striking an object with
 * one of the player's names hides the arrow, spawns blood at ArcherPlayer and removes 50 from
 * GameController.MAX_HEALTH. Either 0.9 s later or on destruction, playerHitFalse resets the
 * shared hit flags and the speed of the shoot animation. Whether the player is on horseback, read
 * from FireButton.isHorse, changes the zoom, blood height, vibration and which flag marks the hit.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyProjectile : MonoBehaviour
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
	public bool arrowIns = true;
	public GameObject archerRagdoll;
	public GameObject bloodPrefab;
	public AudioClip arrowHitPlayer;
	public AudioClip arrowHitPlayer1;
	public AudioClip playerDeath;
	public GameObject archer;
	[NonSerialized]
	public static bool playerHit;
	public virtual void Start ()
	{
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
		velocity = transform.right * -27f;
		transform.position = transform.position + velocity * Time.deltaTime;
		UnityEngine.Object.Destroy (gameObject, 4f);
	}

	public virtual void OnCollisionEnter (Collision other)
	{
		// Any collision sets PlayerRelativeControl.check, not only a hit on the player.
		PlayerRelativeControl.check = true;
		if (other.gameObject.name == "Third Person Control" || other.gameObject.name == "ArcherPlayer" || other.gameObject.name == "Player") {
			// Disabling the collider keeps a single arrow from scoring a second hit.
			gameObject.GetComponent<Collider> ().enabled = false;
			if (!FireButton.isHorse) {
				((FireButton)GameObject.Find ("_FireButton").GetComponent (typeof(FireButton)).gameObject.GetComponent (typeof(FireButton))).zoomin ();
			}
			// The hit sounds play only while health is still above 0 before this hit is
			// subtracted, and only with music on.
			if (GameController.MAX_HEALTH > 0 && PlayerPrefs.GetString ("MusicOn") == "True") {
				GetComponent<AudioSource> ().PlayOneShot (arrowHitPlayer, 0.5f);
				GetComponent<AudioSource> ().PlayOneShot (arrowHitPlayer1, 0.5f);
			}
			GameObject blood = null;
			gameObject.GetComponent<Renderer> ().enabled = false;
			// When mounted, the blood spawns 2 units above ArcherPlayer and the device vibrates;
			// on foot, it spawns 1 unit above.
			if (FireButton.isHorse) {
				blood = ((GameObject)Instantiate (bloodPrefab, GameObject.Find ("ArcherPlayer").transform.position + new Vector3 (0f, 2f, 0f), GameObject.Find ("ArcherPlayer").transform.rotation));
				Handheld.Vibrate ();
			} else if (!FireButton.isHorse) {
				blood = ((GameObject)Instantiate (bloodPrefab, GameObject.Find ("ArcherPlayer").transform.position + new Vector3 (0f, 1f, 0f), GameObject.Find ("ArcherPlayer").transform.rotation));
			}
			if (!FireButton.isHorse) {
				playerHit = true;
			} else {
				FireButton.isZero = false;
			}
			UnityEngine.Object.Destroy (blood, 1f);
			Invoke ("playerHitFalse", 0.9f);
			// For example, with 60 health the first hit leaves 10; the next leaves −40, which is
			// not above 0, so the death sound plays.
			GameController.MAX_HEALTH -= 50;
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
		FireButton.general = false;
		FireButton.check = true;
		playerHit = false;
		EnemyProjectile.check = true;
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
