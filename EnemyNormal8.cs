using UnityEngine;

public class EnemyNormal8 : MonoBehaviour {
	public GameObject bow;
	public GameObject arrow;
	// Use this for initialization
	void Start () {
		bow.SetActive(true);
		arrow.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		// Calling this every frame holds the aim pose, with bow and arrow shown from Start.
		GetComponent<Animation>().CrossFade("ARCH_aim",0.2f);
	}

}
