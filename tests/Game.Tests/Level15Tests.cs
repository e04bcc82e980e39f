/*
 * Plays the level 15 shave through Level15Controller in a scene built in code. StartLevel makes
 * the managers, canvas, nine drag tools, the character's parts and three cut targets, then runs a
 * frame and four seconds and checks that the character and first hand show. Steps run in order:
 * Rub drags a tool over viewport points and Drop drops one on a cut. After each step, Unlocked
 * waits for its saved flag and the hand-over to the next tool. PlayToTheFoam covers the four steps
 * both tests share, and the theory checks that the foam tool needs a bought pro tool.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class Level15Tests : GameTest
{
	/// <summary>
	/// One event object is shared by every call. Positions reach the tools by setting
	/// Input.mousePosition before each OnDrag, not through this object.
	/// </summary>
	static readonly PointerEventData Pointer = new PointerEventData ();

	Level15Controller level;
	GameObject canvas, character;
	DragsHandler15[] tools;
	GameObject[] hands;
	Item15[] cuts;

	/// <summary>The pointer at viewport point (x, y) of the 1080x1920 screen.</summary>
	static Vector3 At (float x, float y) => new Vector3 (x * 1080f, y * 1920f, 0f);

	/// <summary>
	/// Hides the base helper and numbers names from 0. Sprites ("Water", 3) gives Water0, Water1
	/// and Water2, the frames the shower check expects.
	/// </summary>
	static new Sprite[] Sprites (string name, int n) => Enumerable.Range (0, n).Select (i => new Sprite { name = name + i }).ToArray ();

	/// <summary>
	/// Makes to - from + 1 children numbered from through to inclusive. For example, (0, 11) with
	/// an empty name gives ShaveFoam twelve children "0" to "11", reachable as "ShaveFoam/0".
	/// </summary>
	static GameObject[] Children (GameObject parent, string name, int from, int to, bool active = true) =>
		Enumerable.Range (from, to - from + 1).Select (i => Make (name + i, parent, active: active)).ToArray ();

	/// <summary>
	/// Item (1) gives "isLevel15Item01Completed"; the fixed "0" in the pattern fits only
	/// single-digit n.
	/// </summary>
	static string Item (int n) => "isLevel15Item0" + n + "Completed";

	GameObject Part (string path) => character.transform.Find (path).gameObject;

	string Sprite (string path) => Part (path).GetComponent<Image> ().sprite.name;

	/// <summary>Level 15's scene as its path needs it: managers, canvas, the nine tools, the character, the three cuts.</summary>
	void StartLevel ()
	{
		Engine.Build (() => {
			Make ("Main Camera", tag: "MainCamera").AddComponent<Camera> ();
			SoundManager sound = Make<SoundManager> ("SoundManager");
			(sound.BoyVoice, sound.Particles, sound.Scissor) = (new AudioClip[32], new AudioClip[2], new AudioClip[2]);
			Make<MusicBase> ("MusicBase").Background = new AudioClip[3];

			GameObject root = Make ("Level15");
			canvas = Make ("Canvas", root);
			canvas.AddComponent<Canvas> ();
			GameObject iPhone = Make ("iPhone", Make ("MainTutorial", canvas), active: false);
			// hands[k] is named Hand{k+1} and belongs to tools[k].
			hands = Children (iPhone, "Hand", 1, 9, active: false);
			iPhone.AddComponent<TutorialManagerMain15> ().PointerHands = hands;
			foreach (string n in new[] { "TopBar", "TargetBook", "ThankUPopup" })
				Make (n, canvas, active: false);
			TargetButtonAnim anim = Make<TargetButtonAnim> ("TargetButton", canvas, active: false);
			(anim.Particles, anim.enabled) = (Make ("Particles", canvas), false);
			Make<Image> ("Help", canvas);

			GameObject panel = Make ("MainSidePanel", canvas, active: false);
			Make ("BG", panel, active: false);
			tools = Enumerable.Range (1, 9).Select (i => {
				GameObject item = Make ("Item" + i + "a", panel, active: false);
				item.AddComponent<Button> ();
				// Each tool's drag image is its first child, hidden and tagged mainBarItem{i}; the
				// fourth tool's Water image is added under it.
				Make<Image> ("Item" + i + "aDragging", item, "mainBarItem" + i, false);
				return item.AddComponent<DragsHandler15> ();
			}).ToArray ();
			Make<Image> ("Water", tools [3].transform.GetChild (0).gameObject);
			// tools[4] (foam) and tools[6] (cream) are the pro tools, each with Lock and VideoAd
			// children and a ProToolManager.
			foreach (DragsHandler15 pro in new[] { tools [4], tools [6] }) {
				Make ("Lock", pro.gameObject);
				Make ("VideoAd", pro.gameObject);
				pro.gameObject.AddComponent<ProToolManager> ();
			}

			character = Make ("Character", canvas, active: false);
			foreach (string n in new[] { "Eyes", "Lips", "Soap", "Rash", "ShaveLotion" })
				Make<Image> (n, character);
			foreach (string n in new[] { "Spots", "Shave" })
				Make (n, character);
			Children (Make ("FullBeard", character), "", 1, 7);
			Children (Make ("Beard", character), "", 1, 8);
			Children (Make ("ShaveFoam", character), "", 0, 11);
			Children (Make ("RashCream", character), "C", 1, 2);
			Children (Make ("Bands", character), "Band", 1, 3);
			GameObject cutsPart = Make ("Cuts", character);
			cuts = Enumerable.Range (1, 3).Select (i => Make<Item15> ("Cut" + i, cutsPart, "Cut" + i)).ToArray ();

			level = root.AddComponent<Level15Controller> ();
			level.Level15Canvas = canvas.GetComponent<Canvas> ();
			level.GameOverCanvas = Make<Canvas> ("GameOverCanvas");
			(level.MainSidePanel, level.MainCharacter) = (panel, character);
			level.MainSidePanelItems = tools.Select (t => t.gameObject).ToArray ();
			level.Particles = Children (canvas, "Particles", 0, 1, active: false);
			level.TargetBookTicks = Children (canvas, "Tick", 1, 9, active: false);
			(level.EyesImages, level.ScissorImages, level.LipsImages) = (Sprites ("Eyes", 2), Sprites ("Scissor", 2), Sprites ("Lips", 3));
			(level.WaterImages, level.RashImages) = (Sprites ("Water", 3), Sprites ("Rash", 3));
		});
		Engine.Frame ();
		Engine.Advance (4f);
		Assert.True (character.activeSelf && hands [0].activeSelf);
	}

	/// <summary>Runs frames until done holds; fails if it does not within seconds.</summary>
	/// <summary>Drags tool and holds it at each point in turn for seconds, then lets go.</summary>
	static void Rub (DragsHandler15 tool, float seconds, params Vector3[] points)
	{
		tool.OnBeginDrag (Pointer);
		foreach (Vector3 at in points) {
			Input.mousePosition = at;
			tool.OnDrag (Pointer);
			Engine.Advance (seconds);
		}
		tool.OnEndDrag (Pointer);
	}

	static void Drop (DragsHandler15 tool, Item15 target)
	{
		tool.OnBeginDrag (Pointer);
		tool.OnDrag (Pointer);
		target.OnDrop (Pointer);
		tool.OnEndDrag (Pointer);
	}

	/// <summary>Step n is saved as done; then tool n + 1 is unlocked and its tutorial hand replaces hand n.</summary>
	void Unlocked (int n)
	{
		// Tools and hands are indexed from 0. Unlocked (1) waits for step 1's flag, then for
		// hands[1] (Hand2), checks tools[1] is enabled and clickable, and checks Hand1 is gone.
		Until (() => Pref (Item (n)) == "true", 3f);
		Until (() => hands [n].activeSelf, 1f);
		Assert.True (tools [n].enabled && tools [n].GetComponent<Button> ().interactable);
		Assert.False (hands [n - 1].activeSelf);
	}

	/// <summary>Scissors, trimmer, soap and shower, up to where the foam may be unlocked.</summary>
	void PlayToTheFoam ()
	{
		// At the start only the scissors are usable; every other tool is disabled and not
		// interactable.
		Assert.True (tools.Skip (1).All (t => !t.enabled && !t.GetComponent<Button> ().interactable));
		Rub (tools [0], 3f, At (0.4f, 0.1f), At (0.8f, 0.1f));
		Assert.All (Enumerable.Range (1, 7), i => Assert.False (Part ("FullBeard/" + i).activeSelf));
		Unlocked (1);
		Rub (tools [1], 4.5f, At (0.6f, 0.1f));
		Assert.All (Enumerable.Range (1, 8), i => Assert.False (Part ("Beard/" + i).activeSelf));
		Unlocked (2);
		Rub (tools [2], 7f, At (0.6f, 0.2f));
		Assert.True (Part ("Soap").activeSelf);
		Assert.Equal ("GamePlayScene/Level15/Character/Soap/5", Sprite ("Soap"));
		Unlocked (3);
		Image water = tools [3].transform.Find ("Item4aDragging/Water").GetComponent<Image> ();
		// frames appends a sprite name only when it changes. Two full cycles therefore read
		// "Water0Water1Water2Water0Water1Water2", and the shower is held until the soap is gone.
		string frames = "";
		tools [3].OnBeginDrag (Pointer);
		Input.mousePosition = At (0.6f, 0.2f);
		tools [3].OnDrag (Pointer);
		Until (() => {
			if (water.sprite != null && !frames.EndsWith (water.sprite.name))
				frames += water.sprite.name;
			return !Part ("Soap").activeSelf;
		}, 11f);
		tools [3].OnEndDrag (Pointer);
		Assert.StartsWith ("Water0Water1Water2Water0Water1Water2", frames);
		// Once the drag ends, the water sprite must stop changing.
		Sprite still = water.sprite;
		Engine.Advance (1f);
		Assert.Same (still, water.sprite);
		Assert.False (Part ("Spots").activeSelf);
		// Step 4 is checked without Unlocked because here the foam tool only becomes clickable; it
		// is enabled only when its pro tool is bought.
		Until (() => Pref (Item (4)) == "true", 1f);
		Until (() => hands [4].activeSelf, 1f);
		Assert.True (tools [4].GetComponent<Button> ().interactable);
	}

	[Fact]
	public void PlayingTheShaveToItsWin ()
	{
		// Both level 15 pro tools are marked bought so that the foam and cream tools work.
		PlayerPrefs.SetString (SharedPreferences.isProTool15AUnlocked, "true");
		PlayerPrefs.SetString (SharedPreferences.isProTool15BUnlocked, "true");
		StartLevel ();
		PlayToTheFoam ();
		Assert.True (tools [4].enabled);
		Rub (tools [4], 4f, At (0.55f, 0.25f), At (0.75f, 0.25f));
		Assert.All (Enumerable.Range (0, 12), i => Assert.True (Part ("ShaveFoam/" + i).activeSelf));
		Unlocked (5);
		Assert.False (Part ("Shave").activeSelf);
		Assert.True (Part ("Rash").activeSelf);
		Rub (tools [5], 4.5f, At (0.55f, 0.25f), At (0.75f, 0.25f));
		Assert.All (Enumerable.Range (0, 12), i => Assert.False (Part ("ShaveFoam/" + i).activeSelf));
		Unlocked (6);
		Rub (tools [6], 1.5f, At (0.55f, 0.3f), At (0.8f, 0.3f));
		Assert.True (Part ("RashCream/C1").activeSelf && Part ("RashCream/C2").activeSelf);
		// The cream shows at once, but step 7 is saved only after up to four seconds, by which
		// time both cream patches are hidden again.
		Until (() => Pref (Item (7)) == "true", 4f);
		Assert.False (Part ("RashCream/C1").activeSelf || Part ("RashCream/C2").activeSelf);
		Unlocked (7);
		Assert.Equal ("Rash2", Sprite ("Rash"));
		Rub (tools [7], 2.5f, At (0.65f, 0.2f));
		Assert.Equal ("GamePlayScene/Level15/Character/ShavingLotion/L4", Sprite ("ShaveLotion"));
		Unlocked (8);
		Assert.True (Part ("Cuts").activeSelf);
		Assert.False (Part ("Rash").activeSelf || Part ("ShaveLotion").activeSelf);

		// Each cut takes one bandage drop, and 0.2 seconds later all three bands show.
		foreach (Item15 cut in cuts)
			Drop (tools [8], cut);
		Engine.Advance (0.2f);
		Assert.All (Enumerable.Range (1, 3), i => Assert.True (Part ("Bands/Band" + i).activeSelf));
		Until (() => canvas.transform.Find ("ThankUPopup").gameObject.activeSelf, 5.5f);
		// The win leaves flags 1 to 8 saved, the win count at 15, level 1 unlocked and
		// LockRemoved[1] set.
		Assert.All (Enumerable.Range (1, 8), i => Assert.Equal ("true", Pref (Item (i))));
		Assert.Equal (15, PlayerPrefs.GetInt (SharedPreferences.LevelsWon));
		Assert.Equal ("true", Pref (SharedPreferences.isLevel01Unlocked));
		Assert.Equal ("true", Pref (SharedPreferences.LockRemoved [1]));
		level.OnThankUPopupBtn ();
		Assert.False (canvas.activeSelf);
		Assert.True (level.GameOverCanvas.gameObject.activeSelf);
		NoScriptFailed ();
	}

	/// <summary>
	/// Null buys nothing and leaves the foam locked; either named key unlocks it. After reaching
	/// the foam, the tool's enabled state, the Lock child and whether a two-second rub shows foam
	/// patch 0 all follow that choice.
	/// </summary>
	[Theory]
	[InlineData (null, false)]
	[InlineData ("isProTool15AUnlocked", true)]
	[InlineData ("isAllProToolsPurchased", true)]
	public void TheFoamStaysLockedWithoutItsProTool (string bought, bool unlocked)
	{
		if (bought != null)
			PlayerPrefs.SetString (bought, "true");
		StartLevel ();
		Engine.Advance (1f);
		// Before its step the foam tool is disabled whether or not it was bought.
		Assert.False (tools [4].enabled);
		PlayToTheFoam ();
		Engine.Frame ();
		Assert.Equal (unlocked, tools [4].enabled);
		Assert.Equal (!unlocked, tools [4].transform.Find ("Lock").gameObject.activeSelf);
		Rub (tools [4], 2f, At (0.55f, 0.25f));
		Assert.Equal (unlocked, Part ("ShaveFoam/0").activeSelf);
		NoScriptFailed ();
	}
}
