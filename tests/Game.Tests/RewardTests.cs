/*
 * Checks the reward features on scenes assembled by hand around the level managers: bottom-bar
 * clothing pictures, the spin wheel, the pro-tool store, the per-level decorations and the
 * level-map marker. The decoration classes are handled generically. Their AdImages, noVideoPopup
 * and optional DecoStore fields are filled, their single public static bool[] of slot states is
 * read and their methods are invoked, all by reflection, so one set of theories covers six
 * classes. Unlocked pro tools are found by reading the SharedPreferences keys whose field names
 * start with isProTool and checking which are "true" in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>The rewards: the spin wheel, the pro-tool store, decorations unlocked by a video, the level-map marker.</summary>
public class RewardTests : GameTest
{
	/// <summary>The managers a level scene finds: camera, FacebookManager, GameData, SoundManager.</summary>
	static void Managers ()
	{
		FirstScene.Register ();
		Engine.Build (() => {
			// The camera is tagged MainCamera, the tag Camera.main looks up.
			Make ("Main Camera", tag: "MainCamera").AddComponent<Camera> ();
			Make ("FacebookManager").AddComponent<FacebookManager> ();
			Make ("GameData").AddComponent<GameData> ();
			Make ("SoundManager").AddComponent<SoundManager> ();
		});
	}

	/// <summary>
	/// Each isProTool field holds a PlayerPrefs key, and a key counts only when its stored string
	/// is exactly "true". Tests expect at most one key, so the order GetFields returns them in does
	/// not matter.
	/// </summary>
	static string[] UnlockedTools () => typeof (SharedPreferences).GetFields ()
		.Where (f => f.Name.StartsWith ("isProTool")).Select (f => (string)f.GetValue (null))
		.Where (key => PlayerPrefs.GetString (key) == "true").ToArray ();

	// ---------------------------------------------------------------- level images

	[Fact]
	public void APickedShirtAndShoeShowTheImagesStoredUnderTheirTablePaths ()
	{
		Managers ();
		SoundManager.Instance.GirlVoice = new AudioClip[8];
		SoundManager.Instance.Particles = new AudioClip[1];
		BottomBar bar = null;
		Engine.Build (() => {
			bar = Make ("BottomBar").AddComponent<BottomBar> ();
			bar.SelectedShirt = Make ("Shirt", active: false).AddComponent<Image> ().gameObject;
			bar.SelectedShoe = Make ("Shoe", active: false).AddComponent<Image> ().gameObject;
			bar.MapShirts = Make ("MapShirts");
			bar.Particles = Make ("Particles");
		});
		Engine.Frame ();
		// Shirt 2 resolves to a full asset path. Shoe 1 resolves to entry 0 of
		// AssetBundleData1.ShoesImage, so shoe numbers are one-based.
		bar.onChangeShirts (2);
		bar.onChangeShoes (1);
		Assert.Equal ("Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Shirts/02.png", bar.SelectedShirt.GetComponent<Image> ().sprite.name);
		Assert.Equal (AssetBundleData1.ShoesImage [0], bar.SelectedShoe.GetComponent<Image> ().sprite.name);
		Assert.True (bar.SelectedShirt.activeSelf);
		NoScriptFailed ();
	}

	[Fact]
	public void QuickTapsOnTheBottomBarShowOnlyTheLastTappedList ()
	{
		Managers ();
		BottomBar bar = null;
		Engine.Build (() => {
			bar = Make ("BottomBar").AddComponent<BottomBar> ();
			(bar.MapShirts, bar.MapPants, bar.MapShoes) = (Make ("MapShirts"), Make ("MapPants", active: false), Make ("MapShoes", active: false));
		});
		Engine.Frame ();
		// The second tap comes 0.2 s after the first. A second later only the shoes list is
		// active, so the first tap's delayed switch does not win over the later tap.
		bar.onBottomBarMainButtons ("PantsBtn");
		Engine.Advance (0.2f);
		bar.onBottomBarMainButtons ("ShoesBtn");
		Engine.Advance (1f);
		Assert.Equal (new[] { false, false, true }, new[] { bar.MapShirts, bar.MapPants, bar.MapShoes }.Select (map => map.activeSelf));
		NoScriptFailed ();
	}

	// ---------------------------------------------------------------- spin wheel

	static SpinWheelController Wheel (int level, bool fromMiniGame = false, int count = 0)
	{
		Managers ();
		// These prefs are saved before the build, and the controller has already read them by the
		// time Wheel returns: the count saved as 0 reads back as 1.
		PlayerPrefs.SetInt (SharedPreferences.CurrentLevelNo, level);
		PlayerPrefs.SetString (SharedPreferences.FromMiniGame, fromMiniGame ? "true" : "false");
		PlayerPrefs.SetInt ("count", count);
		SpinWheelController wheel = null;
		Engine.Build (() => {
			GameObject main = Make ("SpinWheel");
			wheel = Make ("Wheel", main).AddComponent<SpinWheelController> ();
			// Six prize slots of 360 / 6 = 60 degrees each.
			wheel.prize = new List<int> { 0, 1, 2, 3, 4, 5 };
			// A single linear curve from (0,0) to (1,1) is the only easing the wheel can use.
			wheel.animationCurves = new List<AnimationCurve> { new AnimationCurve (new Keyframe (0, 0), new Keyframe (1, 1)) };
			wheel.message = Make ("Message", main).AddComponent<Text> ();
			wheel.rewardedpopup = Make ("RewardedPopup", main);
			wheel.PopupParticles = Make ("PopupParticles", main);
			wheel.MainWheelObj = main;
			wheel.WheelItem = Make ("WheelItem", main);
			wheel.WheelItem.AddComponent<SpriteRenderer> ();
			// Fifteen sprites per set, named with one-based numbers, so level 3 shows Normal3 and
			// level 5 from the mini-game shows ProTool5.
			wheel.NormalImages = Enumerable.Range (1, 15).Select (i => new Sprite { name = "Normal" + i }).ToArray ();
			wheel.ProToolImages = Enumerable.Range (1, 15).Select (i => new Sprite { name = "ProTool" + i }).ToArray ();
			wheel.GameCanvas = Make ("GameCanvas", active: false).AddComponent<Canvas> ();
			wheel.MiniGameCanvas = Make ("MiniGameCanvas").AddComponent<Canvas> ();
		});
		return wheel;
	}

	/// <summary>Presses spin and runs frames until the wheel stops and shows its reward popup.</summary>
	static void Spin (SpinWheelController wheel)
	{
		wheel.onSpinButton ();
		// Runs at most 400 frames and stops as soon as the reward popup appears; if it never
		// appears, the assertion fails instead of the loop running forever.
		for (int i = 0; i < 400 && !wheel.rewardedpopup.activeSelf; i++)
			Engine.Frame ();
		Assert.True (wheel.rewardedpopup.activeSelf);
	}

	[Fact]
	public void SpinWheelAfterALevelUnlocksTheLevelsToolAndGoesToTheLevelScreen ()
	{
		SpinWheelController wheel = Wheel (3);
		Assert.Equal (1, PlayerPrefs.GetInt ("count"));
		Assert.Equal ("Normal3", wheel.WheelItem.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.False (wheel.rewardedpopup.activeSelf);

		wheel.onSpinButton ();
		// Half a second in, the wheel must still be turning: its angle differs between two
		// consecutive frames.
		Engine.Advance (0.5f);
		float turning = wheel.transform.eulerAngles.z;
		Engine.Frame ();
		Assert.NotEqual (turning, wheel.transform.eulerAngles.z);
		Spin (wheel);
		// The rest angle of 300 is 5 × 60, the start of the last of the six slots.
		float rest = wheel.transform.eulerAngles.z;
		// The tool's slot, the sixth of six: the wheel stops where the prize it gives is drawn.
		Assert.Equal (300f, rest, 0.01f);
		Assert.Equal ("Congrass! You Have Unlocked Your ProTool.", wheel.message.text);
		Assert.Equal (new[] { SharedPreferences.isProTool03Unlocked }, UnlockedTools ());
		Assert.True (wheel.PopupParticles.activeSelf);
		// spinPressed is reset to "false" once the wheel stops.
		Assert.Equal ("false", PlayerPrefs.GetString ("spinPressed"));

		// The scene change comes between 1.9 and 2.1 s after the stop, and the wheel does not move
		// in that time.
		Engine.Advance (1.9f);
		Assert.Equal (rest, wheel.transform.eulerAngles.z);
		Assert.Empty (Engine.LoadedScenes);
		Engine.Advance (0.2f);
		Assert.Equal ("LevelScreenScene", PlayerPrefs.GetString (SharedPreferences.LoadedScene));
		Assert.Equal (new[] { "SpecialScene" }, Engine.LoadedScenes);
		NoScriptFailed ();
	}

	[Fact]
	public void EveryThirdShowingOfTheWheelGivesADiamondOrAShirtAndNoTool ()
	{
		// The saved count of 2 makes this the third showing, whose prize is a diamond or a shirt,
		// with no tool and no particles.
		SpinWheelController wheel = Wheel (3, count: 2);
		Spin (wheel);
		Assert.Contains (wheel.message.text, new[] { "You have Unlocked a New Diamond.", "You have Unlocked a New Shirt." });
		Assert.Empty (UnlockedTools ());
		Assert.False (wheel.PopupParticles.activeSelf);
	}

	[Fact]
	public void FromTheMiniGameTheWheelShowsTheProToolAndSwapsBackToTheGameCanvas ()
	{
		SpinWheelController wheel = Wheel (5, fromMiniGame: true);
		Assert.Equal ("ProTool5", wheel.WheelItem.GetComponent<SpriteRenderer> ().sprite.name);
		Spin (wheel);
		// 2.1 s after the stop the mini-game flag is cleared and the canvases are swapped instead
		// of a scene being loaded.
		Engine.Advance (2.1f);
		Assert.Equal ("false", PlayerPrefs.GetString (SharedPreferences.FromMiniGame));
		Assert.False (wheel.MainWheelObj.activeSelf);
		Assert.False (wheel.MiniGameCanvas.gameObject.activeSelf);
		Assert.True (wheel.GameCanvas.gameObject.activeSelf);
		Assert.Empty (Engine.LoadedScenes);
		NoScriptFailed ();
	}

	[Theory]
	[InlineData (1, "isProTool01Unlocked")]
	[InlineData (10, "isProTool10Unlocked")]
	[InlineData (15, "isProTool15AUnlocked")]
	[InlineData (12, null)]
	public void TheWheelsToolPrizeUnlocksTheToolOfLevels1To10And15Only (int level, string key)
	{
		// Levels 1 and 10 unlock their own tools, 15 unlocks the A variant, and 12 unlocks
		// nothing.
		Wheel (level).UnlockProTool ();
		Assert.Equal (key == null ? new string[0] : new[] { key }, UnlockedTools ());
	}

	// ---------------------------------------------------------------- pro-tool store

	/// <summary>The pro-tool popup (the AppLovin listener its OnEnable names) and the store's IAPHandler.</summary>
	static ProToolStore Store (int level, string proTool = "")
	{
		Managers ();
		PlayerPrefs.SetInt (SharedPreferences.CurrentLevelNo, level);
		PlayerPrefs.SetString (SharedPreferences.ProTool, proTool);
		ProToolStore store = null;
		Engine.Build (() => {
			GameObject iap = Make ("IAPHandler");
			iap.AddComponent<StoreHandler> ();
			iap.AddComponent<PurchaseHandler> ();
			GameObject popup = Make ("ApplovinRewarded");
			Make ("IAP2", popup).AddComponent<Image> ();
			store = popup.AddComponent<ProToolStore> ();
			// The first sprite, FullVersion, is the one the store shows on IAP2 at start.
			store.FullVersionImage = new[] { new Sprite { name = "FullVersion" }, new Sprite { name = "ProVersion" } };
			store.noVideoPopup = Make ("NoVideoPopup", active: false);
		});
		return store;
	}

	[Fact]
	public void ProToolStoreReadiesTheAdsAndAFinishedVideoUnlocksTheLevelsTool ()
	{
		// Opening the store initializes Unity Ads with GameData's id and sets GameData's AppLovin
		// SDK key.
		ProToolStore store = Store (4);
		Assert.Equal (new[] { GameData.Instance.kUnityAdID }, Advertisement.Initialized);
		Assert.Equal (GameData.Instance.kAppLovinID, AppLovin.SdkKey);
		Assert.Equal ("FullVersion", store.transform.Find ("IAP2").GetComponent<Image> ().sprite.name);

		// A finished rewarded video unlocks the level-4 tool, closes the store and leaves
		// ProToolAdCounter at 1.
		Advertisement.MakeReady (ShowResult.Finished);
		store.ShowVideoAds ();
		Assert.Equal (new[] { "rewardedVideo" }, Advertisement.Shown);
		Assert.Equal (new[] { SharedPreferences.isProTool04Unlocked }, UnlockedTools ());
		Assert.False (store.gameObject.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("ProToolAdCounter"));
		NoScriptFailed ();
	}

	[Fact]
	public void ProToolStoreBuysAllToolsAndTheFullVersionWhichStayUnpaidUnlessTheStoreTakesPayment ()
	{
		ProToolStore store = Store (4);
		// The three purchase calls produce just the two product requests. No purchase flag is set
		// until the store double marks a product paid, and then BuyIAP(1) sets only the all-tools
		// flag.
		store.BuyIAP (1);
		store.BuyIAP (2);
		store.BuyIAP (3);
		Assert.Equal (new[] { "ALL_TOOLS", "FULL_VERSION" }, AppStore.Requested);
		Assert.NotEqual ("true", PlayerPrefs.GetString (SharedPreferences.isAllProToolsPurchased));
		Assert.NotEqual ("true", PlayerPrefs.GetString (SharedPreferences.isFullVersionPurchased));

		AppStore.SetPaid ("ALL_TOOLS");
		store.BuyIAP (1);
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.isAllProToolsPurchased));
		Assert.NotEqual ("true", PlayerPrefs.GetString (SharedPreferences.isFullVersionPurchased));
		NoScriptFailed ();
	}

	[Theory]
	[InlineData (1, "", "isProTool01Unlocked")]
	[InlineData (10, "", "isProTool10Unlocked")]
	[InlineData (12, "item1", "isProTool12AUnlocked")]
	[InlineData (13, "item2", "isProTool13BUnlocked")]
	[InlineData (15, "item1", "isProTool15AUnlocked")]
	[InlineData (17, "item2", "isProTool17BUnlocked")]
	[InlineData (14, "", null)]
	[InlineData (11, "item1", null)]
	public void TheStoresRewardUnlocksByLevelAndForLevels12To17ByTheChosenTool (int level, string proTool, string key)
	{
		// Levels 1 and 10 unlock by level alone. For 12, 13, 15 and 17, item1 picks the A tool and
		// item2 the B tool. Level 14 with no choice and 11 with item1 unlock nothing.
		Store (level, proTool).RewardLockedItem ();
		Assert.Equal (key == null ? new string[0] : new[] { key }, UnlockedTools ());
	}

	[Theory]
	[InlineData ("none", false, true)]
	[InlineData ("skipped", false, false)]
	[InlineData ("admob", true, false)]
	[InlineData ("applovin", true, false)]
	public void TheStoreRewardsOnlyAShownOrApprovedAdAndSaysWhenNoneIsReady (string ad, bool unlocked, bool noVideo)
	{
		ProToolStore store = Store (2);
		// The AppLovin case sends an approved-reward event straight to the listener, without
		// asking for a video.
		if (ad == "applovin") {
			AppLovin.Send ("REWARDAPPROVEDINFO|1|x");
		} else {
			if (ad == "skipped")
				Advertisement.MakeReady (ShowResult.Skipped);
			if (ad == "admob")
				AdmobVNTIS_Interstitial.instance.MakeAvailable ();
			store.ShowVideoAds ();
		}
		// Trace: with no ad ready there is no unlock and the no-video popup opens. A skipped Unity
		// ad gives neither. An available AdMob interstitial is shown once and unlocks the tool. An
		// approved AppLovin reward unlocks it.
		Assert.Equal (unlocked, PlayerPrefs.GetString (SharedPreferences.isProTool02Unlocked) == "true");
		Assert.Equal (noVideo, store.noVideoPopup.activeSelf);
		Assert.Equal (ad == "admob" ? 1 : 0, AdmobVNTIS_Interstitial.instance.Shows);
		store.OKButtonPressed ();
		Assert.False (store.noVideoPopup.activeSelf);
	}

	// ---------------------------------------------------------------- decorations

	/// <summary>The level's object named Decorations with its ad badges, no-video popup and (where it has one) deco store.</summary>
	static MonoBehaviour Decorations (Type type, int slots)
	{
		Managers ();
		MonoBehaviour deco = null;
		Engine.Build (() => {
			GameObject g = Make ("Decorations");
			deco = (MonoBehaviour)g.AddComponent (type);
			// Badges are children named Ad plus their index. DecoStore is set only when the type
			// declares that field, so Child returns null for types without one.
			type.GetField ("AdImages").SetValue (deco, Enumerable.Range (0, slots).Select (i => Make ("Ad" + i, g)).ToArray ());
			type.GetField ("noVideoPopup").SetValue (deco, Make ("NoVideoPopup", g, active: false));
			type.GetField ("DecoStore")?.SetValue (deco, Make ("DecoStore", g, active: false));
		});
		Engine.Frame ();
		return deco;
	}

	/// <summary>
	/// Single throws unless the type has exactly one public static bool[] field, which fails the
	/// test.
	/// </summary>
	static bool[] Slots (MonoBehaviour deco) =>
		(bool[])deco.GetType ().GetFields (BindingFlags.Public | BindingFlags.Static).Single (f => f.FieldType == typeof (bool[])).GetValue (null);

	static GameObject Badge (MonoBehaviour deco, int slot) => ((GameObject[])deco.GetType ().GetField ("AdImages").GetValue (deco)) [slot];

	static GameObject Child (MonoBehaviour deco, string name) => deco.transform.Find (name)?.gameObject;

	static void Call (MonoBehaviour deco, string method, params object[] args) => deco.GetType ().GetMethod (method).Invoke (deco, args);

	/// <summary>Asks for a video for the slot; where the class has a deco store, its play button runs the ad.</summary>
	static void AskVideo (MonoBehaviour deco, int slot)
	{
		// With a deco store, ShowVideoAds only opens the store, and the ad runs from its ShowAds,
		// which also closes it. Without one, ShowVideoAds has to run the ad itself for these tests
		// to pass.
		Call (deco, "ShowVideoAds", slot);
		if (Child (deco, "DecoStore") != null) {
			Assert.True (Child (deco, "DecoStore").activeSelf);
			Call (deco, "ShowAds");
			Assert.False (Child (deco, "DecoStore").activeSelf);
		}
	}

	[Theory]
	[InlineData (typeof (Decorations01), 11, 5, new[] { 0, 3, 6, 9 })]
	[InlineData (typeof (Decorations03), 22, 2, new[] { 0, 1, 6, 7, 10, 11, 14, 15, 18, 19 })]
	[InlineData (typeof (Decorations04), 27, 17, new[] { 0, 3, 6, 7, 12, 15, 16, 19, 20, 23, 24 })]
	[InlineData (typeof (Decorations09), 9, 8, new[] { 0, 3, 4 })]
	public void DecorationsWithADecoStoreFreeTheDefaultsAndAFinishedVideoUnlocksTheSlot (Type type, int slots, int slot, int[] free)
	{
		MonoBehaviour deco = Decorations (type, slots);
		// The free defaults differ by type, for example indices 0, 3, 6 and 9 of Decorations01's
		// 11 slots. A free slot's badge is hidden and the tested slot's badge is shown.
		Assert.Equal (free, Enumerable.Range (0, slots).Where (i => Slots (deco) [i]));
		Assert.False (Badge (deco, free [0]).activeSelf);
		Assert.True (Badge (deco, slot).activeSelf);

		Advertisement.MakeReady (ShowResult.Finished);
		AskVideo (deco, slot);
		// The requested slot is saved under DecoItemNo, and its badge hides only after another
		// frame.
		Assert.Equal (slot, PlayerPrefs.GetInt (SharedPreferences.DecoItemNo));
		Assert.True (Slots (deco) [slot]);
		Engine.Frame ();
		Assert.False (Badge (deco, slot).activeSelf);
		NoScriptFailed ();
	}

	[Theory]
	[InlineData (typeof (Decorations10), 9, 4)]
	[InlineData (typeof (Decorations17), 56, 55)]
	public void DecorationsWithoutAStoreStartLockedAndAFinishedVideoUnlocksTheSlot (Type type, int slots, int slot)
	{
		MonoBehaviour deco = Decorations (type, slots);
		// These two types begin with every slot locked, and a finished video unlocks exactly the
		// slot asked for.
		Assert.DoesNotContain (true, Slots (deco));
		Assert.True (Badge (deco, slot).activeSelf);

		Advertisement.MakeReady (ShowResult.Finished);
		AskVideo (deco, slot);
		Assert.Equal (new[] { slot }, Enumerable.Range (0, slots).Where (i => Slots (deco) [i]));
		Engine.Frame ();
		Assert.False (Badge (deco, slot).activeSelf);
		NoScriptFailed ();
	}

	public static IEnumerable<object[]> AllDecorations => new[] {
		new object[] { typeof (Decorations01), 11, 5 }, new object[] { typeof (Decorations03), 22, 2 },
		new object[] { typeof (Decorations04), 27, 17 }, new object[] { typeof (Decorations09), 9, 8 },
		new object[] { typeof (Decorations10), 9, 4 }, new object[] { typeof (Decorations17), 56, 55 } };

	[Theory]
	[MemberData (nameof (AllDecorations))]
	public void BuyingAllDecorationsUnlocksEverySlotAndHidesEveryBadge (Type type, int slots, int slot)
	{
		// The flag is set before the build, so by the end of its first frame each type has
		// unlocked every slot and hidden every badge.
		PlayerPrefs.SetString (SharedPreferences.isAllDecorationsPurchased, "true");
		MonoBehaviour deco = Decorations (type, slots);
		Assert.All (Slots (deco), Assert.True);
		Assert.All (Enumerable.Range (0, slots), i => Assert.False (Badge (deco, i).activeSelf));
		NoScriptFailed ();
	}

	[Theory]
	[MemberData (nameof (AllDecorations))]
	public void WithNoVideoTheSlotStaysLockedAndTheNoVideoPopupClosesOnOK (Type type, int slots, int slot)
	{
		MonoBehaviour deco = Decorations (type, slots);
		// With no ad ready the no-video popup appears, and a skipped ad then still leaves the slot
		// locked.
		AskVideo (deco, slot);
		Assert.True (Child (deco, "NoVideoPopup").activeSelf);
		Advertisement.MakeReady (ShowResult.Skipped);
		AskVideo (deco, slot);
		Assert.False (Slots (deco) [slot]);
		Call (deco, "OKButtonPressed");
		Assert.False (Child (deco, "NoVideoPopup").activeSelf);
	}

	[Theory]
	[MemberData (nameof (AllDecorations))]
	public void AnAppLovinAdPausesTheGameAndItsCloseResumesAndRewards (Type type, int slots, int slot)
	{
		MonoBehaviour deco = Decorations (type, slots);
		AskVideo (deco, slot);
		// The plug-in sends its events to the listener object's onAppLovinEventReceived.
		deco.SendMessage ("onAppLovinEventReceived", "DISPLAYEDINTER");
		// The display event pauses time and audio without rewarding. The hide event restores both
		// and unlocks the slot asked for earlier.
		Assert.Equal (0f, Time.timeScale);
		Assert.True (AudioListener.pause);
		Assert.False (Slots (deco) [slot]);
		deco.SendMessage ("onAppLovinEventReceived", "HIDDENINTER");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.True (Slots (deco) [slot]);
		NoScriptFailed ();
	}

	// ---------------------------------------------------------------- level-map marker

	static MovingObject Marker (int won)
	{
		PlayerPrefs.SetInt (SharedPreferences.LevelsWon, won);
		MovingObject marker = null;
		Engine.Build (() => {
			GameObject map = Make ("LevelMap");
			marker = Make ("Marker", map).AddComponent<MovingObject> ();
			// The marker starts off the path at x = −5. Level k sits at y = 10 × (k − 1), the
			// speed is 3 and the scroll starts at 0.5.
			marker.transform.position = new Vector3 (-5, 0, 0);
			marker.Levels = Enumerable.Range (0, 10).Select (i => Make ("Level" + (i + 1), map)).ToArray ();
			for (int i = 0; i < 10; i++)
				marker.Levels [i].transform.position = new Vector3 (0, 10 * i, 0);
			marker.speed = 3;
			marker.myScrollRect = map.AddComponent<ScrollRect> ();
			marker.myScrollRect.verticalNormalizedPosition = 0.5f;
		});
		Engine.Frame ();
		return marker;
	}

	[Fact]
	public void TheMarkerStartsOnTheLastWonLevelAndMovesTowardTheNext ()
	{
		MovingObject marker = Marker (4);
		// With 4 won, the marker starts 0.1 above Level4 at y 30, and after 1 s at speed 3 it has
		// risen to 33.1 toward Level5. The map band for 4 is 0.35.
		Assert.Equal (30.1f, marker.transform.position.y, 3);
		Engine.Advance (1);
		Assert.Equal (33.1f, marker.transform.position.y, 3);
		Assert.Equal (0.35f, marker.myScrollRect.verticalNormalizedPosition);
		NoScriptFailed ();
	}

	[Theory]
	[InlineData (0, 0.5f, 0)]
	[InlineData (2, 0.5f, 2)]
	[InlineData (3, 0.35f, 3)]
	[InlineData (5, 0.35f, 5)]
	[InlineData (6, 0.8f, 6)]
	[InlineData (7, 0.8f, 7)]
	[InlineData (8, 1f, 8)]
	[InlineData (10, 1f, -1)]
	public void TheMapScrollsToTheWonLevelsBandAndTheMarkerStopsAfterLevel10 (int won, float scroll, int target)
	{
		// Scroll bands by levels won: 0 and 2 give 0.5, 3 and 5 give 0.35, 6 and 7 give 0.8, 8 and
		// 10 give 1. The target is Levels[won], except at 10, where the marker targets itself and
		// rests at Level10's y of 90.
		MovingObject marker = Marker (won);
		Assert.Equal (scroll, marker.myScrollRect.verticalNormalizedPosition);
		Assert.Same (target < 0 ? marker.gameObject : marker.Levels [target], marker.TargetObj);
		if (won == 0)
			Assert.Equal (-5 + 0.1f, marker.transform.position.x, 3);
		if (target < 0)
			Assert.Equal (90f, marker.transform.position.y);
	}
}
