using UnityEngine;

/// <summary>
/// Level 11's mask panel, which has no drop target: the four masks (mainBarItem1 to 4) are
/// brushed on the face and the shower (mainBarItem5) washes the mask off while dragged.
/// </summary>
public class DragsHandler11D : DragsHandlerBase {

	public static GameObject itemBeingDragged;
	public static bool isMask01Dragging, isMask02Dragging, isMask03Dragging, isMask04Dragging, isShowerDragging;

	protected override string LevelName { get { return "Level11"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		switch (image.tag) {
		case "mainBarItem1":
			isMask01Dragging = value;
			break;
		case "mainBarItem2":
			isMask02Dragging = value;
			break;
		case "mainBarItem3":
			isMask03Dragging = value;
			break;
		case "mainBarItem4":
			isMask04Dragging = value;
			break;
		case "mainBarItem5":
			isShowerDragging = value;
			break;
		}
	}
}
