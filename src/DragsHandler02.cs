using UnityEngine;

/// <summary>
/// Level 2's items (drop target: Item02). No drag flags. Item02 hides the drop zone groups after
/// every drop, so the begin drag of the mud, dent or crack tool (main-bar items 1 to 3) shows its
/// group again through TutorialManager02 (ids 2 to 4), which keeps the cleaned spots hidden.
/// </summary>
public class DragsHandler02 : DragsHandlerBase {

	public static GameObject itemBeingDragged;

	static readonly string[] CleaningTools = { "mainBarItem1", "mainBarItem2", "mainBarItem3" };

	protected override string LevelName { get { return "Level2"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		int tool = System.Array.IndexOf (CleaningTools, image.tag);
		if (value && tool >= 0)
			TutorialManager02.StartTutorial (tool + 2);
	}
}
