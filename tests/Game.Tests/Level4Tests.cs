/*
 * Builds Level 4's character scene in the test engine from path helpers, then plays it through
 * drag callbacks, the popups' public methods and PlayerPrefs. BuildLevel runs inside Engine.Build
 * and fills the fields the tests read: the five main tools, the four character spots, the popup
 * tools, the perfume jars and the bowl. Drop sends a full drag onto an Item04. Rub holds a tool at
 * a screen point with no drop at all. The theory builds only the managers and a bottom bar, to
 * test the locked clothes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 4: hair cut, beard, perfume, moustache, ear hair, then the dressing screen.</summary>
public class Level4Tests : GameTest
{
	/// <summary>
	/// One event object is shared by every drag callback, and no test sets its fields.
	/// </summary>
	static readonly PointerEventData Pointer = new PointerEventData ();

	Level4Controller level;
	GameObject canvas, character;
	/// <summary>
	/// items holds the five main tools in bar order, and jars holds all eight perfume jar handlers.
	/// </summary>
	DragsHandler04[] items, jars;
	DragsHandler04 scissors, trimmer, razor, spoon;
	Item04[] spots;
	Item04 bowl;
	HairStylePopup hairs;
	BeardMainPopup beards;
	MoustacheMainPopup moustaches;
	DressingsController dressings;

	/// <summary>The object at path ("a/b") under parent, each part made where missing, with an Image.</summary>
	static GameObject At (GameObject parent, string path, bool active = true)
	{
		// Each path part is found under the current parent or made there, and gets an Image if it
		// has none. Only the last part is set shown or hidden.
		foreach (string name in path.Split ('/')) {
			// Because existing parts are reused, a later path through PanelDrag/Spoon reaches the
			// object that an earlier call made.
			parent = parent.transform.Find (name)?.gameObject ?? Make (name, parent);
			if (parent.GetComponent<Image> () == null)
				parent.AddComponent<Image> ();
		}
		parent.SetActive (active);
		return parent;
	}

	/// <summary>A draggable at path (handler, button) with its hidden drag image "{name}Dragging" tagged tag.</summary>
	static DragsHandler04 Tool (GameObject parent, string path, string tag, bool active = true)
	{
		GameObject item = At (parent, path, active);
		// The drag image is the tool's hidden child, named after the tool.
		Make (item.name + "Dragging", item, tag, active: false).AddComponent<Image> ();
		item.AddComponent<Button> ();
		return item.AddComponent<DragsHandler04> ();
	}

	static T Popup<T> (GameObject parent, string name) where T : Component => At (parent, name, false).AddComponent<T> ();

	static Item04 Spot (GameObject parent, string tag) => Make (tag, parent, tag).AddComponent<Item04> ();

	/// <summary>
	/// The children are named Hint0 to Hint{count-1}, all hidden.
	/// </summary>
	static GameObject[] Hidden (GameObject parent, int count) => Enumerable.Range (0, count).Select (i => Make ("Hint" + i, parent, active: false)).ToArray ();

	static GameObject Hints (GameObject parent, string name)
	{
		GameObject g = Make (name, parent, active: false);
		g.AddComponent<TutorialManagerMain04> ().PointerHands = Hidden (g, 5);
		return g;
	}

	/// <summary>Camera, FacebookManager, GameData, SoundManager (with the clips the level reads) and Decorations.</summary>
	static Decorations04 Managers ()
	{
		Make ("Main Camera", tag: "MainCamera").AddComponent<Camera> ();
		Make ("FacebookManager").AddComponent<FacebookManager> ();
		Make ("GameData").AddComponent<GameData> ();
		SoundManager sound = Make ("SoundManager").AddComponent<SoundManager> ();
		sound.GirlVoice = new AudioClip[12];
		sound.BoyVoice = new AudioClip[7];
		sound.Particles = new AudioClip[5];
		sound.Scissor = new AudioClip[2];
		GameObject g = Make ("Decorations");
		Decorations04 deco = g.AddComponent<Decorations04> ();
		// Decorations gets 27 ad images.
		deco.AdImages = Hidden (g, 27);
		deco.noVideoPopup = Make ("NoVideoPopup", g, active: false);
		deco.DecoStore = Make ("DecoStore", g, active: false);
		return deco;
	}

	void BuildLevel ()
	{
		// These flags are static and would carry over from an earlier test, so they are cleared
		// before building.
		PerfumePopup.isSpoon02Active = SpoonAnim.isSpoon02AnimCompleted = false;
		Managers ();
		Make ("MusicBase").AddComponent<MusicBase> ().Background = new AudioClip[3];
		GameObject root = Make ("Level4");
		canvas = Make ("Canvas", root);
		level = root.AddComponent<Level4Controller> ();
		level.Level4Canvas = canvas.AddComponent<Canvas> ();
		level.GameOverCanvas = Make ("GameOverCanvas").AddComponent<Canvas> ();
		character = level.MainCharacter = At (canvas, "Character", false);
		foreach (string part in new[] { "Hairs", "Beard", "Mustache", "EarHairRight", "EarHairLeft" })
			At (character, part);
		// MainDroppedItem01 to MainDroppedItem04 on the character are the spots that tools 1 to 4
		// are dropped on in order; the ear hair has no spot.
		spots = Enumerable.Range (1, 4).Select (i => Spot (character, "MainDroppedItem0" + i)).ToArray ();
		At (canvas, "Seatback");
		At (canvas, "TopBar", false);
		TargetButtonAnim target = At (canvas, "TargetButton", false).AddComponent<TargetButtonAnim> ();
		target.Particles = Make ("TargetParticles", canvas, active: false);
		target.enabled = false;
		level.MainSidePanel = At (canvas, "SidePanel", false);
		At (level.MainSidePanel, "BG", false);
		// The main tools start hidden, and the test expects all five to be shown 2.5 s after the
		// build.
		items = Enumerable.Range (1, 5).Select (i => Tool (level.MainSidePanel, $"PanelDrag/MainBarItem{i}/Item{i}a", "mainBarItem" + i, false)).ToArray ();
		level.MainSidePanelItems = items.Select (t => t.gameObject).ToArray ();
		// The perfume tool is the third main tool. Its handler is off while the perfume popup is
		// open, and its sprite changes once the perfume is ready.
		level.PerfumeToolIcon = items [2].gameObject;
		level.SprayedPerfumeBottle = At (canvas, "SprayedPerfume", false);
		At (level.SprayedPerfumeBottle, "PerfumeBottle");
		level.Particles = Hidden (canvas, 2);
		level.ReadyPerfume = Make ("ReadyPerfume", canvas);
		level.TutManagerMain = Hints (root, "TutManagerMain");
		level.TutManagerMainiPad = Hints (root, "TutManagerMainiPad");
		TutorialManager04 hints = Make ("Tutorials", root).AddComponent<TutorialManager04> ();
		hints.PointerArrows = Hidden (hints.gameObject, 8);
		hints.PointerHands = Hidden (hints.gameObject, 2);

		Canvas c = level.Level4Canvas;
		hairs = Popup<HairStylePopup> (canvas, "HairsPopupMainAnim");
		hairs.myCanvas = c;
		HairStyleSecondPopup hair2 = Popup<HairStyleSecondPopup> (canvas, "HairsPopupSecond");
		hair2.myCanvas = c;
		At (hair2.gameObject, "BG");
		scissors = Tool (hair2.gameObject, "PanelDrag/MainItem/Item1a", "movingBrush");
		beards = Popup<BeardMainPopup> (canvas, "BeardPopupMainAnim");
		beards.myCanvas = c;
		BeardPopup02 beard2 = Popup<BeardPopup02> (canvas, "BeardPopupSecond");
		beard2.BG = At (beard2.gameObject, "BG");
		beard2.Particles = At (beard2.gameObject, "Particles", false);
		trimmer = Tool (beard2.gameObject, "PanelDrag/MainItem/Item1a", "MovingTrimmer");
		moustaches = Popup<MoustacheMainPopup> (canvas, "MoustachePopupMain");
		moustaches.myCanvas = c;
		MoustachePopup02 moustache2 = Popup<MoustachePopup02> (canvas, "MoustachePopupSecond");
		moustache2.BG = At (moustache2.gameObject, "BG");
		moustache2.Particles = At (moustache2.gameObject, "Particles", false);
		razor = Tool (moustache2.gameObject, "PanelDrag/MainItem/Item1a", "MovingRazor");

		PerfumePopup perfume = Popup<PerfumePopup> (canvas, "PerfumePopup");
		GameObject p = perfume.gameObject;
		perfume.PouringJar = At (p, "PouringJar");
		perfume.PouringLiquid = At (p, "PouringLiquid");
		perfume.FinalJar = At (p, "FinalJar");
		At (perfume.FinalJar, "Flavour");
		perfume.FinalBottle = At (p, "FinalBottle");
		GameObject spoon02 = At (p, "Spoon02");
		At (spoon02, "Flavour");
		spoon02.AddComponent<Animation> ();
		spoon02.AddComponent<SpoonAnim> ();
		// jars keeps all eight handlers, while perfume.Jars gets only Jar03 to Jar08 through
		// Skip(2). The test drops jars[0], which is Jar01.
		jars = Enumerable.Range (1, 8).Select (i => Tool (p, $"PanelDrag/Jar0{i}/Item{i}a", $"Jar0{i}Dragging")).ToArray ();
		perfume.Jars = jars.Skip (2).Select (j => j.gameObject).ToArray ();
		perfume.Spoon = At (p, "PanelDrag/Spoon");
		// At finds the PanelDrag/Spoon object that perfume.Spoon already holds and puts the spoon
		// tool under it.
		spoon = Tool (p, "PanelDrag/Spoon/Spoon", "SpoonDragging");
		bowl = Spot (p, "BowlDropped");

		dressings = Popup<DressingsController> (canvas, "Dressings");
		dressings.Character = At (dressings.gameObject, "Character", false);
		dressings.Scrollbar = At (dressings.gameObject, "Scrollbar", false);
		dressings.completeBtn = At (dressings.gameObject, "CompleteButton", false);
		dressings.GamePlayCanvas = c;
		dressings.GameOverCanvas = level.GameOverCanvas;
		At (canvas, "ThankUPopup", false);
	}

	/// <summary>A drag onto target as the event system sends it: drop before end drag.</summary>
	static void Drop (DragsHandler04 tool, Item04 target)
	{
		tool.OnBeginDrag (Pointer);
		tool.OnDrag (Pointer);
		target.OnDrop (Pointer);
		tool.OnEndDrag (Pointer);
	}

	/// <summary>Drags tool to the screen point (x, y) and holds it there for seconds.</summary>
	static void Rub (DragsHandler04 tool, float x, float y, float seconds)
	{
		// The mouse is placed before the drag begins, so both begin and drag see that point. The
		// tool is then held for seconds and released with no drop.
		Input.mousePosition = new Vector3 (x, y, 0f);
		tool.OnBeginDrag (Pointer);
		tool.OnDrag (Pointer);
		Engine.Advance (seconds);
		tool.OnEndDrag (Pointer);
	}

	GameObject Canvas (string path) => canvas.transform.Find (path).gameObject;

	/// <summary>
	/// Returns null when the Image has no sprite.
	/// </summary>
	static string Sprite (GameObject g) => g.GetComponent<Image> ().sprite?.name;

	/// <summary>
	/// item 1 to 5 picks its completion key, and only the string "true" counts as done.
	/// </summary>
	static bool Done (int item) => PlayerPrefs.GetString (new[] { SharedPreferences.isLevel04Item01Completed, SharedPreferences.isLevel04Item02Completed,
		SharedPreferences.isLevel04Item03Completed, SharedPreferences.isLevel04Item04Completed, SharedPreferences.isLevel04Item05Completed } [item - 1]) == "true";

	[Fact]
	public void Level4PlaysToItsWin ()
	{
		Engine.Build (BuildLevel);
		Engine.Advance (2.5f);
		Assert.True (items.All (i => i.gameObject.activeSelf));

		// Hair: the scissors over the hair, four hits, then the chosen style's frames.
		Drop (items [0], spots [0]);
		Engine.Advance (0.6f);
		Assert.True (Canvas ("HairsPopupMainAnim").activeSelf);
		// Style 2 is picked and the scissors are held at (540, 1248) for 3 s. The popup must then
		// close and the hair must show HairStyle02[3].
		hairs.onClickHairStyle (2);
		Assert.True (Canvas ("HairsPopupSecond").activeSelf);
		Rub (scissors, 540f, 1248f, 3f);
		Engine.Advance (2.5f);
		Assert.False (Canvas ("HairsPopupSecond").activeSelf);
		Assert.True (Done (1));
		Assert.Equal (AssetBundleData4.HairStyle02 [3], Sprite (character.transform.Find ("Hairs").gameObject));

		// Beard: two trimmer passes over the chin.
		Drop (items [1], spots [1]);
		Engine.Advance (0.6f);
		beards.onClickBeardStyle (2);
		// With style 2, the trimmer is held at (540, 576) for 2 s, and the beard must end on
		// FinalBeardImage[1].
		Rub (trimmer, 540f, 576f, 2f);
		Engine.Advance (2f);
		Assert.True (Done (2));
		Assert.False (Canvas ("BeardPopupSecond").activeSelf);
		Assert.Equal (AssetBundleData4.FinalBeardImage [1], Sprite (character.transform.Find ("Beard").gameObject));

		// Perfume: a jar and then the spoon onto the bowl; the ready bottle sprayed on the character.
		level.ShowPerfumeMakePopup ();
		// While the perfume popup is open, the perfume tool's drag handler is off.
		Assert.False (level.PerfumeToolIcon.GetComponent<DragsHandler04> ().enabled);
		// A jar then the spoon go onto the bowl. The 6.5 s covers the spoon animation and the
		// popup closing, after which the tool shows PerfumeIcons[1].
		Drop (jars [0], bowl);
		Engine.Advance (3f);
		Assert.True (spoon.transform.parent.gameObject.activeSelf);
		Drop (spoon, bowl);
		Engine.Advance (6.5f);
		Assert.Equal (new[] { "Spoon02Pouring" }, Canvas ("PerfumePopup/Spoon02").GetComponent<Animation> ().played.Distinct ());
		Assert.False (Canvas ("PerfumePopup").activeSelf);
		Assert.True (level.ReadyPerfume.activeSelf);
		Assert.Equal (AssetBundleData4.PerfumeIcons [1], Sprite (level.PerfumeToolIcon));
		// Dropping the ready perfume on the third spot shows the spray bottle within 1.5 s and
		// hides it again 2 s later.
		Drop (items [2], spots [2]);
		Engine.Advance (1.5f);
		Assert.True (level.SprayedPerfumeBottle.activeSelf);
		Engine.Advance (2f);
		Assert.False (level.SprayedPerfumeBottle.activeSelf);
		Assert.True (Done (3));

		// Moustache: two razor passes over the lip.
		Drop (items [3], spots [3]);
		Engine.Advance (0.6f);
		moustaches.onClickMoustacheStyle (2);
		Rub (razor, 540f, 864f, 2f);
		Engine.Advance (2f);
		Assert.True (Done (4));
		Assert.Equal (AssetBundleData4.FinalMoustacheImage [1], Sprite (character.transform.Find ("Mustache").gameObject));

		// Ear hair: the trimmer held over the right ear, then over the left.
		GameObject right = character.transform.Find ("EarHairRight").gameObject;
		Input.mousePosition = new Vector3 (378f, 768f, 0f);
		items [4].OnBeginDrag (Pointer);
		items [4].OnDrag (Pointer);
		// The drag waits at most 60 frames while the right ear hair is shown, stopping as soon as
		// it hides. The same drag then moves to (810, 768) for the left ear.
		for (int i = 0; i < 60 && right.activeSelf; i++)
			Engine.Frame ();
		Assert.False (right.activeSelf);
		Input.mousePosition = new Vector3 (810f, 768f, 0f);
		items [4].OnDrag (Pointer);
		Engine.Advance (1.8f);
		items [4].OnEndDrag (Pointer);
		Assert.False (character.transform.Find ("EarHairLeft").gameObject.activeSelf);
		Assert.True (Done (5));

		// All five done: the stage closes and the dressing screen opens.
		Engine.Advance (8f);
		Assert.False (character.activeSelf || Canvas ("SidePanel").activeSelf);
		Assert.True (Canvas ("Dressings").activeSelf && dressings.completeBtn.activeSelf);
		dressings.onCompleteButton ();
		Assert.True (Canvas ("ThankUPopup").activeSelf);
		Engine.Advance (0.6f);
		// 0.6 s after the complete button, LevelsWon must be 4. OnThankUPopup then marks the level
		// won, hides the level canvas and shows the game-over canvas.
		Assert.Equal (4, PlayerPrefs.GetInt (SharedPreferences.LevelsWon));
		dressings.OnThankUPopup ();
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.isLevel04Won));
		Assert.False (canvas.activeSelf);
		Assert.True (level.GameOverCanvas.gameObject.activeSelf);
		NoScriptFailed ();
	}

	/// <summary>
	/// Each case pairs a locked cloth id with the DecoItemNo slot its offer must report: shirt 4
	/// gives 17, pant 5 gives 22 and shoe 4 gives 25.
	/// </summary>
	[Theory]
	[InlineData ("Shirt", 4, 17)]
	[InlineData ("Pant", 5, 22)]
	[InlineData ("Shoe", 4, 25)]
	public void ALockedClothOpensTheVideoAndTheFinishedVideoUnlocksThatCloth (string cloth, int id, int slot)
	{
		Decorations04 deco = null;
		BottomBar bar = null;
		Engine.Build (() => {
			deco = Managers ();
			bar = Make ("BottomBar").AddComponent<BottomBar> ();
			bar.SelectedShirt = At (bar.gameObject, "Shirt", false);
			bar.SelectedPant = At (bar.gameObject, "Pant", false);
			bar.SelectedShoe = At (bar.gameObject, "Shoe", false);
			bar.MapShirts = Make ("MapShirts");
			bar.Particles = Make ("Particles");
		});
		Engine.Frame ();
		GameObject selected = bar.transform.Find (cloth).gameObject;
		// Pick calls onChangeShirts, onChangePants or onChangeShoes on bar by reflection, passing
		// id.
		void Pick () => typeof (BottomBar).GetMethod ("onChange" + cloth + "s").Invoke (bar, new object[] { id });

		Pick ();
		Assert.False (selected.activeSelf);
		Assert.True (deco.DecoStore.activeSelf);
		Assert.Equal (slot, PlayerPrefs.GetInt (SharedPreferences.DecoItemNo));

		Advertisement.MakeReady (ShowResult.Finished);
		deco.ShowAds ();
		// A finished ad must set Level4Deco[slot], and picking the same id again must then show
		// the cloth.
		Assert.True (Decorations04.Level4Deco [slot]);
		Pick ();
		Assert.True (selected.activeSelf);
		// Pant sprites come from AssetBundleData4, shirt and shoe sprites from AssetBundleData1.
		// id is 1-based, so shoe 4 must show ShoesImage[3].
		string[] images = cloth == "Pant" ? AssetBundleData4.PantsImage : cloth == "Shirt" ? AssetBundleData1.ShirtsImage : AssetBundleData1.ShoesImage;
		Assert.Equal (images [id - 1], Sprite (selected));
		NoScriptFailed ();
	}
}
