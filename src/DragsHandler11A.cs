using UnityEngine;

/// <summary>
/// Level 11's shampoo panel (drop target: Item11A): the shampoo (mainBarItem1) and the sponge
/// (mainBarItem2) are rubbed over the face, the shower (mainBarItem3) washes them off.
/// </summary>
public class DragsHandler11A : DragsHandlerBase {

	public static GameObject itemBeingDragged;
	public static bool isShampooDragging, isSpoungeDragging, isShowerDragging;

	protected override string LevelName { get { return "Level11"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		switch (image.tag) {
		case "mainBarItem1":
			isShampooDragging = value;
			break;
		case "mainBarItem2":
			isSpoungeDragging = value;
			break;
		case "mainBarItem3":
			isShowerDragging = value;
			break;
		}
	}
}
