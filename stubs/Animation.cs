// Stand-in for the game engine's legacy animation (UnityEngine): clips with a length, and states whose time
// advances each frame by deltaTime times speed, with cross-fades that raise the weight to exactly 1.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public int layer;
		public float time;
		public float weight;
		public WrapMode wrapMode;
		public float length;
		public bool enabled;
		internal float fadeRate;
		internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
		public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();

		/// <summary>The host's way to give an object its clips.</summary>
		public void AddClip(AnimationClip clip, string newName)
		{
			states.Add(new AnimationState { name = newName, length = clip.length, wrapMode = clip.wrapMode });
		}

		internal void CopyStates(Animation from)
		{
			states = from.states.Select(s => s.Copy()).ToList();
		}

		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.enabled;
		}

		AnimationState Start(string name, PlayMode mode)
		{
			AnimationState s = this[name];
			if (s == null) { Debug.Log("The animation state " + name + " could not be played because it couldn't be found!"); return null; }
			// Other states on the layer stop at once here, for CrossFade as well, whereas Unity's
			// CrossFade fades them out over fadeLength.
			foreach (AnimationState o in states)
				if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) Stop(o);
			return s;
		}

		public bool Play(string name)
		{
			AnimationState s = Start(name, PlayMode.StopSameLayer);
			if (s == null) return false;
			s.enabled = true;
			s.weight = 1;
			s.fadeRate = 0;
			return true;
		}

		public void CrossFade(string name) { CrossFade(name, 0.3f, PlayMode.StopSameLayer); }
		public void CrossFade(string name, float fadeLength) { CrossFade(name, fadeLength, PlayMode.StopSameLayer); }
		public void CrossFade(string name, float fadeLength, PlayMode mode)
		{
			AnimationState s = Start(name, mode);
			if (s == null) return;
			if (!s.enabled) { s.enabled = true; s.weight = 0; }
			if (fadeLength <= 0) s.weight = 1;
			if (s.weight < 1) s.fadeRate = 1 / fadeLength;
		}

		public void Stop(string name) { AnimationState s = this[name]; if (s != null) Stop(s); }
		static void Stop(AnimationState s) { s.enabled = false; s.time = 0; s.weight = 0; s.fadeRate = 0; }

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.Where(s => s.enabled))
			{
				if (s.fadeRate > 0) { s.weight = Math.Min(1, s.weight + dt * s.fadeRate); if (s.weight >= 1) s.fadeRate = 0; }
				s.time += dt * s.speed;
				if (s.speed < 0 && s.time <= 0) Stop(s);
				else if (s.time >= s.length && s.speed > 0)
				{
					if (s.wrapMode == WrapMode.ClampForever) s.time = s.length;
					else if (s.wrapMode != WrapMode.Loop && s.wrapMode != WrapMode.PingPong) Stop(s);
				}
			}
		}
	}
}
