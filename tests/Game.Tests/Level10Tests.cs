using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class Level10Tests : GameTest
{
	static readonly PointerEventData Pointer = new PointerEventData ();

	/// <summary>
	/// Filled by BuildLevel; these are null until it runs.
	/// </summary>
	Level10Controller level;
	GameObject canvas, girl;
	DraggingFlowerPopup01 flowerPopup;

	/// <summary>A draggable item under parent: handler, and its hidden drag image tagged tag.</summary>
	static DragsHandler10 Tool (GameObject parent, string name, string image, string tag)
	{
		// The hidden image is made first, so it is child 0 and exists before the handler wakes in
		// AddComponent.
		GameObject item = Make (name, parent);
		Make (image, item, tag, active: false);
		return item.AddComponent<DragsHandler10> ();
	}

	/// <summary>
	/// Targets are named tag + "Target", so Slot can find "Flower0iTarget" by that name.
	/// </summary>
	static Item10 Target (GameObject parent, string tag) => Make (tag + "Target", parent, tag).AddComponent<Item10> ();

	/// <summary>
	/// Drop comes before end, as an event system orders them, so the target sees the drag still in
	/// progress.
	/// </summary>
	static void Drop (DragsHandler10 tool, Item10 target)
	{
		tool.OnBeginDrag (Pointer);
		tool.OnDrag (Pointer);
		target.OnDrop (Pointer);
		tool.OnEndDrag (Pointer);
	}

	/// <summary>
	/// The path is relative to the level canvas, and only the last object's own active flag is
	/// read.
	/// </summary>
	bool Shown (string path) => canvas.transform.Find (path).gameObject.activeSelf;

	/// <summary>
	/// Sprites names the arrays' sprites "Name1".."NameN", so "HairPin1" means the first hair pin
	/// was applied.
	/// </summary>
	string GirlSprite (string part) => girl.transform.Find (part).GetComponent<Image> ().sprite.name;

	/// <summary>The level 10 scene as its path needs it: managers, the level canvas, girl, side panel, popups.</summary>
	void BuildLevel ()
	{
		// These static flags survive earlier tests, so they are reset before the scene is built.
		Item10.isFlowerPart01Reached = Item10.isFlowerPart02Reached = Item10.isFlowerPart03Reached = Item10.isFlowerPart04Reached = Item10.isFlowerPart05Reached = false;
		// Inside Engine.Build, AddComponent does not wake behaviours, so inspector fields such as
		// Particles and the image arrays are set before any script's Awake or OnEnable. The single
		// Engine.Frame after the build then starts them.
		Engine.Build (() => {
			Make ("Main Camera", tag: "MainCamera").AddComponent<Camera> ();
			Make ("GameData").AddComponent<GameData> ();
			SoundManager sound = Make ("SoundManager").AddComponent<SoundManager> ();
			sound.GirlVoice = new AudioClip[8];
			sound.GirlLaugh = new AudioClip[2];
			sound.Particles = new AudioClip[3];
			Make ("MusicBase").AddComponent<MusicBase> ().Background = new AudioClip[3];
			Make ("FacebookManager").AddComponent<FacebookManager> ();

			GameObject root = Make ("Level10");
			canvas = Make ("Canvas", root);
			canvas.AddComponent<Canvas> ();
			Make ("Close", Make ("Story", canvas, active: false)).AddComponent<Button> ();
			Make ("TopBar", canvas, active: false);
			GameObject target = Make ("TargetButton", canvas, active: false);
			TargetButtonAnim anim = target.AddComponent<TargetButtonAnim> ();
			anim.Particles = Make ("Particles", target);
			// The button animation starts disabled; the level is left to enable it.
			anim.enabled = false;
			foreach (string popup in new[] { "HairpinSelectionPopup", "FlowerSelectionPopup", "RingSelectionPopup" })
				Make (popup, canvas, active: false);
			// Arrow1..Arrow5 are direct children of the canvas, one for each tutorial step.
			Make ("TutorialManager", canvas).AddComponent<TutorialManager10> ().PointerArrows = Children (canvas, "Arrow", 5);

			girl = Make ("Girl", canvas);
			girl.AddComponent<Animation> ();
			girl.AddComponent<ScalingAnimations> ();
			foreach (string part in new[] { "Eyes", "Mouth", "Flower", "Ring", "HairPin", "Hearts" })
				Make (part, girl).AddComponent<Image> ();
			Make ("Spoon", girl);

			GameObject panel = Make ("MainSidePanel", canvas, active: false);
			Make ("BG", panel, active: false);
			// Five hidden slots, MainBarItem1..5; each gets the draggable "Itemia" tagged
			// "mainBarItemi", and the win test expects them to be shown once the story closes.
			GameObject[] bars = Children (Make ("PanelDrag", panel), "MainBarItem", 5, active: false);
			for (int i = 1; i <= 5; i++)
				Tool (bars [i - 1], "Item" + i + "a", "Item" + i + "aDragging", "mainBarItem" + i);

			GameObject popup01 = Make ("DraggingFlowerPopup01", canvas, active: false);
			flowerPopup = popup01.AddComponent<DraggingFlowerPopup01> ();
			Make ("TutorialArrow", popup01, active: false);
			flowerPopup.OffFlower = Make ("OffFlower", popup01);
			for (int i = 1; i <= 5; i++)
				Make (i.ToString (), flowerPopup.OffFlower);
			flowerPopup.LoadingBar = Make ("LoadingBar", popup01);
			flowerPopup.LoadingBar.AddComponent<Image> ();
			flowerPopup.PopUpParticles = Make ("PopUpParticles", popup01, active: false);
			// Five flower parts, each tagged "Flower0iDragging", with their hidden images as
			// BottomBarDragging, but only three target slots, Flower01..Flower03.
			flowerPopup.BottomBarMainItems = Enumerable.Range (1, 5).Select (i => Tool (popup01, "Part" + i, "Part" + i + "Dragging", "Flower0" + i + "Dragging").gameObject).ToArray ();
			flowerPopup.BottomBarDragging = flowerPopup.BottomBarMainItems.Select (item => item.transform.GetChild (0).gameObject).ToArray ();
			for (int i = 1; i <= 3; i++)
				Target (popup01, "Flower0" + i);
			// The empty popup shown when flower 4 is finally taken, which the video theory looks
			// for.
			Make ("DraggingFlowerPopup04", canvas, active: false);

			GameObject decorations = Make ("Decorations");
			Decorations10 decos = decorations.AddComponent<Decorations10> ();
			// Nine ad images, matching the nine entries of Decorations10.Level10Deco that the
			// video theory scans.
			decos.AdImages = Children (decorations, "Ad", 9);
			decos.noVideoPopup = Make ("NoVideoPopup", decorations);

			level = root.AddComponent<Level10Controller> ();
			level.Level10Canvas = canvas.GetComponent<Canvas> ();
			level.GameOverCanvas = Make ("GameOverCanvas").AddComponent<Canvas> ();
			level.MainSidePanel = panel;
			level.MainSidePanelItems = bars;
			level.Girl = girl;
			level.Particles = Children (canvas, "Particles", 2, active: false);
			level.TargetBookTicks = Children (canvas, "Tick", 5, active: false);
			level.TutManagerMain = Make ("TutManagerMain", canvas, active: false);
			level.TutManagerMain.AddComponent<TutorialManagerMain10> ().PointerHands = Children (level.TutManagerMain, "Hand", 5, active: false);
			level.EyesImages = Sprites ("Eyes", 2);
			level.HairPinImages = Sprites ("HairPin", 5);
			level.FlowerImages = Sprites ("Flower", 4);
			level.RingImages = Sprites ("Ring", 4);
			level.EatingMouthImages = Sprites ("Mouth", 3);
			level.HeartsImages = Sprites ("Hearts", 6);
		});
		Engine.Frame ();
	}

	DragsHandler10 MainBarItem (int i) => canvas.transform.Find ("MainSidePanel/PanelDrag/MainBarItem" + i + "/Item" + i + "a").GetComponent<DragsHandler10> ();

	DragsHandler10 FlowerPart (int i) => flowerPopup.BottomBarMainItems [i - 1].GetComponent<DragsHandler10> ();

	Item10 Slot (int i) => flowerPopup.transform.Find ("Flower0" + i + "Target").GetComponent<Item10> ();

	/// <summary>Drops main-bar item i on a girl's spot tagged spot and waits for the level's poll.</summary>
	void Give (int i, string spot)
	{
		Drop (MainBarItem (i), Target (canvas, spot));
		// 0.6 s gives the level time to notice the drop before the test checks what it opened.
		Engine.Advance (0.6f);
	}

	[Fact]
	public void Level10PlaysToItsWin ()
	{
		// The static selection may hold a value from the flower theory.
		Level10Controller.selectedFlower_id = 0;
		BuildLevel ();
		Assert.True (Shown ("Story"));
		// The story's close button becomes usable only after some seconds; 8 s is waited here.
		Engine.Advance (8f);
		Assert.True (canvas.transform.Find ("Story/Close").GetComponent<Button> ().interactable);
		level.HideLevel10Story ();
		Engine.Advance (2f);
		Assert.True (Shown ("TopBar") && Shown ("MainSidePanel/PanelDrag/MainBarItem5"));

		Give (1, "Hairs");
		Assert.True (Shown ("HairpinSelectionPopup"));
		Assert.Equal (new[] { "ZoomIn", "ZoomOut" }, girl.GetComponent<Animation> ().played);
		level.CloseHairPinPopupAfterCompletion (1);
		Engine.Advance (3f);
		Assert.False (Shown ("HairpinSelectionPopup"));
		Assert.Equal ("HairPin1", GirlSprite ("HairPin"));
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.isLevel10Item01Completed));

		Give (2, "Kiss");
		Engine.Advance (3f);
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.isLevel10Item02Completed));

		Give (3, "Flower");
		Assert.True (Shown ("FlowerSelectionPopup"));
		level.ShowDraggingFlowerPopup (1);
		Engine.Advance (1f);
		Assert.True (flowerPopup.gameObject.activeSelf);
		// These slots fit flower 1, which was chosen just above: parts 2 and 4 go to slots 2 and
		// 3, and parts 1, 3 and 5 go to slot 1.
		int[] slots = { 1, 2, 1, 3, 1 };
		for (int i = 1; i <= 5; i++) {
			Drop (FlowerPart (i), Slot (slots [i - 1]));
			// One frame after each drop lets the popup count the part before the next drag starts.
			Engine.Frame ();
		}
		// After the fifth part the popup closes by itself within 4 s, and the girl wears Flower1.
		Engine.Advance (4f);
		Assert.False (flowerPopup.gameObject.activeSelf);
		Assert.Equal ("Flower1", GirlSprite ("Flower"));
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.isLevel10Item03Completed));

		Give (4, "Ring");
		Assert.True (Shown ("RingSelectionPopup"));
		level.CloseRingSelectionPopup (1);
		Engine.Advance (3f);
		Assert.Equal ("Ring1", GirlSprite ("Ring"));
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.isLevel10Item04Completed));

		Give (5, "Kiss");
		// The last kiss ends the level: LevelsWon becomes 10, item 5's flag reads "false", the
		// game-over canvas shows and the level canvas hides.
		Engine.Advance (12f);
		Assert.True (girl.transform.Find ("HairPin").gameObject.activeSelf && girl.transform.Find ("Flower").gameObject.activeSelf && girl.transform.Find ("Ring").gameObject.activeSelf);
		Assert.Equal (10, PlayerPrefs.GetInt (SharedPreferences.LevelsWon));
		Assert.Equal ("false", PlayerPrefs.GetString (SharedPreferences.isLevel10Item05Completed));
		Assert.True (level.GameOverCanvas.gameObject.activeSelf);
		Assert.False (canvas.activeSelf);
		NoScriptFailed ();
	}

	[Theory]
	[InlineData (1, 2, 2, true)]
	[InlineData (1, 2, 1, false)]
	[InlineData (3, 2, 1, true)]
	[InlineData (1, 4, 3, true)]
	[InlineData (2, 4, 1, true)]
	[InlineData (2, 4, 3, false)]
	public void FlowerPartsTwoAndFourFitTheSlotOfTheChosenFlower (int flower, int part, int slot, bool fits)
	{
		BuildLevel ();
		// The flower is set after the build and the popup is shown directly, skipping the
		// selection popup.
		Level10Controller.selectedFlower_id = flower;
		flowerPopup.gameObject.SetActive (true);
		Drop (FlowerPart (part), Slot (slot));
		Engine.Frame ();
		// A fitting drop shows the matching piece under OffFlower and counts 1 reached part; a
		// wrong slot shows nothing and counts 0.
		Assert.Equal (fits, flowerPopup.OffFlower.transform.Find (part.ToString ()).gameObject.activeSelf);
		Assert.Equal (fits ? 1 : 0, DraggingFlowerPopup01.NoofReachedFlowerParts);
		NoScriptFailed ();
	}

	/// <summary>
	/// Each row gives the level method to call, a locked choice id, that choice's Level10Deco
	/// index, the popup it is made from, and the object that appears once it is taken.
	/// </summary>
	[Theory]
	[InlineData ("CloseRingSelectionPopup", 4, 8, "RingSelectionPopup", "Girl/Ring")]
	[InlineData ("CloseHairPinPopupAfterCompletion", 2, 0, "HairpinSelectionPopup", "Girl/HairPin")]
	[InlineData ("ShowDraggingFlowerPopup", 4, 5, "FlowerSelectionPopup", "DraggingFlowerPopup04")]
	public void ALockedChoiceGoesToAVideoAndIsTakenOnlyOnceTheVideoUnlocksItsSlot (string choose, int id, int slot, string popup, string result)
	{
		BuildLevel ();
		canvas.transform.Find (popup).gameObject.SetActive (true);
		// GameObject.Find reaches the active root, and Transform.Find then reaches its popup
		// whether or not it is active.
		GameObject noVideo = GameObject.Find ("Decorations").transform.Find ("NoVideoPopup").gameObject;
		// Calls the row's method, which takes the choice id, on the level by reflection.
		System.Action pick = () => typeof (Level10Controller).GetMethod (choose, new[] { typeof (int) }).Invoke (level, new object[] { id });

		// With no ad ready, picking the locked choice only shows the no-video popup.
		pick ();
		Assert.True (noVideo.activeSelf);
		// With an ad ready that finishes, the second pick plays it; after 1.5 s exactly the one
		// Deco slot is set, yet the choice is not taken and its popup stays open.
		Advertisement.MakeReady (ShowResult.Finished);
		pick ();
		Engine.Advance (1.5f);
		Assert.True (Decorations10.Level10Deco [slot]);
		Assert.Equal (new[] { slot }, Enumerable.Range (0, 9).Where (i => Decorations10.Level10Deco [i]));
		Assert.True (Shown (popup));
		Assert.False (Shown (result));

		// Once the slot is unlocked, the same pick takes the choice: the popup closes and the
		// result shows.
		pick ();
		Engine.Advance (1.5f);
		Assert.False (Shown (popup));
		Assert.True (Shown (result));
		NoScriptFailed ();
	}
}
