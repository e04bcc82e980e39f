using UnityEngine;

/// <summary>
/// Level 8's side-bar items and the hair-spray jars (drop target: Item08). No drag flags.
/// </summary>
public class DragsHandler08 : DragsHandlerBase {

	public static GameObject itemBeingDragged;

	protected override string LevelName { get { return "Level8"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
	}
}
