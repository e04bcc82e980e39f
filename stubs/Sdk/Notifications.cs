// Stand-in for the Android local-notifications plug-in (Assets.SimpleAndroidNotifications), a
// device service that is not rebuilt: it keeps the list of scheduled notifications and when each
// is due; CancelAll empties it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public enum NotificationIcon { Bell, Heart }

	public class NotificationParams
	{
		public int Id;
		public TimeSpan Delay;
		public string Title, Message, Ticker, LargeIcon;
		public bool Sound, Vibrate, Light;
		public NotificationIcon SmallIcon;
		public Color SmallIconColor;
	}

	public static class NotificationManager
	{
		/// <summary>The notifications scheduled and not cancelled, in order.</summary>
		public static readonly List<NotificationParams> Scheduled = new List<NotificationParams> ();

		static NotificationManager () => Engine.Resetting += Scheduled.Clear;

		public static void Send (TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon) =>
			SendCustom (new NotificationParams { Delay = delay, Title = title, Message = message, SmallIconColor = smallIconColor, SmallIcon = smallIcon });

		public static void SendWithAppIcon (TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon) =>
			Send (delay, title, message, smallIconColor, smallIcon);

		public static void SendCustom (NotificationParams notificationParams) => Scheduled.Add (notificationParams);

		public static void CancelAll () => Scheduled.Clear ();
	}
}
