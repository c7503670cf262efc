// Stand-ins for the plug-ins the scripts call: the ad service, the device's share sheet and the engine's
// standard mobile assets. None shows anything; each records what it was asked for the host to read.
using System.Collections.Generic;
using UnityEngine;

/// <summary>The ad service's component on the object named "Ads": shows no ad, records the requests.</summary>
public class Ads : MonoBehaviour
{
	public static bool nativeShown;
	public static int interstitials;

	public void HideNativeAd() { nativeShown = false; }
	public void ShowNativeAd() { nativeShown = true; }
	public void AdmobInterstital() { interstitials++; }
}

/// <summary>The device's share sheet: records each title and link shared.</summary>
public static class SocialNetworks
{
	public static List<string> shared = new List<string>();
	public static void ShareURL(string title, string url) { shared.Add(title + " " + url); }
}

/// <summary>The on-screen stick: the drag of the touch that began in its zone, each axis -1..1.</summary>
public class Joystick : MonoBehaviour
{
	public Rect zone = new Rect(0, 0, 320, 320);
	public Vector2 position;
	Vector2 start;
	bool held;

	void Update()
	{
		if (Input.touchCount == 0) { held = false; position = Vector2.zero; return; }
		Vector2 touch = Input.GetTouch(0).position;
		if (!held)
		{
			if (!zone.Contains(touch)) return;
			held = true;
			start = touch;
		}
		Vector2 drag = (touch - start) * (2 / zone.width);
		position = new Vector2(Mathf.Clamp(drag.x, -1, 1), Mathf.Clamp(drag.y, -1, 1));
	}
}

/// <summary>The mobile assets' player control; the scripts only set its static flag.</summary>
public class PlayerRelativeControl : MonoBehaviour
{
	public static bool check;
}

/// <summary>The mobile assets' zoom camera; no member is called, only enabled.</summary>
public class ZoomCamera : MonoBehaviour
{
}
