using UnityEngine;

public class EnemyNormal6 : MonoBehaviour {
	public GameObject bow;
	public GameObject arrow;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Calling this every frame holds the aim pose; bow and arrow keep their scene state.
		GetComponent<Animation>().CrossFade("ARCH_aim",0.2f);
	}

}
