using UnityEngine;

/// <summary>
/// Level 11's eyes panel (drop target: Item11C): the cucumber slices (mainBarItem2 to 9) are
/// dropped on the eyes, the shower (mainBarItem1) washes them off while dragged.
/// </summary>
public class DragsHandler11C : DragsHandlerBase {

	public static GameObject itemBeingDragged;
	public static bool isShowerDragging;

	protected override string LevelName { get { return "Level11"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		if (image.tag == "mainBarItem1")
			isShowerDragging = value;
	}
}
