// Stand-in for Unity's MonoBehaviour: message methods called by reflection, coroutines and Invoke,
// all run by the stand-in's frame loop (Engine).
using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal Engine.Routine routine;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override void Message (string method) => Engine.Call (this, method, null, false);

		internal bool Receive (string method, object value) => Engine.Call (this, method, value, true);

		internal override void Deactivated ()
		{
			base.Deactivated ();
			StopAllCoroutines ();
		}

		public Coroutine StartCoroutine (IEnumerator routine) => Engine.StartCoroutine (this, routine, null);

		/// <summary>
		/// A name with no such method throws here, while Unity logs an error instead.
		/// </summary>
		public Coroutine StartCoroutine (string methodName, object value = null)
		{
			MethodInfo m = Engine.Method (GetType (), methodName);
			object[] args = m.GetParameters ().Length == 1 ? new[] { value } : null;
			return Engine.StartCoroutine (this, (IEnumerator)m.Invoke (this, args), methodName);
		}

		public void StopCoroutine (IEnumerator routine) => Stop (r => r.body == routine);
		public void StopCoroutine (string methodName) => Stop (r => r.methodName == methodName);
		public void StopCoroutine (Coroutine routine) => Stop (r => routine != null && r == routine.routine);
		public void StopAllCoroutines () => Stop (r => true);

		void Stop (Func<Engine.Routine, bool> which)
		{
			foreach (Engine.Routine r in Engine.routines)
				if (r.owner == this && which (r))
					r.done = true;
		}

		public void Invoke (string methodName, float time) => InvokeRepeating (methodName, time, 0f);

		/// <summary>
		/// A repeatRate of 0 runs the method once here; Unity's InvokeRepeating rejects so small a
		/// rate with an exception.
		/// </summary>
		public void InvokeRepeating (string methodName, float time, float repeatRate) =>
			Engine.invokes.Add (new Engine.Invocation { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });

		public void CancelInvoke () => Engine.invokes.RemoveAll (i => i.owner == this);
		public void CancelInvoke (string methodName) => Engine.invokes.RemoveAll (i => i.owner == this && i.method == methodName);
		public bool IsInvoking (string methodName) => Engine.invokes.Any (i => i.owner == this && i.method == methodName);

		public static void print (object message) => Debug.Log (message);
	}
}
