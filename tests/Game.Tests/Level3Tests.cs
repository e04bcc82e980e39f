/*
 * Builds Level 3's cake scene in the test engine and plays it through the drag callbacks and the
 * controller's public methods. It checks PlayerPrefs, sprites and which objects are active.
 * StartLevel must come first: it clears the static flags the popups keep between tests, fills
 * level, flavour, decorations and bar, and runs 2 s. Cake spots are made on demand by Spot, while
 * the pieces' spots live inside their popups. Drop sends begin, drag, the target's drop and end in
 * that order.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 3, the cake: flavour, fruit, icing, top decoration and candle, through Level3Controller and its popups.</summary>
public class Level3Tests : GameTest
{
	/// <summary>
	/// One event object is shared by every drag callback, and no test sets its fields.
	/// </summary>
	static readonly PointerEventData Pointer = new PointerEventData ();

	Level3Controller level;
	FlavourPopupManager flavour;
	Decorations03 decorations;
	/// <summary>
	/// bar holds the five main tools as the tests use them. bar[0] is the flavour tool and bar[1]
	/// and bar[2] are the fruit and icing tools. bar[3] is the top decoration tool and bar[4] the
	/// candle tool.
	/// </summary>
	GameObject[] bar;

	/// <summary>
	/// Add makes the object with Make and attaches T to it, passing tag and active through
	/// unchanged.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null, string tag = null, bool active = true) where T : Component =>
		Make (name, parent, tag, active).AddComponent<T> ();

	/// <summary>
	/// Row names the children prefix1 to prefixcount; with an empty prefix the names are just "1"
	/// to "count".
	/// </summary>
	static GameObject[] Row (GameObject parent, string prefix, int count, bool active = true) =>
		Enumerable.Range (1, count).Select (i => Make (prefix + i, parent, active: active)).ToArray ();

	static GameObject[] Images (GameObject parent, string prefix, int count, bool active = true) =>
		Row (parent, prefix, count, active).Select (g => g.AddComponent<Image> ().gameObject).ToArray ();

	/// <summary>A draggable item (DragsHandler03, Image, Button) with its hidden drag image "{name}Dragging" tagged tag.</summary>
	static GameObject Draggable (string name, GameObject parent, string tag)
	{
		GameObject item = Make (name, parent);
		item.AddComponent<Image> ();
		item.AddComponent<Button> ();
		item.AddComponent<DragsHandler03> ();
		// The drag image is the item's first and hidden child. PiecesPopup and the home-position
		// test read it as GetChild(0).
		Add<Image> (name + "Dragging", item, tag, false);
		return item;
	}

	/// <summary>A hidden side panel with BG, PanelDrag/Close and five hidden PanelDrag/MainBarItemK.</summary>
	static GameObject Panel (GameObject canvas, string name, out GameObject[] items)
	{
		// The panel, its BG and Close, and all five MainBarItem slots start hidden.
		GameObject panel = Make (name, canvas, active: false);
		Make ("BG", panel, active: false);
		GameObject drag = Make ("PanelDrag", panel);
		Make ("Close", drag, active: false);
		items = Row (drag, "MainBarItem", 5, false);
		return panel;
	}

	/// <summary>The fruit or icing popup (controller T): five toppings with slots "1".."n", n pieces tagged {piece}0KDragging, spots SpotK tagged {piece}0K.</summary>
	static GameObject PiecesPopup<T> (GameObject canvas, string name, string piece, int count) where T : MonoBehaviour
	{
		GameObject popup = Make (name, canvas, active: false);
		T controller = popup.AddComponent<T> ();
		GameObject[] items = Enumerable.Range (1, count).Select (k => Draggable (piece + k, popup, piece + "0" + k + "Dragging")).ToArray ();
		// Set writes a public field of T by name through reflection. If the field is missing or
		// not public, GetField returns null and the call throws, failing the build.
		void Set (string field, object value) => typeof (T).GetField (field).SetValue (controller, value);
		// Five hidden toppings, Topping1 to Topping5, each hold count hidden images named "1" to
		// "count".
		Set ("OffTopping", Row (popup, "Topping", 5, false).Select (top => { Images (top, "", count, false); return top; }).ToArray ());
		Set ("BottomBarMainItems", items);
		Set ("BottomBarDragging", items.Select (item => item.transform.GetChild (0).gameObject).ToArray ());
		Set ("LoadingBar", Add<Image> ("LoadingBar", popup).gameObject);
		Set ("Particles", Make ("Particles", popup, active: false));
		Set ("Tutorial", Make ("Tutorial", popup, active: false));
		for (int k = 1; k <= count; k++)
			Add<Item03> ("Spot" + k, popup, piece + "0" + k);
		return popup;
	}

	/// <summary>Level 3 as its scene holds it, started, with the side panel laid out and its positions saved.</summary>
	void StartLevel ()
	{
		StartGame ();
		// Only the array lengths are given; every clip entry stays null.
		SoundManager.Instance.GirlVoice = new AudioClip[20];
		SoundManager.Instance.Particles = new AudioClip[5];
		// These flags are static, so values left by an earlier test would carry into this one.
		// They are cleared before the scene is built.
		FlavourPopupManager.isSpoon02Active = FlavourPopupManager.isFlavourReady = SpoonAnim.isSpoon02AnimCompleted = false;
		Item03.FlavourJar01Reached = Item03.FlavourJar02Reached = Item03.FlavourJar03Reached = Item03.SpoonReached = false;
		Engine.Build (() => {
			decorations = Add<Decorations03> ("Decorations");
			decorations.AdImages = Row (decorations.gameObject, "AdImage", 22);
			decorations.noVideoPopup = Make ("NoVideoPopup", decorations.gameObject);
			decorations.DecoStore = Make ("DecoStore", decorations.gameObject);

			Canvas canvas = Add<Canvas> ("Canvas", Make ("Level3"));
			GameObject c = canvas.gameObject;
			// The controller is attached to Level3, the canvas's parent, not to the canvas itself.
			level = canvas.transform.parent.gameObject.AddComponent<Level3Controller> ();
			level.Level3Canvas = canvas;
			level.GameOverCanvas = Add<Canvas> ("GameOverCanvas");
			// TopBar and TargetBookButton share one hidden object, as do the two tutorial-manager
			// fields on the next line.
			level.TopBar = level.TargetBookButton = Make ("TopBar", c, active: false);
			GameObject hands = level.TutManagerMain = level.TutManagerMainiPad = Make ("TutManagerMain", active: false);
			hands.AddComponent<TutorialManagerMain03> ().PointerHands = Row (hands, "Hand", 5, false);
			level.Particles = Row (c, "Particles", 2, false);
			Add<TargetButtonAnim> ("TargetButton", c).Particles = Make ("ButtonParticles");
			Make ("ThanksUPopup", c, active: false);

			level.SidePanelMain = Panel (c, "SidePanelMain", out level.SidePanelMainItems);
			// Main tool k sits inside the k-th MainBarItem of the main side panel, with its drag
			// image tagged mainBarItem{k}.
			bar = Enumerable.Range (1, 5).Select (k => Draggable ("Item" + k + "a", level.SidePanelMainItems [k - 1], "mainBarItem" + k)).ToArray ();
			level.TopDecoSidePanel = Panel (c, "TopDecoSidePanel", out level.TopDecoSidePanelItems);
			level.CandleSidePanel = Panel (c, "CandleSidePanel", out level.CandleSidePanelItems);

			GameObject cake = Make ("CakeMain", c);
			level.CakeMainParts = Images (cake, "CakePart0", 4);
			// TopDeco and Candle hang under CakePart04, the fourth cake part; the paths later
			// passed to Canvas look for them there.
			Add<Image> ("TopDeco", level.CakeMainParts [3], active: false);
			Add<Image> ("Candle", level.CakeMainParts [3], active: false);
			level.CakeMainFruitDeco = Images (cake, "FruitDeco", 3, false);
			level.CakeMainIcingDeco = Images (cake, "IcingDeco", 4, false);
			level.FruitDecoPopup01 = Make ("FruitDecoPopup01", c, active: false);
			level.IcingDecoPopup01 = Make ("IcingDecoPopup01", c, active: false);
			level.FruitDecoPopup02 = PiecesPopup<FruitDecoPopupController> (c, "FruitDecoPopup02", "Fruit", 5);
			level.IcingDecoPopup02 = PiecesPopup<IcingDecorationController> (c, "IcingDecoPopup02", "Icing", 3);

			TutorialManager03 hints = Add<TutorialManager03> ("Hints", c);
			GameObject Hint (string name, string spot, int count)
			{
				GameObject hint = Make (name, hints.gameObject, active: false);
				Row (hint, spot, count, false);
				return hint;
			}
			hints.Flavours = Hint ("Flavours", "Flavour0", 4);
			hints.FruitDeco = Hint ("FruitDeco", "FruitDeco0", 3);
			hints.IcingDeco = Hint ("IcingDeco", "IcingDeco0", 4);
			// A count of 0 leaves the TopDeco hint with no children.
			hints.TopDeco = Hint ("TopDeco", "", 0);

			GameObject popup = Make ("FlavourPopup", c, active: false);
			flavour = popup.AddComponent<FlavourPopupManager> ();
			level.FlavourPopupTut = Row (popup, "FlavourTut", 2, false);
			flavour.PopupTutorials = Row (popup, "PopupTutorial", 2, false);
			GameObject drag = Make ("PanelDrag", popup);
			// Eight jars are built under PanelDrag, but only the first six go into Jars, so
			// Jars[2] is Jar03's item.
			flavour.Jars = Enumerable.Range (1, 8).Select (k => Draggable ("Item" + k + "a", Make ("Jar0" + k, drag), "Jar0" + k + "Dragging")).ToArray ().Take (6).ToArray ();
			// The Spoon object holds a draggable child that is also named Spoon; the test finds
			// that child under flavour.Spoon and drops it on the bowl.
			Draggable ("Spoon", flavour.Spoon = Make ("Spoon", drag), "SpoonDragging");
			flavour.PouringJar = Add<Image> ("PouringJar", popup, active: false).gameObject;
			flavour.PouringLiquid = Add<Image> ("PouringLiquid", flavour.PouringJar).gameObject;
			// The bowl is the single Item03 target, tagged BowlDropped, for both the jars and the
			// spoon.
			flavour.Bowl = Add<Item03> ("Bowl", popup, "BowlDropped").gameObject;
			Add<Image> ("Flavour", flavour.Bowl, active: false);
			Add<Image> ("Flavour", flavour.FinalJar = Make ("FinalJar", popup), active: false);
			flavour.Particles = Make ("Particles", popup, active: false);
			GameObject spoon02 = Make ("Spoon02", popup, active: false);
			spoon02.AddComponent<Animation> ();
			spoon02.AddComponent<SpoonAnim> ();
			Add<Image> ("Flavour", spoon02);
		});
		Engine.Advance (2f);
	}

	/// <summary>
	/// If the path is missing, Find returns null and .gameObject throws.
	/// </summary>
	GameObject Canvas (string path) => level.Level3Canvas.transform.Find (path).gameObject;

	/// <summary>
	/// Each call makes a new Item03 under the canvas, named and tagged tag, so every cake drop gets
	/// a fresh target.
	/// </summary>
	Item03 Spot (string tag) => Add<Item03> (tag, level.Level3Canvas.gameObject, tag);

	Item03 Bowl => flavour.Bowl.GetComponent<Item03> ();

	static Item03 Spot (GameObject popup, int k) => popup.transform.Find ("Spot" + k).GetComponent<Item03> ();

	/// <summary>Drags item onto target as the event system does: the drop before the end of the drag.</summary>
	static void Drop (GameObject item, Item03 target)
	{
		DragsHandler03 handler = item.GetComponent<DragsHandler03> ();
		handler.OnBeginDrag (Pointer);
		handler.OnDrag (Pointer);
		target.OnDrop (Pointer);
		handler.OnEndDrag (Pointer);
	}

	static string Key (string key) => PlayerPrefs.GetString (key);

	static string SpriteOf (GameObject g) => g.GetComponent<Image> ().sprite.name;

	/// <summary>Pours jar (0-based) on the cake part the flavour tool was dropped on, up to the spoon.</summary>
	void Pour (string cakePart, int jar)
	{
		// 0.6 s after the flavour tool lands, the popup is given time to open before the jar
		// drops. The 3 s after the jar covers the pour; the spoon step is left to the caller.
		Drop (bar [0], Spot (cakePart));
		Engine.Advance (0.6f);
		Drop (flavour.Jars [jar], Bowl);
		Engine.Advance (3f);
	}

	/// <summary>Drops tool on the cake spot, picks in the first popup, then drops the second popup's pieces on its spots, one a frame (crossed: the last piece on the first spot).</summary>
	void Decorate (int tool, string spot, System.Action pick, GameObject popup, string piece, int count, bool crossed)
	{
		Drop (bar [tool], Spot (spot));
		Engine.Advance (0.6f);
		pick ();
		for (int k = 1; k <= count; k++) {
			// With crossed set and count 5, k = 1 drops Fruit5 on Spot1 and k = 5 drops Fruit1 on
			// Spot5. Otherwise piece k goes on spot k. One frame passes between pieces.
			Drop (popup.transform.Find (piece + (crossed ? count + 1 - k : k)).gameObject, Spot (popup, k));
			Engine.Frame ();
		}
		Engine.Advance (2f);
	}

	/// <summary>The sprite an object shows, null when hidden.</summary>
	static string Shown (GameObject g) => g.activeInHierarchy ? SpriteOf (g) : null;

	[Fact]
	public void TheCakeMadeFromFlavourToCandleWinsTheLevelAndItsThanksEndsTheGame ()
	{
		StartLevel ();
		// The second jar (index 1) goes on Flavour03. After the spoon and 6 s, the third cake part
		// carries the poured colour, the popup has closed and task 1 is recorded.
		Pour ("Flavour03", 1);
		Drop (flavour.Spoon.transform.Find ("Spoon").gameObject, Bowl);
		Engine.Advance (6f);
		Assert.Equal (new Color32 (255, 94, 11, 255), (Color32) level.CakeMainParts [2].GetComponent<Image> ().color);
		// Distinct keeps one name per animation played, so the spoon may have played
		// Spoon02Pouring any number of times but nothing else.
		Assert.Equal (new[] { "Spoon02Pouring" }, flavour.transform.Find ("Spoon02").GetComponent<Animation> ().played.Distinct ());
		Assert.False (flavour.gameObject.activeSelf);
		Assert.Equal ("true", Key (SharedPreferences.isLevel03Item01Completed));

		// Fruit pick 3 on the second fruit spot must show fruit sprite index 2 on
		// CakeMainFruitDeco[1], with the five pieces placed crossed.
		Decorate (1, "FruitDeco02", () => level.ShowFruitDecoPopup02 (3), level.FruitDecoPopup02, "Fruit", 5, true);
		Assert.Equal (AssetBundleData3.CakeMainFruitDeco [2], Shown (level.CakeMainFruitDeco [1]));
		Assert.Equal ("true", Key (SharedPreferences.isLevel03Item02Completed));
		// Icing pick 1 on the fourth icing spot must show icing sprite index 0 on
		// CakeMainIcingDeco[3]. Afterwards no fruit or icing popup may remain open.
		Decorate (2, "IcingDeco04", () => level.ShowIcingDecoPopup02 (1), level.IcingDecoPopup02, "Icing", 3, false);
		Assert.Equal (AssetBundleData3.CakeMainIcingDeco [0], Shown (level.CakeMainIcingDeco [3]));
		Assert.Equal ("true", Key (SharedPreferences.isLevel03Item03Completed));
		Assert.DoesNotContain (true, new[] { level.FruitDecoPopup01, level.FruitDecoPopup02, level.IcingDecoPopup01, level.IcingDecoPopup02 }.Select (p => p.activeSelf));

		// The top decoration tool swaps the main panel for the top decoration panel. The pick is
		// made through the controller, and index 2 must show CakeMainTopDeco[2].
		Drop (bar [3], Spot ("TopDeco"));
		Engine.Frame ();
		Assert.True (level.TopDecoSidePanel.activeSelf && !level.SidePanelMain.activeSelf);
		level.ChangeCakeMainTopDeco (2);
		level.HideTopDecoSidePanel ();
		Assert.Equal (AssetBundleData3.CakeMainTopDeco [2], Shown (Canvas ("CakeMain/CakePart04/TopDeco")));
		Assert.Equal ("true", Key (SharedPreferences.isLevel03Item04Completed));

		// Candle pick 0 must show CakeMainCandle[0], and closing the candle panel must bring the
		// main panel back.
		Drop (bar [4], Spot ("Candle"));
		Engine.Frame ();
		Assert.True (level.CandleSidePanel.activeSelf);
		level.ChangeCakeMainCandle (0);
		level.HideCandleSidePanel ();
		Assert.Equal (AssetBundleData3.CakeMainCandle [0], Shown (Canvas ("CakeMain/CakePart04/Candle")));
		Assert.True (level.SidePanelMain.activeSelf && !level.CandleSidePanel.activeSelf);

		// With all five tasks done, 6 s must bring up ThanksUPopup, with LevelsWon at 3 and the
		// level marked won. OnThankUPopup then hides the level canvas and shows the game-over
		// canvas.
		Engine.Advance (6f);
		Assert.True (Canvas ("ThanksUPopup").activeSelf);
		Assert.Equal (3, PlayerPrefs.GetInt (SharedPreferences.LevelsWon));
		Assert.Equal ("true", Key (SharedPreferences.isLevel03Won));
		level.OnThankUPopup ();
		Assert.False (level.Level3Canvas.gameObject.activeSelf);
		Assert.True (level.GameOverCanvas.gameObject.activeSelf);
		NoScriptFailed ();
	}

	[Fact]
	public void AFruitPieceOnAFilledSpotCountsNothingThenOrInTheNextFruitPopup ()
	{
		StartLevel ();
		GameObject popup = level.FruitDecoPopup02;
		GameObject Piece (int k) => popup.transform.Find ("Fruit" + k).gameObject;
		void Open (string spot)
		{
			Drop (bar [1], Spot (spot));
			Engine.Advance (0.6f);
			level.ShowFruitDecoPopup02 (1);
		}
		Open ("FruitDeco01");
		// Fruit2 dropped on spot 1, which already holds Fruit1, must leave the reached count at 1.
		// Pieces 2 to 5 then fill their own spots, and the popup closes within 2 s.
		Drop (Piece (1), Spot (popup, 1));
		Engine.Frame ();
		Drop (Piece (2), Spot (popup, 1));
		Engine.Frame ();
		Assert.Equal (1, FruitDecoPopupController.NoofReachedFruits);
		for (int k = 2; k <= 5; k++) {
			Drop (Piece (k), Spot (popup, k));
			Engine.Frame ();
		}
		Engine.Advance (2f);
		Assert.False (popup.activeSelf);

		// Opening the popup again from the second fruit spot must start at zero, with all five
		// pieces shown again.
		Open ("FruitDeco02");
		Engine.Frame ();
		Assert.Equal (0, FruitDecoPopupController.NoofReachedFruits);
		Assert.All (Enumerable.Range (1, 5), k => Assert.True (Piece (k).activeSelf));
		NoScriptFailed ();
	}

	[Fact]
	public void AMainBarToolOnAnotherToolsSpotReportsNothingAndGoesBackToItsPlace ()
	{
		StartLevel ();
		// home is the drag image's position before the drag. The mouse is moved away first, so an
		// image left where the drag put it would fail the later equality.
		Vector3 home = bar [2].transform.GetChild (0).position;
		Input.mousePosition = new Vector3 (300f, 400f, 0f);
		// The icing tool lands on the flavour tool's spot. It must not set the flavour trigger or
		// open either the flavour popup or the icing popup.
		Drop (bar [2], Spot ("Flavour02"));
		Engine.Advance (1f);
		Assert.NotEqual ("true", Key (SharedPreferences.Flavour02Reached));
		Assert.False (Canvas ("FlavourPopup").activeSelf || level.IcingDecoPopup01.activeSelf);
		Assert.Equal (home, bar [2].transform.GetChild (0).position);
		NoScriptFailed ();
	}

	[Fact]
	public void ALockedJarOpensTheVideoOfferInsteadOfPouringAndPoursOnceTheVideoIsWatched ()
	{
		StartLevel ();
		Drop (bar [0], Spot ("Flavour01"));
		Engine.Advance (0.6f);
		// Jars[2] is locked: its drag handler is off and its button on, and a begun drag sets no
		// itemBeingDragged. Jars[1] stays draggable.
		GameObject jar = flavour.Jars [2];
		Assert.True (flavour.Jars [1].GetComponent<DragsHandler03> ().enabled);
		Assert.False (jar.GetComponent<DragsHandler03> ().enabled);
		Assert.True (jar.GetComponent<Button> ().enabled);
		jar.GetComponent<DragsHandler03> ().OnBeginDrag (Pointer);
		Assert.Null (DragsHandler03.itemBeingDragged);

		// The video offer for 5 opens DecoStore with DecoItemNo 2, and 2 s later no pour has
		// started.
		flavour.ShowVideoAds (5);
		Assert.True (decorations.DecoStore.activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt (SharedPreferences.DecoItemNo));
		Engine.Advance (2f);
		Assert.False (flavour.PouringJar.activeSelf);

		// A finished ad shown through ShowAds unlocks the jar: its button turns off and its drop
		// pours with PouringJar sprite 2.
		Advertisement.MakeReady (ShowResult.Finished);
		decorations.ShowAds ();
		Engine.Frame ();
		Assert.False (jar.GetComponent<Button> ().enabled);
		Drop (jar, Bowl);
		Engine.Advance (0.2f);
		Assert.True (flavour.PouringJar.activeSelf);
		Assert.Equal (AssetBundleDataPerfumePopup.PouringJar [2], SpriteOf (flavour.PouringJar));
		NoScriptFailed ();
	}

	[Fact]
	public void ALockedFruitIcingTopDecorationOrCandleOffersTheVideoForItsOwnSlotAndAppliesNothing ()
	{
		StartLevel ();
		// Offered checks that the store opened for slot, then hides the store so the next call has
		// to reopen it.
		void Offered (int slot)
		{
			Assert.True (decorations.DecoStore.activeSelf);
			Assert.Equal (slot, PlayerPrefs.GetInt (SharedPreferences.DecoItemNo));
			decorations.DecoStore.SetActive (false);
		}
		// Fruit 4, icing 5, top decoration 3 and candle 4 must open the store for slots 8, 13, 16
		// and 21 respectively. None of them may open a popup or show a decoration.
		level.ShowFruitDecoPopup02 (4);
		Offered (8);
		level.ShowIcingDecoPopup02 (5);
		Offered (13);
		level.ChangeCakeMainTopDeco (3);
		Offered (16);
		level.ChangeCakeMainCandle (4);
		Offered (21);
		Assert.False (level.FruitDecoPopup02.activeSelf || level.IcingDecoPopup02.activeSelf);
		Assert.False (Canvas ("CakeMain/CakePart04/TopDeco").activeSelf || Canvas ("CakeMain/CakePart04/Candle").activeSelf);
		NoScriptFailed ();
	}

	[Fact]
	public void ClosingTheFlavourPopupBeforeTheSpoonOrAPanelWithoutAPickRecordsNoTask ()
	{
		StartLevel ();
		// The first jar is poured on the first cake part and the popup is closed before the spoon,
		// which leaves that part white.
		Pour ("Flavour01", 0);
		level.HideFlavourSelectionPopup ();
		Engine.Advance (1f);
		Assert.Equal (Color.white, level.CakeMainParts [0].GetComponent<Image> ().color);

		// Opening and closing both panels without a pick must bring the main panel back.
		Drop (bar [3], Spot ("TopDeco"));
		Engine.Frame ();
		level.HideTopDecoSidePanel ();
		Drop (bar [4], Spot ("Candle"));
		Engine.Frame ();
		level.HideCandleSidePanel ();
		Assert.True (level.SidePanelMain.activeSelf);
		// These tasks must read "false", not merely differ from "true".
		foreach (string task in new[] { SharedPreferences.isLevel03Item01Completed, SharedPreferences.isLevel03Item04Completed, SharedPreferences.isLevel03Item05Completed })
			Assert.Equal ("false", Key (task));
		NoScriptFailed ();
	}

	[Fact]
	public void TriggersAndTasksLeftTrueByAnEarlierVisitOpenNothingAndWinNothing ()
	{
		// Trigger and task keys set to "true" before the level starts must open nothing and, after
		// 6 s, win nothing.
		foreach (string key in new[] { SharedPreferences.Flavour01Reached, SharedPreferences.FruitDeco01Reached, SharedPreferences.IcingDeco01Reached,
			SharedPreferences.isTopDecoReached, SharedPreferences.CandleReached, SharedPreferences.isLevel03Item01Completed, SharedPreferences.isLevel03Item02Completed,
			SharedPreferences.isLevel03Item03Completed, SharedPreferences.isLevel03Item04Completed, SharedPreferences.isLevel03Item05Completed })
			PlayerPrefs.SetString (key, "true");
		StartLevel ();
		Engine.Advance (6f);
		Assert.False (Canvas ("FlavourPopup").activeSelf || level.FruitDecoPopup01.activeSelf || level.IcingDecoPopup01.activeSelf);
		Assert.False (level.TopDecoSidePanel.activeSelf || level.CandleSidePanel.activeSelf);
		Assert.False (Canvas ("ThanksUPopup").activeSelf);
		Assert.NotEqual ("true", Key (SharedPreferences.isLevel03Won));
		NoScriptFailed ();
	}
}
