/*
 * Plays level 5 in tests: Level5 resets the static flags that Item05 and DragsHandler05 keep
 * between tests, builds the scene's objects inside Engine.Build, then runs one frame so the
 * controller starts with its story up. Drop and Rub replay drag callbacks on the side-bar tools in
 * the event system's order. Engine.Advance moves game time on so timed reveals and steps can
 * finish. ItemKeys reads the five per-item completion flags back from PlayerPrefs. One test plays
 * the level to its win, one covers a video-locked wax strip, and one feeds the pimple popup ids
 * directly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 5: face dust, wrinkles, eyebrows, wax strip, pimples, then make-up and the win.</summary>
public class Level5Tests : GameTest
{
	/// <summary>
	/// One shared, empty PointerEventData goes to every drag and drop callback; where a position
	/// matters, Rub sets Input.mousePosition instead.
	/// </summary>
	static readonly PointerEventData Pointer = new PointerEventData ();

	/// <summary>
	/// Names are 1-based and, when tagged, each child's tag equals its name: prefix "EyeBrow0" with
	/// count 3 gives EyeBrow01, EyeBrow02 and EyeBrow03, each tagged the same.
	/// </summary>
	static GameObject[] Children (GameObject parent, string prefix, int count, bool active = true, bool tagged = false) =>
		Enumerable.Range (1, count).Select (i => Make (prefix + i, parent, tagged ? prefix + i : null, active)).ToArray ();

	/// <summary>
	/// Reads activeSelf, so a child still counts as shown under a hidden parent; a path that Find
	/// can't resolve throws rather than returning false.
	/// </summary>
	static bool Shown (GameObject g, string path) => g.transform.Find (path).gameObject.activeSelf;

	/// <summary>Level 5 as its scene holds it, with the menu's managers, started (its story shown).</summary>
	static Level5Controller Level5 ()
	{
		StartGame ();
		SoundManager sound = SoundManager.Instance;
		// The clips stay null; only the array lengths the level indexes into are set, and
		// SoundManager.Instance exists by now because StartGame ran first.
		sound.GirlVoice = new AudioClip[20];
		sound.GirlLaugh = sound.GirlOoch = new AudioClip[2];
		sound.Particles = new AudioClip[5];
		// These are statics and outlive a test, so a previous test's reached eyebrows or pimples
		// would otherwise carry into this one.
		Item05.isEyeBrow01Reached = Item05.isEyeBrow02Reached = Item05.isEyeBrow03Reached = false;
		Item05.isPimple01Reached = Item05.isPimple02Reached = Item05.isPimple03Reached = false;
		// Both dragging flags start false so no drag from another test is still in progress.
		DragsHandler05.isSpongeDragging = DragsHandler05.isFaceCreamDragging = false;
		Level5Controller level = null;
		Engine.Build (() => {
			level = Make<Level5Controller> ("Controller");
			// The Canvas sits on a "Canvas" child of "Level5", and that GameObject becomes the
			// parent of every part the tests find by path.
			GameObject canvas = (level.Level5Canvas = Make<Canvas> ("Canvas", Make ("Level5"))).gameObject;
			level.GameOverCanvas = Make<Canvas> ("GameOverCanvas");
			Make<Button> ("Close", Make ("Story", canvas, active: false));
			Make ("TopBar", canvas);
			Make<TargetButtonAnim> ("TargetButton", canvas).Particles = Make ("TargetParticles");
			canvas.GetComponentInChildren<TargetButtonAnim> ().enabled = false;
			Make<Image> ("Twizzer02Anim", canvas, active: false);
			Make ("EyeBrowHairs", Make ("EyeBrowsPlate", canvas, active: false), active: false);
			Make ("WaxStripsSideBar", canvas, active: false);

			level.MainSidePanel = Make ("SidePanel", canvas, active: false);
			Make ("BG", level.MainSidePanel, active: false);
			GameObject drag = Make ("PanelDrag", level.MainSidePanel);
			// Each tool is MainBarItemk/Itemka with DragsHandler05 on Itemka, which is what
			// MainSidePanelItems holds. Its hidden drag image is tagged mainBarItemk and placed at
			// (900, 100·k). The items start hidden; the first test expects all five shown once the
			// story is closed.
			level.MainSidePanelItems = Enumerable.Range (1, 5).Select (k => {
				GameObject item = Make ("Item" + k + "a", Make ("MainBarItem" + k, drag), active: false);
				Make ("Item" + k + "aDragging", item, "mainBarItem" + k, false).transform.position = new Vector3 (900f, 100f * k, 0f);
				return item.AddComponent<DragsHandler05> ().gameObject;
			}).ToArray ();

			// Child names here are the paths the tests pass to Find and Drop, such as
			// "EyeBrows/EyeBrow02" or "Pimples/Pimple03".
			GameObject face = level.MainCharacter = Make ("MainCharacter", canvas, active: false);
			Make<Image> ("Eyes", face);
			Make ("FaceDust", face);
			Children (Make ("Wrinkles", face), "Wrinkle0", 4);
			foreach (GameObject brow in Children (Make ("EyeBrows", face), "EyeBrow0", 3, tagged: true))
				brow.AddComponent<Item05> ();
			Make<Image> ("waxStrip", face, active: false);
			// The Moustache carries Item05 and its own tag, so it is the drop target for the
			// wax-strip tool.
			Make<Item05> ("Moustache", face, "Moustache");
			Make<Button> ("RemoveStripBtn", face);
			GameObject pimples = Make ("Pimples", face);
			foreach (GameObject pimple in Children (pimples, "Pimple0", 3, tagged: true))
				pimple.AddComponent<Item05> ();
			// The wax-strip test checks the sprite chosen by name: button 2 must give "WaxStrip2".
			level.EyesImages = Sprites ("Eyes", 2);
			level.TwizzerImages = Sprites ("Twizzer", 3);
			level.WaxStripsImages = Sprites ("WaxStrip", 8);
			level.Particles = Children (null, "Particles", 2, false);
			level.MakeUp = Make ("MakeUp", canvas, active: false);

			RemovePimplePopup popup = Make<RemovePimplePopup> ("PimplePopup", canvas, active: false);
			Make<Image> ("HandsAnim", popup.gameObject);
			Make<Image> ("PimpleAnim", popup.gameObject);
			popup.HandsImages = Sprites ("Hands", 2);
			popup.PimpleImages = Sprites ("Pimple", 5);
			// The popup is handed the face's Pimples object; the third test shows it hides pimples
			// through this reference.
			popup.MainCharacterPimples = pimples;
			popup.Particles = Make ("PimpleParticles", active: false);

			TutorialManager05 hints = Make<TutorialManager05> ("TutorialManager");
			hints.PointerArrows = Children (hints.gameObject, "Arrow", 12, false);
			hints.Hand = Make ("Hand", hints.gameObject, active: false);
			TutorialManagerMain05 main = Make<TutorialManagerMain05> ("TutManagerMain", active: false);
			main.PointerHands = Children (main.gameObject, "PointerHand", 5, false);
			level.TutManagerMain = main.gameObject;
			level.TutManagerMainiPad = Make ("TutManagerMainiPad", active: false);

			// The no-video popup is made active here, and the second test asserts it is hidden
			// once the level has started.
			Decorations05 decorations = Make<Decorations05> ("Decorations");
			decorations.AdImages = Children (decorations.gameObject, "AdImage", 6);
			decorations.noVideoPopup = Make ("NoVideoPopup");
		});
		Engine.Frame ();
		return level;
	}

	/// <summary>
	/// k is 1-based: k = 3 reads MainSidePanelItems[2], the tweezers used on the eyebrows.
	/// </summary>
	static DragsHandler05 Tool (Level5Controller level, int k) => level.MainSidePanelItems [k - 1].GetComponent<DragsHandler05> ();

	/// <summary>Drops side-bar tool k on the face part at path, as the event system does: the drop before the end of the drag.</summary>
	static void Drop (Level5Controller level, int k, string path)
	{
		DragsHandler05 tool = Tool (level, k);
		tool.OnBeginDrag (Pointer);
		tool.OnDrag (Pointer);
		// The target's OnDrop runs while the tool's drag is still open, so the drop sees the drag
		// in progress.
		level.MainCharacter.transform.Find (path).GetComponent<Item05> ().OnDrop (Pointer);
		tool.OnEndDrag (Pointer);
	}

	/// <summary>Rubs side-bar tool k over the face at the screen point (x, y) for the given seconds.</summary>
	static void Rub (Level5Controller level, int k, float x, float y, float seconds)
	{
		DragsHandler05 tool = Tool (level, k);
		// The position is set before the drag begins; (540, 768) is the point the tests use to
		// cover both the face dust and the wrinkles.
		Input.mousePosition = new Vector3 (x, y, 0f);
		tool.OnBeginDrag (Pointer);
		tool.OnDrag (Pointer);
		// Time runs with the drag held, so the rub lasts the given seconds of game time: 5 clears
		// the dust and 10 clears the wrinkles.
		Engine.Advance (seconds);
		tool.OnEndDrag (Pointer);
	}

	/// <summary>
	/// A property, so each read fetches the current PlayerPrefs values; index 0 is item 1. After
	/// dust and wrinkles it reads true, true, false, false, false.
	/// </summary>
	static string[] ItemKeys => new[] {
		SharedPreferences.isLevel05Item01Completed, SharedPreferences.isLevel05Item02Completed, SharedPreferences.isLevel05Item03Completed,
		SharedPreferences.isLevel05Item04Completed, SharedPreferences.isLevel05Item05Completed
	}.Select (key => PlayerPrefs.GetString (key)).ToArray ();

	[Fact]
	public void Level5PlaysToItsWin ()
	{
		Level5Controller level = Level5 ();
		GameObject face = level.MainCharacter, canvas = level.Level5Canvas.gameObject;
		Assert.True (Shown (canvas, "Story"));
		level.HideLevel05Story ();
		// 3.5 seconds covers the reveal of the face and the side-bar tools after the story closes.
		Engine.Advance (3.5f);
		Assert.True (face.activeSelf && level.MainSidePanelItems.All (item => item.activeSelf));

		Rub (level, 1, 540f, 768f, 5f);
		Assert.False (Shown (face, "FaceDust"));
		Rub (level, 2, 540f, 768f, 10f);
		Assert.Equal (new[] { "true", "true", "false", "false", "false" }, ItemKeys);
		Assert.All (Enumerable.Range (1, 4), i => Assert.False (Shown (face, "Wrinkles/Wrinkle0" + i)));

		// Each eyebrow takes its own tweezers drop and 2 seconds of plucking; item 3 is marked
		// only after all three are gone.
		for (int i = 1; i <= 3; i++) {
			Drop (level, 3, "EyeBrows/EyeBrow0" + i);
			Engine.Advance (2f);
			Assert.False (Shown (face, "EyeBrows/EyeBrow0" + i));
		}
		Assert.Equal ("true", ItemKeys [2]);

		Drop (level, 4, "Moustache");
		Engine.Advance (2f);
		Assert.True (Shown (canvas, "WaxStripsSideBar") && Shown (face, "waxStrip"));
		level.OnClickWaxStrips (2);
		Assert.Equal ("WaxStrip2", face.transform.Find ("waxStrip").GetComponent<Image> ().sprite.name);
		// The strip comes off in two presses: after the first it is still on the face, and after
		// the second the strip, the moustache and the strip side bar are all hidden.
		level.RemoveStripFromFace ();
		Assert.True (Shown (face, "waxStrip"));
		level.RemoveStripFromFace ();
		Assert.False (Shown (face, "waxStrip") || Shown (face, "Moustache") || Shown (canvas, "WaxStripsSideBar"));
		Assert.Equal ("true", ItemKeys [3]);

		RemovePimplePopup popup = canvas.transform.Find ("PimplePopup").GetComponent<RemovePimplePopup> ();
		// Pimples are done out of order, 2, 3, then 1. For each: 1.1 s to open the popup, a press,
		// 3.5 s until the pimple is gone, and 1 s more until the popup closes.
		foreach (int i in new[] { 2, 3, 1 }) {
			Drop (level, 5, "Pimples/Pimple0" + i);
			Engine.Advance (1.1f);
			Assert.True (popup.gameObject.activeSelf);
			popup.PimplePressed ();
			Engine.Advance (3.5f);
			Assert.False (Shown (face, "Pimples/Pimple0" + i));
			Engine.Advance (1f);
			Assert.False (popup.gameObject.activeSelf);
		}
		Assert.All (ItemKeys, key => Assert.Equal ("true", key));

		// After the last pimple, 4.6 s brings up make-up and hides the face and the side panel.
		Engine.Advance (4.6f);
		Assert.True (level.MakeUp.activeSelf);
		Assert.False (face.activeSelf || level.MainSidePanel.activeSelf);
		// Winning records LevelsWon as 5 and unlocks the next entry of LockRemoved; 7.6 s later
		// the game-over canvas replaces the level's.
		level.LevelCompleteButtonPressed ();
		Assert.Equal (5, PlayerPrefs.GetInt (SharedPreferences.LevelsWon));
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.LockRemoved [5]));
		Engine.Advance (7.6f);
		Assert.True (level.GameOverCanvas.gameObject.activeSelf);
		Assert.False (canvas.activeSelf);
		NoScriptFailed ();
	}

	[Fact]
	public void ALockedWaxStripAsksForAVideoAndGoesOnOnlyOnceWatched ()
	{
		Level5Controller level = Level5 ();
		Image strip = level.MainCharacter.transform.Find ("waxStrip").GetComponent<Image> ();
		GameObject noVideo = GameObject.Find ("Decorations").GetComponent<Decorations05> ().noVideoPopup, hand = TutorialManager05.HandStatic;
		Assert.False (noVideo.activeSelf);

		// Strip 4 is locked. With no ad ready, the click shows the no-video popup and leaves the
		// strip's sprite unset.
		level.OnClickWaxStrips (4);
		Assert.True (noVideo.activeSelf);
		Assert.Null (strip.sprite);

		// Once an ad can finish, the second click plays it and unlocks Level5Deco[1], but it still
		// applies no strip and leaves the hand hidden; one frame later AdImage2 is hidden.
		Advertisement.MakeReady (ShowResult.Finished);
		level.OnClickWaxStrips (4);
		Assert.True (Decorations05.Level5Deco [1]);
		Assert.Null (strip.sprite);
		Assert.False (hand.activeSelf);
		Engine.Frame ();
		Assert.False (GameObject.Find ("Decorations").transform.Find ("AdImage2").gameObject.activeSelf);

		// Only the third click, now unlocked, applies WaxStrip4 and shows the tutorial hand.
		level.OnClickWaxStrips (4);
		Assert.Equal ("WaxStrip4", strip.sprite.name);
		Assert.True (hand.activeSelf);
		NoScriptFailed ();
	}

	[Fact]
	public void APimpleIdOutsideOneToThreeHidesTheFirstPimpleButCountsNone ()
	{
		Level5Controller level = Level5 ();
		GameObject pimples = level.MainCharacter.transform.Find ("Pimples").gameObject;
		RemovePimplePopup popup = level.Level5Canvas.transform.Find ("PimplePopup").GetComponent<RemovePimplePopup> ();
		// Squeeze skips the drop and sets Item05.PimpleID directly, then waits 4.5 s for the popup
		// to finish.
		void Squeeze (int pimpleId) {
			Item05.PimpleID = pimpleId;
			popup.gameObject.SetActive (true);
			popup.PimplePressed ();
			Engine.Advance (4.5f);
		}
		// Trace: id 0 hides Pimple01 but counts nothing, and ids 2 and 3 count two; so all three
		// pimples are hidden yet item 5 is not done.
		foreach (int pimpleId in new[] { 0, 2, 3 })
			Squeeze (pimpleId);
		Assert.False (Shown (pimples, "Pimple01") || Shown (pimples, "Pimple02") || Shown (pimples, "Pimple03"));
		Assert.NotEqual ("true", ItemKeys [4]);
		Assert.False (popup.gameObject.activeSelf);

		// Id 1 brings the count to three, and only then is item 5 marked.
		Squeeze (1);
		Assert.Equal ("true", ItemKeys [4]);
		NoScriptFailed ();
	}
}
