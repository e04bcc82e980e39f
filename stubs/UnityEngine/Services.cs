// Stand-in for Unity's engine services with no device behind them: Time, Input (a pointer the host
// and tests set), Screen, PlayerPrefs (in memory), Random, Debug (prints), Resources and Application
// (scene loads through Engine, URLs logged), Physics (hits nothing), attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float time => (float)now;
		public static float deltaTime { get; internal set; } = Engine.FrameTime;
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode { Mouse0 }

	public static class Input
	{
		/// <summary>The pointer's screen position; the host and the tests move it.</summary>
		public static Vector3 mousePosition { get; set; }

		/// <summary>No keyboard or mouse button device: no key goes down.</summary>
		public static bool GetKeyDown (KeyCode key) => false;

	}

	public static class Screen
	{
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static void SetString (string key, string value) => values [key] = value;
		public static void SetInt (string key, int value) => values [key] = value;
		public static void SetFloat (string key, float value) => values [key] = value;
		public static string GetString (string key, string defaultValue = "") => values.TryGetValue (key, out object v) && v is string s ? s : defaultValue;
		public static int GetInt (string key, int defaultValue = 0) => values.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat (string key, float defaultValue = 0f) => values.TryGetValue (key, out object v) && v is float f ? f : defaultValue;
		public static bool HasKey (string key) => values.ContainsKey (key);
		public static void DeleteKey (string key) => values.Remove (key);
		public static void DeleteAll () => values.Clear ();
		public static void Save () { }
	}

	public static class Random
	{
		static System.Random generator = new System.Random (0);

		public static void InitState (int seed) => generator = new System.Random (seed);

		/// <summary>An int from min up to, not including, max (min when max is not above it).</summary>
		public static int Range (int min, int max) => max <= min ? min : generator.Next (min, max);

		/// <summary>A float from min to max, both included.</summary>
		public static float Range (float min, float max) => min + (float)(generator.Next (0, 1 << 24) / (double)((1 << 24) - 1)) * (max - min);
	}

	public static class Debug
	{
		public static void Log (object message) => Write (message?.ToString ());
		public static void LogError (object message) => Write (message?.ToString ());
		public static void LogWarning (object message) => Write (message?.ToString ());

		static void Write (string line)
		{
			Engine.Log.Add (line);
			Console.WriteLine (line);
		}
	}

	public static class Resources
	{
		/// <summary>The art is missing: a sprite request gets a blank sprite named after its path.</summary>
		public static T Load<T> (string path) where T : Object => typeof (T) == typeof (Sprite) ? (T)(Object)new Sprite { name = path } : null;
	}

	public static class Application
	{
		public static void LoadLevel (string name) => Engine.LoadScene (name, false);
		public static void LoadLevelAdditive (string name) => Engine.LoadScene (name, true);
		public static void OpenURL (string url) => Debug.Log ("OpenURL " + url);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public class Collider : Component { }

	public static class Physics
	{
		/// <summary>No physics scene: a ray hits nothing.</summary>
		public static bool Raycast (Ray ray, float maxDistance) => false;
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	/// <summary>AddComponent adds the required component first when the object lacks it.</summary>
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type required;
		public RequireComponent (Type required) { this.required = required; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName) => Engine.LoadScene (sceneName, false);
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();
}
