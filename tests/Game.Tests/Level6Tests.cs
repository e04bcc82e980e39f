/*
 * Plays level 6, the car repair, through Level6Controller, the DragsHandler06 drag items, the
 * Item06 drop spots and the battery, bulb and wires popups. BuildLevel first sets every public
 * static bool of four classes back to false, because those flags outlive a test. It then builds
 * the scene and advances four seconds, after which the car is shown. Fields keep the built
 * objects, plus a map from tag to drop spot, so tests can address targets by tag. Drop, Hold,
 * PointAt and Press replay input in the event system's order, and tests then advance time and
 * check visibility and PlayerPrefs keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class Level6Tests : GameTest
{
	/// <summary>
	/// The same empty pointer data goes to every callback; positions come from Input.mousePosition
	/// through PointAt.
	/// </summary>
	static readonly PointerEventData Pointer = new PointerEventData ();
	/// <summary>
	/// The order pairs with wireEnds: wire end i belongs on Terminals[i], so ends 0 and 1 are the
	/// blue pair and ends 4 and 5 the red pair.
	/// </summary>
	static readonly string[] Terminals = { "BlueRight", "BlueLeft", "GreenRight", "GreenLeft", "RedRight", "RedLeft" };

	/// <summary>
	/// Instance fields: xUnit makes a new test-class instance for each test, so the spots map
	/// starts empty every time.
	/// </summary>
	Level6Controller level;
	GameObject canvas, car, dusts, gameOver;
	DragsHandler06[] tools, fuses, bulbParts, wireEnds;
	BatteryPopup battery;
	BulbPopupController bulb;
	WiresPopup wires;
	/// <summary>
	/// Keyed by tag, e.g. "Battery" or "Fuse03"; Spot fills it.
	/// </summary>
	readonly Dictionary<string, Item06> spots = new Dictionary<string, Item06> ();

	static T Add<T> (GameObject parent, string name, bool active = true, string tag = null) where T : Component =>
		Make (name, parent, tag, active).AddComponent<T> ();

	/// <summary>
	/// 1-based names, hidden unless active is passed.
	/// </summary>
	static GameObject[] Many (GameObject parent, string prefix, int n, bool active = false) =>
		Enumerable.Range (1, n).Select (i => Make (prefix + i, parent, active: active)).ToArray ();

	/// <summary>A draggable with an Image, handler and hidden drag image (child name and tag image).</summary>
	static DragsHandler06 Draggable (GameObject parent, string name, string image, string tag = null, bool active = true)
	{
		GameObject item = Make (name, parent, active: active);
		item.AddComponent<Image> ();
		// The drag image is the item's first and only child here, which DragImage relies on; its
		// tag defaults to its own name, e.g. "Fuse02Dragging".
		Add<Image> (item, image, false, tag ?? image);
		return item.AddComponent<DragsHandler06> ();
	}

	/// <summary>
	/// Takes child 0, so adding any other child before the drag image would make this return the
	/// wrong object.
	/// </summary>
	static GameObject DragImage (Component tool) => tool.transform.GetChild (0).gameObject;

	/// <summary>
	/// The spot is named tag + "Spot", tagged tag and stored under tag; reusing a tag replaces the
	/// map entry.
	/// </summary>
	void Spot (GameObject parent, string tag) => spots [tag] = Add<Item06> (parent, tag + "Spot", tag: tag);

	/// <summary>Level 6 as its scene holds it: managers, the car, the side bar and the three popups.</summary>
	void BuildLevel ()
	{
		// Public static bool fields of these four types are found by reflection and set to false,
		// covering flags such as isBonetClosed and isDust06Removed.
		foreach (Type t in new[] { typeof (Item06), typeof (DragsHandler06), typeof (Level6Controller), typeof (CarZoomController) })
			foreach (FieldInfo f in t.GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => f.FieldType == typeof (bool)))
				f.SetValue (null, false);
		Engine.Build (() => {
			// The camera is tagged MainCamera, and the EventSystem provides EventSystem.current,
			// which Press uses to select a button.
			Make ("Main Camera", tag: "MainCamera").AddComponent<Camera> ();
			Make ("EventSystem").AddComponent<EventSystem> ();
			SoundManager sound = Make ("SoundManager").AddComponent<SoundManager> ();
			sound.Particles = new AudioClip[2];
			sound.BoyVoice = new AudioClip[9];
			sound.GirlVoice = new AudioClip[14];
			Make ("MusicBase").AddComponent<MusicBase> ().Background = new AudioClip[3];
			Make ("FacebookManager").AddComponent<FacebookManager> ();
			GameObject root = Make ("Level6");
			canvas = Make ("Canvas", root);
			canvas.AddComponent<Canvas> ();
			gameOver = Make ("GameOverCanvas", active: false);
			gameOver.AddComponent<Canvas> ();
			level = root.AddComponent<Level6Controller> ();
			level.Level6Canvas = canvas.GetComponent<Canvas> ();
			level.GameOverCanvas = gameOver.GetComponent<Canvas> ();
			level.Particles = Many (root, "Particles", 3);
			level.FillingBar = Add<Image> (canvas, "FillingBar").gameObject;
			foreach (string name in new[] { "TopBar", "ThankUPopup", "FuelTankAnim", "FuelFillingBar" })
				Make (name, canvas, active: false);
			TargetButtonAnim target = Add<TargetButtonAnim> (canvas, "TargetButton", false);
			target.Particles = Make ("Particles", target.gameObject);
			target.enabled = false;
			Add<TutorialManager06> (canvas, "Tutorial").PointerArrows = Many (canvas, "Arrow", 7);
			Add<TutorialManager06Popup> (canvas, "PopupTutorial").PointerHands = Many (canvas, "PopupHand", 9);
			// Both tutorial fields point to one object, so whichever of the two the controller
			// uses, the same hands are shown.
			level.TutManagerMain = level.TutManagerMainiPad = Make ("TutManagerMain", canvas, active: false);
			level.TutManagerMain.AddComponent<TutorialManagerMain06> ().PointerHands = Many (canvas, "Hand", 5);

			// The car starts hidden; after BuildLevel's four seconds the first test asserts it is
			// shown.
			car = level.Car = Make ("Car", canvas, active: false);
			car.AddComponent<Animation> ();
			car.AddComponent<CarZoomController> ();
			foreach (string part in new[] { "Smoke", "Sparking", "FuelCap" })
				Add<Image> (car, part);
			Make ("BrokenLight", car);
			Make ("OpenBonnet", car);
			// Tools 1 to 4 are dropped on these in turn: Battery, HeadLight, Wires, then FuelTank;
			// tool 0 is the polish for the dust.
			foreach (string tag in new[] { "Battery", "HeadLight", "Wires", "FuelTank" })
				Spot (car, tag);
			dusts = level.CarDusts = Make ("CarDusts", canvas);
			// Dust01 to Dust07 start shown; the polish clears each one only inside its own box.
			Many (dusts, "Dust0", 7, true);

			level.MainSidePanel = Make ("MainSidePanel", canvas, active: false);
			Make ("BG", level.MainSidePanel, active: false);
			GameObject bar = Make ("PanelDrag", level.MainSidePanel);
			// Each tool's handler sits on Itemna under MainBarItemn, with a hidden drag image
			// tagged mainBarItemn; the items start hidden.
			tools = Enumerable.Range (1, 5).Select (n => Draggable (Make ("MainBarItem" + n, bar), "Item" + n + "a", "Item" + n + "aDragging", "mainBarItem" + n, false)).ToArray ();
			level.MainSidePanelItems = tools.Select (t => t.gameObject).ToArray ();

			battery = Add<BatteryPopup> (canvas, "BatteryPopup", false);
			GameObject b = battery.gameObject;
			battery.BatteryFuses = Many (b, "BatteryFuse", 4);
			battery.AnimatedFuses = Many (b, "AnimatedFuse", 4);
			fuses = Enumerable.Range (1, 4).Select (n => Draggable (b, "FuseItem0" + n, "Fuse0" + n + "Dragging")).ToArray ();
			battery.BottomBarMainItems = fuses.Select (f => f.gameObject).ToArray ();
			// The popup is given the fuses' drag images; the battery test reads the saved position
			// of one of them.
			battery.DraggingFuses = fuses.Select (DragImage).ToArray ();
			battery.LoadingBar = Add<Image> (b, "LoadingBar").gameObject;
			battery.Particles = Make ("Particles", b, active: false);
			// FuseDrop's four slot fields point at the drop spots Fuse01 to Fuse04; while a fuse
			// is dragged, only its own slot is shown.
			FuseDrop slots = b.AddComponent<FuseDrop> ();
			for (int n = 1; n <= 4; n++)
				Spot (b, "Fuse0" + n);
			(slots.Fuse01, slots.Fuse02, slots.Fuse03, slots.Fuse04) = (spots ["Fuse01"].gameObject, spots ["Fuse02"].gameObject, spots ["Fuse03"].gameObject, spots ["Fuse04"].gameObject);

			bulb = Add<BulbPopupController> (canvas, "BulbPopup", false);
			GameObject p = bulb.gameObject;
			bulb.DraggingPanel = Make ("DraggingPanel", p);
			// Part n is Bulb0n/Item0n with drag image Bulb0nDragging; the parts fit only in order
			// 1, 2, 3.
			bulbParts = Enumerable.Range (1, 3).Select (n => Draggable (Make ("Bulb0" + n, bulb.DraggingPanel), "Item0" + n, "Bulb0" + n + "Dragging")).ToArray ();
			bulb.DraggingBulbParts = bulbParts.Select (DragImage).ToArray ();
			bulb.Wires = Many (p, "Wire", 2);
			bulb.WiresFull = Many (p, "WireFull", 2);
			(bulb.FixedBulb, bulb.LightenBulb, bulb.Particles) = (Make ("FixedBulb", p), Make ("LightenBulb", p), Make ("Particles", p));
			foreach (string button in new[] { "WireBlueBtn", "WireRedBtn", "ButtonBlue", "ButtonRed" })
				Add<Button> (p, button);

			wires = Add<WiresPopup> (canvas, "WiresPopup", false);
			GameObject w = wires.gameObject;
			wires.Fuses = Make ("Fuses", w);
			foreach (string colour in new[] { "Blue", "Green", "Red" })
				Add<Image> (wires.Fuses, colour);
			wires.WirePanel = Make ("WirePanel", w);
			// Wire end n is Wire0n/Item0n under the wire panel; the ends are dropped on Terminals
			// in the same order.
			wireEnds = Enumerable.Range (1, 6).Select (n => Draggable (Make ("Wire0" + n, wires.WirePanel), "Item0" + n, "Wire0" + n + "Dragging")).ToArray ();
			wires.FullWires = Make ("FullWires", w);
			wires.Particles = Make ("Particles", w);
			// Each terminal has a full-wire image with the same name under FullWires, shown when
			// its end lands, and a drop spot tagged with that name.
			foreach (string terminal in Terminals) {
				Make (terminal, wires.FullWires);
				Spot (w, terminal);
			}
		});
		Engine.Advance (4f);
	}

	/// <summary>A tap on one of the bulb popup's main buttons: the event system selects it and, while it is enabled, clicks it.</summary>
	void Press (string button)
	{
		// The button is selected before MainButtonsPressed runs, and that call takes no argument;
		// the bulb test shows the result depends on which button was pressed.
		GameObject pressed = bulb.transform.Find (button).gameObject;
		EventSystem.current.SetSelectedGameObject (pressed);
		// A disabled button still changes the selection but is not clicked.
		if (pressed.GetComponent<Button> ().enabled)
			bulb.MainButtonsPressed ();
	}

	/// <summary>A drag onto a drop target as the event system delivers it: drop before end drag.</summary>
	static void Drop (DragsHandler06 tool, Item06 spot)
	{
		// The spot's OnDrop comes while the drag is open, and OnEndDrag only after it.
		tool.OnBeginDrag (Pointer);
		tool.OnDrag (Pointer);
		spot.OnDrop (Pointer);
		tool.OnEndDrag (Pointer);
	}

	/// <summary>
	/// Takes viewport fractions: (0.5, 0.5) on a 1024×768 screen puts the mouse at (512, 384).
	/// </summary>
	static void PointAt (float x, float y) => Input.mousePosition = new Vector3 (x * Screen.width, y * Screen.height, 0f);

	/// <summary>Holds a bulb part at a viewport point until the popup's poll has seen it. Once fitted
	/// the part's handler is off, and the event system sends no end drag to a disabled handler.</summary>
	static void Hold (DragsHandler06 part, float x, float y)
	{
		part.OnBeginDrag (Pointer);
		PointAt (x, y);
		part.OnDrag (Pointer);
		// 0.7 s is the wait the tests allow; a part that doesn't fit stays mid-drag, and the bulb
		// test ends that drag itself.
		Engine.Advance (0.7f);
	}

	bool Shown (GameObject parent, string child) => parent.transform.Find (child).gameObject.activeSelf;

	/// <summary>
	/// Reads a string pref; completion keys hold "true" or "false".
	/// </summary>
	static string Key (string key) => PlayerPrefs.GetString (key);

	[Fact]
	public void TheCarIsRepairedToTheWin ()
	{
		BuildLevel ();
		Assert.True (car.activeSelf);

		// Battery: the tool drop and 5 s open the popup; each fuse then goes on its own slot, and
		// 4 s later the popup is closed and the smoke is gone.
		Drop (tools [1], spots ["Battery"]);
		Engine.Advance (5f);
		Assert.True (battery.gameObject.activeSelf);
		for (int i = 0; i < 4; i++)
			Drop (fuses [i], spots ["Fuse0" + (i + 1)]);
		Engine.Advance (4f);
		Assert.False (battery.gameObject.activeSelf || Shown (car, "Smoke"));
		Assert.Equal ("true", Key (SharedPreferences.isLevel06Item02Completed));

		// Headlight: 0.2 s lets the popup open. The three parts are then held inside their boxes
		// in turn, both wires are pressed, and the main-button call is made twice with nothing
		// selected.
		Drop (tools [2], spots ["HeadLight"]);
		Engine.Advance (0.2f);
		Hold (bulbParts [0], 0.65f, 0.6f);
		Hold (bulbParts [1], 0.35f, 0.5f);
		Hold (bulbParts [2], 0.3f, 0.4f);
		bulb.WireBluePressed ();
		bulb.WireRedPressed ();
		bulb.MainButtonsPressed ();
		bulb.MainButtonsPressed ();
		Engine.Advance (3f);
		Assert.False (bulb.gameObject.activeSelf || Shown (car, "BrokenLight"));
		Assert.Equal ("true", Key (SharedPreferences.isLevel06Item03Completed));

		// Wires: one frame opens the popup; all six ends go on their own terminals, and 10 s later
		// the sparking stops.
		Drop (tools [3], spots ["Wires"]);
		Engine.Frame ();
		for (int i = 0; i < 6; i++)
			Drop (wireEnds [i], spots [Terminals [i]]);
		Engine.Advance (10f);
		Assert.False (wires.gameObject.activeSelf || Shown (car, "Sparking"));
		Assert.Equal ("true", Key (SharedPreferences.isLevel06Item04Completed));

		// Fuel: the polish tool is disabled 1 s into refuelling and enabled again after 8 s more,
		// once the bonnet and fuel cap close.
		Drop (tools [4], spots ["FuelTank"]);
		Engine.Advance (1f);
		Assert.False (tools [0].enabled);
		Engine.Advance (8f);
		Assert.True (tools [0].enabled);
		Assert.False (Shown (car, "OpenBonnet") || Shown (car, "FuelCap"));
		Assert.Equal ("true", Key (SharedPreferences.isLevel06Item05Completed));

		// The dust last: the polish rubbed over the seven boxes.
		tools [0].OnBeginDrag (Pointer);
		// The polish is dragged over one point in each dust box for one second each, seven boxes
		// in all, to clear every dust.
		foreach (var (x, y) in new[] { (0.6f, 0.25f), (0.4f, 0.25f), (0.35f, 0.35f), (0.35f, 0.45f), (0.8f, 0.55f), (0.8f, 0.45f), (0.8f, 0.35f) }) {
			PointAt (x, y);
			tools [0].OnDrag (Pointer);
			Engine.Advance (1f);
		}
		tools [0].OnEndDrag (Pointer);
		Assert.All (Enumerable.Range (0, 7), i => Assert.False (dusts.transform.GetChild (i).gameObject.activeSelf));
		// The win records LevelsWon as 6 and unlocks the next level, while the item 1 key still
		// reads "false".
		Assert.Equal (6, PlayerPrefs.GetInt (SharedPreferences.LevelsWon));
		Assert.Equal ("true", Key (SharedPreferences.LockRemoved [6]));
		Assert.Equal ("true", Key (SharedPreferences.isLevel06Won));
		Assert.Equal ("false", Key (SharedPreferences.isLevel06Item01Completed));
		Engine.Advance (5f);
		Assert.True (Shown (canvas, "ThankUPopup"));
		// Each drop's begin and end drag come in one frame, and the car still zooms in, then out.
		Assert.Equal (new[] { "CarZoomIn", "CarZoomOut" }, car.GetComponent<Animation> ().played.Take (2));

		// Leaving the thank-you popup hides the level's canvas and shows the game-over canvas.
		level.OnThankUPopup ();
		Assert.False (canvas.activeSelf);
		Assert.True (gameOver.activeSelf);
		NoScriptFailed ();
	}

	[Fact]
	public void TheBatteryCountsEachFuseOnceOnItsOwnSlotAndShowsTheSlotOfTheFuseDragged ()
	{
		BuildLevel ();
		Drop (tools [1], spots ["Battery"]);
		Engine.Advance (5f);
		// While fuse 2 is dragged, only slot Fuse02 is shown.
		fuses [1].OnBeginDrag (Pointer);
		Engine.Frame ();
		Assert.True (spots ["Fuse02"].gameObject.activeSelf);
		Assert.False (spots ["Fuse01"].gameObject.activeSelf || spots ["Fuse03"].gameObject.activeSelf);
		// Dropping fuse 2 on slot 1, the wrong one, counts nothing: the slot hides again and the
		// fuse stays in the bottom bar.
		spots ["Fuse01"].OnDrop (Pointer);
		fuses [1].OnEndDrag (Pointer);
		Engine.Frame ();
		Assert.False (spots ["Fuse02"].gameObject.activeSelf);
		Assert.Equal (0, BatteryPopup.NoofReachedFuses);
		Assert.True (fuses [1].gameObject.activeSelf);

		// On its own slot the fuse counts 1, shows battery fuse 2 and hides its bar item. The drag
		// image's position is stored as a Vector3 string under BatteryFuse02Position.
		Drop (fuses [1], spots ["Fuse02"]);
		Engine.Advance (0.5f);
		Assert.Equal (1, BatteryPopup.NoofReachedFuses);
		Assert.True (battery.BatteryFuses [1].activeSelf);
		Assert.False (fuses [1].gameObject.activeSelf);
		Assert.Equal (PlayerPrefs.GetString (SharedPreferences.BatteryFuse02Position), DragImage (fuses [1]).transform.position.ToString ());

		// Closed and opened again, the popup starts from no fuse.
		battery.CloseBatteryPopup ();
		// Closing sets isPopupClosed, and re-enabling the popup brings the fuse count back to 0.
		Assert.True (BatteryPopup.isPopupClosed);
		battery.gameObject.SetActive (true);
		Assert.Equal (0, BatteryPopup.NoofReachedFuses);
		NoScriptFailed ();
	}

	[Fact]
	public void AWireColourLightsItsFuseOnlyWithBothEndsOnTheirOwnTerminals ()
	{
		BuildLevel ();
		Drop (tools [3], spots ["Wires"]);
		Engine.Frame ();
		// The first wire end's drag image follows the mouse set here.
		PointAt (0.3f, 0.4f);
		Drop (wireEnds [0], spots ["BlueRight"]);
		Assert.Equal (Input.mousePosition, DragImage (wireEnds [0]).transform.position);
		Drop (wireEnds [1], spots ["BlueLeft"]);
		// End 2 belongs on GreenRight but is dropped on RedRight, while end 4 lands on RedRight,
		// its own. Red therefore counts 1 and green 0, blue counts 2 from both of its ends, and
		// only blue's switch turns on.
		Drop (wireEnds [2], spots ["RedRight"]);
		Drop (wireEnds [4], spots ["RedRight"]);
		Engine.Advance (3f);
		Assert.Equal ((2, 0, 1), (WiresPopup.NoOfBlueWiresReached, WiresPopup.NoOfGreenWiresReached, WiresPopup.NoOfRedWiresReached));
		Assert.EndsWith ("blue_switch on.png", wires.Fuses.transform.Find ("Blue").GetComponent<Image> ().sprite.name);
		Assert.EndsWith ("red_switch off.png", wires.Fuses.transform.Find ("Red").GetComponent<Image> ().sprite.name);
		// A placed end has its handler and Image turned off; the misplaced end 2 keeps both, and
		// the popup stays open with item 4 not done.
		Assert.False (wireEnds [0].enabled || wireEnds [0].GetComponent<Image> ().enabled);
		Assert.True (wireEnds [2].enabled && wireEnds [2].GetComponent<Image> ().enabled);
		Assert.True (Shown (wires.FullWires, "RedRight") && !Shown (wires.FullWires, "GreenRight"));
		Assert.True (wires.gameObject.activeSelf);
		Assert.Equal ("false", Key (SharedPreferences.isLevel06Item04Completed));
		NoScriptFailed ();
	}

	[Fact]
	public void BulbPartsFitOnlyInTurnInsideTheirBoxAndTheSecondMainButtonLightsTheBulb ()
	{
		BuildLevel ();
		Drop (tools [2], spots ["HeadLight"]);
		Engine.Advance (0.2f);
		// Part 2 held before part 1 is refused, and its dragging flag stays false.
		Hold (bulbParts [1], 0.35f, 0.5f);
		Assert.False (DragsHandler06.isBulbPart02Dragging);
		// Part 1 at (0.2, 0.2) is outside its box, so it stays draggable with its drag image
		// shown; the drag is ended here by hand.
		Hold (bulbParts [0], 0.2f, 0.2f);
		Assert.True (bulbParts [0].enabled && DragImage (bulbParts [0]).activeSelf);
		bulbParts [0].OnEndDrag (Pointer);
		// Inside its box, part 1 fits: its handler and drag image go off, and part 2 shows the
		// fixed-bulb sprite. The blue wire button stays disabled until every part is in.
		Hold (bulbParts [0], 0.65f, 0.6f);
		Assert.False (bulbParts [0].enabled || DragImage (bulbParts [0]).activeSelf);
		Assert.True (bulbParts [1].enabled);
		Assert.EndsWith ("lightBulbFixed.png", bulbParts [1].GetComponent<Image> ().sprite.name);
		Assert.False (bulb.transform.Find ("WireBlueBtn").GetComponent<Button> ().enabled);
		Hold (bulbParts [1], 0.35f, 0.5f);
		Hold (bulbParts [2], 0.3f, 0.4f);
		Assert.True (bulb.FixedBulb.activeSelf && bulb.transform.Find ("WireBlueBtn").GetComponent<Button> ().enabled);

		bulb.WireBluePressed ();
		bulb.WireRedPressed ();
		// Blue pressed twice doesn't light the bulb; red lights it.
		Press ("ButtonBlue");
		Press ("ButtonBlue");
		Assert.False (bulb.LightenBulb.activeSelf);
		Press ("ButtonRed");
		Assert.True (bulb.LightenBulb.activeSelf);
		Assert.Equal (RenderMode.ScreenSpaceCamera, canvas.GetComponent<Canvas> ().renderMode);
		NoScriptFailed ();
	}

	[Fact]
	public void DustComesOffOnlyUnderThePolishToolInsideItsBoxAndItsDragShowsTheArrowsOfTheDustsLeft ()
	{
		BuildLevel ();
		// One static array shared by the tutorial: arrow i belongs to Dust0(i+1).
		GameObject[] arrows = TutorialManager06.PointerArrowsStatic;
		PointAt (0.6f, 0.25f);
		Engine.Advance (1f);
		Assert.True (level.TutManagerMain.activeSelf);
		// Dragging any tool hides the main tutorial hand, and a non-polish tool shows no dust
		// arrows.
		tools [1].OnBeginDrag (Pointer);
		Assert.False (level.TutManagerMain.activeSelf);
		Engine.Advance (1f);
		tools [1].OnEndDrag (Pointer);
		Assert.DoesNotContain (arrows, a => a.activeSelf);
		tools [0].OnBeginDrag (Pointer);
		// At (0.1, 0.9) the polish is outside every box, so every dust and every arrow stays up.
		PointAt (0.1f, 0.9f);
		Engine.Advance (1f);
		Assert.All (Enumerable.Range (0, 7), i => Assert.True (dusts.transform.GetChild (i).gameObject.activeSelf && arrows [i].activeSelf));
		// (0.8, 0.45) lies in box 6 only: Dust06 and arrow 5 go, while Dust05 and Dust07 stay.
		PointAt (0.8f, 0.45f);
		Engine.Advance (1f);
		Assert.False (Shown (dusts, "Dust06") || arrows [5].activeSelf);
		Assert.True (Shown (dusts, "Dust05") && Shown (dusts, "Dust07"));
		Assert.True (Level6Controller.isDust06Removed);
		tools [0].OnEndDrag (Pointer);
		Assert.DoesNotContain (arrows, a => a.activeSelf);
		// A new polish drag shows arrows for the six dusts left, with index 5 off.
		tools [0].OnBeginDrag (Pointer);
		Assert.Equal (new[] { true, true, true, true, true, false, true }, arrows.Select (a => a.activeSelf));
		NoScriptFailed ();
	}

	[Theory]
	[InlineData ("Battery", "BatteryPopup", null, false, true)]
	[InlineData ("Battery", "BatteryPopup", "isLevel06Item02Completed", false, false)]
	[InlineData ("Battery", "BatteryPopup", null, true, false)]
	[InlineData ("Wires", "WiresPopup", null, true, false)]
	[InlineData ("HeadLight", "BulbPopup", null, true, true)]
	[InlineData ("HeadLight", "BulbPopup", "isLevel06Item03Completed", false, false)]
	public void APopupOpensOnlyWhileItsItemIsUndoneAndTheBonnetOpen (string spot, string popup, string done, bool bonnetClosed, bool opens)
	{
		BuildLevel ();
		if (done != null)
			PlayerPrefs.SetString ((string)typeof (SharedPreferences).GetField (done).GetValue (null), "true");
		// Written after BuildLevel, because BuildLevel resets the flag to false.
		Level6Controller.isBonetClosed = bonnetClosed;
		// The leading "" makes the index match the tool: Battery gives 1, HeadLight 2, Wires 3.
		Drop (tools [Array.IndexOf (new[] { "", "Battery", "HeadLight", "Wires" }, spot)], spots [spot]);
		Engine.Advance (0.3f);
		// The rows show a done item or a closed bonnet keeps the battery and wires popups shut,
		// while a closed bonnet still lets the headlight popup open.
		Assert.Equal (opens, Shown (canvas, popup));
	}
}
