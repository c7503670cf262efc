using UnityEngine;

/// <summary>
/// Receives fadeInOut between waves: false fades the overlay in over the screen, true fades it out.
/// </summary>
public class FadeInOut : MonoBehaviour {
	public Texture overlay;
	public float fadeSpeed = 2;
	public float alpha;
	float target;

	public void fadeInOut (bool fadeOut) {
		target = fadeOut ? 0 : 1;
	}

	void Update () {
		alpha = Mathf.MoveTowards(alpha, target, fadeSpeed * Time.deltaTime);
	}

	void OnGUI () {
		if(alpha <= 0)
			return;
		GUI.color = new Color(1, 1, 1, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), overlay);
		GUI.color = Color.white;
	}
}
