// Stand-in for the rest of the game engine (UnityEngine) that the scripts call: time, input, screen, camera,
// immediate-mode GUI, preferences, audio, application, logging, gizmos and the small components.
// What the scripts draw, play, log and open is recorded in Engine for the host to read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { B, L, P, Escape }
	public enum RuntimePlatform { WindowsEditor, Android }
	public enum AndroidActivityIndicatorStyle { Large }

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public struct Touch
	{
		public Vector2 position;
		public int fingerId;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool GetKey(string name) { return Engine.keys.Contains(name); }
		public static bool GetKeyDown(string name) { return Engine.keys.Contains(name) && !Engine.previousKeys.Contains(name); }
		public static bool GetKeyUp(string name) { return !Engine.keys.Contains(name) && Engine.previousKeys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(key.ToString().ToLowerInvariant()); }
		public static int touchCount { get { return Engine.touches.Count; } }
		public static Touch GetTouch(int index) { return Engine.touches[index]; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get { return Engine.Scene().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		public Ray ViewportPointToRay(Vector3 p)
		{
			float t = Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
			float aspect = (float)Screen.width / Screen.height;
			return new Ray(transform.position, transform.rotation * new Vector3((2 * p.x - 1) * t * aspect, (2 * p.y - 1) * t, 1));
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class GUIStyle
	{
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;
		public static Color color = Color.white;

		static Rect ToScreen(Rect r)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0)), b = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y + r.height, 0));
			return new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
		}

		static Rect Draw(Rect r, Texture texture, string text)
		{
			Rect screen = ToScreen(r);
			Engine.drawn.Add(new Engine.Drawing { rect = screen, texture = texture, text = text });
			return screen;
		}

		static bool Clicked(Rect screen)
		{
			if (Engine.click == null || !screen.Contains(Engine.click.Value)) return false;
			Engine.click = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture image) { Draw(position, image, null); }
		/// <summary>
		/// Label and both Button overloads ignore the style; Unity draws and sizes the control with
		/// it.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Draw(position, null, text); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Clicked(Draw(position, image, null)); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Clicked(Draw(position, null, text)); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		/// <summary>
		/// Writes nothing; Unity writes the preferences to disk, while these live only in memory
		/// for the run.
		/// </summary>
		public static void Save() { }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;

		internal static void Record(AudioClip clip, float volume, bool enabled)
		{
			if (clip == null) Debug.LogError("PlayOneShot was called with a null AudioClip.");
			else Engine.sounds.Add(new Engine.Sound { clip = clip, volume = volume, enabled = enabled });
		}

		public void Play() { Record(clip, volume, enabled && gameObject.activeInHierarchy); }
		/// <summary>
		/// Does nothing; Unity stops the source's playback.
		/// </summary>
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { Record(clip, volume * volumeScale, enabled && gameObject.activeInHierarchy); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1); }
		/// <summary>
		/// The position is ignored and only the clip and volume are recorded; Unity plays the clip
		/// from a temporary source placed at that point.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { Record(clip, volume, true); }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// <summary>The scene ends at the end of this frame; the host's builder makes the next.</summary>
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void Quit() { Engine.quit = true; }
		public static void OpenURL(string url) { Engine.urls.Add(url); }
	}

	public static class Resources
	{
		/// <summary>No assets here: always null.</summary>
		public static Object Load(string path, Type type) { return null; }
	}

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { Engine.handheld.Add("SetActivityIndicatorStyle " + style); }
		public static void StartActivityIndicator() { Engine.handheld.Add("StartActivityIndicator"); }
		public static void Vibrate() { Engine.handheld.Add("Vibrate"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.log.Add(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Engine.log.Add("Error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { Engine.lines.Add(new[] { start, end }); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { Engine.lines.Add(new[] { start, start + dir }); }
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static void DrawSphere(Vector3 center, float radius) { Engine.spheres.Add(center); }
		public static void DrawLine(Vector3 from, Vector3 to) { Engine.lines.Add(new[] { from, to }); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class ParticleSystem : Component
	{
		public float startSize;
		public bool enableEmission = true;
	}

	public struct Particle
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
	}
}

namespace UnityScript.Lang
{
	public class Array : System.Collections.ArrayList
	{
	}

	public static class UnityBuiltins
	{
		public static float parseFloat(int value) { return value; }
	}
}
