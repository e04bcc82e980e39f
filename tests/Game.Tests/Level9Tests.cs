/*
 * Plays level 9 through tests on a scene built in code. BuildLevel zeroes the static cutlery
 * counters and assembles the guitar, table, side panel, popups and decorations that the controller
 * and popups look up by name and tag. Drags are simulated with Drop, which runs begin, drag, drop
 * on a target and end, and with Rub, which moves the pointer across screen points and advances
 * time at each. The full-play test repairs the guitar and then gives the five side-bar items in
 * order. A theory checks which cutlery slots accept which pieces.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class Level9Tests : GameTest
{
	static readonly PointerEventData Pointer = new PointerEventData ();

	Level9Controller level;
	GameObject canvas;
	GuitarPopup guitarPopup;
	WinePopup winePopup;
	CutleryPopup03 cutleryPopup;

	/// <summary>A draggable item under parent: handler and Image, and its hidden drag image tagged tag.</summary>
	static DragsHandler09 Tool (GameObject parent, string name, string image, string tag, bool active = true)
	{
		GameObject item = Make (name, parent, active: active);
		item.AddComponent<Image> ();
		// The drag image is the item's only child, so BottomBarDragging takes it through GetChild
		// (0).
		Make<Image> (image, item, tag, active: false);
		return item.AddComponent<DragsHandler09> ();
	}

	/// <summary>
	/// Target (table, "Wine") makes WineTarget tagged Wine; Spot and Slot find targets by these
	/// names.
	/// </summary>
	static Item09 Target (GameObject parent, string tag) => Make<Item09> (tag + "Target", parent, tag);

	static void Drop (DragsHandler09 tool, Item09 target)
	{
		tool.OnBeginDrag (Pointer);
		tool.OnDrag (Pointer);
		target.OnDrop (Pointer);
		tool.OnEndDrag (Pointer);
	}

	/// <summary>Holds tool dragged over the screen points (x, y) in turn, seconds at each.</summary>
	static void Rub (DragsHandler09 tool, float seconds, params (float x, float y)[] points)
	{
		// Unlike Drop, no target's OnDrop is called; the handler gets only pointer positions and
		// the time spent at each.
		tool.OnBeginDrag (Pointer);
		foreach ((float x, float y) in points) {
			// The mouse position is set before OnDrag, so each drag step reads the new point.
			Input.mousePosition = new Vector3 (x, y, 0f);
			tool.OnDrag (Pointer);
			Engine.Advance (seconds);
		}
		tool.OnEndDrag (Pointer);
	}

	bool Shown (string path) => canvas.transform.Find (path).gameObject.activeSelf;

	string SpriteOf (string path) => canvas.transform.Find (path).GetComponent<Image> ().sprite.name;

	/// <summary>Six strings under parent, each with an Image.</summary>
	static GameObject Strings (string name, GameObject parent)
	{
		// Children come out in the order RightTop, RightMiddle, RightBottom, LeftTop, LeftMiddle,
		// LeftBottom.
		GameObject g = Make (name, parent);
		foreach (string side in new[] { "Right", "Left" })
			foreach (string place in new[] { "Top", "Middle", "Bottom" })
				Make<Image> (side + place, g);
		return g;
	}

	/// <summary>The level 9 scene as its path needs it: managers, the level canvas, guitar, table, side panel, popups.</summary>
	void BuildLevel ()
	{
		// These static counters outlive each scene, so they are zeroed before building; the
		// cutlery theory asserts the counter's exact value.
		Level9Controller.SelectedCutlery_ID = CutleryPopup03.NoofReachedCutleryItems = 0;
		Engine.Build (() => {
			Make ("Main Camera", tag: "MainCamera").AddComponent<Camera> ();
			Make ("FacebookManager").AddComponent<FacebookManager> ();
			Make ("GameData").AddComponent<GameData> ();
			SoundManager sound = Make<SoundManager> ("SoundManager");
			sound.GirlVoice = new AudioClip[11];
			// Five distinct clips, so the sparkle count can pick out Particles [0] by reference.
			sound.Particles = Enumerable.Range (0, 5).Select (i => new AudioClip { name = "Particles" + i }).ToArray ();
			sound.GuitarBtn = new AudioClip[2];
			sound.MatchFire = new AudioClip ();
			Make<MusicBase> ("MusicBase").Background = new AudioClip[3];

			GameObject root = Make ("Level9");
			canvas = Make ("Canvas", root);
			canvas.AddComponent<Canvas> ();
			foreach (string child in new[] { "BoyEyes", "GirlEyes", "Guitarist" })
				Make<Image> (child, canvas);
			Target (canvas.transform.Find ("Guitarist").gameObject, "Guitarist");
			foreach (string child in new[] { "TopBar", "ThankUPopup", "WineBottleAnim", "CutleryPopup01" })
				Make (child, canvas, active: false);
			Make ("Close", Make ("TableCoverSideBar", canvas, active: false), active: false);
			TargetButtonAnim anim = Make<TargetButtonAnim> ("TargetButton", canvas, active: false);
			anim.Particles = Make ("Particles", canvas);
			anim.enabled = false;
			// The guitar draggable sits at GuitarButton/PanelDrag/GuitarSelect/GuitarIcon, the
			// path the win test drags from.
			Tool (Make ("GuitarSelect", Make ("PanelDrag", Make ("GuitarButton", canvas, active: false))), "GuitarIcon", "DraggingImage", "DraggingGuitar");
			Make<TutorialManager09> ("TutorialManager", canvas).PointerArrows = Children (canvas, "Arrow", 10);

			guitarPopup = Make<GuitarPopup> ("GuitarPopup", canvas, active: false);
			guitarPopup.Wires = Strings ("Wires", guitarPopup.gameObject);
			guitarPopup.Buttons = Strings ("Buttons", guitarPopup.gameObject);
			guitarPopup.Particles = Make ("Particles", guitarPopup.gameObject, active: false);
			guitarPopup.TutorialPointers = Children (guitarPopup.gameObject, "Pointer", 6, active: false);

			winePopup = Make<WinePopup> ("WineBottlePopup", canvas, active: false);
			winePopup.Opener = Make<Image> ("Opener", winePopup.gameObject).gameObject;
			winePopup.Particles = Make ("Particles", winePopup.gameObject, active: false);

			GameObject popup = Make ("CutleryPopup03", canvas, active: false);
			cutleryPopup = popup.AddComponent<CutleryPopup03> ();
			Make ("TutorialArrow", popup, active: false);
			cutleryPopup.OffCutlery = Make<Image> ("OffCutlery", popup).gameObject;
			// Piece number i has an OffCutlery image named by the digit and a slot Cutlery0iTarget
			// tagged Cutlery0i.
			for (int i = 1; i <= 7; i++) {
				Make<Image> (i.ToString (), cutleryPopup.OffCutlery);
				Target (popup, "Cutlery0" + i);
			}
			cutleryPopup.LoadingBar = Make<Image> ("LoadingBar", popup).gameObject;
			cutleryPopup.Particles = Make ("Particles", popup, active: false);
			cutleryPopup.BottomBarMainItems = Enumerable.Range (1, 7).Select (i => Tool (popup, "Piece" + i, "Piece" + i + "Dragging", "Cutlery0" + i + "Dragging").gameObject).ToArray ();
			cutleryPopup.BottomBarDragging = cutleryPopup.BottomBarMainItems.Select (item => item.transform.GetChild (0).gameObject).ToArray ();

			GameObject panel = Make ("MainSidePanel", canvas, active: false);
			Make ("BG", panel, active: false);
			GameObject[] bars = Children (Make ("PanelDrag", panel), "MainBarItem", 5);
			GameObject table = Make ("Table", canvas);
			foreach (string part in new[] { "BackCover", "Cutlery", "Wine", "Liquid", "Dust01", "Dust02", "Dust03" })
				Make<Image> (part, table, active: part != "Liquid");
			foreach (string spot in new[] { "Wine", "Cutlery", "TableCover" })
				Target (table, spot);

			GameObject decorations = Make ("Decorations");
			Decorations09 decos = decorations.AddComponent<Decorations09> ();
			decos.AdImages = Children (decorations, "Ad", 9);
			decos.noVideoPopup = Make ("NoVideoPopup", decorations);
			decos.DecoStore = Make ("DecoStore", decorations);

			level = root.AddComponent<Level9Controller> ();
			level.Level9Canvas = canvas.GetComponent<Canvas> ();
			level.GameOverCanvas = Make<Canvas> ("GameOverCanvas");
			level.MainSidePanel = panel;
			// Side-bar item N is ItemNa under bar N-1, inactive until the guitar is repaired.
			level.MainSidePanelItems = Enumerable.Range (1, 5).Select (i => Tool (bars [i - 1], "Item" + i + "a", "Item" + i + "aDragging", "mainBarItem" + i, active: false).gameObject).ToArray ();
			level.Table = table;
			level.Candles = Make ("Candles", canvas);
			// Three inactive fires, which the match step is expected to light.
			Children (level.Candles, "Fire", 3, active: false);
			level.Particles = Children (canvas, "Particles", 2, active: false);
			level.TutManagerMain = Make ("TutManagerMain", canvas, active: false);
		});
		Engine.Frame ();
	}

	DragsHandler09 MainBarItem (int i) => level.MainSidePanelItems [i - 1].GetComponent<DragsHandler09> ();

	Item09 Spot (string path) => canvas.transform.Find (path).GetComponent<Item09> ();

	DragsHandler09 Piece (int i) => cutleryPopup.BottomBarMainItems [i - 1].GetComponent<DragsHandler09> ();

	Item09 Slot (int i) => Spot ("CutleryPopup03/Cutlery0" + i + "Target");

	[Fact]
	public void Level9PlaysToItsWin ()
	{
		BuildLevel ();
		Engine.Advance (1f);
		Assert.True (Shown ("TopBar") && Shown ("GuitarButton") && Shown ("TutManagerMain"));

		// Dropping the guitar on the guitarist opens the guitar popup within 0.6 s.
		Drop (canvas.transform.Find ("GuitarButton/PanelDrag/GuitarSelect/GuitarIcon").GetComponent<DragsHandler09> (), Spot ("Guitarist/GuitaristTarget"));
		Engine.Advance (0.6f);
		Assert.True (guitarPopup.gameObject.activeSelf);
		// Each of the six wires is clicked twice.
		for (int wire = 1; wire <= 6; wire++) {
			guitarPopup.OnClickWireButtons (wire);
			guitarPopup.OnClickWireButtons (wire);
		}
		Engine.Advance (7f);
		Assert.False (guitarPopup.gameObject.activeSelf || Shown ("GuitarButton"));
		Assert.Equal ("true", Pref (SharedPreferences.isGuitarRepaired));
		Assert.True (Shown ("MainSidePanel/BG") && level.MainSidePanelItems.All (item => item.activeSelf));

		// One second at each of three points is enough for all three dust images to be gone after
		// another second.
		Rub (MainBarItem (1), 1f, (540f, 864f), (324f, 1056f), (918f, 1056f));
		Engine.Advance (1f);
		Assert.False (Shown ("Table/Dust01") || Shown ("Table/Dust02") || Shown ("Table/Dust03"));
		Assert.Equal ("true", Pref (SharedPreferences.isLevel09Item01Completed));

		Drop (MainBarItem (2), Spot ("Table/WineTarget"));
		Engine.Advance (0.6f);
		// Four clicks on the opener, then 3.5 s, close the wine popup and show the poured liquid.
		for (int turn = 1; turn <= 4; turn++)
			winePopup.OnClickOpener ();
		Engine.Advance (3.5f);
		Assert.False (winePopup.gameObject.activeSelf);
		Assert.True (Shown ("Table/Liquid") && Shown ("Table/Wine"));
		Assert.Equal ("true", Pref (SharedPreferences.isLevel09Item02Completed));

		Drop (MainBarItem (3), Spot ("Table/CutleryTarget"));
		Engine.Advance (0.6f);
		Assert.True (Shown ("CutleryPopup01"));
		// Cutlery choice 2 ends up as CutleryMainImages [1] on the table, so the argument is
		// one-based.
		level.ShowCutleryPopup02 (2);
		Engine.Advance (1f);
		Assert.True (cutleryPopup.gameObject.activeSelf);
		List<AudioClip> played = SoundManager.Instance.GetComponent<AudioSource> ().played;
		// Clips played before the pieces are placed are skipped by counting from here.
		int sparkles = played.Count;
		for (int i = 1; i <= 7; i++)
			Drop (Piece (i), Slot (i));
		Engine.Advance (4f);
		Assert.False (cutleryPopup.gameObject.activeSelf);
		// A sparkle sound for each piece placed, one for the full set and one as the table takes the cutlery.
		Assert.Equal (9, played.Skip (sparkles).Count (clip => clip == SoundManager.Instance.Particles [0]));
		Assert.Equal (AssetBundleData9.CutleryMainImages [1], SpriteOf ("Table/Cutlery"));
		Assert.Equal ("true", Pref (SharedPreferences.isLevel09Item03Completed));

		Drop (MainBarItem (4), Spot ("Table/TableCoverTarget"));
		Engine.Advance (1.5f);
		Assert.True (Shown ("TableCoverSideBar/Close"));
		Assert.False (Shown ("MainSidePanel"));
		// Cover 3 shows TableCoverImages [2], another one-based choice against a zero-based array.
		level.OnChangeTableCovers (3);
		level.HideTableCoverSidebar ();
		Assert.Equal (AssetBundleData9.TableCoverImages [2], SpriteOf ("Table/BackCover"));
		Assert.True (Shown ("MainSidePanel") && !Shown ("TableCoverSideBar"));
		Assert.Equal ("true", Pref (SharedPreferences.isLevel09Item04Completed));

		AudioSource source = SoundManager.Instance.GetComponent<AudioSource> ();
		Rub (MainBarItem (5), 0.6f, (702f, 1056f));
		// The match's clip is set looping but is no longer playing after the rub ends.
		Assert.True (source.played.Last () == SoundManager.Instance.MatchFire && source.loop && !source.isPlaying);
		Engine.Advance (4f);
		Assert.True (Shown ("Candles/Fire1") && Shown ("Candles/Fire2") && Shown ("Candles/Fire3"));
		Assert.Equal (9, PlayerPrefs.GetInt (SharedPreferences.LevelsWon));
		Assert.Equal ("true", Pref (SharedPreferences.LockRemoved [9]));
		Assert.Equal ("true", Pref (SharedPreferences.isLevel09Won));
		// As in level 8, the fifth item's key reads false after the win.
		Assert.Equal ("false", Pref (SharedPreferences.isLevel09Item05Completed));
		// The thank-you popup appears 4.5 s later, and closing it swaps the level canvas for the
		// game-over canvas.
		Engine.Advance (4.5f);
		Assert.True (Shown ("ThankUPopup"));
		level.OnThankUPopup ();
		Assert.True (level.GameOverCanvas.gameObject.activeSelf);
		Assert.False (canvas.activeSelf);
		NoScriptFailed ();
	}

	[Theory]
	[InlineData (3, 5, false)]
	[InlineData (6, 4, false)]
	[InlineData (4, 6, true)]
	[InlineData (5, 3, true)]
	public void ACutleryPieceCountsOnlyOnItsSlotsAndFourAndFiveHaveASecondOne (int piece, int slot, bool counts)
	{
		BuildLevel ();
		// The popup is opened directly, skipping the side-bar path to it.
		cutleryPopup.gameObject.SetActive (true);
		Drop (Piece (piece), Slot (slot));
		Engine.Frame ();
		// A piece that counts shows its OffCutlery image, raises the counter to 1 and hides its
		// bottom-bar item; a piece that does not count changes none of these.
		Assert.Equal (counts, cutleryPopup.OffCutlery.transform.Find (piece.ToString ()).gameObject.activeSelf);
		Assert.Equal (counts ? 1 : 0, CutleryPopup03.NoofReachedCutleryItems);
		Assert.Equal (!counts, cutleryPopup.BottomBarMainItems [piece - 1].activeSelf);
		NoScriptFailed ();
	}
}
