using UnityEngine;

/// <summary>
/// Level 11's steam panel, which has no drop target: the streamer (mainBarItem1) steams the face
/// and the shower (mainBarItem2) washes the steam off while dragged.
/// </summary>
public class DragsHandler11B : DragsHandlerBase {

	public static GameObject itemBeingDragged;
	public static bool isStreamerDragging, isShowerDragging;

	protected override string LevelName { get { return "Level11"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		switch (image.tag) {
		case "mainBarItem1":
			isStreamerDragging = value;
			break;
		case "mainBarItem2":
			isShowerDragging = value;
			break;
		}
	}
}
