using UnityEngine;

/// <summary>
/// Level state read by the fire effects (checkPoint) and the intro camera (isIntro).
/// </summary>
public class controller : MonoBehaviour {
	public static int checkPoint;
	public static bool isIntro;
}
