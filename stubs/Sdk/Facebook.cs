// Stand-in for the Facebook SDK's app events (a sign-in and analytics service, not rebuilt): Init
// completes at once and each logged event is recorded.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public static class FB
	{
		/// <summary>Every event logged, with its parameters.</summary>
		public static readonly List<(string name, Dictionary<string, object> parameters)> LoggedEvents = new List<(string, Dictionary<string, object>)> ();
		public static bool IsInitialized { get; private set; }

		static FB () => Engine.Resetting += () => { IsInitialized = false; LoggedEvents.Clear (); };

		public static void Init (Action onInitComplete)
		{
			IsInitialized = true;
			onInitComplete?.Invoke ();
		}

		public static void LogAppEvent (string logEvent, Dictionary<string, object> parameters) => LoggedEvents.Add ((logEvent, parameters));
	}
}
