using UnityEngine;

/// <summary>
/// Level 13's side-bar items and the hair-spray jars (drop target: Item13). The pencil
/// (mainBarItem5), the wax strip (mainBarItem6) and the hair-dye brush (mainBarItem7) show their
/// help image while dragged.
/// </summary>
public class DragsHandler13 : DragsHandlerBase {

	public static GameObject itemBeingDragged;
	public static bool isPencilDragging, isWaxStripDragging, isHairDyeBrushDragging;

	protected override string LevelName { get { return "Level13"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		switch (image.tag) {
		case "mainBarItem5":
			isPencilDragging = value;
			break;
		case "mainBarItem6":
			isWaxStripDragging = value;
			break;
		case "mainBarItem7":
			isHairDyeBrushDragging = value;
			break;
		}
	}
}
