using UnityEngine;

namespace firearrows {
	/*
	 * One arrow: flies the launcher's ballistic arc pointing along its flight, passes through the
	 * object that carries its launcher, and sticks in what it hits, setting the flag the game reads
	 * for that kind of target.
	 */
	public class ArrowLogic: MonoBehaviour {
		public bool boomArrow;
		public bool boomOnFlameout;
		public GameObject explosion;
		public AudioClip hitSound;
		public float flameTime = 3f;

		private int launcherId;
		private bool playSound;
		private bool flying;
		private Vector3 velocity;

		// The same g as the launcher's angle maths, so the arc lands on the aim point.
		private const float g = 9.8f;

		public void SetInstanceIdOfLauncher(int id) {
			launcherId = id;
		}

		public void EnablePlaySound() {
			playSound = true;
		}

		/*
		 * Speed force, pointed at the target across the ground and raised angle (radians) above the
		 * horizontal.
		 */
		public void Fire(float force, float angle, Vector3 target) {
			Vector3 across = target - transform.position;
			across.y = 0;
			velocity = across.normalized * (force * Mathf.Cos(angle)) + Vector3.up * (force * Mathf.Sin(angle));
			transform.rotation = Quaternion.LookRotation(velocity);
			flying = true;

			Rigidbody body = GetComponent<Rigidbody>();
			if (body) {
				body.velocity = velocity;
				body.useGravity = true;
			}

			if (boomOnFlameout) {
				Invoke("FlameOut", flameTime);
			}
		}

		void Update() {
			if (!flying) {
				return;
			}

			Rigidbody body = GetComponent<Rigidbody>();
			if (body) {
				velocity = body.velocity;
			} else {
				// Without its Rigidbody the arrow moves itself on the same arc.
				float dt = Time.deltaTime;
				transform.position = transform.position + velocity * dt + Vector3.up * (-0.5f * g * dt * dt);
				velocity.y -= g * dt;
			}
			transform.rotation = Quaternion.LookRotation(velocity);
		}

		void OnCollisionEnter(Collision collision) {
			Hit(collision.collider);
		}

		void OnTriggerEnter(Collider other) {
			Hit(other);
		}

		void Hit(Collider other) {
			if (!flying) {
				return;
			}

			FPSArrowLauncher launcher = other.GetComponent<FPSArrowLauncher>();
			if (launcher != null && launcher.GetInstanceID() == launcherId) {
				return;
			}

			flying = false;
			Rigidbody body = GetComponent<Rigidbody>();
			if (body) {
				body.velocity = Vector3.zero;
				body.isKinematic = true;
			}
			GetComponent<Collider>().enabled = false;
			transform.parent = other.transform;

			if (playSound && PlayerPrefs.GetString ("MusicOn") == "True") {
				AudioSource.PlayClipAtPoint (hitSound, transform.position);
			}

			if (other.tag == "EnemyArcher1") {
				PlayerPrefs.SetString ("ArcherEnemyDeath", "Death");
			} else if (other.tag == "Horse" || other.tag == "Dog" || other.tag == "ENVobj" || other.tag == "practice") {
				PlayerPrefs.SetString (other.tag, "yes");
			}
			PlayerPrefs.Save ();

			if (boomArrow && !boomOnFlameout) {
				Burst();
			}
		}

		void FlameOut() {
			Burst();
		}

		void Burst() {
			Instantiate(explosion, transform.position, Quaternion.identity);
		}
	}
}
