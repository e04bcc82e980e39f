/*
 * Exercises the drag handlers by calling their event methods in order (begin, drag, drop, end) on
 * small trees built with Make. The tests check the static drag flags, the drag image's visibility
 * and position, the canvas render-mode switch, PlayerPrefs keys, and the lock state of pro-tool
 * buttons. Static flags are set false at the start of each test because statics keep their values
 * from earlier tests in the same run.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class DragTests : GameTest
{
	/// <summary>
	/// The handlers are called directly with this one shared event rather than through an event
	/// system.
	/// </summary>
	static readonly PointerEventData Pointer = new PointerEventData ();

	/// <summary>The root "LevelN" with its Canvas, in camera mode as the level's Start leaves it.</summary>
	static Canvas Level (int n)
	{
		// The canvas sits under a root named "LevelN" and starts in camera mode, so the tests can
		// see a drag switch it to overlay and back.
		Canvas canvas = Make ("Canvas", Make ("Level" + n)).AddComponent<Canvas> ();
		canvas.renderMode = RenderMode.ScreenSpaceCamera;
		return canvas;
	}

	/// <summary>A side-bar item with handler T and its hidden drag image "{name}Dragging" tagged tag.</summary>
	static T Tool<T> (Canvas canvas, string name, string tag) where T : DragsHandlerBase
	{
		GameObject item = Make (name, canvas.gameObject);
		// The image is made before AddComponent because, outside Engine.Build, AddComponent wakes
		// the handler at once. Being made first also makes the image child 0.
		Make (name + "Dragging", item, tag, active: false);
		return item.AddComponent<T> ();
	}

	/// <summary>
	/// Child 0 is the drag image, because Tool makes it before anything else under the item.
	/// </summary>
	static GameObject Image (Component tool) => tool.transform.GetChild (0).gameObject;

	[Fact]
	public void DraggingTheBeardTrimmerOntoTheBeard ()
	{
		Item04.isBeardTrimmerReached = DragsHandler04.isBeardTrimmerMoving = false;
		Canvas canvas = Level (4);
		DragsHandler04 trimmer = Tool<DragsHandler04> (canvas, "Item1a", "MovingTrimmer");
		GameObject image = Image (trimmer);
		image.transform.position = new Vector3 (900f, 300f, 0f);
		// The stored string is the trimmer's home position; after the correct drop the image is
		// expected back at (900, 300, 0).
		PlayerPrefs.SetString (SharedPreferences.TrimmerPosition, image.transform.position.ToString ());
		// "Hair" carries a different tag from the beard's "item1", so a drop on it must not count
		// as reaching the beard.
		Item04 wrong = Make ("Hair", canvas.gameObject, "MainDroppedItem01").AddComponent<Item04> ();
		Item04 beard = Make ("Beard", canvas.gameObject, "item1").AddComponent<Item04> ();

		// While the handler is disabled, OnBeginDrag does nothing: no item is marked as dragged
		// and the image stays hidden.
		trimmer.enabled = false;
		trimmer.OnBeginDrag (Pointer);
		Assert.Null (DragsHandler04.itemBeingDragged);
		Assert.False (image.activeSelf);

		trimmer.enabled = true;
		trimmer.OnBeginDrag (Pointer);
		Assert.Same (image, DragsHandler04.itemBeingDragged);
		Assert.True (image.activeSelf);
		// During the drag the canvas is in overlay mode, so OnDrag can set the image straight to
		// the screen pointer, here (400, 800, 0).
		Assert.Equal (RenderMode.ScreenSpaceOverlay, canvas.renderMode);
		Input.mousePosition = new Vector3 (400f, 800f, 0f);
		trimmer.OnDrag (Pointer);
		Assert.Equal (Input.mousePosition, image.transform.position);
		Assert.True (DragsHandler04.isBeardTrimmerMoving);
		wrong.OnDrop (Pointer);
		trimmer.OnEndDrag (Pointer);
		Assert.False (Item04.isBeardTrimmerReached);

		// The pointer still reads (400, 800, 0), so this OnDrag moves the image there again before
		// the right drop.
		trimmer.OnBeginDrag (Pointer);
		trimmer.OnDrag (Pointer);
		beard.OnDrop (Pointer);
		Assert.True (Item04.isBeardTrimmerReached);
		// The drop itself restores the position, hides the image and returns the canvas to camera
		// mode; OnEndDrag then only clears the dragged item and the moving flag.
		Assert.Equal (new Vector3 (900f, 300f, 0f), image.transform.position);
		Assert.False (image.activeSelf);
		Assert.Equal (RenderMode.ScreenSpaceCamera, canvas.renderMode);
		trimmer.OnEndDrag (Pointer);
		Assert.Null (DragsHandler04.itemBeingDragged);
		Assert.False (DragsHandler04.isBeardTrimmerMoving);
		// Fails if the engine recorded any exception thrown by a script during the test.
		NoScriptFailed ();
	}

	/// <summary>A level-N tool button named name, with its Lock and VideoAd, handler T and ProToolManager.</summary>
	static ProToolManager ProTool<T> (int level, string name) where T : DragsHandlerBase
	{
		// The level number goes into PlayerPrefs before the button is built, so the manager reads
		// the right level when it starts.
		PlayerPrefs.SetInt (SharedPreferences.CurrentLevelNo, level);
		T tool = Tool<T> (Level (level), name, "mainBarItem5");
		Make ("Lock", tool.gameObject);
		Make ("VideoAd", tool.gameObject);
		ProToolManager manager = tool.gameObject.AddComponent<ProToolManager> ();
		// The store starts hidden so the tests can see a pointer press open it.
		manager.ProToolStore = Make ("ProToolStore", active: false);
		// One frame is enough for the manager to show Lock and VideoAd and disable the handler, as
		// the first asserts of the lock test expect.
		Engine.Frame ();
		return manager;
	}

	/// <summary>
	/// Tests the child's own active flag (activeSelf), not its activity in the hierarchy.
	/// </summary>
	static bool Shown (Component c, string child) => c.transform.Find (child).gameObject.activeSelf;

	[Fact]
	public void ALockedProToolOpensTheStoreUntilUnlocked ()
	{
		ProToolManager button = ProTool<DragsHandler04> (4, "Item5a");
		Assert.True (Shown (button, "Lock") && Shown (button, "VideoAd"));
		Assert.False (button.GetComponent<DragsHandler04> ().enabled);

		button.OnPointerDown (Pointer);
		Assert.True (button.ProToolStore.activeSelf);

		PlayerPrefs.SetString (SharedPreferences.isProTool04Unlocked, "true");
		// No call is made to the manager: it notices the unlock in PlayerPrefs on the next frame.
		Engine.Frame ();
		Assert.False (Shown (button, "Lock") || Shown (button, "VideoAd"));
		Assert.True (button.GetComponent<DragsHandler04> ().enabled);
		NoScriptFailed ();
	}

	[Theory]
	[InlineData (13, "Item5a", "item1")]
	[InlineData (13, "Item7a", "item2")]
	[InlineData (12, "Item5a", null)]
	public void ProToolButtonsOfLaterLevelsTellTheStoreWhichTool (int level, string button, string proTool)
	{
		PlayerPrefs.SetString (SharedPreferences.ProTool, "before");
		// Level 12 gets DragsHandler12; both level-13 rows get DragsHandler13. Only level 13 opens
		// the store and writes the tool's item name, and level 12 leaves "before" in place.
		ProToolManager manager = level == 12 ? ProTool<DragsHandler12> (level, button) : ProTool<DragsHandler13> (level, button);
		manager.OnPointerDown (Pointer);
		Assert.Equal (proTool != null, manager.ProToolStore.activeSelf);
		Assert.Equal (proTool ?? "before", PlayerPrefs.GetString (SharedPreferences.ProTool));
	}

	[Fact]
	public void BuyingAllProToolsUnlocksTheToolButNotTheStoreButton ()
	{
		// The purchase is stored before the button is built, so it is unlocked from the first
		// frame.
		PlayerPrefs.SetString (SharedPreferences.isAllProToolsPurchased, "true");
		ProToolManager button = ProTool<DragsHandler06> (6, "Item2a");
		Assert.False (Shown (button, "Lock"));
		Assert.True (button.GetComponent<DragsHandler06> ().enabled);
		button.OnPointerDown (Pointer);
		Assert.False (button.ProToolStore.activeSelf);
	}

	[Fact]
	public void DraggingFlagsLastFromBeginToEndAndMovingFlagsNeedThePointerToMove ()
	{
		DragsHandler12.isSoapDragging = DragsHandler12.isSoapMoving = DragsHandler12.isTowelDragging = false;
		Canvas canvas = Level (12);
		DragsHandler12 soap = Tool<DragsHandler12> (canvas, "Item1a", "mainBarItem1");
		soap.OnBeginDrag (Pointer);
		Assert.True (DragsHandler12.isSoapDragging);
		// Begin sets only the soap's dragging flag; moving waits for OnDrag, and the towel flag
		// stays false.
		Assert.False (DragsHandler12.isSoapMoving || DragsHandler12.isTowelDragging);
		soap.OnDrag (Pointer);
		Assert.True (DragsHandler12.isSoapMoving);
		// A reader that clears a dragging flag (as BulbPopupController does) is not undone by
		// the next pointer move.
		DragsHandler12.isSoapDragging = false;
		soap.OnDrag (Pointer);
		Assert.False (DragsHandler12.isSoapDragging);
		soap.OnEndDrag (Pointer);
		// End clears the moving flag and the dragged item even though no drop happened.
		Assert.False (DragsHandler12.isSoapMoving);
		Assert.Null (DragsHandler12.itemBeingDragged);
		// Dropped on no target: the end of the drag itself sets the canvas back.
		Assert.Equal (RenderMode.ScreenSpaceCamera, canvas.renderMode);
	}

	[Theory]
	[InlineData ("mainBarItem3", "isDeoDragging")]
	[InlineData ("movingBrush", "isHairBrushDragging")]
	public void LevelOneToolsReportTheirDragInPlayerPrefs (string tag, string key)
	{
		// The same handler class writes a different PlayerPrefs key depending on the image's tag,
		// as the strings "true" at begin and "false" at end.
		DragsHandler tool = Tool<DragsHandler> (Level (1), "Item1a", tag);
		tool.OnBeginDrag (Pointer);
		Assert.Equal ("true", PlayerPrefs.GetString (key));
		tool.OnEndDrag (Pointer);
		Assert.Equal ("false", PlayerPrefs.GetString (key));
	}
}
