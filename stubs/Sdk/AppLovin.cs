// Stand-in for the AppLovin SDK, an ad service that is not rebuilt: nothing is preloaded unless a
// test's own call makes it ready; a shown ad sends its events to the listener object's
// onAppLovinEventReceived, as the plugin does.
using System.Collections.Generic;
using UnityEngine;

public static class AppLovin
{
	static bool interstitialReady, rewardedReady;
	static string listener;

	/// <summary>What was shown, in order ("interstitial", "rewarded").</summary>
	public static readonly List<string> Shown = new List<string> ();
	public static string SdkKey { get; private set; }

	static AppLovin () => Engine.Resetting += () => { interstitialReady = rewardedReady = false; listener = SdkKey = null; Shown.Clear (); };

	/// <summary>For a test: an interstitial is preloaded.</summary>
	public static void MakeInterstitialReady () => interstitialReady = true;

	/// <summary>For a test: a rewarded video is preloaded.</summary>
	public static void MakeRewardedReady () => rewardedReady = true;

	public static void SetSdkKey (string key) => SdkKey = key;
	public static void InitializeSdk () { }
	public static void PreloadInterstitial () { }
	public static void LoadRewardedInterstitial () { }
	public static void SetUnityAdListener (string gameObjectName) => listener = gameObjectName;
	public static bool HasPreloadedInterstitial () => interstitialReady;
	public static bool IsPreloadedInterstitialVideo () => rewardedReady;

	public static void ShowInterstitial ()
	{
		if (!interstitialReady)
			return;
		interstitialReady = false;
		Shown.Add ("interstitial");
		Send ("DISPLAYEDINTER");
		Send ("HIDDENINTER");
	}

	public static void ShowRewardedInterstitial ()
	{
		if (!rewardedReady)
			return;
		rewardedReady = false;
		Shown.Add ("rewarded");
		Send ("VIDEOBEGAN");
		Send ("REWARDAPPROVEDINFO|1|Reward");
		Send ("VIDEOSTOPPED");
		Send ("HIDDENREWARDED");
	}

	/// <summary>Delivers one plugin event to the listener object.</summary>
	public static void Send (string ev) =>
		GameObject.Find (listener ?? "")?.SendMessage ("onAppLovinEventReceived", ev, SendMessageOptions.DontRequireReceiver);
}
