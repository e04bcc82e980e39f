using UnityEngine;

/// <summary>
/// Level 3's side-bar items and the flavour jars and spoon (drop target: Item03). No drag flags.
/// A drag hides the level's main tutorial; main-bar items 1 to 4 show their spots' hints
/// (TutorialManager03 ids 1 to 4, which keeps the applied parts hidden) while dragged.
/// </summary>
public class DragsHandler03 : DragsHandlerBase {

	public static GameObject itemBeingDragged;

	static readonly string[] HintedTools = { "mainBarItem1", "mainBarItem2", "mainBarItem3", "mainBarItem4" };

	protected override string LevelName { get { return "Level3"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		if (value)
			Level3Controller.StopMainTutorials ();
		int tool = System.Array.IndexOf (HintedTools, image.tag);
		if (tool >= 0)
			Hints (value, tool + 1, new[] { true }, TutorialManager03.StartTutorial, TutorialManager03.StopTutorial);
	}
}
