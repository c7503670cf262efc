using UnityEngine;

/// <summary>
/// Keeps this object on the hand it is stuck to, so the bowstring follows the draw; FireButton
/// switches it off through disabled.
/// </summary>
public class stickTo : MonoBehaviour {
	public Transform hand;
	public bool disabled;

	void LateUpdate () {
		if(!disabled && hand != null)
			transform.position = hand.position;
	}
}
