/*
 * Builds small copies of level scenes by hand, giving each controller the objects and fields its
 * code reaches. It then drives the deodorant and breakfast popups of level 1, the colour bars of
 * level 8, the wine popup of level 9 and the video-locked decorations of level 8. Level<T> lays
 * out the side panel and target button the levels share, Drag replays the event-system call order,
 * and Managers adds clip arrays to the start scene's SoundManager. Tests advance simulated time in
 * steps chosen to land just before or just after a delayed effect, and most end with the base
 * class's NoScriptFailed check.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The popups, bars and decorations, through the levels that use them.</summary>
public class PopupTests : GameTest
{
	/// <summary>
	/// One shared event object is passed to every simulated pointer call, and none of its fields is
	/// set here.
	/// </summary>
	static readonly PointerEventData Pointer = new PointerEventData ();

	static bool Shown (GameObject g, string path) => g.transform.Find (path).gameObject.activeSelf;

	/// <summary>The start scene's managers, with the voice and particle clips the levels index.</summary>
	static void Managers ()
	{
		StartGame ();
		// The clip arrays hold only null entries; the tests depend on their lengths (40, 20 and
		// 5), not on any clip.
		SoundManager.Instance.BoyVoice = new AudioClip[40];
		SoundManager.Instance.GirlVoice = new AudioClip[20];
		SoundManager.Instance.Particles = new AudioClip[5];
	}

	/// <summary>"LevelN"/Canvas/SidePanel/PanelDrag/MainBarItemK/ItemKa (handler T; drag image ItemKaDragging tagged mainBarItemK), and a TargetButton.</summary>
	static Canvas Level<T> (int n, out GameObject[] items) where T : DragsHandlerBase
	{
		Canvas canvas = Make<Canvas> ("Canvas", Make ("Level" + n));
		GameObject drag = Make ("PanelDrag", Make ("SidePanel", canvas.gameObject));
		// Items are numbered from 1. Each gets a drag image named ItemKaDragging, tagged with
		// lower-case mainBarItemK and created inactive, plus an Image and a Button, before T is
		// added.
		items = Enumerable.Range (1, 5).Select (k => {
			GameObject item = Make ("Item" + k + "a", Make ("MainBarItem" + k, drag));
			Make ("Item" + k + "aDragging", item, "mainBarItem" + k, false);
			item.AddComponent<Image> ();
			item.AddComponent<Button> ();
			return item.AddComponent<T> ().gameObject;
		}).ToArray ();
		// The target button gets its own Particles object and starts disabled, so a test can see a
		// level enable it when a step is done.
		Make<TargetButtonAnim> ("TargetButton", canvas.gameObject).Particles = Make ("Particles");
		canvas.GetComponentInChildren<TargetButtonAnim> ().enabled = false;
		return canvas;
	}

	/// <summary>Drags item (handler T) onto target, as the event system does: the drop before the end of the drag.</summary>
	static void Drag<T> (GameObject item, IDropHandler target) where T : DragsHandlerBase
	{
		T handler = item.GetComponent<T> ();
		// The handler is enabled first, so a drag still runs on a side-bar item the level had
		// disabled (level 1 does this to the empty deodorant).
		handler.enabled = true;
		handler.OnBeginDrag (Pointer);
		handler.OnDrag (Pointer);
		// OnDrop reaches the target before OnEndDrag, so end-of-drag code runs after the target
		// has already taken the drop.
		target.OnDrop (Pointer);
		handler.OnEndDrag (Pointer);
	}

	/// <summary>
	/// Each of the five names gets a hidden copy under the bowl, a draggable handler in the popup
	/// and a dragging image tagged with the piece name.
	/// </summary>
	internal static readonly string[] BreakFastPieces = { "Corn1", "Corn2", "Corn3", "Milk", "Spoon" };

	/// <summary>Level 1 as far as its Start and Update reach, with the deodorant and breakfast popups.</summary>
	static Level1Controller Level1 ()
	{
		Managers ();
		Level1Controller level = null;
		Engine.Build (() => {
			Make<TutorialManager01Hands> ("Hands").PointerHands = Children (null, "Hand", 11, false);
			level = Make<Level1Controller> ("Controller");
			level.Level1Canvas = Level<DragsHandler> (1, out GameObject[] items);
			GameObject canvas = level.Level1Canvas.gameObject;
			level.SideBarItem1 = items [0]; level.SideBarItem2 = items [1]; level.SideBarItem3 = items [2]; level.SideBarItem4 = items [3]; level.SideBarItem5 = items [4];
			level.SidePanel = canvas.transform.Find ("SidePanel").gameObject;
			level.GameOverCanvas = Make<Canvas> ("GameOverCanvas");
			Make ("ThankUPopup", canvas, active: false);
			GameObject shirts = Make ("PanelDrag", level.ShirtSidePanel = Make ("ShirtSidePanel", active: false));
			for (int k = 1; k <= 5; k++)
				Make<DragsHandler> ("Shirt" + k, Make ("MainBarItem" + k, shirts));
			level.FillingBar = Make<Image> ("FillingBar").gameObject;
			// One shared object fills five controller fields whose content these tests never
			// check.
			level.TopBar = level.TargetBookBtn = level.SideBarBG = level.Character = level.SmellAnim = Make ("Parts");
			level.TutManagerMain = Make ("TutManagerMain", active: false);
			level.Particles = Children (null, "Particles", 7, false);
			level.ReadyDeoImage = new Sprite { name = "ReadyDeo" };
			level.EmptyDeoImage = new Sprite { name = "EmptyDeo" };
			level.BreakFastCompletedImage = new Sprite { name = "BreakFastCompleted" };

			Level1Popups (level, canvas);
		});
		// Four seconds lets the level's start-up steps run. The tutorial object is then switched
		// off, so tests can see the level switch it back on after a popup closes.
		Engine.Advance (4f);
		level.TutManagerMain.SetActive (false);
		return level;
	}

	/// <summary>Level 1's deodorant popup (refill button and its animation) and breakfast popup (bowl, pieces), as the scene holds them.</summary>
	internal static void Level1Popups (Level1Controller level, GameObject canvas)
	{
		GameObject deo = level.DeoPopup = Make ("DeoPopup", canvas, active: false);
		Make ("Top", deo);
		DeoDorandPopup popup = deo.AddComponent<DeoDorandPopup> ();
		popup.LoadingBar = Make<Image> ("LoadingBar", deo).gameObject;
		popup.Particles = Make ("Particles", deo, active: false);
		DeoRefillButtonAnim anim = deo.AddComponent<DeoRefillButtonAnim> ();
		// Two empty sprite slots for the refill button's animation frames.
		anim.refillBtns = new Sprite[2];
		anim.refillButton = Make<Image> ("RefillButton", deo);
		anim.refillButton.gameObject.AddComponent<DeoRefillButton> ();

		GameObject breakFast = level.breakFastPopup = Make ("BreakFastPopup", canvas, active: false);
		BreakFastController bowl = breakFast.AddComponent<BreakFastController> ();
		bowl.Bowl = Make ("Bowl", breakFast);
		// The bowl's drop target is tagged breakFastBowl.
		Make<ItemBreakFast> ("BowlDrop", breakFast, "breakFastBowl");
		bowl.DraggingItems = BreakFastPieces.Select (piece => {
			Make (piece, bowl.Bowl, active: false);
			// Each dragging image is a child of its piece's handler, tagged with the piece name
			// and inactive. It is placed at (100, 200, 0) so a test can check it returns there
			// after a drop.
			GameObject image = Make (piece + "Dragging", Make<DragsHandlerBreakFast> (piece, breakFast).gameObject, piece, false);
			image.transform.position = new Vector3 (100f, 200f, 0f);
			return image;
		}).ToArray ();
	}

	[Fact]
	public void DeodorantRefilledInThreePressesIsSavedFullAndThePopupClosesItself ()
	{
		Level1Controller level = Level1 ();
		level.showDeoPopup ();
		DeoDorandPopup popup = level.DeoPopup.GetComponent<DeoDorandPopup> ();
		// Each counted press lifts the top 42.3 above its start of 40: to 82.3, then 124.6, then
		// 166.9. The 1.3 s per press lets each rise finish.
		for (int press = 1; press <= 3; press++) {
			level.DeoPopup.GetComponentInChildren<DeoRefillButton> ().OnPointerDown (Pointer);
			popup.DeoRefillPressed ();
			Engine.Advance (1.3f);
			Assert.Equal (40 + press * 42.3f, popup.transform.Find ("Top").localPosition.y, 3);
		}
		// The full flag is saved only between one and two seconds after the third rise. At that
		// point the bar is at 1, side-bar item 3 has the ready sprite and its drag handler is
		// enabled.
		Engine.Advance (1f);
		Assert.NotEqual ("true", PlayerPrefs.GetString (SharedPreferences.isDeoFull));
		Engine.Advance (1f);
		Assert.Equal (1f, popup.LoadingBar.GetComponent<Image> ().fillAmount);
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.isDeoFull));
		Assert.Equal ("ReadyDeo", level.SideBarItem3.GetComponent<Image> ().sprite.name);
		Assert.True (level.SideBarItem3.GetComponent<DragsHandler> ().enabled);
		// The popup hides itself 1.6 s later, and the tutorial returns a second after that.
		Engine.Advance (1.6f);
		Assert.False (level.DeoPopup.activeSelf);
		Engine.Advance (1f);
		Assert.True (level.TutManagerMain.activeSelf);
		NoScriptFailed ();
	}

	[Fact]
	public void ATapDuringTheRefillAddsNothingAndClosingUnfilledKeepsTheDeodorantEmpty ()
	{
		Level1Controller level = Level1 ();
		level.showDeoPopup ();
		DeoDorandPopup popup = level.DeoPopup.GetComponent<DeoDorandPopup> ();
		DeoRefillButton button = level.DeoPopup.GetComponentInChildren<DeoRefillButton> ();
		// Three refill calls, one without a pointer press and two while a rise is running, lift
		// the top only once, to 40 + 42.3 = 82.3.
		popup.DeoRefillPressed ();
		button.OnPointerDown (Pointer);
		popup.DeoRefillPressed ();
		Engine.Advance (0.5f);
		button.OnPointerDown (Pointer);
		popup.DeoRefillPressed ();
		Engine.Advance (1f);
		Assert.Equal (82.3f, popup.transform.Find ("Top").localPosition.y, 3);

		// Closing early sets the static closed flag. The deodorant stays not full with the empty
		// sprite, and opening the popup again resets the top to 40.
		popup.HideDeoPopup ();
		Assert.True (DeoDorandPopup.isDeoPopupClosed);
		Engine.Advance (1.2f);
		Assert.True (level.TutManagerMain.activeSelf);
		Assert.NotEqual ("true", PlayerPrefs.GetString (SharedPreferences.isDeoFull));
		Assert.Equal ("EmptyDeo", level.SideBarItem3.GetComponent<Image> ().sprite.name);
		level.showDeoPopup ();
		Assert.Equal (40f, popup.transform.Find ("Top").localPosition.y);
		NoScriptFailed ();
	}

	[Fact]
	public void BreakfastIsReadyOnceTheCornTheMilkAndTheSpoonAreInTheBowl ()
	{
		Level1Controller level = Level1 ();
		PlayerPrefs.SetString (SharedPreferences.isProTool01Unlocked, "true");
		level.showBreakFastPopup ();
		GameObject popup = level.breakFastPopup;
		IDropHandler bowl = popup.transform.Find ("BowlDrop").GetComponent<ItemBreakFast> ();
		// The ready flag stays unset until the fifth piece. After each drop the piece appears in
		// the bowl and its dragging image is back at (100, 200, 0).
		foreach (string piece in BreakFastPieces) {
			Assert.NotEqual ("true", PlayerPrefs.GetString (SharedPreferences.isBreakFastReady));
			Drag<DragsHandlerBreakFast> (popup.transform.Find (piece).gameObject, bowl);
			Engine.Frame ();
			Assert.True (Shown (popup, "Bowl/" + piece));
			Assert.Equal (new Vector3 (100f, 200f, 0f), popup.transform.Find (piece + "/" + piece + "Dragging").position);
		}
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.isBreakFastReady));
		// One frame later side-bar item 5 shows the completed sprite. The popup closes within 1.5
		// s and the tutorial returns a second after that.
		Engine.Frame ();
		Assert.Equal ("BreakFastCompleted", level.SideBarItem5.GetComponent<Image> ().sprite.name);
		Engine.Advance (1.5f);
		Assert.False (popup.activeSelf);
		Engine.Advance (1f);
		Assert.True (level.TutManagerMain.activeSelf);
		NoScriptFailed ();
	}

	[Fact]
	public void AColourChosenOnALevel8BarPaintsTheCharacterAndClosingTheBarPulsesTheTarget ()
	{
		Managers ();
		Level8Controller level = null;
		Engine.Build (() => {
			level = Make<Level8Controller> ("Controller");
			level.Level8Canvas = Level<DragsHandler08> (8, out level.MainSidePanelItems);
			GameObject canvas = level.Level8Canvas.gameObject;
			level.MainSidePanel = canvas.transform.Find ("SidePanel").gameObject;
			level.GameOverCanvas = Make<Canvas> ("GameOverCanvas");
			Make<Button> ("Close", Make ("Story", canvas));
			foreach (string child in new[] { "TopBar", "HairSprayAnim", "HairDryerAnim" })
				Make (child, canvas);
			level.MainCharacter = Make ("Character", canvas);
			// Each face part is an Image with a Pattern child. Mouth and EyesDrop, made next, are
			// Item08 drop targets tagged Mouth and Eyes.
			foreach (string part in new[] { "Lips", "MessyEyes", "Hairs", "Eyes" })
				Make ("Pattern", Make<Image> (part, level.MainCharacter).gameObject);
			Make ("BlushOn", level.MainCharacter);
			Make<Item08> ("Mouth", level.MainCharacter, "Mouth");
			Make<Item08> ("EyesDrop", level.MainCharacter, "Eyes");
			// Hair and eye images share one array of three sprites.
			level.Hairs = level.EyesImages = Sprites ("Sprite", 3);
			level.TutManagerMain = Make ("TutManagerMain", active: false);
			LipstickBar lipsticks = Make<LipstickBar> ("MakeUp", canvas);
			level.MakeUp = lipsticks.gameObject;
			lipsticks.Colours = Sprites ("Lip", 8);
			EyeShadeBar eyeShades = Make<EyeShadeBar> ("EyeShadeBar", canvas);
			eyeShades.Colours = Sprites ("EyeShade", 8);
			eyeShades.MainCharacter = lipsticks.MainCharacter = level.MainCharacter;
		});
		Engine.Frame ();
		level.SaveAllPositions ();
		TargetButtonAnim target = level.Level8Canvas.GetComponentInChildren<TargetButtonAnim> ();
		// Side-bar item 0 dropped on the mouth opens the lipstick bar within 2.6 s. Colour 3
		// paints the lips at once, and the completion flag and the bar closing follow one frame
		// later.
		Drag<DragsHandler08> (level.MainSidePanelItems [0], level.MainCharacter.transform.Find ("Mouth").GetComponent<Item08> ());
		Engine.Advance (2.6f);
		Assert.True (level.MakeUp.activeSelf);

		level.MakeUp.GetComponent<LipstickBar> ().OnLipstickButtons (3);
		Assert.Equal ("Lip3", level.MainCharacter.transform.Find ("Lips").GetComponent<Image> ().sprite.name);
		Engine.Frame ();
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.isLevel08Item01Completed));
		Assert.False (level.MakeUp.activeSelf);
		// The target button starts pulsing within 1.1 s and stops within 3.5 s more, before the
		// eye step begins.
		Engine.Advance (1.1f);
		Assert.True (target.enabled);

		Engine.Advance (3.5f);
		Assert.False (target.enabled);
		// Item 3 dropped on the eyes opens the eye-shade bar, and colour 5 goes to the MessyEyes
		// image.
		Drag<DragsHandler08> (level.MainSidePanelItems [3], level.MainCharacter.transform.Find ("EyesDrop").GetComponent<Item08> ());
		Engine.Advance (3.2f);
		EyeShadeBar bar = level.Level8Canvas.GetComponentInChildren<EyeShadeBar> ();
		bar.OnEyeShadeButtons (5);
		Assert.Equal ("EyeShade5", level.MainCharacter.transform.Find ("MessyEyes").GetComponent<Image> ().sprite.name);
		Engine.Frame ();
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.isLevel08Item04Completed));
		Assert.False (bar.gameObject.activeSelf);
		// The static closed flag is true for a single frame and is cleared on the next one.
		Assert.True (EyeShadeBar.isBarClosed);
		Engine.Frame ();
		Assert.False (EyeShadeBar.isBarClosed);
		NoScriptFailed ();
	}

	[Fact]
	public void TurningTheOpenerToTheEndOpensTheWineWhichTheLevelPours ()
	{
		Managers ();
		Level9Controller level = null;
		WinePopup popup = null;
		Engine.Build (() => {
			level = Make<Level9Controller> ("Controller");
			level.Level9Canvas = Level<DragsHandler09> (9, out level.MainSidePanelItems);
			GameObject canvas = level.Level9Canvas.gameObject;
			level.MainSidePanel = canvas.transform.Find ("SidePanel").gameObject;
			foreach (string child in new[] { "BoyEyes", "GirlEyes", "Guitarist" })
				Make<Image> (child, canvas);
			foreach (string child in new[] { "TopBar", "ThankUPopup", "WineBottleAnim" })
				Make (child, canvas, active: false);
			Make ("DraggingImage", Make ("GuitarIcon", Make ("GuitarSelect", Make ("PanelDrag", Make ("GuitarButton", canvas, active: false)))));
			level.Table = Make ("Table", canvas);
			foreach (string child in new[] { "BackCover", "Wine", "Liquid" })
				Make (child, level.Table, active: child == "Wine");
			Make<Item09> ("WineDrop", level.Table, "Wine");
			level.Particles = Children (null, "Particles", 2, false);
			level.TutManagerMain = Make ("TutManagerMain", active: false);
			level.GameOverCanvas = Make<Canvas> ("GameOverCanvas");
			popup = Make<WinePopup> ("WineBottlePopup", canvas, active: false);
			popup.Opener = Make<Image> ("Opener", popup.gameObject).gameObject;
			popup.Particles = Make ("Particles", popup.gameObject, active: false);
		});
		Engine.Frame ();
		level.SaveAllPositions ();
		// Side-bar item 1 dropped on the table's wine target opens the popup within 0.6 s.
		Drag<DragsHandler09> (level.MainSidePanelItems [1], level.Table.transform.Find ("WineDrop").GetComponent<Item09> ());
		Engine.Advance (0.6f);
		Assert.True (popup.gameObject.activeSelf);
		// Each of four opener clicks shows corkscrew frame 1 to 4, and only the fourth sets the
		// completion flag.
		for (int turn = 1; turn <= 4; turn++) {
			Assert.NotEqual ("true", PlayerPrefs.GetString (SharedPreferences.isLevel09Item02Completed));
			popup.OnClickOpener ();
			Assert.EndsWith ("corkscrew_" + turn + ".png", popup.Opener.GetComponent<Image> ().sprite.name);
		}
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.isLevel09Item02Completed));
		// Trace: the popup is gone after 1 s. 0.6 s later the table wine is hidden and the bottle
		// animation shows. After 1.3 s more both liquid and wine show, and the static frame index
		// is back at 0.
		Engine.Advance (1f);
		Assert.False (popup.gameObject.activeSelf);
		Engine.Advance (0.6f);
		Assert.False (Shown (level.Table, "Wine"));
		Assert.True (Shown (level.Level9Canvas.gameObject, "WineBottleAnim"));
		Engine.Advance (1.3f);
		Assert.True (Shown (level.Table, "Liquid") && Shown (level.Table, "Wine"));
		Assert.Equal (0, WinePopup.index);
		NoScriptFailed ();
	}

	[Fact]
	public void OnlyAFinishedVideoUnlocksItsSlotAndTheDecorationsPurchaseUnlocksAll ()
	{
		Managers ();
		Decorations08 deco = null;
		Engine.Build (() => {
			deco = Make<Decorations08> ("Decorations");
			deco.AdImages = Children (deco.gameObject, "AdImage", 28);
			deco.noVideoPopup = Make ("NoVideoPopup", deco.gameObject, active: false);
		});
		Engine.Frame ();
		// 28 slots, all locked, with every badge showing at start.
		Assert.Equal (28, Decorations08.Level8Deco.Length);
		Assert.True (deco.AdImages.All (a => a.activeSelf));

		// With no ad ready, the request opens the no-video popup and OK closes it.
		deco.ShowVideoAds (22);
		Assert.True (deco.noVideoPopup.activeSelf);
		deco.OKButtonPressed ();
		Assert.False (deco.noVideoPopup.activeSelf);

		// A skipped ad for slot 22 unlocks nothing. A finished ad for slot 16 unlocks only 16, and
		// after a frame only slot 16's badge is hidden.
		Advertisement.MakeReady (ShowResult.Skipped);
		deco.ShowVideoAds (22);
		Advertisement.MakeReady (ShowResult.Finished);
		deco.ShowVideoAds (16);
		Engine.Frame ();
		Assert.Equal (new[] { 16 }, Enumerable.Range (0, 28).Where (i => Decorations08.Level8Deco [i]));
		Assert.False (deco.AdImages [16].activeSelf);
		Assert.True (deco.AdImages [22].activeSelf);

		// The purchase flag takes effect within one frame with no method call: all 28 slots unlock
		// and every badge hides.
		PlayerPrefs.SetString (SharedPreferences.isAllDecorationsPurchased, "true");
		Engine.Frame ();
		Assert.True (Decorations08.Level8Deco.All (d => d) && deco.AdImages.All (a => !a.activeSelf));
		NoScriptFailed ();
	}
}
