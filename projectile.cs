using UnityEngine;

/// <summary>
/// An arrow that remembers its place in the quiver at Start, so it can be put back there.
/// </summary>
public class projectile : MonoBehaviour {
	private Vector3 quiverLocalPosition;
	private Vector3 quiverLocalRotation;
	private Transform quiver;

	void Start () {
		quiverLocalPosition = transform.localPosition;
		quiverLocalRotation = transform.localRotation.eulerAngles;
		quiver = transform.parent;
	}

	public void GoBackToQuiver () {
		transform.parent = quiver;
		transform.localPosition = quiverLocalPosition;
		transform.localRotation = Quaternion.Euler(quiverLocalRotation);
	}
}
