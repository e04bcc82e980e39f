using UnityEngine;

/// <summary>
/// Level 2's items (drop target: Item02). No drag flags.
/// </summary>
public class DragsHandler02 : DragsHandlerBase {

	public static GameObject itemBeingDragged;

	protected override string LevelName { get { return "Level2"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
	}
}
