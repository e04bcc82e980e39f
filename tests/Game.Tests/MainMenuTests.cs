/*
 * Drives the main menu through the shared GameTest helpers. Each test calls StartGame, then either
 * sends the menu's button messages by name or calls the ad and notification managers directly. It
 * then checks what the test doubles recorded for PlayerPrefs, scenes, ads, audio and
 * notifications. Menu is looked up again on every use, so it returns null once a scene change has
 * removed the menu. Timing is driven only through Engine.Frame, Engine.Advance and Until, so every
 * delay asserted here is in simulated seconds.
 */
using System.Linq;
using Assets.SimpleAndroidNotifications;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MainMenuTests : GameTest
{
	static GameObject Menu => GameObject.Find ("MainMenu");

	[Fact]
	public void StartWakesTheManagersAndPlaysMenuMusic ()
	{
		StartGame ();
		Assert.Equal ("CHARTBOOST_APP_ID_PLACEHOLDER", CBSettings.AppId);
		Assert.Equal (GameData.Instance.packageURL, PlayerPrefs.GetString ("packageURL"));
		// Ads must be initialized exactly once, with GameData's Unity ad id and no other.
		Assert.Equal (new[] { GameData.Instance.kUnityAdID }, Advertisement.Initialized);
		Assert.Contains ("interstitial", Chartboost.Cached);
		AudioSource music = MusicBase.Instance.GetComponent<AudioSource> ();
		Assert.True (music.isPlaying && music.loop);
		Assert.Equal ("MenuMusic", music.clip.name);
		// The loading screen is active right after the first start.
		Assert.True (Menu.transform.Find ("LoadingScreen").gameObject.activeSelf);
		NoScriptFailed ();
	}

	[Fact]
	public void LoadingScreenShowsOnTheFirstEnableOnly ()
	{
		StartGame ();
		GameObject menu = Menu, loading = menu.transform.Find ("LoadingScreen").gameObject;
		// The loading screen is switched off and the menu is disabled and re-enabled, so the test
		// fails if a later enable turns the screen back on.
		loading.SetActive (false);
		menu.SetActive (false);
		menu.SetActive (true);
		Assert.False (loading.activeSelf);
	}

	[Fact]
	public void PlayLoadsSpecialSceneWhichAddsTheLevelScreen ()
	{
		StartGame ();
		Menu.SendMessage ("onPlayButton");
		// One frame lets the queued scene change run. The wanted scene name is stored in
		// PlayerPrefs, while SpecialScene is the scene actually loaded.
		Engine.Frame ();
		Assert.Equal ("LevelScreenScene", PlayerPrefs.GetString (SharedPreferences.LoadedScene));
		Assert.Equal (new[] { "SpecialScene" }, Engine.LoadedScenes);
		Assert.Null (GameObject.Find ("MainMenu"));
		Assert.NotNull (Object.FindObjectOfType<SpecialScene> ());
		// The engine double logs that LevelScreenScene itself could not be loaded, and the test
		// expects that line.
		Assert.Contains (Engine.Log, l => l.Contains ("Scene 'LevelScreenScene' couldn't be loaded"));
	}

	[Fact]
	public void ThePlayButtonPunchedEveryFrameComesBackToItsOwnScale ()
	{
		StartGame ();
		GameObject play = Menu.GetComponent<MainMenuController> ().playBtn;
		Vector3 own = play.transform.localScale;
		// Three seconds covers several punches. At most one iTween may sit on the button, so
		// punches must not stack, and the scale must settle back within two more seconds.
		Engine.Advance (3f);
		Assert.True (play.GetComponents<iTween> ().Length <= 1);
		Until (() => play.transform.localScale == own, 2f);
	}

	[Fact]
	public void StoreOpensAFewFramesAfterTheTap ()
	{
		StartGame ();
		Menu.SendMessage ("onStoreButton");
		// The popup is still hidden 0.1 s after the tap and shown by 0.2 s, so it opens after a
		// delay between those bounds.
		Engine.Advance (0.1f);
		Assert.False (Menu.transform.Find ("StorePopup").gameObject.activeSelf);
		Engine.Advance (0.1f);
		Assert.True (Menu.transform.Find ("StorePopup").gameObject.activeSelf);
	}

	[Theory]
	[InlineData ("YesBtn", false)]
	[InlineData ("NoBtn", true)]
	public void ResetPopupWipesProgressOnlyOnYesAndClosesEitherWay (string button, bool kept)
	{
		StartGame ();
		// A won-levels key is stored first, so the Yes case can show that it gets deleted and the
		// No case that it stays.
		PlayerPrefs.SetString (SharedPreferences.LevelsWon, "3");
		Menu.SendMessage ("onResetButton");
		Engine.Advance (0.2f);
		GameObject popup = Menu.transform.Find ("ResetPopup").gameObject;
		Assert.True (popup.activeSelf);
		// The button's name is passed as the message argument, and either button closes the popup.
		Menu.SendMessage ("OnResetPopupButtons", button);
		Assert.Equal (kept, PlayerPrefs.HasKey (SharedPreferences.LevelsWon));
		Assert.False (popup.activeSelf);
	}

	[Fact]
	public void MoreGamesCachesAndShowsChartboostMoreApps ()
	{
		StartGame ();
		Menu.SendMessage ("onMoreGamesButton");
		Assert.Contains ("moreApps", Chartboost.Cached);
		Assert.Equal (new[] { "moreApps" }, Chartboost.Shown);
	}

	[Fact]
	public void RateUsOpensTheStorePageAndMarksRated ()
	{
		StartGame ();
		Menu.SendMessage ("OnRateUs");
		// The engine double only logs OpenURL, so the log entry is what shows the store page was
		// requested.
		Assert.Contains ("OpenURL " + GameData.Instance.packageURL, Engine.Log);
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.rateUs));
	}

	[Fact]
	public void GameOverAdsSkipTheFirstGameThenAlternateAdMobAndChartboost ()
	{
		// Trace: the first call only sets ThisisFirstGame and shows nothing. The second shows
		// AdMob (Shows 1). The third, with Chartboost ready, shows the Chartboost interstitial.
		// Once RemoveAds is "true", two more calls add no shows.
		StartGame ();
		AdManager ads = AdManager.Instance;
		ads.ShowGameOverAds ();
		Assert.Equal ("true", PlayerPrefs.GetString ("ThisisFirstGame"));
		Assert.Equal (0, AdmobMIRETRA_Interstitial.instance.Shows);
		ads.ShowGameOverAds ();
		Assert.Equal (1, AdmobMIRETRA_Interstitial.instance.Shows);
		Chartboost.MakeInterstitialReady ();
		ads.ShowGameOverAds ();
		Assert.Equal (new[] { "interstitial" }, Chartboost.Shown);
		PlayerPrefs.SetString (SharedPreferences.RemoveAds, "true");
		ads.ShowGameOverAds ();
		ads.ShowGameOverAds ();
		Assert.Equal (1, AdmobMIRETRA_Interstitial.instance.Shows);
		Assert.Single (Chartboost.Shown);
	}

	[Fact]
	public void ChartboostMissesFallBackToAdMobFourTimesThenAppLovin ()
	{
		StartGame ();
		// Chartboost is never made ready, so each of the four calls falls back to AdMob. The fifth
		// call, with AppLovin ready, goes to AppLovin and AdMob stays at 4.
		for (int i = 0; i < 4; i++)
			AdManager.Instance.showChartboostAds ();
		Assert.Equal (4, AdmobMIRETRA_Interstitial.instance.Shows);
		AppLovin.MakeInterstitialReady ();
		AdManager.Instance.showChartboostAds ();
		Assert.Equal (4, AdmobMIRETRA_Interstitial.instance.Shows);
		Assert.Equal (new[] { "interstitial" }, AppLovin.Shown);
	}

	[Theory]
	[InlineData (640, 960, "iphone")]
	[InlineData (1080, 1920, "iphone")]
	[InlineData (960, 1280, "ipad")]
	public void DeviceTypeFollowsTheScreenRatio (int width, int height, string type)
	{
		// Height over width is 1.5 and about 1.78 for the iphone cases and about 1.33 for the ipad
		// case.
		Screen.width = width;
		Screen.height = height;
		Assert.Equal (type, MainMenuController.CheckDeviceType ());
	}

	[Fact]
	public void LaunchReplacesTheRemindersWithFourAhead ()
	{
		StartGame ();
		// Launch schedules delays of 1, 5, 17 and 41 hours, each with the same title and a
		// non-empty message.
		Assert.Equal (new[] { 1.0, 5, 17, 41 }, NotificationManager.Scheduled.Select (n => n.Delay.TotalHours));
		Assert.All (NotificationManager.Scheduled, n => Assert.Equal ("Santa Hair Shave Kids Games", n.Title));
		Assert.Equal (4, NotificationManager.Scheduled.Select (n => n.Message).Count (m => !string.IsNullOrEmpty (m)));
		// A second MyNotification starting still leaves four scheduled, so launch scheduling
		// replaces the earlier reminders instead of adding to them.
		Object.FindObjectOfType<MyNotification> ().gameObject.AddComponent<MyNotification> ();
		Engine.Frame ();
		Assert.Equal (4, NotificationManager.Scheduled.Count);
		Object.FindObjectOfType<MyNotification> ().ScheduleSimple ();
		Object.FindObjectOfType<MyNotification> ().ScheduleCustom ();
		// ScheduleSimple and ScheduleCustom each append one notification five seconds ahead, after
		// the four launch reminders.
		Assert.Equal (new[] { 5.0, 5 }, NotificationManager.Scheduled.Skip (4).Select (n => n.Delay.TotalSeconds));
	}
}
