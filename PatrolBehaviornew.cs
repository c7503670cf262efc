using UnityEngine;

/// <summary>
/// Walks this object along the children of waypoints, in order and round again, facing where it
/// goes.
/// </summary>
public class PatrolBehaviornew : MonoBehaviour {
	public Transform waypoints;
	public float speed = 2;
	public float reach = 0.2f;
	int current;

	void Update () {
		if(waypoints == null || waypoints.childCount == 0)
			return;
		Vector3 toPoint = waypoints.GetChild(current).position - transform.position;
		toPoint.y = 0;
		if(toPoint.magnitude <= reach)
		{
			current = (current + 1) % waypoints.childCount;
			return;
		}
		transform.rotation = Quaternion.LookRotation(toPoint);
		transform.position = transform.position + toPoint.normalized * Mathf.Min(speed * Time.deltaTime, toPoint.magnitude);
	}
}
