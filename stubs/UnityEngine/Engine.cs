// The stand-in engine's world and frame loop, driven by the host and the tests in place of Unity's
// player loop: objects, scene builders and loads, lifecycle messages, coroutines, Invoke, Destroy,
// and a reset between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Length of one frame in unscaled seconds.</summary>
		public const float FrameTime = 1f / 30f;

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		static readonly List<Object> pendingDestroy = new List<Object> ();
		static readonly List<(string name, bool additive)> pendingLoads = new List<(string, bool)> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal static bool building;
		internal static long frame;

		/// <summary>Exceptions the game's scripts threw; Unity logs them and goes on.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception> ();
		/// <summary>Everything logged through Debug, in order.</summary>
		public static readonly List<string> Log = new List<string> ();
		/// <summary>Names of the scenes loaded, in order.</summary>
		public static readonly List<string> LoadedScenes = new List<string> ();
		/// <summary>Raised by Reset, so the SDK stand-ins clear their state too.</summary>
		public static event Action Resetting;

		internal sealed class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal string methodName;
			internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
			internal long resumeFrame;
			internal double resumeAt;
			internal Routine waitingFor;
			internal bool done;
		}

		internal sealed class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double due;
			internal float repeat;
		}

		public static void RegisterScene (string name, Action build) => scenes [name] = build;

		/// <summary>Builds objects as a scene would: Awake and OnEnable run once the builder has set every field.</summary>
		public static void Build (Action build)
		{
			building = true;
			try {
				build ();
			} finally {
				building = false;
			}
			foreach (GameObject g in objects.ToArray ())
				if (g.activeInHierarchy)
					foreach (Behaviour b in g.components.OfType<Behaviour> ().Where (b => !b.awoken).ToArray ())
						b.Activated ();
		}

		internal static void LoadScene (string name, bool additive)
		{
			if (!scenes.ContainsKey (name)) {
				Debug.LogError ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return;
			}
			pendingLoads.Add ((name, additive));
		}

		static void LoadPendingScenes ()
		{
			var loads = pendingLoads.ToArray ();
			pendingLoads.Clear ();
			foreach (var (name, additive) in loads) {
				if (!additive)
					foreach (GameObject g in objects.Where (g => g.transform.parent == null && !g.keptOnLoad).ToArray ())
						DestroyNow (g);
				LoadedScenes.Add (name);
				Build (scenes [name]);
			}
		}

		/// <summary>Runs frames of FrameTime until the given unscaled seconds have passed.</summary>
		public static void Advance (float seconds)
		{
			// Time moves only in whole frames. Advance(1f) runs 30 frames: subtracting 1e-4 before
			// rounding up stops float rounding from pushing the quotient just above a whole number
			// and adding one more frame.
			int frames = (int)Math.Ceiling (seconds / FrameTime - 1e-4);
			for (int i = 0; i < frames; i++)
				Frame ();
		}

		public static void Frame ()
		{
			frame++;
			// Every frame here lasts FrameTime times timeScale, so 1/30 s at timeScale 1, whereas
			// Unity's deltaTime follows the real length of each frame.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.now += Time.deltaTime;
			LoadPendingScenes ();
			MonoBehaviour[] all = Behaviours ();
			foreach (MonoBehaviour m in all)
				if (!m.started && m.awoken && m.isActiveAndEnabled && !m.destroyed) {
					m.started = true;
					Call (m, "Start", null, false);
				}
			foreach (MonoBehaviour m in all)
				if (m.started && m.isActiveAndEnabled && !m.destroyed)
					Call (m, "Update", null, false);
			for (int i = 0; i < routines.Count; i++) {
				Routine r = routines [i];
				if (r.done || r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
					continue;
				if (r.waitingFor != null ? r.waitingFor.done : frame >= r.resumeFrame && Time.now >= r.resumeAt - 1e-5)
					Step (r);
			}
			routines.RemoveAll (r => r.done);
			foreach (Invocation inv in invokes.Where (i => Time.now >= i.due - 1e-5).ToArray ()) {
				if (inv.repeat > 0)
					inv.due += inv.repeat;
				else
					invokes.Remove (inv);
				// An Invoke whose method is not found does nothing here, because Call returns
				// false silently; Unity logs an error for it.
				if (!inv.owner.destroyed)
					Call (inv.owner, inv.method, null, false);
			}
			foreach (Object o in pendingDestroy.ToArray ())
				DestroyNow (o);
			pendingDestroy.Clear ();
		}

		static MonoBehaviour[] Behaviours () =>
			objects.ToArray ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToArray ();

		internal static IEnumerable<GameObject> ActiveObjects () => objects.ToArray ().Where (g => g.activeInHierarchy);

		internal static MethodInfo Method (Type type, string name)
		{
			if (!methods.TryGetValue ((type, name), out MethodInfo m)) {
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where (x => x.Name == name && x.GetParameters ().Length <= 1)
						.OrderBy (x => x.GetParameters ().Length).FirstOrDefault ();
				methods [(type, name)] = m;
			}
			return m;
		}

		/// <summary>Calls a message method; an IEnumerator it returns runs as a coroutine.</summary>
		internal static bool Call (MonoBehaviour target, string name, object value, bool withValue)
		{
			MethodInfo m = Method (target.GetType (), name);
			if (m == null)
				return false;
			object[] args = m.GetParameters ().Length == 1 ? new[] { withValue ? value : null } : null;
			try {
				object result = m.Invoke (target, args);
				if (result is IEnumerator e)
					StartCoroutine (target, e, name);
			} catch (TargetInvocationException ex) {
				Fail (ex.InnerException);
			} catch (ArgumentException ex) {
				Fail (ex);
			}
			return true;
		}

		static void Fail (Exception ex)
		{
			// Unity only logs the exception; here it is logged and also kept in Exceptions, so a
			// test can check for it.
			Exceptions.Add (ex);
			Debug.LogError (ex.GetType ().Name + ": " + ex.Message + "\n" + ex.StackTrace);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator body, string methodName)
		{
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Routine r = new Routine { owner = owner, body = body, methodName = methodName };
			r.stack.Push (body);
			routines.Add (r);
			Step (r);
			return new Coroutine { routine = r };
		}

		static void Step (Routine r)
		{
			r.waitingFor = null;
			while (r.stack.Count > 0) {
				IEnumerator top = r.stack.Peek ();
				bool moved;
				try {
					moved = top.MoveNext ();
				} catch (Exception ex) {
					Fail (ex);
					r.done = true;
					return;
				}
				if (r.done)
					return;
				if (!moved) {
					r.stack.Pop ();
					continue;
				}
				switch (top.Current) {
				case WaitForSeconds w:
					r.resumeFrame = frame + 1;
					r.resumeAt = Time.now + w.seconds;
					return;
				case Coroutine c when c.routine != null && !c.routine.done:
					r.waitingFor = c.routine;
					return;
				case Coroutine _:
					continue;
				case IEnumerator nested:
					r.stack.Push (nested);
					continue;
				default:
					r.resumeFrame = frame + 1;
					r.resumeAt = 0;
					return;
				}
			}
			r.done = true;
		}

		internal static void Destroy (Object o)
		{
			if (!ReferenceEquals (o, null) && !pendingDestroy.Contains (o))
				pendingDestroy.Add (o);
		}

		static void DestroyNow (Object o)
		{
			if (o.destroyed)
				return;
			if (o is GameObject g) {
				if (g.activeInHierarchy)
					g.SetActive (false);
				foreach (Transform t in g.transform.Subtree ().ToArray ())
					foreach (Component c in t.gameObject.components.ToArray ())
						DestroyNow (c);
				foreach (Transform t in g.transform.Subtree ().ToArray ()) {
					t.gameObject.destroyed = true;
					objects.Remove (t.gameObject);
				}
				g.transform.SetParent (null, false);
			} else if (o is Component c) {
				if (c is Behaviour b) {
					if (c is MonoBehaviour m)
						m.StopAllCoroutines ();
					if (b.awoken && b.isActiveAndEnabled)
						b.Message ("OnDisable");
					if (b.awoken)
						b.Message ("OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				invokes.RemoveAll (i => i.owner == c);
			}
			o.destroyed = true;
		}

		/// <summary>Empties the world between tests: objects, scenes, PlayerPrefs, time, input and the SDK stand-ins.</summary>
		public static void Reset ()
		{
			foreach (GameObject g in objects) {
				g.destroyed = true;
				foreach (Component c in g.components)
					c.destroyed = true;
			}
			objects.Clear ();
			routines.Clear ();
			invokes.Clear ();
			pendingDestroy.Clear ();
			pendingLoads.Clear ();
			scenes.Clear ();
			Exceptions.Clear ();
			Log.Clear ();
			LoadedScenes.Clear ();
			building = false;
			frame = 0;
			PlayerPrefs.DeleteAll ();
			Time.now = 0;
			Time.deltaTime = FrameTime;
			Time.timeScale = 1f;
			Input.mousePosition = Vector3.zero;
			// The screen size is fixed at portrait 1080 by 1920, where Unity reports the real
			// display's size.
			Screen.width = 1080;
			Screen.height = 1920;
			AudioListener.pause = false;
			// Seeding with 0 makes every test draw the same random numbers, while Unity seeds its
			// generator differently on each run.
			Random.InitState (0);
			Resetting?.Invoke ();
		}
	}
}
