using UnityEngine;

/// <summary>
/// Level 5's side-bar items (drop target: Item05). The sponge (mainBarItem1) and the face cream
/// (mainBarItem2) are rubbed over the face while dragged.
/// </summary>
public class DragsHandler05 : DragsHandlerBase {

	public static GameObject itemBeingDragged;
	public static bool isSpongeDragging, isFaceCreamDragging;

	protected override string LevelName { get { return "Level5"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		switch (image.tag) {
		case "mainBarItem1":
			isSpongeDragging = value;
			break;
		case "mainBarItem2":
			isFaceCreamDragging = value;
			break;
		}
	}
}
