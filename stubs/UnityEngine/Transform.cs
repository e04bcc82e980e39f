// Stand-in for Unity's Transform: the parent/child tree, Find over children, and positions
// (a child's world position is its parent's plus its local position; no rotation or scale applied).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Transform parent {
			get => parentTransform;
			set => SetParent (value);
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;

		/// <summary>
		/// Unity's SetParent with worldPositionStays also keeps world rotation and scale; this stub
		/// keeps only world position.
		/// </summary>
		public void SetParent (Transform newParent, bool worldPositionStays = true)
		{
			Vector3 world = position;
			parentTransform?.children.Remove (this);
			parentTransform = newParent;
			newParent?.children.Add (this);
			if (worldPositionStays)
				position = world;
		}

		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Quaternion rotation {
			// Unity composes parent.rotation * localRotation; this stub adds Euler angles, which
			// agrees only for turns about one axis.
			get => parentTransform == null ? localRotation : Quaternion.Euler (parentTransform.rotation.eulerAngles + localRotation.eulerAngles);
			set => localRotation = parentTransform == null ? value : Quaternion.Euler (value.eulerAngles - parentTransform.rotation.eulerAngles);
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler (value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler (value); }

		public void Rotate (Vector3 eulers) => localRotation = Quaternion.Euler (localRotation.eulerAngles + eulers);
		public void Rotate (float x, float y, float z) => Rotate (new Vector3 (x, y, z));

		public int childCount => children.Count;
		public Transform GetChild (int index) => children [index];

		/// <summary>Finds a child by name, or a descendant by a "a/b" path; inactive children count.</summary>
		public Transform Find (string n)
		{
			Transform t = this;
			foreach (string part in n.Split ('/')) {
				t = t.children.Find (c => !c.destroyed && c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}

		internal IEnumerable<Transform> Subtree ()
		{
			yield return this;
			foreach (Transform c in children.ToArray ())
				foreach (Transform d in c.Subtree ())
					yield return d;
		}

		public IEnumerator GetEnumerator () => children.ToArray ().GetEnumerator ();
	}
}
