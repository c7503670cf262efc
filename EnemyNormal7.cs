using UnityEngine;

public class EnemyNormal7 : MonoBehaviour {
	public GameObject bow;
	public GameObject arrow;
	// Use this for initialization
	void Start () {
		bow.SetActive(true);
		arrow.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		// Calling this every frame holds looking around, with bow and arrow shown from Start.
		GetComponent<Animation>().CrossFade("ARCH_looking_around",0.2f);
	}

}
