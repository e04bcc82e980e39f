// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), an ad service that is not rebuilt:
// no ad is ready unless a test's own call makes one ready; a shown ad reports its result at once
// through ShowOptions.resultCallback, as the SDK does when the ad closes.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static ShowResult? ready;

		/// <summary>The game ids initialised and the placements shown, in order.</summary>
		public static readonly List<string> Initialized = new List<string> (), Shown = new List<string> ();

		static Advertisement () => Engine.Resetting += () => { ready = null; Initialized.Clear (); Shown.Clear (); };

		/// <summary>For a test: the next ad is ready and will end with this result.</summary>
		public static void MakeReady (ShowResult result) => ready = result;

		public static bool isSupported => true;
		public static void Initialize (string gameId, bool testMode = false) => Initialized.Add (gameId);
		public static bool IsReady (string placementId = null) => ready.HasValue;

		public static void Show (string placementId, ShowOptions showOptions)
		{
			if (!ready.HasValue) {
				showOptions?.resultCallback?.Invoke (ShowResult.Failed);
				return;
			}
			ShowResult result = ready.Value;
			ready = null;
			Shown.Add (placementId);
			showOptions?.resultCallback?.Invoke (result);
		}
	}
}
