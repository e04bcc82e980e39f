/*
 * Drives level 11's face spa through its whole flow without a real scene. StartLevel clears the
 * static cucumber flags and builds the object tree that Level11Controller and its five bottom-bar
 * panels read. It then wires their fields and runs one frame so Start executes. Each test opens a
 * tool panel through the side-panel button handler and works its tools with Rub or Drop, which
 * call the pointer handlers directly after setting Input.mousePosition. It advances engine time
 * until a PlayerPrefs flag or an object's active state shows the step is done, and ends with
 * NoScriptFailed.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class Level11Tests : GameTest
{
	/// <summary>
	/// One event object is shared by every handler call and its position is never set. Tests place
	/// the pointer by writing Input.mousePosition before OnDrag instead.
	/// </summary>
	static readonly PointerEventData Pointer = new PointerEventData ();
	/// <summary>
	/// Two screen points in pixels. ToolsWorkOnlyOverTheirPartOfTheFace shows that shampoo tool 1
	/// does nothing at Chin and the shower does nothing at Face, so each Rub passes the point its
	/// tool needs.
	/// </summary>
	static readonly Vector3 Face = new Vector3 (540f, 1200f, 0f), Chin = new Vector3 (540f, 480f, 0f);

	/// <summary>
	/// StartLevel reassigns these on every call, and tests use them to reach parts of the built
	/// scene.
	/// </summary>
	Level11Controller level;
	GameObject canvas, character, faceSoap, popUp;
	TargetButtonAnim targetAnim;
	Item11A face;
	/// <summary>
	/// The two cucumber drop targets, in the order Cucumber01 then Cucumber02.
	/// </summary>
	Item11C[] slots;
	/// <summary>
	/// Zero-based arrays: shampooTools[0] is Item1a.
	/// </summary>
	DragsHandler11A[] shampooTools;
	DragsHandler11B[] steamTools;
	DragsHandler11C[] eyesTools;
	DragsHandler11D[] maskTools;

	/// <summary>
	/// The optional Image lets a test read or check the object's sprite and enabled state.
	/// </summary>
	static GameObject Child (GameObject parent, string name, string tag = null, bool active = true, bool image = false)
	{
		GameObject g = Make (name, parent, tag, active);
		if (image)
			g.AddComponent<Image> ();
		return g;
	}

	/// <summary>
	/// Names are numbered from 1 and start hidden by default; for example Row(inner, "Drop", 2)
	/// gives Drop1 and Drop2.
	/// </summary>
	static GameObject[] Row (GameObject parent, string name, int n, bool image = false, bool active = false) =>
		Enumerable.Range (1, n).Select (i => Child (parent, name + i, active: active, image: image)).ToArray ();

	/// <summary>
	/// The new modifier hides an inherited Sprites of the same name, so calls in this class get
	/// sprites named name0 to name(n-1); for example Sprites("Mask", 4) gives Mask0 to Mask3.
	/// </summary>
	static new Sprite[] Sprites (string name, int n) => Enumerable.Range (0, n).Select (i => new Sprite { name = name + i }).ToArray ();

	/// <summary>Tools 1..n under panel: ItemN (hidden, Image) / ItemNa (handler T) / ItemNaDragging tagged mainBarItemN.</summary>
	static T[] Tools<T> (GameObject panel, int n) where T : DragsHandlerBase => Enumerable.Range (1, n).Select (i => {
		// The inner Child call builds the hidden ItemN holder first, so ItemNa becomes its child;
		// Items later walks back up to that holder through transform.parent.
		T tool = Child (Child (panel, "Item" + i, active: false, image: true), "Item" + i + "a").AddComponent<T> ();
		Child (tool.gameObject, "Item" + i + "aDragging", "mainBarItem" + i, false);
		return tool;
	}).ToArray ();

	/// <summary>
	/// Gives each tool's ItemN holder in tool order, which is the array the panels take as
	/// PanelItems.
	/// </summary>
	static GameObject[] Items (DragsHandlerBase[] tools) => tools.Select (t => t.transform.parent.gameObject).ToArray ();

	/// <summary>A bottom-bar panel named name (hidden) with its inner "Panel"; returns the panel component.</summary>
	static T BottomPanel<T> (GameObject bar, string name, out GameObject inner) where T : Component
	{
		// Both the root and its inner Panel start hidden. The component goes on the root, which is
		// the object level.BottomPanels later lists.
		GameObject root = Child (bar, name, active: false);
		inner = Child (root, "Panel", active: false);
		return root.AddComponent<T> ();
	}

	/// <summary>Builds level 11 as its scene holds it and runs its Start.</summary>
	void StartLevel ()
	{
		// These flags are static, so a cucumber filled in an earlier test would otherwise still
		// count in this one.
		Item11C.isCucumber01Filled = Item11C.isCucumber02Filled = false;
		// All objects and field wiring are set inside this callback, before the Engine.Frame at
		// the end runs the components' Start.
		Engine.Build (() => {
			Child (null, "Main Camera", "MainCamera").AddComponent<Camera> ();
			GameObject root = Make ("Level11");
			canvas = Child (root, "Canvas");
			canvas.AddComponent<Canvas> ();
			foreach (string n in new[] { "Story", "TopBar" })
				Child (canvas, n, active: false);
			// The animation starts disabled; the win test waits for it to become enabled once item
			// 1 is saved as completed.
			targetAnim = Child (canvas, "TargetButton", active: false).AddComponent<TargetButtonAnim> ();
			targetAnim.Particles = Child (targetAnim.gameObject, "Particles", active: false);
			targetAnim.enabled = false;
			GameObject side = Child (canvas, "SidePanel", active: false);
			Child (side, "BG", active: false);
			character = Child (canvas, "Character", active: false);
			// Each of these parts starts active, and a tool step is expected to hide it; tests
			// read them back through Part.
			foreach (string n in new[] { "ClosedEyes", "HairMud", "FaceMud", "Zits", "EyeCircleRight", "EyeCircleLeft", "BlackHeads" })
				Child (character, n);
			face = character.AddComponent<Item11A> ();
			GameObject[] cucumbers = { Child (character, "Cucumber01", "Cucumber01", image: true), Child (character, "Cucumber02", "Cucumber02", image: true) };
			slots = cucumbers.Select (c => c.AddComponent<Item11C> ()).ToArray ();
			// Both slots get the same two cucumber objects and the sprites Cucumber0 to Cucumber3,
			// whose names the eyes test checks.
			foreach (Item11C slot in slots) {
				slot.Cucumber01 = cucumbers [0];
				slot.Cucumber02 = cucumbers [1];
				slot.ItemsImages = Sprites ("Cucumber", 4);
			}

			// The bar holds the five panels in the same order that level.BottomPanels lists them
			// later: shampoo, steam, eyes, mask and hair dryer.
			GameObject bar = Child (canvas, "BottomBar", active: false), inner;
			bar.AddComponent<Level11Bottombar> ();
			ShampooPanel shampoo = BottomPanel<ShampooPanel> (bar, "1_Shampoo", out inner);
			faceSoap = Child (shampoo.gameObject, "FaceSoap", image: true);
			// Shampoo tools sit under an extra PanelDrag object, which is also handed to the level
			// as ShampooBottomPanel; the other panels put their tools straight under Panel.
			GameObject drag = Child (inner, "PanelDrag");
			shampooTools = Tools<DragsHandler11A> (drag, 3);
			(shampoo.Panel, shampoo.PanelItems, shampoo.WaterDrops) = (inner, Items (shampooTools), Row (inner, "Drop", 2));
			StreamPanel steam = BottomPanel<StreamPanel> (bar, "2_Stream", out inner);
			steamTools = Tools<DragsHandler11B> (inner, 2);
			(steam.Panel, steam.PanelItems, steam.WaterDrops) = (inner, Items (steamTools), new GameObject[0]);
			EyesPanel eyes = BottomPanel<EyesPanel> (bar, "3_Eyes", out inner);
			eyesTools = Tools<DragsHandler11C> (inner, 9);
			(eyes.Panel, eyes.PanelItems, eyes.Plates, eyes.WaterDrops) = (inner, Items (eyesTools), Row (inner, "Plate", 4), new GameObject[0]);
			(eyes.Cucumber01, eyes.Cucumber02) = (cucumbers [0], cucumbers [1]);
			MaskPanel mask = BottomPanel<MaskPanel> (bar, "4_Mask", out inner);
			maskTools = Tools<DragsHandler11D> (inner, 5);
			(mask.Panel, mask.PanelItems, mask.WaterDrops) = (inner, Items (maskTools), new GameObject[0]);
			HairDryerPanel dryer = BottomPanel<HairDryerPanel> (bar, "5_HairDryer", out inner);
			(dryer.Panel, dryer.PanelItems) = (inner, Row (inner, "Item", 5, true));

			level = root.AddComponent<Level11Controller> ();
			level.Level11Canvas = canvas.GetComponent<Canvas> ();
			// GameOverCanvas is a root object outside Level11, so it is not under the level canvas
			// that the win test expects hidden.
			level.GameOverCanvas = Child (null, "GameOverCanvas").AddComponent<Canvas> ();
			(level.MainSidePanel, level.MainSidePanelItems, level.MainCharacter) = (side, Row (side, "Item", 5), character);
			// Particles[0] is the pop-up kept in popUp; Particles[1] is the win particles that the
			// win test checks.
			level.Particles = new[] { popUp = Child (canvas, "PopUpParticles", active: false), Child (canvas, "WinParticles", active: false) };
			// The cast gives the array a common element type, Component, so that Select can take
			// each panel's gameObject.
			level.BottomPanels = new[] { shampoo, steam, eyes, mask, (Component)dryer }.Select (p => p.gameObject).ToArray ();
			(level.ShampooParticles, level.ShampooBottomPanel, level.FaceSoap, level.FaceSoapImages) = (Row (character, "Shampoo", 9), drag, faceSoap, Sprites ("Soap", 4));
			(level.StreamParticles, level.draggingStreamer) = (Row (character, "Steam", 12), Row (steamTools [0].gameObject, "Streamer", 4, active: true));
			(level.Cucumber01, level.Cucumber02) = (cucumbers [0], cucumbers [1]);
			(level.MaskParticles, level.MaskImages) = (Row (character, "Mask", 12, true), Sprites ("Mask", 4));
		});
		// This one frame runs Start on the built components.
		Engine.Frame ();
	}

	GameObject Part (string name) => character.transform.Find (name).gameObject;

	/// <summary>Runs frames until done holds; fails if it does not within seconds.</summary>
	/// <summary>Drags tool to the pointer position at, holds it there until done (or for seconds), drops it on target (if any) and lets go.</summary>
	static void Rub (DragsHandlerBase tool, Vector3 at, Func<bool> done, float seconds, IDropHandler target = null)
	{
		tool.OnBeginDrag (Pointer);
		Input.mousePosition = at;
		tool.OnDrag (Pointer);
		// A null done means a fixed wait of the given seconds; otherwise Until stops as soon as
		// done holds and fails after that many seconds.
		if (done == null)
			Engine.Advance (seconds);
		else
			Until (done, seconds);
		// The drop reaches the target before OnEndDrag, which is the order the event system uses.
		target?.OnDrop (Pointer);
		tool.OnEndDrag (Pointer);
	}

	/// <summary>
	/// The done check is already true and the time is zero, so the tool is dropped on target with
	/// no frames in between.
	/// </summary>
	static void Drop (DragsHandlerBase tool, IDropHandler target) => Rub (tool, Face, () => true, 0f, target);

	/// <summary>Opens item N's tool panel and waits until its tools are shown.</summary>
	void Open (int n)
	{
		// The button name ItemNa matches the side-panel tool names. The three seconds let the
		// panel open before any drag.
		level.OnMainSidePanelButtons ("Item" + n + "a");
		Engine.Advance (3f);
	}

	[Fact]
	public void PlayingTheFaceSpaToItsWin ()
	{
		StartLevel ();
		// The character becomes active only after the story is hidden and three seconds have
		// passed.
		level.HideLevel11Story ();
		Engine.Advance (3f);
		Assert.True (character.activeSelf);

		Open (1);
		// The first two shampoo steps are dropped on face so its drop handler sees them. The
		// third, the shower, is rubbed at Chin with no target until both mud layers are hidden.
		Rub (shampooTools [0], Face, () => Pref (SharedPreferences.isShampooReady) == "true", 2f, face);
		Rub (shampooTools [1], Face, () => Pref (SharedPreferences.isFaceSoapReady) == "true", 5f, face);
		Rub (shampooTools [2], Chin, () => !Part ("HairMud").activeSelf && !Part ("FaceMud").activeSelf, 10f);
		// The shower's drops stop once it is put down.
		bool[] Drops () => level.BottomPanels [0].GetComponent<ShampooPanel> ().WaterDrops.Select (drop => drop.activeSelf).ToArray ();
		// One frame after the shower ends, the drops' active states are recorded; they must stay
		// the same for three more frames.
		Engine.Frame ();
		bool[] still = Drops ();
		for (int frame = 0; frame < 3; frame++) {
			Engine.Frame ();
			Assert.Equal (still, Drops ());
		}
		// Finishing the shampoo step must show the pop-up and hide the face soap.
		Assert.True (popUp.activeSelf);
		Assert.False (faceSoap.activeSelf);
		// Item 1 is saved within 2 s, and the target button animation is enabled within 1.5 s
		// after that.
		Until (() => Pref (SharedPreferences.isLevel11Item01Completed) == "true", 2f);
		Until (() => targetAnim.enabled, 1.5f);
		// Each step closes its panel before the next Open.
		level.HideBottomPanels ();

		Open (2);
		// Steam needs no drop target. Once it is ready, the pop-up shows and every streamer under
		// the first steam tool is hidden.
		Rub (steamTools [0], Face, () => Pref (SharedPreferences.isStreamReady) == "true", 9f);
		Assert.True (popUp.activeSelf);
		Assert.All (level.draggingStreamer, s => Assert.False (s.activeSelf));
		// The second steam tool clears the zits, and item 2's key must already be saved with no
		// extra wait.
		Rub (steamTools [1], Chin, () => !Part ("Zits").activeSelf, 8f);
		Assert.Equal ("true", Pref (SharedPreferences.isLevel11Item02Completed));
		level.HideBottomPanels ();

		Open (3);
		// Tools 2 and 4 each drop a cucumber into one eye slot, after which both cucumber images
		// must be enabled.
		Drop (eyesTools [1], slots [0]);
		Drop (eyesTools [3], slots [1]);
		Assert.True (level.Cucumber01.GetComponent<Image> ().enabled && level.Cucumber02.GetComponent<Image> ().enabled);
		// Rinsing with tool 1 at Chin hides both eye circles. Within a second item 3 is saved, and
		// both cucumber images are disabled again.
		Rub (eyesTools [0], Chin, () => !Part ("EyeCircleRight").activeSelf && !Part ("EyeCircleLeft").activeSelf, 4f);
		Until (() => Pref (SharedPreferences.isLevel11Item03Completed) == "true", 1f);
		Assert.False (level.Cucumber01.GetComponent<Image> ().enabled || level.Cucumber02.GetComponent<Image> ().enabled);
		level.HideBottomPanels ();

		Open (4);
		// Mask tool 3 is rubbed until the mask is applied; every mask particle must then carry
		// sprite Mask2.
		Rub (maskTools [2], Face, () => Pref (SharedPreferences.isMaskApplied) == "true", 8f);
		Assert.All (level.MaskParticles, m => Assert.Equal ("Mask2", m.GetComponent<Image> ().sprite.name));
		// Tool 5 clears the black heads, which completes item 4, and the pop-up must show within
		// 1.1 s.
		Rub (maskTools [4], Chin, () => !Part ("BlackHeads").activeSelf, 7f);
		Assert.Equal ("true", Pref (SharedPreferences.isLevel11Item04Completed));
		Until (() => popUp.activeSelf, 1.1f);
		level.HideBottomPanels ();

		// Pressing level complete shows the win particles and saves 11 as LevelsWon and lock 11 as
		// removed.
		level.LevelCompleteButtonPressed ();
		Assert.True (level.Particles [1].activeSelf);
		Assert.Equal (11, PlayerPrefs.GetInt (SharedPreferences.LevelsWon));
		Assert.Equal ("true", Pref (SharedPreferences.LockRemoved [11]));
		// The game-over canvas must still be hidden at 7.4 s and shown by 7.6 s, with the level
		// canvas hidden, so its delay falls between those two times.
		Engine.Advance (7.4f);
		Assert.False (level.GameOverCanvas.gameObject.activeSelf);
		Engine.Advance (0.2f);
		Assert.True (level.GameOverCanvas.gameObject.activeSelf);
		Assert.False (canvas.activeSelf);
		NoScriptFailed ();
	}

	[Fact]
	public void ClosingAToolPanelMidStepResetsThatTool ()
	{
		StartLevel ();
		Open (1);
		Rub (shampooTools [0], Face, () => Pref (SharedPreferences.isShampooReady) == "true", 2f);
		Engine.Advance (2f); // the foam started on the last frames of the rub is still coming
		// The soap rub stops at the second soap sprite, Soap1, so the step is only half done when
		// the panel closes.
		Rub (shampooTools [1], Face, () => level.FaceSoap.GetComponent<Image> ().sprite?.name == "Soap1", 3f);
		// Closing mid-step must hide all shampoo particles and the soap, set isShampooReady back
		// to false, hide the bottom bar, and bring back the side panel and top bar.
		level.HideBottomPanels ();
		Assert.All (level.ShampooParticles, p => Assert.False (p.activeSelf));
		Assert.False (faceSoap.activeSelf);
		Assert.Equal ("false", Pref (SharedPreferences.isShampooReady));
		Assert.False (canvas.transform.Find ("BottomBar").gameObject.activeSelf);
		Assert.True (level.MainSidePanel.activeSelf && canvas.transform.Find ("TopBar").gameObject.activeSelf);
		Open (1);
		// With the shampoo reset, 5 s of the shower must leave both mud layers in place.
		Rub (shampooTools [2], Chin, null, 5f);
		Assert.True (Part ("HairMud").activeSelf && Part ("FaceMud").activeSelf);
		// The soap comes back starting from its first sprite, Soap0.
		Rub (shampooTools [1], Face, () => faceSoap.activeSelf, 1f);
		Until (() => level.FaceSoap.GetComponent<Image> ().sprite.name == "Soap0", 1f);
		level.HideBottomPanels ();

		// Rubs until the third particle shows, closes the panel and expects every particle hidden.
		// It then reopens and expects the first particle back with the second still hidden, which
		// shows the sequence started over.
		void RestartsFromTheFirst (int n, DragsHandlerBase tool, GameObject[] particles)
		{
			Open (n);
			Rub (tool, Face, () => particles [2].activeSelf, 3f);
			level.HideBottomPanels ();
			Assert.All (particles, p => Assert.False (p.activeSelf));
			Open (n);
			Rub (tool, Face, () => particles [0].activeSelf, 1f);
			Assert.False (particles [1].activeSelf);
			level.HideBottomPanels ();
		}
		RestartsFromTheFirst (2, steamTools [0], level.StreamParticles);
		RestartsFromTheFirst (4, maskTools [0], level.MaskParticles);
		NoScriptFailed ();
	}

	[Fact]
	public void ToolsWorkOnlyOverTheirPartOfTheFace ()
	{
		StartLevel ();
		Open (1);
		// At Chin, 2 s of shampoo must start no particle.
		Rub (shampooTools [0], Chin, null, 2f);
		Assert.All (level.ShampooParticles, p => Assert.False (p.activeSelf));
		Rub (shampooTools [0], Face, () => Pref (SharedPreferences.isShampooReady) == "true", 2f);
		// Rubbing the shower at Face for 5 s must leave HairMud and keep isShampooReady true, so a
		// tool off its area neither acts nor resets the step.
		Rub (shampooTools [2], Face, null, 5f);
		Assert.True (Part ("HairMud").activeSelf);
		Assert.Equal ("true", Pref (SharedPreferences.isShampooReady));
		NoScriptFailed ();
	}

	[Fact]
	public void EachEyeTakesOneCucumberAndBothMustBeRinsed ()
	{
		StartLevel ();
		Open (1);
		level.HideBottomPanels ();
		Open (3);
		// Two cucumbers are dropped on the first slot. Only the first counts and shows Cucumber1,
		// the second eye stays empty, and tool 9's drag image stays hidden.
		Drop (eyesTools [4], slots [0]);
		Drop (eyesTools [8], slots [0]);
		Assert.Equal ("Cucumber1", level.Cucumber01.GetComponent<Image> ().sprite.name);
		Assert.False (level.Cucumber02.GetComponent<Image> ().enabled);
		Assert.False (eyesTools [8].transform.GetChild (0).gameObject.activeSelf);
		// With only one eye filled, rinsing clears just the right eye circle; the left one stays
		// and item 3 is not completed.
		Rub (eyesTools [0], Chin, null, 4f);
		Assert.False (Part ("EyeCircleRight").activeSelf);
		Assert.True (Part ("EyeCircleLeft").activeSelf);
		Assert.Equal ("false", Pref (SharedPreferences.isLevel11Item03Completed));
		// Tool 9 then goes to the second slot, which shows Cucumber3.
		Drop (eyesTools [8], slots [1]);
		Assert.Equal ("Cucumber3", level.Cucumber02.GetComponent<Image> ().sprite.name);
		NoScriptFailed ();
	}
}
