/*
 * Tests level 12's facial through Level12Controller. BuildLevel resets the static drag and
 * cucumber flags on DragsHandler12 and Item12. It then creates the sound and music managers, the
 * level canvas, the tutorial hands, the face parts and a seven-tool side panel, and advances 3.5 s
 * past start-up. Tests drive a tool by setting the mouse from viewport fractions and calling its
 * drag handlers. Progress is read from active face parts, the Unlocked digit string and the
 * per-item PlayerPrefs keys. Tools 5 and 7 carry ProToolManager locks, and the Theory checks which
 * PlayerPrefs keys open them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class Level12Tests : GameTest
{
	/// <summary>
	/// One event object is passed to every handler call; its position is never set.
	/// </summary>
	static readonly PointerEventData Pointer = new PointerEventData ();

	Level12Controller level;
	GameObject canvas, face;
	/// <summary>
	/// The cucumber drop targets, left eye first, tagged Cucumber01 and Cucumber02.
	/// </summary>
	Item12[] eyes;

	/// <summary>The level 12 scene as its path needs it: managers, the level canvas, the face, side panel, tutorial.</summary>
	void BuildLevel ()
	{
		// These flags are static, so a drag left open or a cucumber reached in one test would
		// otherwise carry into the next.
		Item12.isCucumber1Reached = Item12.isCucumber2Reached = false;
		DragsHandler12.isSoapDragging = DragsHandler12.isShowerDragging = DragsHandler12.isTowelDragging = DragsHandler12.isTwizzerDragging = DragsHandler12.isPimpleDragging = DragsHandler12.isMaskBrushDragging = false;
		Engine.Build (() => {
			Make ("Main Camera", tag: "MainCamera").AddComponent<Camera> ();
			SoundManager sound = Make ("SoundManager").AddComponent<SoundManager> ();
			// The managers get clip arrays of set lengths holding null clips, because no audio is
			// loaded in the test.
			sound.GirlVoice = new AudioClip[8];
			sound.GirlOoch = new AudioClip[2];
			sound.Particles = new AudioClip[2];
			Make ("MusicBase").AddComponent<MusicBase> ().Background = new AudioClip[3];

			GameObject root = Make ("Level12");
			canvas = Make ("Canvas", root);
			canvas.AddComponent<Canvas> ();
			Make ("TopBar", canvas, active: false);
			TargetButtonAnim target = Make<TargetButtonAnim> ("TargetButton", canvas, active: false);
			target.Particles = Make ("Particles", target.gameObject);
			// The target button's animation starts disabled.
			target.enabled = false;
			Make<Image> ("Help", canvas);
			Make ("ThankUPopup", canvas);
			GameObject tutorials = Make ("MainTutorial", canvas);
			Make ("iPad", tutorials, active: false);
			GameObject iPhone = Make ("iPhone", tutorials, active: false);
			// Seven hidden hands, one for each of the seven side-panel tools.
			iPhone.AddComponent<TutorialManagerMain12> ().PointerHands = Children (iPhone, "Hand", 7, active: false);

			face = Make ("MainCharacter", canvas, active: false);
			foreach (string part in new[] { "Eyes", "Lips", "Soap", "FaceMask" })
				Make<Image> (part, face);
			// Only FaceDust starts active; the water drops and cucumbers are shown later by the
			// steps.
			foreach (string part in new[] { "WaterDrops1", "WaterDrops2", "FaceDust", "Cucumber1", "Cucumber2" })
				Make (part, face, active: part == "FaceDust");
			// Three hairs per brow and four pimples; the tests expect every child under EyeBrows
			// and Pimples to end hidden.
			Children (Make ("EyeBrows", face), "LeftEyeBrow0", 3);
			Children (face.transform.Find ("EyeBrows").gameObject, "RightEyeBrow0", 3);
			Children (Make ("Pimples", face), "Pimple0", 4);
			eyes = new[] { Make<Item12> ("LeftEye", face, "Cucumber01"), Make<Item12> ("RightEye", face, "Cucumber02") };

			GameObject panel = Make ("MainSidePanel", canvas, active: false);
			Make ("BG", panel, active: false);
			GameObject[] items = Enumerable.Range (1, 7).Select (i => Make ("Item" + i + "a", panel, active: false)).ToArray ();
			// Tool i lives at index i - 1 and gets a hidden drag image tagged mainBarItemi, a
			// Button and a DragsHandler12.
			for (int i = 1; i <= 7; i++) {
				Make<Image> ("Item" + i + "aDragging", items [i - 1], "mainBarItem" + i, active: false);
				items [i - 1].AddComponent<Button> ();
				items [i - 1].AddComponent<DragsHandler12> ();
			}
			// The shower's drag image gets a Water child, whose sprite the win test watches after
			// the shower is put down.
			Make<Image> ("Water", items [1].transform.GetChild (0).gameObject);
			// Indices 4 and 6 are tools 5 and 7, the pimple and cucumber tools; each gets a lock,
			// a video-ad object and its own hidden store.
			foreach (int i in new[] { 4, 6 }) {
				Make ("Lock", items [i]);
				Make ("VideoAd", items [i]);
				items [i].AddComponent<ProToolManager> ().ProToolStore = Make ("ProToolStore", canvas, active: false);
			}

			level = root.AddComponent<Level12Controller> ();
			level.Level12Canvas = canvas.GetComponent<Canvas> ();
			level.GameOverCanvas = Make ("GameOverCanvas").AddComponent<Canvas> ();
			level.MainSidePanel = panel;
			level.MainSidePanelItems = items;
			level.MainCharacter = face;
			level.Particles = Children (canvas, "Particles", 2, active: false);
			level.TargetBookTicks = Children (canvas, "Tick", 7, active: false);
			level.EyesImages = Sprites ("Eyes", 2);
			level.LipsImages = Sprites ("Lips", 2);
			level.WaterImages = Sprites ("Water", 3);
			level.SoapImages = Sprites ("Soap", 4);
			level.MaskImages = Sprites ("Mask", 4);
			level.TwizzerImages = Sprites ("Twizzer", 2);
			level.HelpImages = Sprites ("Help", 7);
		});
		// After 3.5 s the win test expects the face shown and only tool 1 usable.
		Engine.Advance (3.5f);
	}

	/// <summary>
	/// i is one-based.
	/// </summary>
	DragsHandler12 Tool (int i) => level.MainSidePanelItems [i - 1].GetComponent<DragsHandler12> ();

	/// <summary>One digit per side-panel tool: 1 when it can be dragged and its button pressed.</summary>
	string Unlocked () => string.Concat (Enumerable.Range (1, 7).Select (i => Tool (i).enabled && Tool (i).GetComponent<Button> ().interactable ? 1 : 0));

	bool Shown (string part) => face.transform.Find (part).gameObject.activeSelf;

	/// <summary>Drags tool i to the viewport point (x, y), holds it there for the given time, puts it down and waits 1 s.</summary>
	void Rub (int i, float x, float y, float seconds)
	{
		// x and y are fractions of the screen: (0.5, 0.3) is used for the whole-face tools, while
		// the brow and pimple spots vary it.
		Input.mousePosition = new Vector3 (x * Screen.width, y * Screen.height, 0);
		Tool (i).OnBeginDrag (Pointer);
		Tool (i).OnDrag (Pointer);
		// The full hold time always runs. The extra second after OnEndDrag lets the effects of
		// putting the tool down settle before the next check.
		Engine.Advance (seconds);
		Tool (i).OnEndDrag (Pointer);
		Engine.Advance (1f);
	}

	void PluckBrows ()
	{
		// Tool 4 is held at two points on the same height, x 0.45 and 0.75, for 5 s each.
		Rub (4, 0.45f, 0.4f, 5f);
		Rub (4, 0.75f, 0.4f, 5f);
	}

	void Drop (Item12 eye)
	{
		// Tool 7 is begun, dropped on the eye and ended with no OnDrag and no waiting in between.
		Tool (7).OnBeginDrag (Pointer);
		eye.OnDrop (Pointer);
		Tool (7).OnEndDrag (Pointer);
	}

	/// <summary>
	/// item runs from 1 to 7; for example, 4 reads isLevel12Item04Completed.
	/// </summary>
	static string Key (int item) => PlayerPrefs.GetString ("isLevel12Item0" + item + "Completed");

	[Fact]
	public void Level12PlaysToItsWin ()
	{
		// Both pro tools are unlocked before the build so that tools 5 and 7 open when the flow
		// reaches them.
		PlayerPrefs.SetString (SharedPreferences.isProTool12AUnlocked, "true");
		PlayerPrefs.SetString (SharedPreferences.isProTool12BUnlocked, "true");
		BuildLevel ();
		Assert.True (face.activeSelf);
		Assert.Equal ("1000000", Unlocked ());

		// The soap rub must leave the last soap sprite, Soap4, on the face and unlock tool 2.
		Rub (1, 0.5f, 0.3f, 5f);
		Assert.True (Shown ("Soap"));
		Assert.Equal ("Soap4", face.transform.Find ("Soap").GetComponent<Image> ().sprite.name);
		Assert.Equal ("1100000", Unlocked ());

		// The Water image is fetched before the rub. After the shower ends, its sprite is cleared
		// here and must still be null a second later, so nothing keeps swapping it.
		Image water = Tool (2).transform.Find ("Item2aDragging/Water").GetComponent<Image> ();
		Rub (2, 0.5f, 0.3f, 4.5f);
		Assert.False (Shown ("Soap"));
		Assert.True (Shown ("WaterDrops1") && Shown ("WaterDrops2"));
		Assert.Equal ("1110000", Unlocked ());
		// Once the shower is put down its water stops running.
		water.sprite = null;
		Engine.Advance (1f);
		Assert.Null (water.sprite);

		// The towel must take off the water drops and the dust and unlock tool 4.
		Rub (3, 0.5f, 0.3f, 3f);
		Assert.False (Shown ("WaterDrops1") || Shown ("FaceDust"));
		Assert.Equal ("1111000", Unlocked ());

		PluckBrows ();
		Assert.DoesNotContain (face.transform.Find ("EyeBrows").Cast<Transform> (), hair => hair.gameObject.activeSelf);
		Assert.Equal ("1111100", Unlocked ());

		// Four pimple spots are each rubbed for 3 s.
		foreach (Vector2 spot in new[] { new Vector2 (0.45f, 0.15f), new Vector2 (0.6f, 0.25f), new Vector2 (0.8f, 0.25f), new Vector2 (0.6f, 0.35f) })
			Rub (5, spot.x, spot.y, 3f);
		Assert.DoesNotContain (face.transform.Find ("Pimples").Cast<Transform> (), pimple => pimple.gameObject.activeSelf);
		Assert.Equal ("1111110", Unlocked ());

		Rub (6, 0.5f, 0.3f, 9f);
		Assert.Equal ("Mask4", face.transform.Find ("FaceMask").GetComponent<Image> ().sprite.name);
		Assert.Equal ("1111111", Unlocked ());

		// The cucumbers are dropped on both eyes while the face mask is still on.
		Drop (eyes [0]);
		Drop (eyes [1]);
		Engine.Advance (1f);
		Assert.True (Shown ("Cucumber1") && Shown ("Cucumber2") && Shown ("FaceMask"));
		// The towel takes nothing off while the mask is still on.
		Rub (3, 0.5f, 0.3f, 3f);
		// Item 7 must not be completed while the mask stays on.
		Assert.True (Shown ("FaceMask") && Shown ("Cucumber1"));
		Assert.NotEqual ("true", Key (7));

		// The shower takes off the mask and both cucumbers and wets the face; the towel then dries
		// it.
		Rub (2, 0.5f, 0.3f, 4.5f);
		Assert.False (Shown ("FaceMask") || Shown ("Cucumber1") || Shown ("Cucumber2"));
		Assert.True (Shown ("WaterDrops1"));
		Rub (3, 0.5f, 0.3f, 3f);
		Assert.False (Shown ("WaterDrops1") || Shown ("WaterDrops2"));
		// The expected keys have item 5 as false while the other six are true.
		Assert.Equal (new[] { "true", "true", "true", "true", "false", "true", "true" }, Enumerable.Range (1, 7).Select (Key));

		// 4.5 s later the thank-you popup shows and the win is saved: LevelsWon is 12, level 4 is
		// unlocked, LockRemoved[3] is set and the level-12 won flag is set.
		Engine.Advance (4.5f);
		Assert.True (canvas.transform.Find ("ThankUPopup").gameObject.activeSelf);
		Assert.Equal (12, PlayerPrefs.GetInt (SharedPreferences.LevelsWon));
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.isLevel04Unlocked));
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.LockRemoved [3]));
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.isLevel12Won));
		// Closing the popup switches from the level canvas to the game-over canvas.
		level.OnThankUPopup ();
		Assert.True (level.GameOverCanvas.gameObject.activeSelf);
		Assert.False (canvas.activeSelf);
		NoScriptFailed ();
	}

	[Theory]
	[InlineData (null, false, false)]
	[InlineData ("isProTool12AUnlocked", true, false)]
	[InlineData ("isProTool12BUnlocked", false, true)]
	[InlineData ("isAllProToolsPurchased", true, true)]
	public void PimplesAndCucumbersStayLockedWithoutTheirProToolOrAllTools (string key, bool pimples, bool cucumbers)
	{
		// A null key leaves every pro tool locked.
		if (key != null)
			PlayerPrefs.SetString (key, "true");
		BuildLevel ();
		// Tools 4 and 6 are enabled by hand to skip the earlier steps; finishing brows and mask is
		// what leads the level to decide on tools 5 and 7.
		Tool (4).enabled = true;
		PluckBrows ();
		Assert.Equal ("true", Key (4));
		Tool (6).enabled = true;
		Rub (6, 0.5f, 0.3f, 9f);
		Assert.Equal ("true", Key (6));
		// One frame lets the unlock decision run before the checks.
		Engine.Frame ();
		Assert.Equal (pimples, Tool (5).enabled);
		Assert.Equal (cucumbers, Tool (7).enabled);
		// The buttons take presses either way; a locked cucumber opens the tool store.
		Assert.True (Tool (5).GetComponent<Button> ().interactable && Tool (7).GetComponent<Button> ().interactable);
		Tool (7).GetComponent<ProToolManager> ().OnPointerDown (Pointer);
		// The store opens only when the cucumbers are locked.
		Assert.Equal (!cucumbers, Tool (7).GetComponent<ProToolManager> ().ProToolStore.activeSelf);
		NoScriptFailed ();
	}
}
