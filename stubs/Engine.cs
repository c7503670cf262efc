// The host's side of the engine stand-in (not an engine type): it steps frames, delivers input, loads scenes
// through the builders it is given, and records what the scripts drew, played, logged and opened.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame advances exactly this much real time, so deltaTime is always FrameTime times
		/// Time.timeScale; in Unity deltaTime follows the measured length of each frame.
		/// </summary>
		public const float FrameTime = 1f / 60f;

		internal class Invocation { public MonoBehaviour target; public string method; public double due; public int order; }
		public class Drawing { public Rect rect; public Texture texture; public string text; }
		public class Sound { public AudioClip clip; public float volume; public bool enabled; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static double gameTime;
		internal static int frames;
		internal static int pendingLevel = -1;
		internal static Vector2? click;
		internal static HashSet<string> keys = new HashSet<string>(), previousKeys = new HashSet<string>();
		internal static List<Touch> touches = new List<Touch>();
		static List<string> taps = new List<string>();
		static HashSet<long> contacts = new HashSet<long>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static List<string> log = new List<string>();
		public static List<Drawing> drawn = new List<Drawing>();
		public static List<Sound> sounds = new List<Sound>();
		public static List<string> urls = new List<string>();
		public static List<string> handheld = new List<string>();
		public static List<Vector3[]> lines = new List<Vector3[]>();
		public static List<Vector3> spheres = new List<Vector3>();
		public static bool quit;
		public static double time { get { return gameTime; } }

		/// <summary>A fresh start: empty scene, cleared preferences, time, input and records.</summary>
		public static void Reset()
		{
			EndScene();
			keys.Clear(); previousKeys.Clear(); touches.Clear(); taps.Clear(); click = null;
			log.Clear(); drawn.Clear(); sounds.Clear(); urls.Clear(); handheld.Clear(); lines.Clear(); spheres.Clear();
			PlayerPrefs.prefs.Clear();
			quit = false; gameTime = 0; pendingLevel = -1;
			Time.timeScale = 1; Time.deltaTime = 0; AudioListener.volume = 1;
			Screen.width = 1280; Screen.height = 800;
			Application.platform = RuntimePlatform.Android; Application.loadedLevel = 0;
			Random.rng = new System.Random(1);
		}

		/// <summary>Ends the scene and builds scene <paramref name="level"/> with its registered builder.</summary>
		public static void LoadLevel(int level)
		{
			EndScene();
			pendingLevel = -1;
			Application.loadedLevel = level;
			scenes[level]();
		}

		static void EndScene()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); contacts.Clear();
		}

		/// <summary>Keeps an object out of the scene, as a prefab: not updated, not found.</summary>
		public static GameObject Prefab(GameObject g)
		{
			g.inScene = false;
			foreach (Transform c in g.transform.children) Prefab(c.gameObject);
			return g;
		}

		public static void Press(string key) { keys.Add(key); Frame(); keys.Remove(key); Frame(); }
		public static void Hold(string key, bool down) { if (down) keys.Add(key); else keys.Remove(key); }
		/// <summary>A tap: the finger is down a frame before it lifts on the object.</summary>
		public static void Tap(string name) { Frame(); taps.Add(name); Frame(); }
		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Frame();
			click = new Vector2(x, y);
			Frame();
		}
		public static void SetTouches(params Vector2[] points)
		{
			touches = points.Select((p, i) => new Touch { position = p, fingerId = i }).ToList();
		}
		public static void Run(float seconds) { for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n; i++) Frame(); }

		public static IEnumerable<GameObject> Scene() { return objects.Where(g => g.inScene && !g.destroyed).ToList(); }
		static List<T> Active<T>() where T : Component
		{
			return Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).Where(c => !c.destroyed).ToList();
		}
		static bool Live(Behaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		/// <summary>One frame of <see cref="FrameTime"/> real seconds, scaled by Time.timeScale.</summary>
		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			gameTime += Time.deltaTime;
			frames++;
			lines.Clear();
			List<MonoBehaviour> all = Active<MonoBehaviour>();
			foreach (MonoBehaviour b in all) Awake(b);
			// Start is called through Call with message false, so a Start that returns IEnumerator
			// is invoked but its enumerator is dropped and never run, whereas Unity runs such a
			// Start as a coroutine.
			foreach (MonoBehaviour b in all)
				if (Live(b) && !b.started) { b.started = true; Call(b, "Start", null, false); }
			foreach (string name in taps)
			{
				GameObject g = GameObject.Find(name);
				if (g == null) { Debug.LogError("No object named " + name + " to tap"); continue; }
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) { Call(b, "OnMouseDown", null, false); Call(b, "OnMouseUp", null, false); }
			}
			taps.Clear();
			// Physics steps once per frame with the frame's deltaTime, ahead of Update; Unity
			// steps physics on a fixed timestep, which can run several times or not at all in one
			// frame.
			Physics.Step(Time.deltaTime, contacts);
			Each(all, "Update");
			foreach (Invocation i in invokes.Where(i => i.due <= gameTime).OrderBy(i => i.due).ThenBy(i => i.order).ToList())
			{
				invokes.Remove(i);
				if (i.target && !Call(i.target, i.method, null, false))
					Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
			}
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (c.due <= gameTime && c.frame < frames) c.Resume();
			}
			coroutines.RemoveAll(c => c.done);
			foreach (Animation a in Active<Animation>()) if (a.enabled) a.Advance(Time.deltaTime);
			Each(all, "LateUpdate");
			drawn.Clear();
			// OnGUI is called once per frame here; Unity calls it at least twice per frame, for
			// layout and repaint, plus once for each input event.
			foreach (MonoBehaviour b in Active<MonoBehaviour>())
				if (Live(b) && b.started) { GUI.matrix = Matrix4x4.identity; GUI.color = Color.white; Call(b, "OnGUI", null, false); }
			click = null;
			previousKeys = new HashSet<string>(keys);
			foreach (KeyValuePair<Object, double> d in destroys.Where(d => d.Value <= gameTime).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.Key);
			}
			if (pendingLevel >= 0) LoadLevel(pendingLevel);
		}

		static void Each(List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour b in behaviours)
				if (Live(b) && b.started) Call(b, message, null, false);
		}

		static void Awake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake", null, false);
		}

		/// <summary>Calls a method by name whatever its access, as the engine does; a coroutine is started.</summary>
		internal static bool Call(MonoBehaviour b, string name, object[] args, bool message)
		{
			int count = args == null ? 0 : args.Length;
			string key = b.GetType().FullName + "." + name + "/" + count;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == count);
				methods[key] = m;
			}
			if (m == null) return false;
			try
			{
				object result = m.Invoke(b, args);
				if (message && result is IEnumerator) b.StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + " in " + b.GetType().Name + "." + name + ": " + e.InnerException.Message);
				if (ThrowErrors) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		/// <summary>When set (the tests), an exception in a script stops the run instead of going to the log.</summary>
		public static bool ThrowErrors;

		internal static void ScheduleDestroy(Object o, float seconds)
		{
			double due = gameTime + seconds;
			int i = destroys.FindIndex(d => ReferenceEquals(d.Key, o));
			if (i < 0) destroys.Add(new KeyValuePair<Object, double>(o, due));
			else if (due < destroys[i].Value) destroys[i] = new KeyValuePair<Object, double>(o, due);
		}

		static void DestroyNow(Object o)
		{
			if (!o) return;
			GameObject g = o as GameObject;
			if (g != null)
			{
				foreach (Transform c in g.transform.children.ToList()) DestroyNow(c.gameObject);
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList()) Call(b, "OnDestroy", null, false);
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				foreach (Component c in g.components) c.destroyed = true;
				objects.Remove(g);
				invokes.RemoveAll(i => ReferenceEquals(i.target.gameObject, g));
			}
			else ((Component)o).gameObject.components.Remove((Component)o);
			o.destroyed = true;
		}

		/// <summary>Copies a hierarchy with its components' field values into the scene, active; references
		/// inside the copied hierarchy point at the copies.</summary>
		internal static GameObject Clone(GameObject original, Dictionary<Object, Object> map, Transform parent)
		{
			bool root = map == null;
			if (root) map = new Dictionary<Object, Object>();
			GameObject copy = new GameObject(root ? original.name + "(Clone)" : original.name, false);
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			map[original] = copy;
			foreach (Component c in original.components.Where(c => !c.destroyed))
			{
				Component cc = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(cc);
				map[c] = cc;
			}
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, map, copy.transform);
			if (!root) return copy;
			// All instance fields down to MonoBehaviour are copied, private and unserialized ones
			// included, while Unity's Instantiate copies only serialized fields.
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>().ToList())
				if (b.gameObject.activeInHierarchy) Awake(b);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					Object o = v as Object;
					Object mapped;
					if (o != null && map.TryGetValue(o, out mapped)) v = mapped;
					else if (v is Object[])
					{
						Object[] items = (Object[])((Object[])v).Clone();
						for (int i = 0; i < items.Length; i++)
							if (items[i] != null && map.TryGetValue(items[i], out mapped)) items[i] = mapped;
						v = items;
					}
					// Values that are not engine objects or Object arrays are assigned as they
					// are, so a list or class instance is shared by the original and the copy;
					// Unity gives the copy its own serialized data.
					f.SetValue(to, v);
				}
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
			if (from is Animation) ((Animation)to).CopyStates((Animation)from);
		}

		/// <summary>The host's editor view: calls OnDrawGizmos on every behaviour and keeps what it drew.</summary>
		public static void DrawGizmos()
		{
			lines.Clear(); spheres.Clear();
			foreach (MonoBehaviour b in Active<MonoBehaviour>()) Call(b, "OnDrawGizmos", null, false);
		}

		public static IEnumerable<string> Texts() { return drawn.Where(d => d.text != null).Select(d => d.text); }
		public static Drawing DrawnTexture(Texture t) { return drawn.FirstOrDefault(d => d.texture == t); }
	}
}
