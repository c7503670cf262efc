using UnityEngine;

public class EnemyNormal5 : MonoBehaviour {
	public GameObject bow;
	public GameObject arrow;
	// Use this for initialization
	void Start () {
		bow.SetActive(false);
		arrow.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<Animation>().CrossFade("ARCH_looking_around",0.2f);
		// Bow and arrow appear once health equals exactly 11, and they stay active after that.
		if(FireButton.Playerhealth==11)
		{
			bow.SetActive(true);
			arrow.SetActive(true);
		}

	}

}
