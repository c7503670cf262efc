using UnityEngine;

/// <summary>
/// Within reach of the player, faces them and plays the attack clip.
/// </summary>
public class wolfAI : MonoBehaviour {
	public Transform player;
	public AnimationClip attackAnim;
	public float reach = 2;

	void Update () {
		if(player == null)
			player = GameObject.Find("Player").transform;
		Vector3 toPlayer = player.position - transform.position;
		toPlayer.y = 0;
		if(toPlayer.magnitude > reach)
			return;
		transform.rotation = Quaternion.LookRotation(toPlayer);
		GetComponent<Animation>().CrossFade(attackAnim.name, 0.2f);
	}
}
