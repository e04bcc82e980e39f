/*
 * Schedules and cancels local Android notifications through NotificationManager. When the
 * component loads, Awake clears every pending notification, and then Start queues four reminders
 * that fire 1, 5, 17 and 41 hours later. Because of this order, reloading the component replaces
 * the earlier reminders instead of adding duplicates. Each reminder gets one of five messages,
 * picked at random.
 */
using UnityEngine;
using System;

namespace Assets.SimpleAndroidNotifications
{
    public class MyNotification : MonoBehaviour
    {
        void Awake()
        {
            CancelAll();
        }

        void Start()
        {
            // Each call picks its own random message, so the four reminders may differ from one
            // another.
            ScheduleNormal(1);
            ScheduleNormal(5);
            ScheduleNormal(17);
            ScheduleNormal(41);
        }

        public void ScheduleSimple()
        {
            // Fires 5 seconds after the call and uses a built-in bell icon with an orange tint.
            NotificationManager.Send(TimeSpan.FromSeconds(5), "Simple notification", "Customize icon and color",
                                     new Color(1, 0.3f, 0.15f), NotificationIcon.Bell);
        }


        public void ScheduleNormal( double timeInHours)
        {
			
            string txt = GetTextForNotification();

            NotificationManager.SendWithAppIcon(TimeSpan.FromHours(timeInHours), "Santa Hair Shave Kids Games", txt, new Color(0, 0.6f, 1), NotificationIcon.Bell);
        }


        public void ScheduleCustom()
        {
            // The Id is random, so repeated calls are unlikely to overwrite each other;
            // Random.Range with ints excludes the maximum, so the Id stays below Int32.MaxValue.
            var notificationParams = new NotificationParams
                {
                    Id = UnityEngine.Random.Range(0, Int32.MaxValue),
                    Delay = TimeSpan.FromSeconds(5),
                    Title = "Custom notification",
                    Message = "Message",
                    Ticker = "Ticker",
                    Sound = true,
                    Vibrate = true,
                    Light = true,
                    SmallIcon = NotificationIcon.Heart,
                    SmallIconColor = new Color(0, 0.5f, 0),
                    LargeIcon = "app_icon"
                };

            NotificationManager.SendCustom(notificationParams);
        }

        public void CancelAll()
        {
            NotificationManager.CancelAll();
        }
		
		string GetTextForNotification ()
		{
			string chosenTxt;
			int notificationIndex;
			string[] txtOptions = new string[5];

			
			// The integer overload excludes the upper bound, so the result is 1 to 5.
			notificationIndex = UnityEngine.Random.Range(1,6);
			
			txtOptions[0]= "Hey! Come Back New Level is Unlocked Now...";
			txtOptions[1]= "Hero Your Love In Trouble Come Back";	
			txtOptions[2]= "Come Back they need your help to Hurry";
			txtOptions[3]= "Can you beat Your Love Villain ? i bet you won't";
			txtOptions[4]= "Show the world , Who is Hero...";

			
			// Maps 1–5 to array slots 0–4; for example, a roll of 3 gives txtOptions[2]. The
			// default branch cannot be reached with the range above, but it still returns the
			// first message.
			switch(notificationIndex)
			{
			case 1:
				chosenTxt = txtOptions[0];
				break;
			case 2:
				chosenTxt = txtOptions[1];
				break;
			case 3:
				chosenTxt = txtOptions[2];
				break;
			case 4:
				chosenTxt = txtOptions[3];
				break;
			case 5:
				chosenTxt = txtOptions[4];
				break;
			default:
				chosenTxt = txtOptions[0];
				break;
			}
			
			return chosenTxt;
		}
    }
}
