using UnityEngine;

/// <summary>
/// Level 10's side-bar items and flower parts (drop target: Item10). Every drag asks
/// ScalingAnimations for the zoom in when it begins and the zoom out when it ends; ScalingAnimations
/// clears each request when it plays it. The flower (mainBarItem3) shows the hint of the girl's
/// flower spot (TutorialManager10 id 3) while dragged, until the flower item is done.
/// </summary>
public class DragsHandler10 : DragsHandlerBase {

	public static GameObject itemBeingDragged;
	public static bool isDragStarted, isDragFinished;

	protected override string LevelName { get { return "Level10"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		if (value)
			isDragStarted = true;
		else
			isDragFinished = true;
		if (image.tag == "mainBarItem3")
			Hints (value, 3, new[] { PlayerPrefs.GetString (SharedPreferences.isLevel10Item03Completed) != "true" }, TutorialManager10.StartTutorial, TutorialManager10.StopTutorial);
	}
}
