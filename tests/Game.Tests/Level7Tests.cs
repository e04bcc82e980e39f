/*
 * Plays level 7 through Level7Controller, the DragsHandler07 drag items, the Item07 drop targets
 * and its juice, deodorant and sandwich popups. Build makes the tutorial managers before the level
 * root, then the character, the five-tool side bar and each popup with its drag items, plus
 * sprites loaded by name from Resources; it then runs one frame. Drop replays a drag onto a
 * target, and Rub holds a drag at one viewport point until a condition holds. Tests follow
 * progress through PlayerPrefs keys, visibility and sprite names, which is why sprites are loaded
 * under their real names.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 7 (bag, juice, towel, deodorant, sandwich) through Level7Controller, DragsHandler07/Item07 and its popups.</summary>
public class Level7Tests : GameTest
{
	static readonly PointerEventData Pointer = new PointerEventData ();
	Level7Controller level;
	Transform canvas;

	/// <summary>
	/// Resources.Load gives null for a name it can't find; the tests compare sprite names such as
	/// "ReadyJuice" against these names.
	/// </summary>
	static Sprite Art (string name) => Resources.Load<Sprite> (name);

	/// <summary>
	/// 0-based: Art("Eyes", 2) loads Eyes0 and Eyes1.
	/// </summary>
	static Sprite[] Art (string name, int count) => Enumerable.Range (0, count).Select (i => Art (name + i)).ToArray ();

	static GameObject Ui (GameObject parent, string name, string tag = null, bool active = true)
	{
		GameObject g = Make (name, parent, tag, active);
		g.AddComponent<Image> ();
		return g;
	}

	/// <summary>
	/// Names are 0-based here, e.g. Arrow0 to Arrow3, and every object starts hidden.
	/// </summary>
	static GameObject[] Ui (GameObject parent, string name, int count) =>
		Enumerable.Range (0, count).Select (i => Ui (parent, name + i, active: false)).ToArray ();

	/// <summary>A drop target (Item07) tagged tag.</summary>
	static GameObject Spot (GameObject parent, string name, string tag)
	{
		GameObject g = Ui (parent, name, tag);
		g.AddComponent<Item07> ();
		return g;
	}

	/// <summary>A draggable item (Image, Button, DragsHandler07) with its hidden drag image tagged tag.</summary>
	static GameObject Tool (GameObject parent, string name, string image, string tag, bool active = true)
	{
		GameObject g = Ui (parent, name, active: active);
		g.AddComponent<Button> ();
		g.AddComponent<DragsHandler07> ();
		// The drag image is the tool's only child and is tagged for the targets that accept it.
		Ui (g, image, tag, false);
		return g;
	}

	/// <summary>The level as the scene holds it: the level's root, its canvas, popups, tutorials and the shared managers.</summary>
	void Build ()
	{
		Engine.Build (() => {
			Make ("Main Camera", tag: "MainCamera").AddComponent<Camera> ();
			Make ("MusicBase").AddComponent<MusicBase> ().Background = new AudioClip[3];
			SoundManager sound = Make ("SoundManager").AddComponent<SoundManager> ();
			sound.BoyVoice = new AudioClip[9];
			sound.GirlVoice = new AudioClip[13];
			sound.Particles = new AudioClip[3];
			// Made before the level root, so their OnEnable hands on the statics the controller's OnEnable uses.
			GameObject tutorials = Make ("Tutorials");
			TutorialManager07 hands = tutorials.AddComponent<TutorialManager07> ();
			hands.PointerArrows = Ui (tutorials, "Arrow", 4);
			hands.PointerHands = Ui (tutorials, "Hand", 3);
			tutorials.AddComponent<TutorialManager07Popups> ().PointerHands = Ui (tutorials, "PopupHand", 7);

			GameObject root = Make ("Level7"), c = Make ("Canvas", root);
			canvas = c.transform;
			// The tutorials are moved under the canvas only after they are made, so they still
			// come before the level root.
			tutorials.transform.SetParent (canvas);
			level = root.AddComponent<Level7Controller> ();
			level.Level7Canvas = c.AddComponent<Canvas> ();
			// Unlike the level's canvas, the game-over canvas starts active here; the win test
			// waits for it to be active.
			level.GameOverCanvas = Make ("GameOverCanvas").AddComponent<Canvas> ();
			GameObject main = Make ("TutorialMain", c, active: false);
			main.AddComponent<TutorialManagerMain07> ().PointerHands = Ui (main, "Hand", 5);
			level.TutManagerMain = main;
			Make ("Close", Make ("Story", c, active: false)).AddComponent<Button> ();
			Make ("TopBar", c, active: false);
			GameObject target = Make ("TargetButton", c, active: false);
			TargetButtonAnim spin = target.AddComponent<TargetButtonAnim> ();
			spin.Particles = Make ("Particles", target, active: false);
			spin.enabled = false;
			level.Particles = new[] { Make ("Particles0", c, active: false), Make ("Particles1", c, active: false) };

			GameObject character = level.Character = Make ("Character", c, active: false);
			foreach (string part in new[] { "Eyes", "Face", "BlowingBag", "Sandwich", "Glass" })
				Ui (character, part, active: part == "Eyes" || part == "Face");
			// Body is the one target for the side-bar items, tagged MainDroppedItem01.
			Spot (character, "Body", "MainDroppedItem01");
			level.EyesImages = Art ("Eyes", 2);
			level.BlowingBagImages = Art ("Bag", 3);
			level.GlassImages = Art ("Glass", 5);
			level.SandwichImages = Art ("Sandwich", 4);
			level.EatingFaceImages = Art ("Eating", 3);
			level.PanicImage = Art ("Panic");
			level.HappyImage = Art ("Happy");
			level.NormalImage = Art ("Normal");
			level.DrinkingImage = Art ("Drinking");
			level.EmptyDeoImage = Art ("EmptyDeo");
			level.EmptyBreadImage = Art ("EmptyBread");
			level.EmptyGlassIcon = Art ("EmptyGlass");

			level.MainSidePanel = Make ("SidePanel", c, active: false);
			Make ("BG", level.MainSidePanel, active: false);
			GameObject bar = Make ("PanelDrag", level.MainSidePanel);
			// Tool n is SidePanel/PanelDrag/MainBarItemn/Itemna, the path that Bar plus n builds.
			level.MainSidePanelItems = Enumerable.Range (1, 5).Select (n =>
				Tool (Make ("MainBarItem" + n, bar), "Item" + n + "a", "Item" + n + "aDragging", "mainBarItem" + n, false)).ToArray ();

			GameObject smell = Make ("SmellAnim", c, active: false);
			SmellAnimation smells = smell.AddComponent<SmellAnimation> ();
			smells.SmellAnimArray = Art ("Smell", 5);
			smells.smellLeft = Ui (smell, "smellLeft").GetComponent<Image> ();
			smells.smellRight = Ui (smell, "smellright").GetComponent<Image> ();
			Ui (c, "SudationAnim", active: false).AddComponent<SudationAnim> ().SudationImages = Art ("Sweat", 4);
			// The store starts hidden; the sandwich theory expects it to open when the sandwich is
			// locked.
			Make ("ProToolStore", c, active: false);

			GameObject juice = Make ("JuicePopup", c, active: false);
			JuicePopup juicePopup = juice.AddComponent<JuicePopup> ();
			// CurrentFruit01 to 03 show the recipe; the recipe test reads their sprite names.
			for (int n = 1; n <= 3; n++)
				Ui (juice, "CurrentFruit0" + n).AddComponent<Button> ();
			juicePopup.Juicer = Spot (juice, "Juicer", "Juicer");
			Ui (juicePopup.Juicer, "Shake");
			foreach (string part in new[] { "IceBowl", "JuicerCap", "PouringJug", "ButtonImage", "Button" })
				Ui (juice, part);
			Spot (juice, "Glass", "ShakeGlass");
			GameObject fruits = Make ("PanelDrag", juice);
			// Each fruit's drag image is tagged with its own name, Jar0nDragging; the jug's image
			// is named Item7aDragging but tagged Jar07Dragging.
			juicePopup.DraggingFruits = Enumerable.Range (1, 6).Select (n => Tool (fruits, "Fruit0" + n, "Jar0" + n + "Dragging", "Jar0" + n + "Dragging")).ToArray ();
			Tool (fruits, "Spoon08", "Jar08Dragging", "Jar08Dragging");
			juicePopup.DraggingJug = Tool (fruits, "Jug", "Item7aDragging", "Jar07Dragging");
			juicePopup.Particles = Make ("Particles", juice, active: false);
			juicePopup.MyCanvas = level.Level7Canvas;
			juicePopup.Fruits = Art ("Fruit", 6);
			juicePopup.FruitsInJuicer = Art ("InJuicer", 3);
			juicePopup.BowlImages = Art ("Bowl", 1);
			juicePopup.PouringJugImages = Art ("Pouring", 4);
			juicePopup.JuicerJugImages = Art ("Jug", 2);
			juicePopup.FillingGlassImages = Art ("Filling", 5);
			juicePopup.ReadyJuiceIcon = Art ("ReadyJuice");

			GameObject deo = Make ("DeoPopup", c, active: false);
			DeoDorandPopup07 deoPopup = deo.AddComponent<DeoDorandPopup07> ();
			DeoRefillButtonAnim refill = deo.AddComponent<DeoRefillButtonAnim> ();
			// The refill animation starts disabled, with its two sprites and button image set
			// ready.
			refill.enabled = false;
			refill.refillBtns = Art ("Refill", 2);
			refill.refillButton = Ui (deo, "Refill").GetComponent<Image> ();
			refill.refillButton.gameObject.AddComponent<DeoRefillButton> ();
			Make ("Top", deo);
			deoPopup.LoadingBar = Ui (deo, "LoadingBar");
			deoPopup.Particles = Make ("Particles", deo, active: false);
			deoPopup.MyCanvas = level.Level7Canvas;
			deoPopup.FullDeoImage = Art ("FullDeo");

			GameObject sandwich = Make ("SandwichPopup", c, active: false);
			SandwichPopup sandwichPopup = sandwich.AddComponent<SandwichPopup> ();
			foreach (string part in new[] { "CheeseKnifeAnim", "CheeseOnBread", "Salad01Filled", "Salad02Filled", "Completed01", "Completed02" })
				Ui (sandwich, part);
			// Two targets share the tag Sandwich02: body, where the knife goes, and Salad02Layer.
			Spot (sandwich, "CheesePlate", "Sandwich03");
			Spot (sandwich, "body", "Sandwich02");
			Spot (sandwich, "Salad01Layer", "Sandwich01");
			Spot (sandwich, "Salad02Layer", "Sandwich02");
			GameObject pieces = sandwichPopup.PanelDrag = Make ("PanelDrag", sandwich);
			// The knife sits one level deeper, so its path is Knife01/Item03.
			Tool (Make ("Knife01", pieces), "Item03", "Knife03Dragging", "SandwichItem03");
			Tool (pieces, "Salad01", "Salad01Dragging", "SandwichItem01");
			Tool (pieces, "Salad02", "Salad02Dragging", "SandwichItem02");
			sandwichPopup.Particles = Make ("Particles", sandwich, active: false);
			sandwichPopup.MyCanvas = level.Level7Canvas;
			sandwichPopup.CheeseKnife = Art ("CheeseKnife");
			sandwichPopup.SimpleKnife = Art ("SimpleKnife");
			sandwichPopup.ReadySandwich = Art ("ReadySandwich");
			sandwichPopup.EmptyBread = Art ("EmptyBread");
			sandwichPopup.ReadySandwichIcon = Art ("ReadySandwichIcon");
			sandwichPopup.CheeseImages = Art ("Cheese", 2);
		});
		Engine.Frame ();
	}

	/// <summary>
	/// Paths are relative to the level's canvas.
	/// </summary>
	T Get<T> (string path) => canvas.Find (path).GetComponent<T> ();

	bool Shown (string path) => canvas.Find (path).gameObject.activeSelf;

	/// <summary>Drags item onto target as the event system does: the target's OnDrop before the item's OnEndDrag.</summary>
	void Drop (string item, string target)
	{
		DragsHandler07 tool = Get<DragsHandler07> (item);
		tool.OnBeginDrag (Pointer);
		tool.OnDrag (Pointer);
		Get<Item07> (target).OnDrop (Pointer);
		// The drop lands while the drag is open, and the end comes after it.
		tool.OnEndDrag (Pointer);
	}

	/// <summary>Runs frames until done holds, failing after seconds.</summary>
	/// <summary>Holds item's drag with the pointer at viewport (x, y) until done holds.</summary>
	void Rub (string item, float x, float y, Func<bool> done)
	{
		DragsHandler07 tool = Get<DragsHandler07> (item);
		tool.OnBeginDrag (Pointer);
		// The pointer is set once, before OnDrag, and then held.
		Input.mousePosition = new Vector3 (x * Screen.width, y * Screen.height, 0f);
		tool.OnDrag (Pointer);
		// The drag stays open for as long as Until keeps running frames, at most 12 seconds.
		Until (done, 12f);
		tool.OnEndDrag (Pointer);
	}

	/// <summary>
	/// Bar + "3/Item3a" resolves to the towel's handler.
	/// </summary>
	const string Bar = "SidePanel/PanelDrag/MainBarItem";

	[Fact]
	public void PlayingTheBagJuiceTowelDeodorantAndSandwichWinsTheLevel ()
	{
		// Setting isSmellRemoved before Build is the win test's start state; the armpit test
		// builds without it.
		PlayerPrefs.SetString (SharedPreferences.isSmellRemoved, "true");
		Build ();
		// 4.1 s brings up the story, and closing it plus 4 s more shows the smell, the sweat and
		// the character.
		Engine.Advance (4.1f);
		level.HideLevel07Story ();
		Engine.Advance (4f);
		Assert.True (Shown ("SmellAnim") && Shown ("SudationAnim") && Shown ("Character"));

		Drop (Bar + "1/Item1a", "Character/Body");
		Until (() => Pref (SharedPreferences.isLevel07Item01Completed) == "true", 8f);

		level.OpenJuicePopup ();
		// Fruits 1, 4 and 6 match the first recipe {0, 3, 5} of 0-based sprite indices, Fruit0,
		// Fruit3 and Fruit5.
		foreach (int fruit in new[] { 1, 4, 6 })
			Drop ("JuicePopup/PanelDrag/Fruit0" + fruit, "JuicePopup/Juicer");
		Until (() => Shown ("JuicePopup/PanelDrag/Spoon08"), 3f);
		Drop ("JuicePopup/PanelDrag/Spoon08", "JuicePopup/Juicer");
		Until (() => Shown ("JuicePopup/Button"), 3f);
		Get<JuicePopup> ("JuicePopup").PressJuicerButton ();
		Until (() => Get<DragsHandler07> ("JuicePopup/PanelDrag/Jug").enabled, 5f);
		Drop ("JuicePopup/PanelDrag/Jug", "JuicePopup/Glass");
		Until (() => !Shown ("JuicePopup"), 5f);
		Assert.Equal ("ReadyJuice", Get<Image> (Bar + "2/Item2a").sprite.name);
		Drop (Bar + "2/Item2a", "Character/Body");
		Until (() => Pref (SharedPreferences.isLevel07Item02Completed) == "true", 8f);

		Rub (Bar + "3/Item3a", 0.5f, 0.6f, () => Pref (SharedPreferences.isLevel07Item03Completed) == "true");
		Assert.False (Shown ("SudationAnim"));

		level.showDeoPopup ();
		// Each of the three refills is a pointer-down on the button, then the popup's press, then
		// 1.3 s.
		for (int press = 0; press < 3; press++) {
			Get<DeoRefillButton> ("DeoPopup/Refill").OnPointerDown (Pointer);
			Get<DeoDorandPopup07> ("DeoPopup").DeoRefillPressed ();
			Engine.Advance (1.3f);
		}
		Until (() => !Shown ("DeoPopup"), 5f);
		Assert.StartsWith ("Refill", Get<Image> ("DeoPopup/Refill").sprite.name);
		Assert.Equal ("FullDeo", Get<Image> (Bar + "4/Item4a").sprite.name);
		// One counter serves both armpits: two rubs on the left clear it, two more on the right.
		Rub (Bar + "4/Item4a", 0.2f, 0.2f, () => PlayerPrefs.GetInt ("TimeToRemoveSmell") == 2);
		Rub (Bar + "4/Item4a", 0.9f, 0.2f, () => Pref (SharedPreferences.isLevel07Item04Completed) == "true");
		Engine.Frame ();
		Assert.False (Shown ("SmellAnim"));

		// The pro-tool key unlocks the sandwich, which otherwise opens the store, as the theory
		// below shows.
		PlayerPrefs.SetString (SharedPreferences.isProTool07Unlocked, "true");
		level.OpenSandwichPopup ();
		// The knife goes on the cheese plate first, then twice on the body, before the salads
		// appear.
		Drop ("SandwichPopup/PanelDrag/Knife01/Item03", "SandwichPopup/CheesePlate");
		Engine.Advance (1.5f);
		Drop ("SandwichPopup/PanelDrag/Knife01/Item03", "SandwichPopup/body");
		Engine.Advance (0.7f);
		Drop ("SandwichPopup/PanelDrag/Knife01/Item03", "SandwichPopup/body");
		Until (() => Shown ("SandwichPopup/PanelDrag/Salad02"), 4f);
		Drop ("SandwichPopup/PanelDrag/Salad01", "SandwichPopup/Salad01Layer");
		Drop ("SandwichPopup/PanelDrag/Salad02", "SandwichPopup/Salad02Layer");
		Until (() => !Shown ("SandwichPopup"), 5f);
		Assert.Equal ("ReadySandwichIcon", Get<Image> (Bar + "5/Item5a").sprite.name);
		Drop (Bar + "5/Item5a", "Character/Body");

		// The win records LevelsWon as 7 and unlocks the next level, the item 5 key still reads
		// "false", and the face shows Happy.
		Until (() => level.GameOverCanvas.gameObject.activeSelf, 15f);
		Assert.Equal (7, PlayerPrefs.GetInt (SharedPreferences.LevelsWon));
		Assert.Equal ("true", Pref (SharedPreferences.LockRemoved [7]));
		Assert.Equal ("false", Pref (SharedPreferences.isLevel07Item05Completed));
		Assert.False (level.Level7Canvas.gameObject.activeSelf);
		Assert.Equal ("Happy", level.Character.transform.Find ("Face").GetComponent<Image> ().sprite.name);
		NoScriptFailed ();
	}

	[Fact]
	public void RubbingTheArmpitsInTurnClearsBothSmells ()
	{
		Build ();
		Engine.Advance (4.1f);
		level.HideLevel07Story ();
		Engine.Advance (4f);
		DeoDorandPopup07.isDeoFull = true;
		Get<DragsHandler07> (Bar + "4/Item4a").enabled = true;
		// The rubs alternate left at 0.2 and right at 0.9, and the counter steps 1 to 4. Rub waits
		// inside each pass, so the lambda reads rub before the loop increments it.
		for (int rub = 1; rub <= 4; rub++)
			Rub (Bar + "4/Item4a", rub % 2 == 1 ? 0.2f : 0.9f, 0.2f, () => PlayerPrefs.GetInt ("TimeToRemoveSmell") == rub);
		Until (() => Pref (SharedPreferences.isLevel07Item04Completed) == "true", 3f);
		NoScriptFailed ();
	}

	[Fact]
	public void EachOpeningOfTheJuicePopupAsksForTheNextOfSixRecipes ()
	{
		Build ();
		// Seven openings wrap the six recipes once: the seventh repeats the first, and the saved
		// counter then reads 1.
		int[][] recipes = { new[] { 0, 3, 5 }, new[] { 1, 3, 4 }, new[] { 5, 2, 3 }, new[] { 2, 3, 4 }, new[] { 5, 2, 3 }, new[] { 1, 0, 4 }, new[] { 0, 3, 5 } };
		foreach (int[] recipe in recipes) {
			level.OpenJuicePopup ();
			Assert.Equal (recipe.Select (i => "Fruit" + i), Enumerable.Range (1, 3).Select (n => Get<Image> ("JuicePopup/CurrentFruit0" + n).sprite.name));
			Get<JuicePopup> ("JuicePopup").CloseJuicePopup ();
		}
		Assert.Equal (1, PlayerPrefs.GetInt ("JuicePopupCounter"));
		NoScriptFailed ();
	}

	[Theory]
	[InlineData (null, true)]
	[InlineData ("isProTool07Unlocked", false)]
	[InlineData ("isAllProToolsPurchased", false)]
	public void ALockedSandwichOpensTheProToolStore (string unlocked, bool store)
	{
		Build ();
		if (unlocked != null)
			PlayerPrefs.SetString (unlocked, "true");
		level.OpenSandwichPopup ();
		Assert.Equal (store, Shown ("ProToolStore"));
		Assert.Equal (!store, Shown ("SandwichPopup"));
		NoScriptFailed ();
	}
}
