// Stand-in for the Chartboost SDK (ChartboostSDK), an ad service that is not rebuilt: nothing is
// cached unless a test's own call makes an interstitial ready; what is shown is recorded.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		readonly string name;
		CBLocation (string name) { this.name = name; }
		public static readonly CBLocation Default = new CBLocation ("Default");
		public override string ToString () => name;
	}

	public enum CBImpressionError { Internal }

	public static class CBSettings
	{
		public static string AppId { get; private set; }
		public static void setAppId (string appId, string appSignature) => AppId = appId;
	}

	public static class Chartboost
	{
		static bool interstitialReady;

		/// <summary>What was cached and shown, in order ("interstitial", "moreApps").</summary>
		public static readonly List<string> Cached = new List<string> (), Shown = new List<string> ();

		static Chartboost () => Engine.Resetting += () => { interstitialReady = false; Cached.Clear (); Shown.Clear (); };

		/// <summary>For a test: an interstitial is cached and ready.</summary>
		public static void MakeInterstitialReady () => interstitialReady = true;

		public static void cacheInterstitial (CBLocation location) => Cached.Add ("interstitial");
		public static bool hasInterstitial (CBLocation location) => interstitialReady;

		public static void showInterstitial (CBLocation location)
		{
			if (!interstitialReady)
				return;
			interstitialReady = false;
			Shown.Add ("interstitial");
		}

		public static void cacheMoreApps (CBLocation location) => Cached.Add ("moreApps");
		public static void showMoreApps (CBLocation location) => Shown.Add ("moreApps");
	}
}
