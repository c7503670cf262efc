using UnityEngine;

/// <summary>
/// Walks this object to the player and stops within stopDistance.
/// </summary>
public class PatrolToplayer : MonoBehaviour {
	public Transform player;
	public float speed = 3;
	public float stopDistance = 1.5f;

	void Update () {
		if(player == null)
			player = GameObject.Find("Player").transform;
		Vector3 toPlayer = player.position - transform.position;
		toPlayer.y = 0;
		if(toPlayer.magnitude <= stopDistance)
			return;
		transform.rotation = Quaternion.LookRotation(toPlayer);
		transform.position = transform.position + toPlayer.normalized * Mathf.Min(speed * Time.deltaTime, toPlayer.magnitude - stopDistance);
	}
}
