/*
 * Plays level 1 through Level1Controller and the popups and drag scripts it uses, in a scene
 * Level1 builds after StartGame. The scene has five side-bar tools with hidden drag images at
 * (100, 200, 0), five tagged body-part drop targets, the character, and the hair, shirt, shoe-lace
 * and other popups. The play test runs hair, shirt, deodorant, shoes and breakfast in order, by
 * drops on parts and calls to popup handlers. After each step it checks the saved flag and the
 * character's sprite, then checks the win. The other tests check that a drop on the wrong part
 * does nothing and that locked choices open a store.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 1 (hair, shirt, deodorant, shoes, breakfast) through Level1Controller and the scripts it joins.</summary>
public class Level1Tests : GameTest
{
	static readonly PointerEventData Pointer = new PointerEventData ();

	/// <summary>
	/// Makes a named object, adds one component of type T and returns the component.
	/// </summary>
	static T Add<T> (string name, GameObject parent, string tag = null, bool active = true) where T : Component =>
		Make (name, parent, tag, active).AddComponent<T> ();

	/// <summary>
	/// Makes inactive, unparented objects numbered from 1; for example, Hidden ("Hand", 21) gives
	/// Hand1 to Hand21.
	/// </summary>
	static GameObject[] Hidden (string name, int count) => Enumerable.Range (1, count).Select (i => Make (name + i, active: false)).ToArray ();

	/// <summary>
	/// Paths are relative to the level canvas, such as "Part3" or
	/// "SidePanel/PanelDrag/MainBarItem3/Item3a".
	/// </summary>
	static GameObject Find (Level1Controller level, string path) => level.Level1Canvas.transform.Find (path).gameObject;

	/// <summary>Viewport point (x, y) as the pointer's screen position.</summary>
	static void PointAt (float x, float y) => Input.mousePosition = new Vector3 (x * Screen.width, y * Screen.height, 0f);

	/// <summary>A side-bar tool: handler T with its hidden drag image "{name}Dragging" tagged tag.</summary>
	static T Tool<T> (string name, GameObject parent, string tag) where T : DragsHandlerBase
	{
		T tool = Add<T> (name, parent);
		// This fixed position is what the level saves as the tool's start. It reads back as
		// "(100.0, 200.0, 0.0)" and is expected again after a failed drop.
		Make (name + "Dragging", tool.gameObject, tag, false).transform.position = new Vector3 (100f, 200f, 0f);
		return tool;
	}

	/// <summary>Drags the tool onto target as the event system does: the drop before the end of the drag.</summary>
	static void Drag (DragsHandlerBase tool, IDropHandler target)
	{
		tool.OnBeginDrag (Pointer);
		tool.OnDrag (Pointer);
		target.OnDrop (Pointer);
		tool.OnEndDrag (Pointer);
	}

	/// <summary>
	/// Drags side-bar tool item onto body part part, both 1 to 5, then runs one frame. Drop (level,
	/// 1, 2) puts the comb on the shirt part, a mismatch.
	/// </summary>
	static void Drop (Level1Controller level, int item, int part)
	{
		Drag (Find (level, "SidePanel/PanelDrag/MainBarItem" + item + "/Item" + item + "a").GetComponent<DragsHandler> (), Find (level, "Part" + part).GetComponent<Item> ());
		Engine.Frame ();
	}

	/// <summary>The level-1 scene as far as its steps reach, started and past its side-bar reveal (positions saved).</summary>
	static Level1Controller Level1 ()
	{
		StartGame ();
		// The clip arrays are set on the SoundManager instance present once StartGame has run.
		SoundManager.Instance.BoyVoice = new AudioClip[40];
		SoundManager.Instance.GirlVoice = new AudioClip[20];
		SoundManager.Instance.Particles = new AudioClip[5];
		Level1Controller level = null;
		Engine.Build (() => {
			Add<TutorialManager01Hands> ("Hands", null).PointerHands = Hidden ("Hand", 21);
			Add<TutorialManager> ("Arrows", null).PointerArrows = Hidden ("Arrow", 6);
			Decorations01 deco = Add<Decorations01> ("Decorations", null);
			deco.AdImages = Hidden ("AdImage", 11);
			deco.noVideoPopup = Make ("NoVideoPopup");
			deco.DecoStore = Make ("DecoStore");

			level = Add<Level1Controller> ("Controller", null);
			GameObject canvas = Make ("Canvas", Make ("Level1"));
			level.Level1Canvas = canvas.AddComponent<Canvas> ();
			level.GameOverCanvas = Add<Canvas> ("GameOverCanvas", null);
			level.SidePanel = Make ("SidePanel", canvas);
			GameObject drag = Make ("PanelDrag", level.SidePanel);
			GameObject[] items = Enumerable.Range (1, 5).Select (k => {
				DragsHandler tool = Tool<DragsHandler> ("Item" + k + "a", Make ("MainBarItem" + k, drag), "mainBarItem" + k);
				tool.gameObject.AddComponent<Image> ();
				tool.gameObject.AddComponent<Button> ();
				// Part k is tagged "1_CharacterPart" + k and tool k's drag image "mainBarItem" +
				// k; the tests treat only tool k on part k as a match.
				Add<Item> ("Part" + k, canvas, "1_CharacterPart" + k);
				return tool.gameObject;
			}).ToArray ();
			level.SideBarItem1 = items [0]; level.SideBarItem2 = items [1]; level.SideBarItem3 = items [2]; level.SideBarItem4 = items [3]; level.SideBarItem5 = items [4];
			// The deodorant tool also gets the tag itself and a TouchController01, whose dragging
			// image is the drag image Tool created as the first child.
			items [2].tag = "mainBarItem3";
			items [2].AddComponent<TouchController01> ().draggingImage = items [2].transform.GetChild (0).gameObject;

			level.Character = Make ("cCharacter", canvas, active: false);
			level.Character.AddComponent<Animation> ();
			level.Character.AddComponent<ScalingAnimations> ();
			foreach (string part in new[] { "Hairs", "Cloths", "Shoes", "Mouth" })
				Add<Image> (part, level.Character);
			Make ("ThankUPopup", canvas);
			Make ("ProToolStore", canvas, active: false);
			Add<TargetButtonAnim> ("TargetButton", canvas).Particles = Make ("TargetParticles");
			canvas.GetComponentInChildren<TargetButtonAnim> ().enabled = false;
			SmellAnimation smell = Add<SmellAnimation> ("SmellAnim", canvas, active: false);
			level.SmellAnim = smell.gameObject;
			smell.SmellAnimArray = Sprites ("Smell", 5);
			smell.smellLeft = Add<Image> ("smellLeft", level.SmellAnim);
			smell.smellRight = Add<Image> ("smellright", level.SmellAnim);

			level.HairsPopupMain = Make ("HairsPopupMainAnim", canvas, active: false);
			level.HairsPopupMain.AddComponent<HairStylePopup> ().myCanvas = level.Level1Canvas;
			GameObject hair = Make ("HairsPopupSecond", canvas, active: false);
			hair.AddComponent<HairStyleSecondPopup> ().myCanvas = level.Level1Canvas;
			Add<Image> ("BG", hair);
			// The second hair popup has its own brush tool, whose drag image is tagged movingBrush
			// and placed like the side-bar ones.
			Tool<DragsHandler> ("Item1a", Make ("MainItem", Make ("PanelDrag", hair)), "movingBrush");
			level.CharHairStyle1 = Sprites ("Style1-", 4);

			GameObject shirts = Make ("PanelDrag", level.ShirtSidePanel = Make ("ShirtSidePanel", canvas, active: false));
			for (int k = 1; k <= 5; k++)
				Add<DragsHandler> ("Shirt" + k, Make ("MainBarItem" + k, shirts));
			level.ShirtPanelCloseBtn = Make ("ShirtPanelCloseBtn", canvas, active: false);

			level.ShoesPopupMain = Make ("ShoesPopupMain", canvas, active: false);
			level.ShoeLacesPopup12 = Make ("ShoesLacesPopup12", canvas, active: false);
			level.ShoeLacesPopup34 = Make ("ShoesLacesPopup34", canvas, active: false);
			foreach (GameObject popup in new[] { level.ShoeLacesPopup12, level.ShoeLacesPopup34 })
				foreach (string part in new[] { "Shoe", "LacesBottom", "LacesMid", "LacesTop" })
					Add<Image> (part, popup).gameObject.AddComponent<Button> ();
			ShoeLacesController laces = level.ShoeLacesPopup12.AddComponent<ShoeLacesController> ();
			laces.myCanvas = level.Level1Canvas;
			laces.shoes = Sprites ("Shoe", 4);
			// One array instance serves all three lace rows.
			laces.Shoe12LacesBottom = laces.Shoe12LacesMid = laces.Shoe12LacesTop = Sprites ("Laces", 3);
			laces.BottomLaces = level.ShoeLacesPopup12.transform.Find ("LacesBottom").gameObject;
			laces.MidLaces = level.ShoeLacesPopup12.transform.Find ("LacesMid").gameObject;
			laces.TopLaces = level.ShoeLacesPopup12.transform.Find ("LacesTop").gameObject;

			PopupTests.Level1Popups (level, canvas);
			level.MouthExpressions = Sprites ("Mouth", 14);

			// TopBar, TargetBookBtn and SideBarBG all point to the same object.
			level.TopBar = level.TargetBookBtn = level.SideBarBG = Make ("Bars");
			level.FillingBar = Add<Image> ("FillingBar", null).gameObject;
			level.TutManagerMain = Make ("TutManagerMain", active: false);
			level.TutManagerMain.AddComponent<TutorialManagerMain> ().PointerHands = Hidden ("MainHand", 5);
			level.Particles = Hidden ("Particles", 7);
		});
		Engine.Advance (5.5f);
		return level;
	}

	[Fact]
	public void Level1PlaysToItsWin ()
	{
		Level1Controller level = Level1 ();
		Assert.True (level.SmellAnim.activeSelf);
		Assert.Equal ("(100.0, 200.0, 0.0)", Pref (SharedPreferences.MainBarItem1StartPosition));

		// Hair: the comb on the head opens the styles; style 1, then the brush rubbed over the head.
		Drop (level, 1, 1);
		// Choosing style 1 opens the second popup. Holding the brush at viewport (0.5, 0.65) for
		// three seconds saves step 1, and two seconds later the popup is closed and the hair shows
		// Style1-4.
		level.HairsPopupMain.GetComponent<HairStylePopup> ().onClickHairStyle (1);
		Assert.True (Find (level, "HairsPopupSecond").activeSelf);
		DragsHandler brush = Find (level, "HairsPopupSecond/PanelDrag/MainItem/Item1a").GetComponent<DragsHandler> ();
		brush.OnBeginDrag (Pointer);
		PointAt (0.5f, 0.65f);
		brush.OnDrag (Pointer);
		Engine.Advance (3f);
		brush.OnEndDrag (Pointer);
		Assert.Equal ("true", Pref (SharedPreferences.isLevel01Item01Completed));
		Engine.Advance (2f);
		Assert.False (Find (level, "HairsPopupSecond").activeSelf);
		Assert.Equal ("Style1-4", Find (level, "cCharacter/Hairs").GetComponent<Image> ().sprite.name);

		// Shirt: the shirts panel, a shirt, the panel closed.
		Drop (level, 2, 2);
		Assert.True (level.ShirtSidePanel.activeSelf);
		// Dress index 0 is Dress01. Its sprite and step flag are checked only after the panel is
		// closed.
		level.changeTheDress (0);
		level.HideShirtsPanel ();
		Assert.Equal ("GamePlayScene/Level1/Shirts/Dress01", Find (level, "cCharacter/Cloths").GetComponent<Image> ().sprite.name);
		Assert.Equal ("true", Pref (SharedPreferences.isLevel01Item02Completed));

		// Deodorant: refilled in three presses, then rubbed under the left arm, then the right.
		level.showDeoPopup ();
		// Each press is a pointer down on the refill button, then the popup's DeoRefillPressed,
		// then 1.3 seconds. After three presses and 3.2 more seconds, isDeoFull reads "true".
		for (int press = 0; press < 3; press++) {
			level.DeoPopup.GetComponentInChildren<DeoRefillButton> ().OnPointerDown (Pointer);
			level.DeoPopup.GetComponent<DeoDorandPopup> ().DeoRefillPressed ();
			Engine.Advance (1.3f);
		}
		Engine.Advance (3.2f);
		Assert.Equal ("true", Pref (SharedPreferences.isDeoFull));
		DragsHandler deo = level.SideBarItem3.GetComponent<DragsHandler> ();
		// The touch controller's pointer down and pointer up bracket the drag as a real press
		// would.
		deo.GetComponent<TouchController01> ().OnPointerDown (Pointer);
		deo.OnBeginDrag (Pointer);
		PointAt (0.55f, 0.7f);
		deo.OnDrag (Pointer);
		// Four seconds at the left underarm, viewport (0.55, 0.7), hides the smell animation and
		// its left image. The right image goes only after 5.5 seconds at (0.75, 0.7).
		Engine.Advance (4f);
		Assert.False (level.SmellAnim.activeSelf);
		Assert.False (Find (level, "SmellAnim/smellLeft").GetComponent<Image> ().enabled);
		PointAt (0.75f, 0.7f);
		deo.OnDrag (Pointer);
		Engine.Advance (5.5f);
		deo.OnEndDrag (Pointer);
		deo.GetComponent<TouchController01> ().OnPointerUp (Pointer);
		Engine.Frame ();
		Assert.False (Find (level, "SmellAnim/smellright").GetComponent<Image> ().enabled);
		Assert.Equal ("true", Pref (SharedPreferences.isLevel01Item03Completed));
		// Exactly these two animations, in this order, are what the character played through the
		// deodorant step.
		Assert.Equal (new[] { "CharacterZoomIn", "CharacterZoomOut" }, level.Character.GetComponent<Animation> ().played);

		// Shoes: shoe 1, its laces tied bottom, middle and top, two taps each.
		Drop (level, 4, 4);
		// Shoe 1 opens ShoeLacesPopup12, and 0.3 seconds lets it appear.
		level.showShoeLacesPopup (1);
		Engine.Advance (0.3f);
		ShoeLacesController laces = level.ShoeLacesPopup12.GetComponent<ShoeLacesController> ();
		// Each row gets two taps: bottom, then middle, then top. Five seconds later the popup is
		// shut, shoe01 is worn and step 4 is saved.
		laces.onClickBottomLaces (); laces.onClickBottomLaces ();
		laces.onClickMidLaces (); laces.onClickMidLaces ();
		laces.onClickTopLaces (); laces.onClickTopLaces ();
		Engine.Advance (5f);
		Assert.False (level.ShoeLacesPopup12.activeSelf);
		Assert.Equal ("GamePlayScene/Level1/Shoes/shoe01", Find (level, "cCharacter/Shoes").GetComponent<Image> ().sprite.name);
		Assert.Equal ("true", Pref (SharedPreferences.isLevel01Item04Completed));

		// Breakfast (pro tool 1): corn, milk and spoon in the bowl, then the bowl fed to the boy.
		PlayerPrefs.SetString (SharedPreferences.isProTool01Unlocked, "true");
		level.showBreakFastPopup ();
		foreach (string piece in PopupTests.BreakFastPieces)
			Drag (level.breakFastPopup.transform.Find (piece).GetComponent<DragsHandlerBreakFast> (), level.breakFastPopup.GetComponentInChildren<ItemBreakFast> ());
		Engine.Advance (2f);
		Assert.False (level.breakFastPopup.activeSelf);
		Drop (level, 5, 5);
		Engine.Advance (5f);
		Assert.Equal ("Mouth14", Find (level, "cCharacter/Mouth").GetComponent<Image> ().sprite.name);
		Assert.Equal ("true", Pref (SharedPreferences.isLevel01Item05Completed));

		// The thank-you popup is still hidden right after step 5 and shows within 6.5 more
		// seconds.
		Assert.False (Find (level, "ThankUPopup").activeSelf);
		Engine.Advance (6.5f);
		Assert.True (Find (level, "ThankUPopup").activeSelf);
		// The win sets both the win count and the completed-level count to 1 and removes lock 2.
		Assert.Equal (1, PlayerPrefs.GetInt (SharedPreferences.LevelsWon));
		Assert.Equal (1, PlayerPrefs.GetInt (SharedPreferences.NoOfCompletedLevels));
		Assert.Equal ("true", Pref (SharedPreferences.LockRemoved [2]));
		level.OnThankUPopup ();
		Assert.True (level.GameOverCanvas.gameObject.activeSelf);
		Assert.False (level.Level1Canvas.gameObject.activeSelf);
		NoScriptFailed ();
	}

	[Fact]
	public void ADropOnAWrongPartSetsNothingAndSendsTheItemBack ()
	{
		Level1Controller level = Level1 ();
		// Comb on shirt, shirt on shoes and shoes on hair are all mismatches, so none may mark its
		// item matched or open its popup.
		Drop (level, 1, 2);
		Drop (level, 2, 4);
		Drop (level, 4, 1);
		foreach (string key in new[] { SharedPreferences.isMainBarItem1Matched, SharedPreferences.isMainBarItem2Matched, SharedPreferences.isMainBarItem4Matched })
			Assert.NotEqual ("true", Pref (key));
		Assert.False (level.HairsPopupMain.activeSelf);
		Assert.False (level.ShirtSidePanel.activeSelf);
		Assert.False (level.ShoesPopupMain.activeSelf);
		// The shoe tool's drag image ends hidden and back at its saved start.
		GameObject image = Find (level, "SidePanel/PanelDrag/MainBarItem4/Item4a/Item4aDragging");
		Assert.False (image.activeSelf);
		Assert.Equal (new Vector3 (100f, 200f, 0f), image.transform.position);
		NoScriptFailed ();
	}

	[Fact]
	public void LockedChoicesOpenTheirStoreInsteadOfTheStep ()
	{
		Level1Controller level = Level1 ();
		GameObject decoStore = GameObject.Find ("Decorations").GetComponent<Decorations01> ().DecoStore;
		Image cloths = Find (level, "cCharacter/Cloths").GetComponent<Image> ();

		// Dress index 2 is free and worn. Index 3 is locked: it opens the deco store with
		// DecoItemNo 4 and leaves Dress03 on.
		level.changeTheDress (2);
		Assert.Equal ("GamePlayScene/Level1/Shirts/Dress03", cloths.sprite.name);
		Assert.False (decoStore.activeSelf);
		level.changeTheDress (3);
		Assert.True (decoStore.activeSelf);
		Assert.Equal (4, PlayerPrefs.GetInt (SharedPreferences.DecoItemNo));
		Assert.Equal ("GamePlayScene/Level1/Shirts/Dress03", cloths.sprite.name);

		// Lace choice 3 is locked: it sets DecoItemNo 7 and ShoeLacesPopup34 stays shut.
		level.showShoeLacesPopup (3);
		Engine.Advance (0.3f);
		Assert.Equal (7, PlayerPrefs.GetInt (SharedPreferences.DecoItemNo));
		Assert.False (level.ShoeLacesPopup34.activeSelf);

		// Style 3 through HairStylePopup sets DecoItemNo 1, and style 4 through a
		// HairStylePopupLevel1 added to the same object sets 2. Neither opens the second hair
		// popup.
		level.HairsPopupMain.GetComponent<HairStylePopup> ().onClickHairStyle (3);
		Assert.Equal (1, PlayerPrefs.GetInt (SharedPreferences.DecoItemNo));
		HairStylePopupLevel1 picker = level.HairsPopupMain.AddComponent<HairStylePopupLevel1> ();
		picker.myCanvas = level.Level1Canvas;
		picker.onClickHairStyle (4);
		Assert.Equal (2, PlayerPrefs.GetInt (SharedPreferences.DecoItemNo));
		Assert.False (Find (level, "HairsPopupSecond").activeSelf);

		// With pro tool 1 not bought, the breakfast popup stays shut and the pro-tool store opens.
		level.showBreakFastPopup ();
		Assert.True (Find (level, "ProToolStore").activeSelf);
		Assert.False (level.breakFastPopup.activeSelf);
		NoScriptFailed ();
	}
}
