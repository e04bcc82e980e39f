using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Base of the tests: the engine stand-in is one world, emptied before and after each test.</summary>
public abstract class GameTest : IDisposable
{
	protected GameTest () => Engine.Reset ();

	public void Dispose () => Engine.Reset ();

	/// <summary>An object under parent (or a root), with a tag and components, active unless said.</summary>
	protected static GameObject Make (string name, GameObject parent = null, string tag = null, bool active = true)
	{
		GameObject g = new GameObject (name);
		g.transform.SetParent (parent?.transform);
		if (tag != null)
			g.tag = tag;
		g.SetActive (active);
		return g;
	}

	/// <summary>An object made as Make does, with a component T, which it returns.</summary>
	protected static T Make<T> (string name, GameObject parent = null, string tag = null, bool active = true) where T : Component =>
		Make (name, parent, tag, active).AddComponent<T> ();

	/// <summary>Builds the main menu scene as the start does.</summary>
	protected static void StartGame ()
	{
		FirstScene.Register ();
		Engine.Build (FirstScene.Build);
		Engine.Frame ();
	}

	protected static void NoScriptFailed () => Assert.Empty (Engine.Exceptions);

	/// <summary>count children of parent named name1..nameN.</summary>
	protected static GameObject[] Children (GameObject parent, string name, int count, bool active = true) =>
		Enumerable.Range (1, count).Select (i => Make (name + i, parent, active: active)).ToArray ();

	/// <summary>Blank sprites named name1..nameN, as the inspector's art arrays.</summary>
	protected static Sprite[] Sprites (string name, int count) => Enumerable.Range (1, count).Select (i => new Sprite { name = name + i }).ToArray ();

	protected static string Pref (string key) => PlayerPrefs.GetString (key);

	/// <summary>Runs frames until done holds; fails past seconds.</summary>
	protected static void Until (Func<bool> done, float seconds)
	{
		for (float t = 0f; !done (); t += Engine.FrameTime) {
			Assert.True (t < seconds, "not done within " + seconds + " s");
			Engine.Frame ();
		}
	}
}
