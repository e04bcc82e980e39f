/*
 * Drives the level 14 dress-up through Level14Controller in a scene built in code. BuildLevel
 * makes the managers, canvas, girl, side bars and panel items, wires them into the controller and
 * lets three seconds pass before a test acts. The play test opens each of the seven bars from its
 * main-bar button, picks an item through that bar's click handler and hides the bar. After each
 * pick it checks the girl's sprite, the saved step flag and the next tutorial hand, then waits for
 * the win. The other tests cover locked even-numbered items that go through a rewarded video, and
 * two buttons that fall back to the pro-tool store.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class Level14Tests : GameTest
{
	/// <summary>
	/// These five arrays run in parallel, indexed by category 0 to 6. For example, category 4 means
	/// girl child "Bracelet", bar "BraceletSideBar", handler "OnClickBracelet", sprites
	/// BraceletImage and saved key isLevel14Item05Completed.
	/// </summary>
	static readonly string[] Parts = { "Dress", "Hairs", "HairBand", "Necklace", "Bracelet", "HandBag", "Shoes" };
	static readonly string[] Bars = { "DressSideBar", "HairSideBar", "HairBandSideBar", "NecklaceSideBar", "BraceletSideBar", "HandBagSideBar", "ShoesSideBar" };
	static readonly string[] Clicks = { "OnClickDress", "OnClickHair", "OnClickHairBand", "OnClickNecklace", "OnClickBracelet", "OnClickHandBag", "OnClickShoes" };
	static readonly string[][] Images = { AssetBundleData14.DressImage, AssetBundleData14.HairImage, AssetBundleData14.HairBandImage, AssetBundleData14.NecklaceImage, AssetBundleData14.BraceletImage, AssetBundleData14.HandbagImage, AssetBundleData14.ShoesImage };
	static readonly string[] Keys = { SharedPreferences.isLevel14Item01Completed, SharedPreferences.isLevel14Item02Completed, SharedPreferences.isLevel14Item03Completed, SharedPreferences.isLevel14Item04Completed, SharedPreferences.isLevel14Item05Completed, SharedPreferences.isLevel14Item06Completed, SharedPreferences.isLevel14Item07Completed };

	Level14Controller level;
	GameObject canvas, girl;
	GameObject[] hands;

	bool Shown (string path) => canvas.transform.Find (path).gameObject.activeSelf;

	GameObject Part (int category) => girl.transform.Find (Parts [category]).gameObject;

	/// <summary>
	/// The null-conditional yields null while the part has no sprite, so a test can record and
	/// compare an empty starting sprite.
	/// </summary>
	string Sprite (int category) => Part (category).GetComponent<Image> ().sprite?.name;

	/// <summary>
	/// Calls the category's public click handler by name through reflection, with the item id as
	/// its one argument; for example, Click (6, 10) runs OnClickShoes (10).
	/// </summary>
	void Click (int category, int id) => typeof (Level14Controller).GetMethod (Clicks [category]).Invoke (level, new object[] { id });

	/// <summary>The level 14 scene as its path needs it: managers, decorations, the level canvas, girl, side panel, side bars.</summary>
	void BuildLevel ()
	{
		Engine.Build (() => {
			Make ("Main Camera", tag: "MainCamera").AddComponent<Camera> ();
			Make ("FacebookManager").AddComponent<FacebookManager> ();
			Make ("GameData").AddComponent<GameData> ();
			SoundManager sound = Make ("SoundManager").AddComponent<SoundManager> ();
			sound.GirlVoice = new AudioClip[8];
			sound.Particles = new AudioClip[3];
			Make ("MusicBase").AddComponent<MusicBase> ().Background = new AudioClip[3];

			GameObject decorations = Make ("Decorations");
			Decorations17 decos = decorations.AddComponent<Decorations17> ();
			// There are 56 ad images, matching the 0 to 55 range of Decorations17.Level17Deco that
			// the video theory scans.
			decos.AdImages = Children (decorations, "Ad", 56);
			decos.noVideoPopup = Make ("NoVideoPopup", decorations);

			GameObject root = Make ("Level14");
			canvas = Make ("Canvas", root);
			canvas.AddComponent<Canvas> ();
			GameObject tutorial = Make ("MainTutorial", canvas);
			GameObject iPhone = Make ("iPhone", tutorial, active: false);
			hands = Children (iPhone, "Hand", 7, active: false);
			iPhone.AddComponent<TutorialManagerMain14> ().PointerHands = hands;
			Make ("iPad", tutorial, active: false);
			Make ("TopBar", canvas, active: false);
			GameObject target = Make ("TargetButton", canvas, active: false);
			TargetButtonAnim anim = target.AddComponent<TargetButtonAnim> ();
			anim.Particles = Make ("Particles", target);
			anim.enabled = false;
			Make ("ThankUPopup", canvas);
			foreach (string bar in Bars)
				Make ("Top", Make (bar, canvas, active: false)).AddComponent<Button> ();

			girl = Make ("Girl", canvas, active: false);
			foreach (string part in Parts.Append ("Eyes"))
				Make (part, girl).AddComponent<Image> ();

			GameObject panel = Make ("MainSidePanel", canvas, active: false);
			Make ("BG", panel, active: false);

			level = root.AddComponent<Level14Controller> ();
			level.Level14Canvas = canvas.GetComponent<Canvas> ();
			level.GameOverCanvas = Make ("GameOverCanvas").AddComponent<Canvas> ();
			level.MainSidePanel = panel;
			level.MainSidePanelItems = Children (panel, "Item", 7, active: false);
			level.MainCharacter = girl;
			level.ProToolStore = Make ("ProToolStore", canvas, active: false);
			level.Particles = Children (canvas, "Particles", 2, active: false);
			level.TargetBookTicks = Children (canvas, "Tick", 7, active: false);
		});
		Engine.Advance (3f);
	}

	[Fact]
	public void Level14PlaysToItsWinByItsButtons ()
	{
		BuildLevel ();
		Assert.True (girl.activeSelf && hands [0].activeSelf && level.MainSidePanelItems [6].activeSelf);
		Assert.Equal (AssetBundleData14.DressImage [3], Sprite (0));
		// Hair band, necklace, bracelet and handbag start hidden; the loop expects each one to
		// become active once chosen.
		Assert.Equal (new[] { false, false, false, false }, new[] { 2, 3, 4, 5 }.Select (i => Part (i).activeSelf));
		Assert.False (Shown ("ThankUPopup"));
		// Both level 14 pro tools are marked bought so that the bracelet and shoes buttons open
		// their bars; the last theory shows the store opening when they are not.
		PlayerPrefs.SetString (SharedPreferences.isProTool14AUnlocked, "true");
		PlayerPrefs.SetString (SharedPreferences.isProTool14BUnlocked, "true");

		// These are one item id per category, all odd, so none goes through the video path that
		// the theory drives with even ids.
		int[] ids = { 1, 5, 7, 9, 3, 5, 7 };
		for (int i = 0; i < 7; i++) {
			// For i = 0 the button is "Item1a": it hides the current hand at once and shows
			// DressSideBar one second later, with the side panel hidden.
			level.OnMainBarButtons ("Item" + (i + 1) + "a");
			Assert.False (hands [i].activeSelf);
			Engine.Advance (1f);
			Assert.True (Shown (Bars [i]) && !Shown ("MainSidePanel"));
			Click (i, ids [i]);
			Assert.Equal (Images [i] [ids [i]], Sprite (i));
			Assert.True (Part (i).activeSelf);
			// The step's flag is checked only after HideActiveBar. The panel then returns with the
			// next category's hand shown, except after the shoes, which are the last category.
			level.HideActiveBar ();
			Assert.Equal ("true", PlayerPrefs.GetString (Keys [i]));
			Assert.True (!Shown (Bars [i]) && Shown ("MainSidePanel"));
			Assert.True (i == 6 || hands [i + 1].activeSelf);
		}
		Assert.All (Keys, key => Assert.Equal ("true", PlayerPrefs.GetString (key)));
		Engine.Advance (5.5f);
		Assert.True (Shown ("ThankUPopup") && Shown ("Particles2"));
		Assert.Equal (14, PlayerPrefs.GetInt (SharedPreferences.LevelsWon));
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.isLevel14Won));
		// After the win the item-02 flag reads "false" again, even though every flag read "true"
		// just before.
		Assert.Equal ("false", PlayerPrefs.GetString (SharedPreferences.isLevel14Item02Completed));

		// Closing the popup hides the level canvas, shows the game-over canvas and leaves the
		// level canvas in screen-space overlay mode.
		level.OnThankUPopup ();
		Assert.False (canvas.activeSelf);
		Assert.True (level.GameOverCanvas.gameObject.activeSelf);
		Assert.Equal (RenderMode.ScreenSpaceOverlay, level.Level14Canvas.renderMode);
		NoScriptFailed ();
	}

	/// <summary>
	/// Each case gives a category, an even item id and the single deco slot its video unlocks. For
	/// example, category 1 with id 4 must turn on slot 9 and no other of the 56.
	/// </summary>
	[Theory]
	[InlineData (0, 2, 0)]
	[InlineData (1, 4, 9)]
	[InlineData (2, 6, 19)]
	[InlineData (3, 8, 29)]
	[InlineData (4, 10, 39)]
	[InlineData (5, 2, 40)]
	[InlineData (6, 10, 55)]
	public void ALockedEvenIdGoesToAVideoAndIsWornOnlyOnceTheVideoUnlocksItsSlot (int category, int id, int slot)
	{
		BuildLevel ();
		string before = Sprite (category);
		GameObject noVideo = GameObject.Find ("Decorations").transform.Find ("NoVideoPopup").gameObject;

		// No ad is ready yet, so the first click only raises the no-video popup.
		Click (category, id);
		Assert.True (noVideo.activeSelf);
		// With an ad ready that finishes, the second click plays it: only the case's slot turns
		// on, the girl keeps her old sprite and the step stays unsaved.
		Advertisement.MakeReady (ShowResult.Finished);
		Click (category, id);
		Assert.Equal (new[] { slot }, Enumerable.Range (0, 56).Where (i => Decorations17.Level17Deco [i]));
		Assert.Equal (before, Sprite (category));
		Assert.Equal ("false", PlayerPrefs.GetString (Keys [category]));

		// The third click wears the item. Its flag is saved for categories 0 to 5 but stays
		// "false" for category 6, the shoes.
		Click (category, id);
		Assert.Equal (Images [category] [id], Sprite (category));
		Assert.True (Part (category).activeSelf);
		Assert.Equal (category < 6 ? "true" : "false", PlayerPrefs.GetString (Keys [category]));
		NoScriptFailed ();
	}

	/// <summary>
	/// With no pro tool bought, "Item5a" (bracelet) writes "item1" and "Item7a" (shoes) writes
	/// "item2" under the ProTool key. Either way the store opens, the bar stays shut and the side
	/// panel stays up.
	/// </summary>
	[Theory]
	[InlineData ("Item5a", "item1", "BraceletSideBar")]
	[InlineData ("Item7a", "item2", "ShoesSideBar")]
	public void BraceletAndShoesWithoutTheirProToolOpenTheProToolStore (string button, string tool, string bar)
	{
		BuildLevel ();
		level.OnMainBarButtons (button);
		Engine.Advance (1f);
		Assert.True (level.ProToolStore.activeSelf);
		Assert.Equal (tool, PlayerPrefs.GetString (SharedPreferences.ProTool));
		Assert.False (Shown (bar));
		Assert.True (Shown ("MainSidePanel"));
		NoScriptFailed ();
	}
}
