/*
 * Each frame, pins the object's local position to fixed coordinates and sets its capsule
 * collider's vertical center from FireButton.isHorse: 1.74 when true, 0.74 otherwise.
 */
using UnityEngine;

public class SpecificPosition : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Local x, y and z are reset one at a time, undoing any local move made earlier in the
		// frame.
		Vector3 position = this.gameObject.transform.localPosition;
		position.x = -0.06932616f;
		this.gameObject.transform.localPosition = position;
		position = this.gameObject.transform.localPosition;
		position.y = -0.08220129f;
		this.gameObject.transform.localPosition = position;
		position = this.gameObject.transform.localPosition;
		position.z = 0.1363435f;
		this.gameObject.transform.localPosition = position;
		CapsuleCollider collider = (CapsuleCollider) this.gameObject.GetComponent(typeof(CapsuleCollider));
		// Objects without a CapsuleCollider get only the position reset.
		if(collider != null){
			if(FireButton.isHorse){
				Vector3 center = collider.center;
				center.y = 1.74f;
				collider.center = center;
			}else if(!FireButton.isHorse){
				Vector3 center = collider.center;
				center.y = 0.74f;
				collider.center = center;
			}
		}
	}
}
