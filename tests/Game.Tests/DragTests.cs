using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class DragTests : GameTest
{
	static readonly PointerEventData Pointer = new PointerEventData ();

	/// <summary>The root "LevelN" with its Canvas, in camera mode as the level's Start leaves it.</summary>
	static Canvas Level (int n)
	{
		Canvas canvas = Make ("Canvas", Make ("Level" + n)).AddComponent<Canvas> ();
		canvas.renderMode = RenderMode.ScreenSpaceCamera;
		return canvas;
	}

	/// <summary>A side-bar item with handler T and its hidden drag image "{name}Dragging" tagged tag.</summary>
	static T Tool<T> (Canvas canvas, string name, string tag) where T : DragsHandlerBase
	{
		GameObject item = Make (name, canvas.gameObject);
		Make (name + "Dragging", item, tag, active: false);
		return item.AddComponent<T> ();
	}

	static GameObject Image (Component tool) => tool.transform.GetChild (0).gameObject;

	/// <summary>Drags tool onto a target of type T tagged spot, as the event system does: drop before end drag.</summary>
	static void DragOnto<T> (DragsHandlerBase tool, string spot) where T : Component, IDropHandler
	{
		tool.OnBeginDrag (Pointer);
		tool.OnDrag (Pointer);
		Make (spot, tool.transform.parent.gameObject, spot).AddComponent<T> ().OnDrop (Pointer);
		tool.OnEndDrag (Pointer);
	}

	[Fact]
	public void DraggingTheEarTrimmerOntoTheCharacter ()
	{
		Item04.MainBarItem05aReached = DragsHandler04.isEarTrimmerMoving = false;
		Canvas canvas = Level (4);
		DragsHandler04 trimmer = Tool<DragsHandler04> (canvas, "Item5a", "mainBarItem5");
		GameObject image = Image (trimmer);
		image.transform.position = new Vector3 (900f, 300f, 0f);
		PlayerPrefs.SetString (SharedPreferences.Level04MainBarItem05Position, image.transform.position.ToString ());
		Item04 wrong = Make ("Beard", canvas.gameObject, "MainDroppedItem02").AddComponent<Item04> ();
		Item04 ear = Make ("Ear", canvas.gameObject, "MainDroppedItem05a").AddComponent<Item04> ();

		trimmer.enabled = false;
		trimmer.OnBeginDrag (Pointer);
		Assert.Null (DragsHandler04.itemBeingDragged);
		Assert.False (image.activeSelf);

		trimmer.enabled = true;
		trimmer.OnBeginDrag (Pointer);
		Assert.Same (image, DragsHandler04.itemBeingDragged);
		Assert.True (image.activeSelf);
		Assert.Equal (RenderMode.ScreenSpaceOverlay, canvas.renderMode);
		Input.mousePosition = new Vector3 (400f, 800f, 0f);
		trimmer.OnDrag (Pointer);
		Assert.Equal (Input.mousePosition, image.transform.position);
		Assert.True (DragsHandler04.isEarTrimmerMoving);
		wrong.OnDrop (Pointer);
		trimmer.OnEndDrag (Pointer);
		Assert.False (Item04.MainBarItem05aReached);

		trimmer.OnBeginDrag (Pointer);
		trimmer.OnDrag (Pointer);
		ear.OnDrop (Pointer);
		Assert.True (Item04.MainBarItem05aReached);
		Assert.Equal (new Vector3 (900f, 300f, 0f), image.transform.position);
		Assert.False (image.activeSelf);
		Assert.Equal (RenderMode.ScreenSpaceCamera, canvas.renderMode);
		trimmer.OnEndDrag (Pointer);
		Assert.Null (DragsHandler04.itemBeingDragged);
		Assert.False (DragsHandler04.isEarTrimmerMoving);
		NoScriptFailed ();
	}

	/// <summary>A level-N tool button named name, with its Lock and VideoAd, handler T and ProToolManager.</summary>
	static ProToolManager ProTool<T> (int level, string name) where T : DragsHandlerBase
	{
		PlayerPrefs.SetInt (SharedPreferences.CurrentLevelNo, level);
		T tool = Tool<T> (Level (level), name, "mainBarItem5");
		Make ("Lock", tool.gameObject);
		Make ("VideoAd", tool.gameObject);
		ProToolManager manager = tool.gameObject.AddComponent<ProToolManager> ();
		manager.ProToolStore = Make ("ProToolStore", active: false);
		Engine.Frame ();
		return manager;
	}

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
		ProToolManager manager = level == 12 ? ProTool<DragsHandler12> (level, button) : ProTool<DragsHandler13> (level, button);
		manager.OnPointerDown (Pointer);
		Assert.Equal (proTool != null, manager.ProToolStore.activeSelf);
		Assert.Equal (proTool ?? "before", PlayerPrefs.GetString (SharedPreferences.ProTool));
	}

	[Fact]
	public void BuyingAllProToolsUnlocksTheToolButNotTheStoreButton ()
	{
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
		Assert.False (DragsHandler12.isSoapMoving || DragsHandler12.isTowelDragging);
		soap.OnDrag (Pointer);
		Assert.True (DragsHandler12.isSoapMoving);
		// A reader that clears a dragging flag (as BulbPopupController does) is not undone by
		// the next pointer move.
		DragsHandler12.isSoapDragging = false;
		soap.OnDrag (Pointer);
		Assert.False (DragsHandler12.isSoapDragging);
		soap.OnEndDrag (Pointer);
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
		DragsHandler tool = Tool<DragsHandler> (Level (1), "Item1a", tag);
		tool.OnBeginDrag (Pointer);
		Assert.Equal ("true", PlayerPrefs.GetString (key));
		tool.OnEndDrag (Pointer);
		Assert.Equal ("false", PlayerPrefs.GetString (key));
	}

	[Fact]
	public void ADragAsksForTheZoomInAndTheZoomOutEvenWhenBothComeInOneFrame ()
	{
		PlayerPrefs.SetInt (SharedPreferences.CurrentLevelNo, 10);
		Animation character = Make ("Character").AddComponent<Animation> ();
		character.gameObject.AddComponent<ScalingAnimations> ();
		Animation car = Make ("Car").AddComponent<Animation> ();
		car.gameObject.AddComponent<CarZoomController> ();
		DragsHandlerBase flower = Tool<DragsHandler10> (Level (10), "Item1a", "mainBarItem1");
		DragsHandlerBase polish = Tool<DragsHandler06> (Level (6), "Item1a", "mainBarItem1");
		foreach (DragsHandlerBase tool in new[] { flower, polish }) {
			tool.OnBeginDrag (Pointer);
			tool.OnEndDrag (Pointer);
		}
		Engine.Advance (0.1f);
		Assert.Equal (new[] { "ZoomIn", "ZoomOut" }, character.played);
		Assert.Equal (new[] { "CarZoomIn", "CarZoomOut" }, car.played);
	}

	[Fact]
	public void CakeSpotsReportTheMainBarToolAndAnyFruitPieceFillsAnySpot ()
	{
		Item03.Fruit04Reached = false;
		Canvas canvas = Level (3);
		DragsHandler03 icing = Tool<DragsHandler03> (canvas, "Item3a", "mainBarItem3");
		DragsHandler03 fruit = Tool<DragsHandler03> (canvas, "Fruit02", "Fruit02Dragging");
		PlayerPrefs.SetString (SharedPreferences.Level03MainBarItem03Position, "(1.0, 2.0, 0.0)");
		PlayerPrefs.SetString (SharedPreferences.FruitDecoItem02Position, "(5.0, 6.0, 0.0)");

		DragOnto<Item03> (icing, "Flavour02");
		Assert.NotEqual ("true", PlayerPrefs.GetString (SharedPreferences.IcingDeco02Reached));
		DragOnto<Item03> (icing, "IcingDeco02");
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.IcingDeco02Reached));
		Assert.Equal (new Vector3 (1f, 2f, 0f), Image (icing).transform.position);

		DragOnto<Item03> (fruit, "Fruit04");
		Assert.True (Item03.Fruit04Reached);
		Assert.Equal (2, Item03.DraggingFruitNo);
		Assert.Equal (new Vector3 (5f, 6f, 0f), Image (fruit).transform.position);
		NoScriptFailed ();
	}

	[Fact]
	public void APimpleDropRecordsWhichPimpleAndAWireEndIsOnlyHidden ()
	{
		Item05.isPimple02Reached = Item06.isWireLeftGreenReached = false;
		DragsHandler05 tool = Tool<DragsHandler05> (Level (5), "Item5a", "mainBarItem5");
		PlayerPrefs.SetString (SharedPreferences.Level05MainBarItem05Position, "(0.0, 0.0, 0.0)");
		DragOnto<Item05> (tool, "Pimple02");
		Assert.True (Item05.isPimple02Reached);
		Assert.Equal (2, Item05.PimpleID);

		DragsHandler06 wire = Tool<DragsHandler06> (Level (6), "Item04", "Wire04Dragging");
		Input.mousePosition = new Vector3 (300f, 400f, 0f);
		DragOnto<Item06> (wire, "GreenLeft");
		Assert.True (Item06.isWireLeftGreenReached);
		Assert.False (Image (wire).activeSelf);
		Assert.Equal (Input.mousePosition, Image (wire).transform.position);
		NoScriptFailed ();
	}
}
