using System;
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes, or a bare scene, on a fresh engine, and builds small rigs.</summary>
static class Host
{
	public static void Menu() { Load(1); }
	public static void Level() { Load(2); }

	public static void Bare()
	{
		Engine.Reset();
		Engine.ThrowErrors = true;
		Ads.nativeShown = false;
		Ads.interstitials = 0;
		SocialNetworks.shared.Clear();
	}

	static void Load(int level)
	{
		Bare();
		Scenes.Register();
		if (level == 2) PlayerPrefs.SetString("MusicOn", "True");
		Engine.LoadLevel(level);
		Engine.Frame();
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	/// <summary>Draws the bow, holds it a second, then looses.</summary>
	public static void Loose()
	{
		Engine.Press("t");
		Engine.Run(1);
		Engine.Press("t");
	}

	/// <summary>An object with the given clips, an audio source and a capsule, carrying behaviour T with every
	/// unset object, transform, clip and texture field filled by a new one named after the field.</summary>
	public static T Rig<T>(string name, params string[] clips) where T : MonoBehaviour { return (T)Rig(typeof(T), name, clips); }
	public static MonoBehaviour Rig(Type type, string name, params string[] clips)
	{
		GameObject g = new GameObject(name);
		Scenes.Anim(g, clips);
		g.AddComponent<AudioSource>();
		g.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
		MonoBehaviour t = (MonoBehaviour)g.AddComponent(type);
		foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Where(f => f.GetValue(t) == null))
		{
			if (f.FieldType == typeof(GameObject)) f.SetValue(t, new GameObject(f.Name));
			else if (f.FieldType == typeof(Transform)) f.SetValue(t, new GameObject(f.Name).transform);
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(t, new AudioClip(f.Name));
			else if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)) f.SetValue(t, new Texture2D(8, 8));
		}
		return t;
	}

	public static bool Playing(Component c, string clip) { return c.GetComponent<Animation>().IsPlaying(clip); }

	/// <summary>Runs to the given time since the scene started.</summary>
	public static void RunTo(double time)
	{
		while (Engine.time < time - 1e-6)
		{
			Assert.True(Time.timeScale > 0, "time stopped");
			Engine.Frame();
		}
	}
}

static class Wait
{
	/// <summary>Steps frames until the condition holds, failing after the given real seconds.</summary>
	public static void Until(System.Func<bool> condition, float seconds)
	{
		for (int i = 0; !condition(); i++)
		{
			Assert.True(i < seconds * 60, "timed out");
			Engine.Frame();
		}
	}
}
