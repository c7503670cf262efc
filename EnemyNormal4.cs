using UnityEngine;

public class EnemyNormal4 : MonoBehaviour {
	public GameObject bow;
	public GameObject arrow;
	public GameObject Sword;
	// Use this for initialization
	void Start () {
		bow.SetActive(false);
		arrow.SetActive(false);
		Sword.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		// Calling this every frame keeps the parry playing, with only the sword shown.
		GetComponent<Animation>().CrossFade("ARCH_parry",0.2f);
	}

}
