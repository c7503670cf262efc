using UnityEngine;

public class EnemyNormal3 : MonoBehaviour {
	public GameObject bow;
	public GameObject arrow;
	// Use this for initialization
	void Start () {
		// Bow and arrow are hidden at start and nothing here shows them again.
		bow.SetActive(false);
	arrow.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
