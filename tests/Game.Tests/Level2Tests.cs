/*
 * Builds Level 2's scene objects in the test engine, then plays the level by calling the drag
 * callbacks directly and reading PlayerPrefs. StartLevel must run first, because it fills tools
 * and hands, which Drop and the test index. Drop reaches a target only through GameObject.Find,
 * which finds active objects only. Every target must therefore be shown when it is dropped on, so
 * each successful drop also checks that the level showed that target.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>Level 2: the muds, dents and cracks, then the jewellery and ring boxes, through Level2Controller, DragsHandler02, Item02 and the tutorials.</summary>
public class Level2Tests : GameTest
{
	/// <summary>
	/// One event object is shared by every drag callback, and no test sets its fields.
	/// </summary>
	static readonly PointerEventData Pointer = new PointerEventData ();

	/// <summary>
	/// tools[k - 1] is tool k, the drag source Item{k}a. hands holds the five pointer hands of
	/// TutorialManagerMain02, which the test watches appear and disappear.
	/// </summary>
	GameObject[] tools, hands;

	/// <summary>Level 2 as its scene holds it: the drop targets inside their hidden groups under SidePanel/Panel Drop, the groups TutorialManager02 shows.</summary>
	void StartLevel ()
	{
		StartGame ();
		Engine.Build (() => {
			GameObject root = Make ("Level2"), canvas = Make<Canvas> ("Canvas", root).gameObject;
			Level2Controller level = root.AddComponent<Level2Controller> ();
			level.SidePanel = Make ("SidePanel", canvas);
			GameObject bar = Make ("PanelDrag", level.SidePanel), drop = Make ("Panel Drop", level.SidePanel);
			// Tool k sits under MainBarItem{k} in PanelDrag and has a hidden child tagged
			// mainBarItem{k}.
			tools = Enumerable.Range (1, 5).Select (k => {
				GameObject item = Make ("Item" + k + "a", Make ("MainBarItem" + k, bar));
				Make ("Item" + k + "aDragging", item, "mainBarItem" + k, false);
				return item.AddComponent<DragsHandler02> ().gameObject;
			}).ToArray ();
			// Group makes a hidden group under Panel Drop that holds Item02 targets spot1 to
			// spotcount, each tagged with its own name. The returned array holds that one group
			// twice.
			GameObject[] Group (string name, string spot, int count)
			{
				GameObject group = Make (name, drop, active: false);
				for (int k = 1; k <= count; k++)
					Make<Item02> (spot + k, group, spot + k);
				return new[] { group, group };
			}
			TutorialManager02 hints = Make<TutorialManager02> ("Tutorial");
			hints.Muds = Group ("Muds", "Mud0", 4);
			hints.Dents = Group ("Dents", "Dent0", 3);
			hints.Cracks = Group ("Cracks", "Crack0", 4);
			// The three hint fields share one array of two hidden children.
			hints.RingSelectionBtn = hints.Thumbs = hints.Spray = Children (hints.gameObject, "Hint", 2, false);
			Make<Item02> ("JeweleryBox", canvas, "JeweleryBox");
			Make<Item02> ("RingBox", canvas, "RingBox");
			level.RingSelectButton = Make ("RingSelectButton", canvas);
			TutorialManagerMain02 main = Make<TutorialManagerMain02> ("TutManagerMain");
			hands = main.PointerHands = Children (main.gameObject, "Hand", 5, false);
		});
		Engine.Frame ();
	}

	/// <summary>Drags tool (1-5) onto the shown drop target named target, as the event system does: the drop before the end of the drag.</summary>
	void Drop (int tool, string target)
	{
		DragsHandler02 handler = tools [tool - 1].GetComponent<DragsHandler02> ();
		handler.OnBeginDrag (Pointer);
		handler.OnDrag (Pointer);
		// The target is looked up only after the drag has begun; a hidden or missing target fails
		// with its name in the message.
		GameObject spot = GameObject.Find (target);
		Assert.True (spot != null, target + " is not shown");
		spot.GetComponent<Item02> ().OnDrop (Pointer);
		handler.OnEndDrag (Pointer);
		// 0.2 s passes after each drag before the next one starts.
		Engine.Advance (0.2f);
	}

	[Fact]
	public void MudsDentsAndCracksCleanedInTurnThenTheJewelleryAndRingBoxesCompleteTheFiveItems ()
	{
		StartLevel ();
		Assert.Equal (2, PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo));
		// k runs from 1 to 4, covering the four muds and four cracks. The dent drop is skipped at
		// k = 4 because only three dents exist. Tools 1, 2 and 3 go to muds, dents and cracks.
		for (int k = 1; k <= 4; k++) {
			Drop (1, "Mud0" + k);
			if (k < 4)
				Drop (2, "Dent0" + k);
			Drop (3, "Crack0" + k);
			// After the first round, starting a drag of tool 1 must show that Mud01 is gone and
			// Mud02 is shown. That drag then ends with no drop.
			if (k == 1) {
				tools [0].GetComponent<DragsHandler02> ().OnBeginDrag (Pointer);
				Assert.True (GameObject.Find ("Mud01") == null && GameObject.Find ("Mud02") != null);
				tools [0].GetComponent<DragsHandler02> ().OnEndDrag (Pointer);
			}
		}
		foreach (string item in new[] { SharedPreferences.isLevel02Item01Completed, SharedPreferences.isLevel02Item02Completed, SharedPreferences.isLevel02Item03Completed })
			Assert.Equal ("true", Pref (item));

		// The test allows up to 5 s for hands[3] to appear before the jewellery box drop, and
		// later for hands[4] before the ring box drop.
		Until (() => hands [3].activeSelf, 5f);
		Drop (4, "JeweleryBox");
		Assert.Equal ("true", Pref (SharedPreferences.isLevel02Item04Completed));
		Until (() => hands [4].activeSelf, 5f);
		Drop (5, "RingBox");
		Assert.Equal ("true", Pref (SharedPreferences.isLevel02Item05Completed));
		Engine.Advance (1.5f);
		// For 90 frames after the last item, no pointer hand may be shown again.
		for (int frame = 0; frame < 90; frame++) {
			Engine.Frame ();
			Assert.DoesNotContain (hands, h => h.activeSelf);
		}
		NoScriptFailed ();
	}
}
