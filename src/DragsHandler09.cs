using UnityEngine;

/// <summary>
/// Level 9's side-bar items, guitar and cutlery (drop target: Item09). The brush (mainBarItem1)
/// sweeps the table and the match box (mainBarItem5) lights the candles while dragged.
/// </summary>
public class DragsHandler09 : DragsHandlerBase {

	public static GameObject itemBeingDragged;
	public static bool isBrushDragging, isMatchBoxDragging;

	protected override string LevelName { get { return "Level9"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		switch (image.tag) {
		case "mainBarItem1":
			isBrushDragging = value;
			break;
		case "mainBarItem5":
			isMatchBoxDragging = value;
			break;
		}
	}
}
