/*
 * Draws editor gizmos for a waypoint chain: a sphere at this object and at each child transform,
 * linked in hierarchy order by white lines.
 */
using System;
using UnityEngine;

[Serializable]
public class DrawWaypointGizmos_Script : MonoBehaviour
{
	private Vector3 lastWayPoint;

	public virtual void Start ()
	{
		lastWayPoint = gameObject.transform.position;
	}

	public virtual void OnDrawGizmos ()
	{
		// The array begins with this object's own Transform, and lastWayPoint carries over between
		// calls.
		Component[] componentsInChildren = gameObject.GetComponentsInChildren (typeof(Transform));
		for (int i = 0; i < componentsInChildren.Length; i++) {
			Transform waypoint = (Transform)componentsInChildren [i];
			Gizmos.DrawSphere (waypoint.position, 0.2f);
			Gizmos.color = Color.white;
			Gizmos.DrawLine (lastWayPoint, waypoint.position);
			lastWayPoint = waypoint.position;
		}
	}
}
