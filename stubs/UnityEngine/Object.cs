// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour):
// a plain GameObject tree with components, activation and Unity's "destroyed equals null" rule.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool (Object o) => !IsNull (o);

		static bool IsNull (Object o) => ReferenceEquals (o, null) || o.destroyed;

		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull (a), bn = IsNull (b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object other) => other is Object o ? this == o : other == null && IsNull (this);
		public override int GetHashCode () => base.GetHashCode ();
		/// <summary>
		/// Unity's ToString gives the name followed by the type in parentheses; this stub returns
		/// the name alone.
		/// </summary>
		public override string ToString () => name;

		public static void Destroy (Object obj) => Engine.Destroy (obj);
		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null && go.transform.parent != null)
				Debug.LogWarning ("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
			else if (go != null)
				go.keptOnLoad = true;
		}

		public static Object FindObjectOfType (Type type) =>
			Engine.ActiveObjects ().SelectMany (g => g.components).FirstOrDefault (c => type.IsInstanceOfType (c));

		public static T FindObjectOfType<T> () where T : Object => (T)FindObjectOfType (typeof (T));
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool selfActive = true;
		internal bool keptOnLoad;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => selfActive;
		public bool activeInHierarchy => !destroyed && selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			if (selfActive == value)
				return;
			List<GameObject> tree = transform.Subtree ().Select (t => t.gameObject).ToList ();
			bool[] before = tree.Select (g => g.activeInHierarchy).ToArray ();
			selfActive = value;
			for (int i = 0; i < tree.Count; i++) {
				if (tree [i].activeInHierarchy == before [i])
					continue;
				foreach (Component c in tree [i].components.ToArray ()) {
					if (c is Behaviour b) {
						if (before [i])
							b.Deactivated ();
						else
							b.Activated ();
					}
				}
			}
		}

		public Component GetComponent (Type type) => components.FirstOrDefault (c => !c.destroyed && type.IsInstanceOfType (c));
		public T GetComponent<T> () => (T)(object)GetComponent (typeof (T));
		public T[] GetComponents<T> () => components.Where (c => !c.destroyed).OfType<T> ().ToArray ();

		public T GetComponentInChildren<T> () =>
			(T)(object)transform.Subtree ().Where (t => t.gameObject.activeInHierarchy).Select (t => t.gameObject.GetComponent (typeof (T))).FirstOrDefault (c => c != null);

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (r.required) == null)
					AddComponent (r.required);
			Component c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			if (c is Behaviour b && activeInHierarchy)
				b.Activated ();
			return c;
		}

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

		public bool CompareTag (string tag) => this.tag == tag;

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy) {
				foreach (MonoBehaviour m in components.OfType<MonoBehaviour> ().ToArray ())
					received |= m.Receive (methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name)
		{
			string[] path = name.Split ('/');
			foreach (GameObject g in Engine.ActiveObjects ()) {
				if (g.name != path [path.Length - 1])
					continue;
				Transform t = g.transform;
				bool match = true;
				for (int i = path.Length - 2; i >= 0 && match; i--) {
					t = t.parent;
					match = t != null && t.name == path [i];
				}
				if (match)
					return g;
			}
			return null;
		}
	}

	public class Component : Object
	{
		GameObject owner;
		public GameObject gameObject { get => owner; internal set => owner = value; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public Component GetComponent (Type type) => gameObject.GetComponent (type);
		public T GetComponentInChildren<T> () => gameObject.GetComponentInChildren<T> ();
		public bool CompareTag (string tag) => gameObject.CompareTag (tag);
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			gameObject.SendMessage (methodName, value, options);
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken;

		public bool enabled {
			get => isEnabled;
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy && !Engine.building)
					Message (value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;

		internal virtual void Message (string method) { }

		internal void Activated ()
		{
			if (Engine.building || destroyed)
				return;
			if (!awoken) {
				awoken = true;
				Message ("Awake");
			}
			if (enabled && gameObject.activeInHierarchy)
				Message ("OnEnable");
		}

		internal virtual void Deactivated ()
		{
			if (awoken && enabled)
				Message ("OnDisable");
		}
	}
}
