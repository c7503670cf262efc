using System;
using UnityEngine;

[Serializable]
public class DrawWaypointGizmos_Script : MonoBehaviour
{
	private Vector3 lastWayPoint;

	public virtual void Start ()
	{
		lastWayPoint = ((Component)this).gameObject.transform.position;
	}

	/// <summary>
	/// Draws a sphere at every transform under this object, itself first, linked in order.
	/// lastWayPoint carries over between calls, so each redraw's first segment starts where the
	/// last one ended.
	/// </summary>
	public virtual void OnDrawGizmos ()
	{
		Component[] componentsInChildren = ((Component)this).gameObject.GetComponentsInChildren (typeof(Transform));
		int i = 0;
		Component[] array = componentsInChildren;
		for (int length = array.Length; i < length; i++) {
			Transform val = (Transform)array [i];
			Gizmos.DrawSphere (((Component)val).transform.position, 0.2f);
			Gizmos.color = Color.white;
			Gizmos.DrawLine (lastWayPoint, ((Component)val).transform.position);
			lastWayPoint = ((Component)val).transform.position;
		}
	}
}
