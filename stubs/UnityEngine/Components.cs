// Stand-in for Unity's built-in components with no renderer or audio device behind them: Camera,
// Canvas, SpriteRenderer, Sprite, AudioSource (records what it plays), AudioClip, AudioListener,
// Animation (records the clips played) and AnimationCurve (linear between its keys).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class AudioClip : Object { }

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

	public class Camera : Behaviour
	{
		/// <summary>The first active object tagged MainCamera that has a Camera.</summary>
		public static Camera main => Engine.ActiveObjects ().Where (g => g.tag == "MainCamera").Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null);

		public Vector3 ScreenToViewportPoint (Vector3 position) => new Vector3 (position.x / Screen.width, position.y / Screen.height, position.z);
		public Ray ScreenPointToRay (Vector3 position) => new Ray (position, new Vector3 (0f, 0f, 1f));
	}

	public class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite { get; set; }
	}

	public class AudioSource : Behaviour
	{
		/// <summary>Every clip started on this source, in order (Play and PlayOneShot).</summary>
		public readonly List<AudioClip> played = new List<AudioClip> ();
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = clip != null;
			played.Add (clip);
		}

		public void PlayOneShot (AudioClip clip) => played.Add (clip);
		public void Stop () => isPlaying = false;
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		/// <summary>Names of the clips played, in order.</summary>
		public readonly List<string> played = new List<string> ();

		public AnimationState this [string name] => states.TryGetValue (name, out AnimationState s) ? s : states [name] = new AnimationState ();
		public bool Play (string animation)
		{
			played.Add (animation);
			return true;
		}
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe (float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve (params Keyframe[] keys) { this.keys = keys; }

		public float Evaluate (float time)
		{
			if (keys == null || keys.Length == 0)
				return 0f;
			if (time <= keys [0].time)
				return keys [0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys [i].time)
					return keys [i - 1].value + (keys [i].value - keys [i - 1].value) * (time - keys [i - 1].time) / (keys [i].time - keys [i - 1].time);
			return keys [keys.Length - 1].value;
		}
	}
}
