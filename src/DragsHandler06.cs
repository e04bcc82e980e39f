using UnityEngine;

/// <summary>
/// Level 6's side-bar tools, the battery fuses, the bulb parts and the wire ends (drop target:
/// Item06). The car zooms in when a drag begins and out when it ends. The polish tool
/// (mainBarItem1) is rubbed over the car; FuseDrop shows a fuse's slot while that fuse is dragged;
/// BulbPopupController fits a bulb part where it is dragged and clears its flag itself. A drag
/// hides the level's main tutorial; the polish tool shows the hints of the dusts still on the car
/// while dragged (TutorialManager06 ids 1 to 7).
/// </summary>
public class DragsHandler06 : DragsHandlerBase {

	public static GameObject itemBeingDragged;
	public static bool isPolishToolDragging;
	public static bool isFuse01Dragging, isFuse02Dragging, isFuse03Dragging, isFuse04Dragging;
	public static bool isBulbPart01Dragging, isBulbPart02Dragging, isBulbPart03Dragging;

	protected override string LevelName { get { return "Level6"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		if (value) {
			CarZoomController.CarZoomingIn = true;
			Level6Controller.StopMainTutorials ();
		} else
			CarZoomController.CarZoomingOut = true;

		switch (image.tag) {
		case "mainBarItem1":
			isPolishToolDragging = value;
			Hints (value, 1, Shown (FindObjectOfType<Level6Controller> ().CarDusts, "Dust01", "Dust02", "Dust03", "Dust04", "Dust05", "Dust06", "Dust07"),
				TutorialManager06.StartTutorial, TutorialManager06.StopTutorial);
			break;
		case "Fuse01Dragging":
			isFuse01Dragging = value;
			break;
		case "Fuse02Dragging":
			isFuse02Dragging = value;
			break;
		case "Fuse03Dragging":
			isFuse03Dragging = value;
			break;
		case "Fuse04Dragging":
			isFuse04Dragging = value;
			break;
		case "Bulb01Dragging":
			isBulbPart01Dragging = value;
			break;
		case "Bulb02Dragging":
			isBulbPart02Dragging = value;
			break;
		case "Bulb03Dragging":
			isBulbPart03Dragging = value;
			break;
		}
	}
}
