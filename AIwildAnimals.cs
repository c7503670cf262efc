using UnityEngine;

/// <summary>
/// Placeholder behaviour: Start and Update are empty, so attaching it does nothing.
/// </summary>
public class AIwildAnimals : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
