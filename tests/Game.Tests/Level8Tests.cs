/*
 * Plays level 8 through tests on a scene built in code. BuildLevel clears the static reached and
 * ready flags, then assembles the objects that the controller and popups look up by name and tag.
 * Each test then calls controller and popup methods, or simulates drags with Drop, and checks
 * active states, sprite names and PlayerPrefs strings. The full-play test gives the five side-bar
 * items in order. The other tests isolate the jar and blush-on video locks, wrong drops, a
 * comma-decimal culture and the main hint.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class Level8Tests : GameTest
{
	/// <summary>
	/// One shared event instance serves every simulated pointer call, and none of its fields is
	/// ever set here.
	/// </summary>
	static readonly PointerEventData Pointer = new PointerEventData ();

	/// <summary>
	/// Assigned inside BuildLevel's Engine.Build callback, so every test must call BuildLevel
	/// before these fields or the helpers that read them are used.
	/// </summary>
	Level8Controller level;
	HairSprayPopup popup;
	GameObject canvas, girl;

	/// <summary>
	/// Makes the named object under parent and returns the component added to it, so a caller can
	/// configure it in one expression.
	/// </summary>
	static T Add<T> (string name, GameObject parent, string tag = null, bool active = true) where T : Component =>
		Make (name, parent, tag, active).AddComponent<T> ();

	/// <summary>A draggable item under parent (Image, Button, handler), with its hidden drag image tagged tag.</summary>
	static GameObject Tool (GameObject parent, string name, string tag, bool active = true)
	{
		GameObject item = Make (name, parent, active: active);
		// The drag image is made before anything else so it is the item's first child, which the
		// wrong-spot test reaches through GetChild (0); it starts inactive and carries tag.
		Add<Image> (name + "Dragging", item, tag, false);
		item.AddComponent<Image> ();
		item.AddComponent<Button> ();
		item.AddComponent<DragsHandler08> ();
		return item;
	}

	static void Drop (GameObject tool, Item08 target)
	{
		// The steps run in the order begin, drag, drop on the target, end, so the target's OnDrop
		// runs between the handler's start and end of the drag.
		DragsHandler08 handler = tool.GetComponent<DragsHandler08> ();
		handler.OnBeginDrag (Pointer);
		handler.OnDrag (Pointer);
		target.OnDrop (Pointer);
		handler.OnEndDrag (Pointer);
	}

	/// <summary>
	/// Reads activeSelf, the object's own flag, so a child can count as shown while a parent of it
	/// is inactive.
	/// </summary>
	bool Shown (string path) => canvas.transform.Find (path).gameObject.activeSelf;

	/// <summary>
	/// With a null path the object's own Image is read; an Image with no sprite would throw here,
	/// which is why the blush test reads its sprite with ?. instead.
	/// </summary>
	string SpriteOf (GameObject g, string path = null) => (path == null ? g.transform : g.transform.Find (path)).GetComponent<Image> ().sprite.name;

	/// <summary>
	/// Finds the girl's drop target named tag plus Drop, for example Spot ("Mouth") gives
	/// MouthDrop, which BuildLevel tagged Mouth.
	/// </summary>
	Item08 Spot (string tag) => girl.transform.Find (tag + "Drop").GetComponent<Item08> ();

	/// <summary>The level 8 scene as its path needs it: managers, the level canvas, girl, side panel, bars, hair-spray popup.</summary>
	void BuildLevel ()
	{
		// These static flags outlive each test's scene, so they are cleared before building;
		// otherwise a flag raised in an earlier test would carry into this one.
		Item08.isLipstickReached = Item08.isHairSprayReached = Item08.isBlushOnReached = Item08.isEyeBrushReached = Item08.isHairDryerReached = false;
		HairSprayPopup.isHairSprayReady = SpoonAnim.isSpoon02AnimCompleted = false;
		Engine.Build (() => {
			Make ("Main Camera", tag: "MainCamera").AddComponent<Camera> ();
			Make ("GameData").AddComponent<GameData> ();
			SoundManager sound = Make ("SoundManager").AddComponent<SoundManager> ();
			sound.GirlVoice = new AudioClip[8];
			sound.Particles = new AudioClip[5];
			// Named so the wrong-spot test can recognise the played clip by its name Wrong.
			sound.Wrong = new AudioClip { name = "Wrong" };
			Make ("MusicBase").AddComponent<MusicBase> ().Background = new AudioClip[3];
			Make ("FacebookManager").AddComponent<FacebookManager> ();
			Decorations08 decos = Add<Decorations08> ("Decorations", null);
			// Twenty-eight ad images, matching the 0 to 27 range the blush test scans in
			// Decorations08.Level8Deco.
			decos.AdImages = Children (decos.gameObject, "Ad", 28);
			decos.noVideoPopup = Make ("NoVideoPopup", decos.gameObject);

			GameObject root = Make ("Level8");
			canvas = Make ("Canvas", root);
			canvas.AddComponent<Canvas> ();
			// The story panel starts hidden with its Close button; the win test expects it shown
			// after the first frame and Close interactable after 5.1 s.
			Add<Button> ("Close", Make ("Story", canvas, active: false));
			Make ("TopBar", canvas, active: false);
			TargetButtonAnim target = Add<TargetButtonAnim> ("TargetButton", canvas, active: false);
			target.Particles = Make ("Particles", target.gameObject);
			target.enabled = false;
			foreach (string anim in new[] { "HairSprayAnim", "HairDryerAnim" })
				Add<Image> (anim, canvas);
			Make ("Close", Make ("BlushOnSideBar", canvas, active: false), active: false);
			// Seven inactive arrows; the jar test expects Arrow7 shown once the spray is ready.
			Add<TutorialManager08> ("TutorialManager", canvas).PointerArrows = Children (canvas, "Arrow", 7, false);
			GameObject hints = Make ("TutorialManagerPopup", canvas, active: false);
			hints.AddComponent<HairSprayTutorial> ().PointersHands = Children (hints, "Hand", 2, false);

			girl = Make ("Girl", canvas, active: false);
			foreach (string part in new[] { "Eyes", "Lips", "MessyEyes", "Hairs", "BlushOn" })
				Make ("Pattern", Add<Image> (part, girl).gameObject);
			foreach (string spot in new[] { "Mouth", "Eyes", "Hairs" })
				Add<Item08> (spot + "Drop", girl, spot);

			GameObject panel = Make ("MainSidePanel", canvas, active: false);
			Make ("BG", panel, active: false);
			GameObject bars = Make ("PanelDrag", panel);
			// Five inactive side-bar items, MainBarItemN holding ItemNa whose drag image is tagged
			// mainBarItemN; MainSidePanelItems gets the ItemNa objects, so index 1 is Item2a, the
			// hair-spray icon.
			GameObject[] items = Enumerable.Range (1, 5).Select (i => Tool (Make ("MainBarItem" + i, bars), "Item" + i + "a", "mainBarItem" + i, false)).ToArray ();

			popup = Add<HairSprayPopup> ("HairSprayPopup", canvas, active: false);
			GameObject drag = Make ("PanelDrag", popup.gameObject);
			GameObject[] jars = Enumerable.Range (1, 8).Select (i => Tool (Make ("Jar0" + i, drag), "Item" + i + "a", "Jar0" + i + "Dragging")).ToArray ();
			// The first two jars are left out of Jars, so Jars [0] is Jar03 and Jars [1] is Jar04,
			// which is why ShowVideoAds (4) in the lock test enables Jars [1].
			popup.Jars = jars.Skip (2).ToArray ();
			popup.Spoon = Make ("Spoon", drag);
			// The draggable is named Spoon under the Spoon object, the path MakeHairSpray finds it
			// by.
			Tool (popup.Spoon, "Spoon", "SpoonDragging");
			GameObject spoon02 = Make ("Spoon02", popup.gameObject);
			spoon02.AddComponent<Animation> ();
			spoon02.AddComponent<SpoonAnim> ();
			Add<Image> ("Flavour", spoon02);
			popup.FinalJar = Make ("FinalJar", popup.gameObject);
			Add<Image> ("Flavour", popup.FinalJar);
			popup.FinalBottle = Add<Image> ("FinalBottle", popup.gameObject).gameObject;
			popup.PouringJar = Add<Image> ("PouringJar", popup.gameObject).gameObject;
			popup.PouringLiquid = Add<Image> ("PouringLiquid", popup.gameObject).gameObject;
			popup.Particles = Make ("Particles", popup.gameObject, active: false);
			// The bowl is the drop target for both the poured jar and the spoon, tagged
			// BowlDropped.
			Add<Item08> ("Bowl", popup.gameObject, "BowlDropped");
			popup.HairSprayIcon = items [1];
			// Eight sprites per stage, one per flavour; the tests expect names such as
			// CappedBottle3 for jar 3.
			popup.FinalJarFlavourImages = Sprites ("FinalJar", 8);
			popup.PouringJarImages = Sprites ("PouringJar", 8);
			popup.PouringLiqiudImages = Sprites ("PouringLiquid", 8);
			popup.SpoonLiquidImages = Sprites ("SpoonLiquid", 8);
			popup.FinalBottleNoCapImages = Sprites ("Bottle", 8);
			popup.FinalBottleCapImages = Sprites ("CappedBottle", 8);
			popup.EmptyBottle = new Sprite { name = "EmptyBottle" };

			// The controller is added only after the whole scene exists, and its fields are set in
			// this same callback.
			level = root.AddComponent<Level8Controller> ();
			level.Level8Canvas = canvas.GetComponent<Canvas> ();
			level.GameOverCanvas = Add<Canvas> ("GameOverCanvas", null);
			level.MainSidePanel = panel;
			level.MainSidePanelItems = items;
			level.MainCharacter = girl;
			LipstickBar lipsticks = Add<LipstickBar> ("MakeUp", canvas);
			EyeShadeBar eyeShades = Add<EyeShadeBar> ("EyeShadeBar", canvas);
			level.MakeUp = lipsticks.gameObject;
			lipsticks.MainCharacter = eyeShades.MainCharacter = girl;
			lipsticks.Colours = Sprites ("Lips", 8);
			eyeShades.Colours = Sprites ("EyeShade", 8);
			level.Particles = Children (canvas, "Particles", 2, false);
			level.TargetBookTicks = Children (canvas, "Tick", 5, false);
			level.TutManagerMain = Make ("TutManagerMain", canvas, active: false);
			level.TutManagerMain.AddComponent<TutorialManagerMain08> ().PointerHands = Children (level.TutManagerMain, "PointerHand", 5, false);
			level.EyesImages = Sprites ("Eyes", 2);
			level.Hairs = Sprites ("Hairs", 3);
			level.HairDryerImages = Sprites ("Dryer", 5);
			level.BlushOnImages = Sprites ("Blush", 8);
			level.ReadyHairSprayIcons = Sprites ("ReadySprayIcon", 8);
			level.ReadyHairSprayImages = Sprites ("ReadySprayImage", 8);
			level.HairSprayBottleAnim = Sprites ("SprayAnim", 8);
			level.EmptySpray = new Sprite { name = "EmptySpray" };
		});
		Engine.Frame ();
	}

	/// <summary>Opens the hair-spray popup, pours jar (1-8) into the bowl and spoons it into the bottle until the spray is ready.</summary>
	void MakeHairSpray (int jar)
	{
		// The popup is opened and given a frame before any jar is dragged.
		level.OpenHairSprayPopup ();
		Engine.Frame ();
		// For jar 2 this drags PanelDrag/Jar02/Item2a onto the bowl.
		Drop (popup.transform.Find ("PanelDrag/Jar0" + jar + "/Item" + jar + "a").gameObject, popup.transform.Find ("Bowl").GetComponent<Item08> ());
		// The 2.7 s wait comes before the spoon is asserted active; the later 6.5 s wait is what
		// callers rely on before reading the ready spray.
		Engine.Advance (2.7f);
		Assert.True (popup.Spoon.activeSelf);
		Drop (popup.Spoon.transform.Find ("Spoon").gameObject, popup.transform.Find ("Bowl").GetComponent<Item08> ());
		Engine.Advance (6.5f);
	}

	/// <summary>Drops side-bar item i on the girl's spot tagged spot.</summary>
	void Give (int i, string spot) => Drop (level.MainSidePanelItems [i - 1], Spot (spot));

	/// <summary>
	/// Completion flags are stored as the strings true and false, so tests compare text rather than
	/// booleans.
	/// </summary>
	static string Key (string key) => PlayerPrefs.GetString (key);

	[Fact]
	public void Level8PlaysToItsWin ()
	{
		BuildLevel ();
		Assert.True (Shown ("Story"));
		Engine.Advance (5.1f);
		Assert.True (canvas.transform.Find ("Story/Close").GetComponent<Button> ().interactable);
		// The story is hidden only after 5.1 s, and 3 s later the girl, top bar and every side-bar
		// item are expected shown.
		level.HideLevel08Story ();
		Engine.Advance (3f);
		Assert.True (girl.activeSelf && Shown ("TopBar") && level.MainSidePanelItems.All (i => i.activeSelf));

		// Lipstick goes on the mouth; after 2.6 s the make-up bar replaces the girl, and choice 4
		// gives the Lips4 sprite.
		Give (1, "Mouth");
		Engine.Advance (2.6f);
		Assert.True (level.MakeUp.activeSelf && !girl.activeSelf);
		level.MakeUp.GetComponent<LipstickBar> ().OnLipstickButtons (4);
		Engine.Advance (2f);
		Assert.Equal ("Lips4", SpriteOf (girl, "Lips"));
		Assert.Equal ("true", Key (SharedPreferences.isLevel08Item01Completed));
		Assert.True (girl.activeSelf && !level.MakeUp.activeSelf);

		// Jar 2's spray turns the side-bar icon into ReadySprayIcon2; sprayed on the hair it shows
		// SprayAnim2 after 1 s and leaves EmptySpray 2.5 s later.
		MakeHairSpray (2);
		Assert.False (popup.gameObject.activeSelf || Shown ("TutorialManagerPopup"));
		Assert.Equal ("ReadySprayIcon2", SpriteOf (level.MainSidePanelItems [1]));
		Give (2, "Hairs");
		Engine.Advance (1f);
		Assert.Equal ("SprayAnim2", SpriteOf (canvas, "HairSprayAnim"));
		Engine.Advance (2.5f);
		Assert.False (Shown ("HairSprayAnim"));
		Assert.Equal ("EmptySpray", SpriteOf (level.MainSidePanelItems [1]));
		Assert.Equal ("true", Key (SharedPreferences.isLevel08Item02Completed));

		// Item 3 on the mouth opens the blush-on side bar; choice 2 needs no video, unlike choices
		// 3 and up in the blush test.
		Give (3, "Mouth");
		Engine.Advance (3.5f);
		Assert.True (Shown ("BlushOnSideBar/Close") && girl.transform.Find ("BlushOn").gameObject.activeSelf);
		level.OnBlushOnButtons (2);
		level.HideBlushOnSidebar ();
		Assert.Equal ("Blush2", SpriteOf (girl, "BlushOn"));
		Assert.False (Shown ("BlushOnSideBar"));
		Assert.Equal ("true", Key (SharedPreferences.isLevel08Item03Completed));

		// Item 4 on the eyes opens the eye-shade bar, and choice 6 lands on MessyEyes rather than
		// Eyes.
		Give (4, "Eyes");
		Engine.Advance (3.1f);
		Assert.True (Shown ("EyeShadeBar"));
		canvas.transform.Find ("EyeShadeBar").GetComponent<EyeShadeBar> ().OnEyeShadeButtons (6);
		Engine.Advance (1.1f);
		Assert.Equal ("EyeShade6", SpriteOf (girl, "MessyEyes"));
		Assert.Equal ("true", Key (SharedPreferences.isLevel08Item04Completed));
		Assert.True (girl.activeSelf && level.MainSidePanel.activeSelf);

		// Item 5 on the hair sets Hairs3 after 2.6 s, and after 6 s more the level is won.
		Give (5, "Hairs");
		Engine.Advance (2.6f);
		Assert.Equal ("Hairs3", SpriteOf (girl, "Hairs"));
		Engine.Advance (6f);
		Assert.Equal (8, PlayerPrefs.GetInt (SharedPreferences.LevelsWon));
		Assert.Equal ("true", Key (SharedPreferences.LockRemoved [8]));
		// The fifth item's key reads false after the win, unlike the first four.
		Assert.Equal ("false", Key (SharedPreferences.isLevel08Item05Completed));
		Assert.True (level.Particles [1].activeSelf && level.GameOverCanvas.gameObject.activeSelf);
		Assert.False (canvas.activeSelf);
		NoScriptFailed ();
	}

	[Theory]
	[InlineData (1)]
	[InlineData (3)]
	[InlineData (8)]
	public void TheChosenJarsFlavourPicksTheReadySpray (int jar)
	{
		BuildLevel ();
		if (jar > 2) {
			// Jars 3-8 are locked until a finished video unlocks their slot, jar + 13.
			Advertisement.MakeReady (ShowResult.Finished);
			popup.ShowVideoAds (jar);
			// For jar 3 the unlocked slot is 16, and for jar 8 it is 21.
			Assert.True (Decorations08.Level8Deco [jar + 13]);
		}
		MakeHairSpray (jar);
		// The jar number maps straight to the flavour, so jar 8 yields FlavourID 8 and sprites
		// ending in 8.
		Assert.Equal (jar, HairSprayPopup.FlavourID);
		Assert.Equal ("SpoonLiquid" + jar, SpriteOf (popup.gameObject, "Spoon02/Flavour"));
		Assert.Equal ("CappedBottle" + jar, SpriteOf (popup.FinalBottle));
		Assert.Equal ("ReadySprayIcon" + jar, SpriteOf (level.MainSidePanelItems [1]));
		Assert.Equal ("ReadySprayImage" + jar, SpriteOf (level.MainSidePanelItems [1], "Item2aDragging"));
		// The ready spray item becomes draggable, and Arrow7 is the hint shown next.
		Assert.True (level.MainSidePanelItems [1].GetComponent<DragsHandler08> ().enabled);
		Assert.True (canvas.transform.Find ("Arrow7").gameObject.activeSelf);
		NoScriptFailed ();
	}

	[Fact]
	public void ALockedJarCannotBeDraggedUntilItsVideoIsWatched ()
	{
		BuildLevel ();
		level.OpenHairSprayPopup ();
		Engine.Frame ();
		// All six locked jars, Jar03 to Jar08, start with dragging disabled.
		Assert.Equal (new[] { false, false, false, false, false, false }, popup.Jars.Select (j => j.GetComponent<DragsHandler08> ().enabled));
		// With no ad made ready, the request only shows the no-video popup.
		popup.ShowVideoAds (4);
		Assert.True (GameObject.Find ("Decorations").transform.Find ("NoVideoPopup").gameObject.activeSelf);
		// A skipped video leaves Jar04 locked; only a finished one unlocks it.
		Advertisement.MakeReady (ShowResult.Skipped);
		popup.ShowVideoAds (4);
		Engine.Frame ();
		Assert.False (popup.Jars [1].GetComponent<DragsHandler08> ().enabled);
		Advertisement.MakeReady (ShowResult.Finished);
		popup.ShowVideoAds (4);
		Engine.Frame ();
		// Only Jar04 is unlocked, and its Button is disabled.
		Assert.Equal (new[] { false, true, false, false, false, false }, popup.Jars.Select (j => j.GetComponent<DragsHandler08> ().enabled));
		Assert.False (popup.Jars [1].GetComponent<Button> ().enabled);
		NoScriptFailed ();
	}

	[Theory]
	[InlineData (1, 0, "Blush1")]
	[InlineData (3, 22, null)]
	[InlineData (8, 27, null)]
	public void ABlushOnPastTheSecondIsTakenOnlyOnceItsVideoUnlocksItsSlot (int id, int slot, string free)
	{
		BuildLevel ();
		// Blush-on 1 is applied at once; 3 and 8 leave the sprite unset and show the no-video
		// popup.
		level.OnBlushOnButtons (id);
		GameObject noVideo = GameObject.Find ("Decorations").transform.Find ("NoVideoPopup").gameObject;
		// The sprite is read with ?. because a locked choice leaves it null.
		Assert.Equal (free, girl.transform.Find ("BlushOn").GetComponent<Image> ().sprite?.name);
		Assert.Equal (free == null, noVideo.activeSelf);
		if (free != null)
			return;
		Advertisement.MakeReady (ShowResult.Finished);
		level.OnBlushOnButtons (id);
		// A finished video sets only slot id plus 19: 22 for id 3, 27 for id 8.
		Assert.Equal (new[] { slot }, Enumerable.Range (0, 28).Where (i => Decorations08.Level8Deco [i]));
		// The unlock call does not apply the blush-on; a second call is needed to set the sprite.
		level.OnBlushOnButtons (id);
		Assert.Equal ("Blush" + id, SpriteOf (girl, "BlushOn"));
		NoScriptFailed ();
	}

	[Theory]
	[InlineData (1, "Eyes")]
	[InlineData (3, "Hairs")]
	[InlineData (4, "Mouth")]
	[InlineData (5, "Eyes")]
	public void AnItemOnTheWrongSpotGoesBackAndStartsNothing (int item, string spot)
	{
		BuildLevel ();
		// The drag image is moved to a known point and saved as its start, and the mouse is then
		// set elsewhere.
		level.MainSidePanelItems [item - 1].transform.GetChild (0).position = new Vector3 (1.5f, -2f, 0f);
		level.SaveAllPositions ();
		Input.mousePosition = new Vector3 (300f, 400f, 0f);
		// Each case uses a spot the win test does not use for that item: lipstick goes on the
		// mouth but lands on the eyes here, the dryer goes on the hair but lands on the eyes.
		Give (item, spot);
		// The last clip recorded by the sound manager's source must be the Wrong clip.
		Assert.Equal ("Wrong", SoundManager.Instance.GetComponent<AudioSource> ().played.Last ()?.name);
		// The drag image is back at its saved start, and no reached flag was raised.
		Assert.Equal (new Vector3 (1.5f, -2f, 0f), level.MainSidePanelItems [item - 1].transform.GetChild (0).position);
		Assert.False (Item08.isLipstickReached || Item08.isHairSprayReached || Item08.isBlushOnReached || Item08.isEyeBrushReached || Item08.isHairDryerReached);
		NoScriptFailed ();
	}

	[Fact]
	public void OnADeviceWhoseDecimalSeparatorIsACommaAnItemStillGoesBackToItsStart ()
	{
		// The device culture is kept so the finally block can restore it even if an assertion
		// throws.
		CultureInfo device = CultureInfo.CurrentCulture;
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone ();
		(comma.NumberFormat.NumberDecimalSeparator, comma.NumberFormat.NumberGroupSeparator) = (",", ".");
		CultureInfo.CurrentCulture = comma;
		try {
			AnItemOnTheWrongSpotGoesBackAndStartsNothing (1, "Eyes");
		} finally {
			CultureInfo.CurrentCulture = device;
		}
	}

	[Theory]
	[InlineData (0)]
	[InlineData (1)]
	[InlineData (2)]
	[InlineData (3)]
	[InlineData (4)]
	public void TheMainHintPointsAtTheFirstUnfinishedItem (int done)
	{
		BuildLevel ();
		// The hints still read level 7's popup flags, which level 7 clears the frame after raising them.
		JuicePopup.canStartTutorial = DeoDorandPopup07.canStartTutorial = SandwichPopup.canStartTutorial = false;
		// Only the first four items are marked here; done keys are set for items 1 to done.
		string[] keys = { SharedPreferences.isLevel08Item01Completed, SharedPreferences.isLevel08Item02Completed, SharedPreferences.isLevel08Item03Completed, SharedPreferences.isLevel08Item04Completed };
		foreach (string key in keys.Take (done))
			PlayerPrefs.SetString (key, "true");
		level.TutManagerMain.SetActive (true);
		Engine.Advance (2f);
		// Exactly one hand shows, at index done: with two items done, only the third hand is
		// active.
		Assert.Equal (new[] { done }, Enumerable.Range (0, 5).Where (i => level.TutManagerMain.transform.GetChild (i).gameObject.activeSelf));
		NoScriptFailed ();
	}
}
