/*
 * Each frame while the "General" preference reads "true", this fires one arrow and sets that
 * preference to "false", so one shot happens per re-arm from elsewhere. Normally it raycasts from
 * the view centre and passes the hit point to Fire(Vector3). That method solves a launch angle and
 * hands force, angle and target to the spawned ArrowLogic. In perfect-hit mode Fire() shoots
 * straight ahead instead. Number keys pick the arrow prefab, and B, L and P toggle flags that are
 * copied onto it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace firearrows {
	/*
	 * Spawns the selected arrow and launches it toward the point the player aims at.
	 */
	public class FPSArrowLauncher: MonoBehaviour {
		public GameObject arrow;
		public GameObject arrow1;
		GameObject a;

	public int accuracy = 95;
		public bool randomizeAccuracy;
		public bool arrowRigidbody = true;
		public float force;

		public float minFov = 15f;
		public float maxFov = 90f;
		public float zoomSensitivity = 10f;
		public bool playSound = true;

		public Texture2D crosshair;
		public AudioClip whoosh;
		public GameObject blueFireArrow;
		public GameObject greenFireArrow;
		public GameObject regularFireArrow;
		public GameObject firelessArrow;

		private Rect crossRect;
		private bool boomOnFlameout = false;
		private bool perfectHit = false;
		private float height;

		private bool boom = true;

	void Start() {
		PlayerPrefs.SetString ("CheckPoint5", "no");
		PlayerPrefs.Save ();
	}
		void OnGUI() {
			}


		void Update() {
			if (PlayerPrefs.GetString ("General") == "true") {
				if (perfectHit) {
					Fire ();
				} else {
					RaycastHit hit;
					
					hit = new RaycastHit();

					// Mounted aiming moves the ray up by 0.266 of the viewport height. For any
					// other value, height keeps its previous value.
					if (PlayerPrefs.GetString ("horseIs") == "false") {
						height = 0;
					}

					else if (PlayerPrefs.GetString ("horseIs") == "true") {
						height = 0.266f;
					}

					
					bool found = Physics.Raycast(Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f+height,0)), out hit);
					
					
					if (found)
						Fire(hit.point);
				}
			}



			
			if (Input.GetKeyUp("0")) {
				arrow = firelessArrow;
			}
			
			
			if (Input.GetKeyUp("1")) {
				arrow = regularFireArrow;
			}
			
			if (Input.GetKeyUp("2")) {
				arrow = blueFireArrow;
			}
			
			if (Input.GetKeyUp("3")) {
				arrow = greenFireArrow;
			}
			
			// The flags are written onto the selected arrow object itself, so every arrow spawned
			// from it afterwards carries them.
			ArrowLogic x = arrow.GetComponent<ArrowLogic>();
			
			if (boom) {
				x.boomArrow = true;
			}
			else {
				x.boomArrow = false;
			}
			
			if (boomOnFlameout) {
				x.boomOnFlameout = true;
			}
			else {
				x.boomOnFlameout = false;
			}
			
			// These toggles run after the copy above, so a change reaches the arrow object on the
			// next frame.
			if (Input.GetKeyUp(KeyCode.B)) {
				boom = !boom;
			}
			
			if (Input.GetKeyUp(KeyCode.L)) {
				boomOnFlameout = !boomOnFlameout;
			}
			
			if (Input.GetKeyUp(KeyCode.P)) {
				perfectHit = !perfectHit;
			}
		}

	/// <summary>
	/// Computes t = (v·sinθ + √((v·sinθ)² − 2g·Δy)) / g, the time for the arrow to come back down
	/// to the target's height Δy.
	/// </summary>
	float CalcFLightTime(float iYVel, Vector3 vOrigin, Vector3 vTarget, float fAngle) {
		float g = 9.8f;
		float iYPos = vTarget.y - vOrigin.y;
		float fHalfFltTime = (iYVel * Mathf.Sin (fAngle));
		float a = iYVel * Mathf.Sin(fAngle) * (iYVel * Mathf.Sin(fAngle)) - (2f * g * iYPos);
		a = Mathf.Sqrt (a);
		float fFltTime = fHalfFltTime + a;
		fFltTime = fFltTime / g;
		return fFltTime;
	}
	float calcFireAngle(float iMuzzleVelocity, Vector3 vOrigin, Vector3 vTarget){
		float g = 9.8f;
		float xDist = Vector2.Distance(new Vector2(vOrigin.x,vOrigin.z), new Vector2 (vTarget.x,vTarget.z));

		float yDist = vTarget.y - vOrigin.y;
		float v2=iMuzzleVelocity * iMuzzleVelocity;
		
		// Computes v⁴ − g(g·x² + 2y·v²). A negative value means no angle reaches the target at
		// this speed. For v=10, x=10, y=0 it gives 10000 − 9604 = 396.
		float root = (v2 * v2  -  g * ( g * (xDist *xDist) + 2f* yDist * v2  )    );
		if (root <0f) {
			return TrajectoryHelper.TOO_FAR;
		}
		root = Mathf.Sqrt (root);
		// Takes the lower root, the flatter arc. In the example, (100 − 19.9) / 98 ≈ 0.817, and
		// atan of that is about 0.685 rad, roughly 39°.
		float ans = (( v2 - root) / (g * xDist));
		return Mathf.Atan (ans);
	}

		void Fire(Vector3 aimHere) {
		// Clearing the flag first means the next Update will not fire again until it is reset.
		PlayerPrefs.SetString ("General", "false");
		PlayerPrefs.Save ();
			// The aim point is flattened to the launcher's height, so LookRotation sets only the
			// yaw. The pitch comes from the angle passed to ArrowLogic.Fire.
			Vector3 aimHere2 = new Vector3 (aimHere.x, transform.position.y, aimHere.z);
			Vector3 newAngle = aimHere2 - transform.position;
			a = Instantiate(arrow, transform.position + transform.forward * 1, Quaternion.LookRotation(newAngle)) as GameObject;

			if (!arrowRigidbody) {
				Destroy(a.GetComponent<Rigidbody>());
			}

			ArrowLogic x = a.GetComponent<ArrowLogic>();
			x.SetInstanceIdOfLauncher(this.GetInstanceID());

			if (playSound) {
				x.EnablePlaySound();
			}

			float angle = calcFireAngle (force, transform.position, aimHere);

			if ( angle != TrajectoryHelper.TOO_FAR) {
				x.Fire (force, calcFireAngle(force,transform.position,aimHere), aimHere);

				if (playSound) {
					if (PlayerPrefs.GetString ("MusicOn") == "True") {
						AudioSource.PlayClipAtPoint (whoosh, transform.position, 0.25f);
					}
				}
			} else {

				// When the target is out of reach, the arrow is sent at 45°.
				x.Fire (force, Mathf.PI/4, aimHere);
				
				if (playSound) {
					if (PlayerPrefs.GetString ("MusicOn") == "True") {
						AudioSource.PlayClipAtPoint (whoosh, transform.position, 0.25f);
					}
				}
			}
	}

		void Fire() {
		PlayerPrefs.SetString ("General", "false");
		PlayerPrefs.Save ();
			GameObject a;
			a = Instantiate(arrow, transform.position, transform.rotation) as GameObject;

			if (!arrowRigidbody) {
				Destroy(a.GetComponent<Rigidbody>());
			}

			ArrowLogic x = a.GetComponent<ArrowLogic>();
			x.SetInstanceIdOfLauncher(this.GetInstanceID());

			if (playSound) {
				x.EnablePlaySound();
			}
			

			// Sends the arrow level, at angle 0, toward a point ten units along the launcher's
			// forward axis.
			x.Fire (force, 0, transform.position + transform.forward * 10);
			
			if (playSound) {
				if (PlayerPrefs.GetString ("MusicOn") == "True") {
					AudioSource.PlayClipAtPoint (whoosh, transform.position, 0.25f);
				}
			}
		}
	}
}
