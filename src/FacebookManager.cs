/*
 * Starts the Facebook SDK and sends app events. Each FBAnalytics wrapper logs a fixed event name
 * with the caller's title and description as its Title and Description parameters, and callers
 * reach the component through the lazily found Instance.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;

/// <summary>
/// Scene component that starts the Facebook SDK and logs the game's analytics events.
/// </summary>
public class FacebookManager : MonoBehaviour
{
	static FacebookManager instance = null;

	public static FacebookManager Instance
	{
		get
		{
			// The component is found on first use and then cached. Unity's null test also holds
			// for a destroyed component, so after one is destroyed the next scene's manager is
			// found again; the result is null when the scene has none.
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(FacebookManager)) as FacebookManager;
			}
			return instance;
		}
	}

	public void InitFB ()
	{
		// Checking IsInitialized lets InitFB be called repeatedly without starting the SDK again.
		if (!FB.IsInitialized)
			FB.Init (null);
	}

	public void FBAnalyticsMainMenu (string title, string description) { LogEvent ("MainMenu", title, description); }
	public void FBAnalyticsRated (string title, string description) { LogEvent ("Rated", title, description); }
	public void FBAnalyticsLevel01 (string title, string description) { LogEvent ("Level01", title, description); }
	public void FBAnalyticsLevel03 (string title, string description) { LogEvent ("Level03", title, description); }
	public void FBAnalyticsLevel04 (string title, string description) { LogEvent ("Level04", title, description); }
	public void FBAnalyticsLevel05 (string title, string description) { LogEvent ("Level05", title, description); }
	public void FBAnalyticsLevel06 (string title, string description) { LogEvent ("Level06", title, description); }
	public void FBAnalyticsLevel08 (string title, string description) { LogEvent ("Level08", title, description); }
	public void FBAnalyticsLevel10 (string title, string description) { LogEvent ("Level10", title, description); }

	void LogEvent (string eventName, string title, string description)
	{
		// A new dictionary is built for each call, so no parameters carry from one event into the
		// next.
		Dictionary<string, object> parameters = new Dictionary<string, object> ();
		parameters ["Title"] = title;
		parameters ["Description"] = description;
		FB.LogAppEvent (eventName, parameters);
	}
}
