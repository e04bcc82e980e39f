/*
 * Exercises level 13 on top of a started game. Level13 runs StartGame, sizes SoundManager's clip
 * arrays and clears static flags kept by Item13, SprayPopup and SpoonAnim. It then builds the
 * canvas, make-up bar, seven-item side panel, face, hair-spray popup and the Decorations13 ad
 * grid, and runs one frame. Steps are driven by calling controller and bar methods directly, by
 * Drop onto Item13 targets, and by Engine.Advance for timed effects. Progress is read from the
 * tutorial hands, sprite names and the isLevel13ItemNCompleted keys.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 13: make-up, hair spray, eyebrows, wax strip, hair dye, then the thank-you popup and the win.</summary>
public class Level13Tests : GameTest
{
	/// <summary>
	/// One event object is passed to every handler call; its position is never set.
	/// </summary>
	static readonly PointerEventData Pointer = new PointerEventData ();

	static bool Shown (GameObject g, string path) => g.transform.Find (path).gameObject.activeSelf;

	/// <summary>
	/// Gives null when no sprite is set, which the locked-item test checks for.
	/// </summary>
	static string SpriteOf (GameObject g, string path) => g.transform.Find (path).GetComponent<Image> ().sprite?.name;

	/// <summary>A drag item named ItemKa with its drag image ItemKaDragging (tagged tag) and a DragsHandler13.</summary>
	static GameObject DragItem (GameObject parent, int k, string tag, bool active = true)
	{
		GameObject item = Make ("Item" + k + "a", parent, active: active);
		// Each drag image is placed at x 900 and y 100 times k, for example 300 for k = 3, so
		// every item has its own spot.
		Make<Image> ("Item" + k + "aDragging", item, tag, false).transform.position = new Vector3 (900f, 100f * k, 0f);
		item.AddComponent<DragsHandler13> ();
		return item;
	}

	/// <summary>Level 13 as its scene holds it, with the menu's managers, started.</summary>
	static Level13Controller Level13 ()
	{
		// StartGame runs first so that SoundManager.Instance exists before its arrays are
		// replaced.
		StartGame ();
		SoundManager sound = SoundManager.Instance;
		sound.GirlVoice = new AudioClip[20];
		sound.GirlLaugh = sound.GirlOoch = new AudioClip[2];
		sound.Particles = new AudioClip[5];
		// These flags are static and would otherwise carry over from an earlier test.
		Item13.isHairSprayReached = Item13.isHairDyeBrushReached = false;
		SprayPopup.isHairSprayReady = SprayPopup.isSpoon02Active = SpoonAnim.isSpoon02AnimCompleted = false;
		Level13Controller level = null;
		Engine.Build (() => {
			level = Make<Level13Controller> ("Controller");
			// The canvas sits under a Level13 root and is assigned to Level13Canvas in the same
			// expression.
			GameObject canvas = (level.Level13Canvas = Make<Canvas> ("Canvas", Make ("Level13"))).gameObject;
			level.GameOverCanvas = Make<Canvas> ("GameOverCanvas");
			GameObject tutorial = Make ("MainTutorial", canvas);
			TutorialManagerMain13 hands = Make<TutorialManagerMain13> ("iPhone", tutorial, active: false);
			hands.PointerHands = Children (hands.gameObject, "PointerHand", 9, false);
			Make ("iPad", tutorial, active: false);
			Make ("TopBar", canvas);
			Make<TargetButtonAnim> ("TargetButton", canvas).Particles = Make ("TargetParticles");
			// The target button's animation starts disabled.
			canvas.GetComponentInChildren<TargetButtonAnim> ().enabled = false;
			Make<Image> ("Help", canvas);
			Make<Image> ("HairSprayAnim", canvas, active: false);
			// Each side bar starts hidden with a Top button; the win test expects the wax and dye
			// bars to open on their drops.
			Make<Button> ("Top", Make ("WaxStripsSideBar", canvas, active: false));
			Make<Button> ("Top", Make ("HairDyeSideBar", canvas, active: false));
			Make ("ThankUPopup", canvas);
			level.MakeUp = Make<MakeUpBar13> ("MakeUp", canvas, active: false).gameObject;
			foreach (string bar in new[] { "Lipsticks", "BlushOns", "Eyeshades" })
				Make (bar, level.MakeUp);

			level.MainSidePanel = Make ("SidePanel", canvas, active: false);
			Make ("BG", level.MainSidePanel, active: false);
			GameObject drag = Make ("PanelDrag", level.MainSidePanel);
			// MainBarItemK under PanelDrag holds ItemKa, whose hidden drag image is tagged
			// mainBarItemK; index 1 is the hair spray.
			level.MainSidePanelItems = Enumerable.Range (1, 7).Select (k => DragItem (Make ("MainBarItem" + k, drag), k, "mainBarItem" + k, false)).ToArray ();
			// Only item 2 gets an Image and a Button; it is also the spray popup's HairSprayIcon,
			// whose sprite the win test reads.
			level.MainSidePanelItems [1].AddComponent<Image> ();
			level.MainSidePanelItems [1].AddComponent<Button> ();

			GameObject face = level.MainCharacter = Make ("MainCharacter", canvas, active: false);
			foreach (string part in new[] { "Eyes", "EyeShade", "BlushOn", "HairsBack" })
				Make<Image> (part, face);
			// Lips has a Pattern child image so that a pattern can be checked apart from the lip
			// colour.
			Make<Image> ("Pattern", Make<Image> ("Lips", face).gameObject);
			Make<Item13> ("Hairs", face, "Hairs").gameObject.AddComponent<Image> ();
			Make<Item13> ("Moustache", face, "Moustache");
			Make<Image> ("waxStrip", face, active: false);
			Make<Button> ("RemoveStripBtn", face);
			Make ("EyeBrowLeft", face);
			Make ("EyeBrowRight", face);
			level.EyesImages = new[] { new Sprite { name = "Eyes1" }, new Sprite { name = "Eyes2" } };
			level.TargetBookTicks = Children (null, "Tick", 7, false);
			level.Particles = Children (null, "Particles", 2, false);

			SprayPopup spray = Make<SprayPopup> ("HairSprayPopup", canvas, active: false);
			GameObject popup = spray.gameObject, jars = Make ("PanelDrag", popup);
			// Eight jars, Jar01 to Jar08; for k = 3 the drag image is tagged Jar03Dragging.
			for (int k = 1; k <= 8; k++)
				DragItem (Make ("Jar0" + k, jars), k, "Jar0" + k + "Dragging");
			// The spoon's handler sits on a Spoon object inside a Spoon holder, which is why the
			// test's path is PanelDrag/Spoon/Spoon.
			Make<Image> ("SpoonDragging", Make<DragsHandler13> ("Spoon", Make ("Spoon", jars)).gameObject, "SpoonDragging", false);
			// The bowl is the Item13 drop target for jar and spoon, tagged BowlDropped.
			Make<Item13> ("Bowl", popup, "BowlDropped");
			GameObject spoon02 = Make<SpoonAnim> ("Spoon02", popup, active: false).gameObject;
			spoon02.AddComponent<Animation> ();
			Make<Image> ("Flavour", spoon02);
			spray.PouringJar = Make<Image> ("PouringJar", popup).gameObject;
			spray.PouringLiquid = Make<Image> ("PouringLiquid", spray.PouringJar).gameObject;
			spray.Spoon = Make ("SpoonTool", popup);
			spray.FinalJar = Make ("FinalJar", popup);
			Make<Image> ("Flavour", spray.FinalJar);
			spray.FinalBottle = Make<Image> ("FinalBottle", popup).gameObject;
			spray.HairSprayIcon = level.MainSidePanelItems [1];
			spray.Particles = Make ("SprayParticles", popup);

			Decorations13 decorations = Make<Decorations13> ("Decorations");
			// 56 ad images; the locked-item test expects slot s to hide AdImage(s + 1), for
			// example AdImage39 for slot 38.
			decorations.AdImages = Children (decorations.gameObject, "AdImage", 56);
			decorations.noVideoPopup = Make ("NoVideoPopup");
		});
		Engine.Frame ();
		return level;
	}

	/// <summary>Drops the drag item on the target, as the event system does: the drop before the end of the drag.</summary>
	static void Drop (GameObject item, GameObject target)
	{
		DragsHandler13 tool = item.GetComponent<DragsHandler13> ();
		tool.OnBeginDrag (Pointer);
		tool.OnDrag (Pointer);
		target.GetComponent<Item13> ().OnDrop (Pointer);
		tool.OnEndDrag (Pointer);
	}

	static string[] ItemKeys => Enumerable.Range (1, 7).Select (i => PlayerPrefs.GetString ("isLevel13Item0" + i + "Completed")).ToArray ();

	/// <summary>
	/// id is one-based: Hand(1) is PointerHands[0].
	/// </summary>
	static GameObject Hand (int id) => TutorialManagerMain13.Instance.PointerHands [id - 1];

	[Fact]
	public void Level13PlaysToItsWin ()
	{
		Level13Controller level = Level13 ();
		GameObject face = level.MainCharacter, canvas = level.Level13Canvas.gameObject, makeUp = level.MakeUp;
		MakeUpBar13 bar = makeUp.GetComponent<MakeUpBar13> ();
		// After 3.5 s the face, every side-panel item and the first hand must be shown.
		Engine.Advance (3.5f);
		Assert.True (face.activeSelf && level.MainSidePanelItems.All (item => item.activeSelf) && Hand (1).activeSelf);

		level.OnLipstickTool ();
		Engine.Advance (1.1f);
		Assert.True (makeUp.activeSelf && Shown (makeUp, "Lipsticks"));
		// Opening a make-up tool hides the face and side panel and shows only that tool's row.
		Assert.False (face.activeSelf || level.MainSidePanel.activeSelf || Shown (makeUp, "BlushOns") || Shown (makeUp, "Eyeshades"));
		// Lipstick 3 and pattern 2 must give the sprites "lip 4" and "pattern_3" asserted below,
		// each one higher than the index passed.
		bar.OnLipstickButtons (3);
		bar.OnPatternButtons (2);
		level.HideMakeUpBar ();
		Engine.Advance (2f);
		Assert.False (makeUp.activeSelf || Hand (1).activeSelf);
		Assert.True (face.activeSelf && Hand (2).activeSelf);
		Assert.Equal ("GamePlayScene/Level5/Makeup/Lips Colour/lip 4_full img", SpriteOf (face, "Lips"));
		Assert.Equal ("GamePlayScene/Level5/Makeup/Pattern's/Pattern Full Image/pattern_3 full img", SpriteOf (face, "Lips/Pattern"));

		level.ShowHairSprayPopup ();
		GameObject popup = canvas.transform.Find ("HairSprayPopup").gameObject, bowl = popup.transform.Find ("Bowl").gameObject;
		// Jar 3 goes into the bowl first and the spoon 3 s later; after another 6.5 s the popup
		// has closed and the spray icon shows the third spray sprite.
		Drop (popup.transform.Find ("PanelDrag/Jar03/Item3a").gameObject, bowl);
		Engine.Advance (3f);
		Drop (popup.transform.Find ("PanelDrag/Spoon/Spoon").gameObject, bowl);
		Engine.Advance (6.5f);
		Assert.False (popup.activeSelf);
		Assert.Equal ("Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Side Bar/spray_3.png", level.MainSidePanelItems [1].GetComponent<Image> ().sprite.name);
		// Spraying the hair shows the spraying sprite after 0.5 s. 2.5 s later the icon turns to
		// the first empty-spray sprite and hand 3 replaces hand 2.
		Drop (level.MainSidePanelItems [1], face.transform.Find ("Hairs").gameObject);
		Engine.Advance (0.5f);
		Assert.Equal ("Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Spraying/spray_3.png", SpriteOf (canvas, "HairSprayAnim"));
		Engine.Advance (2.5f);
		Assert.Equal (AssetBundleData13.EmptySpray [0], level.MainSidePanelItems [1].GetComponent<Image> ().sprite.name);
		Assert.True (Hand (3).activeSelf && !Hand (2).activeSelf);

		level.OnBlushOnTool ();
		Engine.Advance (1.1f);
		Assert.True (Shown (makeUp, "BlushOns") && !Shown (makeUp, "Lipsticks"));
		bar.OnBlushOnButtons (1);
		level.HideMakeUpBar ();
		Engine.Advance (2f);
		Assert.True (Hand (4).activeSelf);
		level.OnEyeShadeTool ();
		Engine.Advance (1.1f);
		Assert.True (Shown (makeUp, "Eyeshades"));
		bar.OnEyeShadeButtons (0);
		level.HideMakeUpBar ();
		Engine.Advance (2f);
		Assert.True (Hand (5).activeSelf);
		Assert.Equal ("GamePlayScene/Level5/Makeup/Blush on/B-on_2", SpriteOf (face, "BlushOn"));
		Assert.Equal ("GamePlayScene/Level5/Makeup/Eyeshadow/E_1", SpriteOf (face, "EyeShade"));
		// With lips, spray, blush and eye shade done, items 1 to 4 are completed and 5 to 7 are
		// not.
		Assert.Equal (new[] { "true", "true", "true", "true", "false", "false", "false" }, ItemKeys);

		DragsHandler13 pencil = level.MainSidePanelItems [4].GetComponent<DragsHandler13> ();
		// The pencil is only begun, never dragged; moving Input.mousePosition from x 324 to 648 at
		// y 672 while frames run draws the left brow and then the right one.
		Input.mousePosition = new Vector3 (324f, 672f, 0f);
		pencil.OnBeginDrag (Pointer);
		Engine.Advance (2.5f);
		Assert.True (Shown (face, "EyeBrowLeft") && Shown (canvas, "Help"));
		Input.mousePosition = new Vector3 (648f, 672f, 0f);
		Engine.Advance (4.5f);
		pencil.OnEndDrag (Pointer);
		Assert.True (Shown (face, "EyeBrowRight") && Hand (6).activeSelf);

		Drop (level.MainSidePanelItems [5], face.transform.Find ("Moustache").gameObject);
		Engine.Advance (2f);
		Assert.True (Shown (canvas, "WaxStripsSideBar") && Shown (face, "waxStrip"));
		// Strip 1 shows WaxSticker[0]: strip ids start at 1 while the array starts at 0.
		level.OnClickWaxStrips (1);
		Assert.Equal (AssetBundleData13.WaxSticker [0], SpriteOf (face, "waxStrip"));
		// It takes two calls: the first leaves the moustache, and the second removes the strip,
		// the moustache and the bar.
		level.RemoveStripFromFace ();
		Assert.True (Shown (face, "Moustache"));
		level.RemoveStripFromFace ();
		Assert.False (Shown (face, "waxStrip") || Shown (face, "Moustache") || Shown (canvas, "WaxStripsSideBar"));
		Assert.True (Hand (7).activeSelf);

		Drop (level.MainSidePanelItems [6], face.transform.Find ("Hairs").gameObject);
		Engine.Advance (1.5f);
		Assert.True (Shown (canvas, "HairDyeSideBar"));
		// Dye 3 shows HairFront[3] and HairBack[3]; dye ids index the arrays directly.
		level.OnClickHairDye (3);
		Assert.Equal (AssetBundleData13.HairFront [3], SpriteOf (face, "Hairs"));
		Assert.Equal (AssetBundleData13.HairBack [3], SpriteOf (face, "HairsBack"));
		level.HideHairDyeSideBar ();
		Assert.Equal (new[] { "true", "true", "true", "true", "true", "true", "true" }, ItemKeys);

		// 5 s after the last item, the thank-you popup shows and the win is saved.
		Engine.Advance (5f);
		Assert.True (Shown (canvas, "ThankUPopup"));
		Assert.Equal (13, PlayerPrefs.GetInt (SharedPreferences.LevelsWon));
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.isLevel13Won));
		level.OnThankUPopup ();
		Assert.True (level.GameOverCanvas.gameObject.activeSelf);
		Assert.False (canvas.activeSelf);
		NoScriptFailed ();
	}

	/// <summary>An even wax strip or hair dye is locked: it asks for a video and applies only once one is watched.</summary>
	[Theory]
	[InlineData (true, 2, 38, "waxStrip")]
	[InlineData (false, 4, 47, "Hairs")]
	public void ALockedWaxStripOrDyeGoesToAVideo (bool wax, int id, int slot, string part)
	{
		Level13Controller level = Level13 ();
		GameObject decorations = GameObject.Find ("Decorations"), noVideo = decorations.GetComponent<Decorations13> ().noVideoPopup;
		// Picks a wax strip or a hair dye with the same id, so one body serves both cases.
		void Choose () {
			if (wax)
				level.OnClickWaxStrips (id);
			else
				level.OnClickHairDye (id);
		}
		// With no video ready, a locked choice opens the no-video popup and applies no sprite.
		Assert.False (noVideo.activeSelf);
		Choose ();
		Assert.True (noVideo.activeSelf);
		Assert.Null (SpriteOf (level.MainCharacter, part));

		// Once an ad is made ready with a Finished result, the second choice unlocks
		// Level13Deco[slot] but still applies nothing; one frame later the matching ad image is
		// hidden.
		Advertisement.MakeReady (ShowResult.Finished);
		Choose ();
		Assert.True (Decorations13.Level13Deco [slot]);
		Assert.Null (SpriteOf (level.MainCharacter, part));
		Engine.Frame ();
		Assert.False (decorations.transform.Find ("AdImage" + (slot + 1)).gameObject.activeSelf);

		// The third choice applies the item: for example, strip 2 shows WaxSticker[1] and dye 4
		// shows HairFront[4].
		Choose ();
		Assert.Equal (wax ? AssetBundleData13.WaxSticker [id - 1] : AssetBundleData13.HairFront [id], SpriteOf (level.MainCharacter, part));
		NoScriptFailed ();
	}

	/// <summary>A wax strip dropped in an earlier run (Item13's own flag) does not open the wax bar of a new start.</summary>
	[Fact]
	public void AStaleWaxStripDropIsClearedAtStart ()
	{
		// It is set before Level13 runs, which clears other Item13 flags but not this one.
		Item13.isWaxStripReached = true;
		Level13Controller level = Level13 ();
		// Two seconds after start, neither the wax bar nor the strip may show.
		Engine.Advance (2f);
		Assert.False (Shown (level.Level13Canvas.gameObject, "WaxStripsSideBar") || Shown (level.MainCharacter, "waxStrip"));
		NoScriptFailed ();
	}
}
