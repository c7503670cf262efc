using UnityEngine;

public class BowArrow : MonoBehaviour {

	public GameObject bow;
	public GameObject arrow;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Both are re-enabled every frame, so turning them off elsewhere lasts one frame.
		bow.SetActive (true);
		arrow.SetActive (true);
	}
}
