using UnityEngine;

/// <summary>
/// Level 3's side-bar items and the flavour jars and spoon (drop target: Item03). No drag flags.
/// </summary>
public class DragsHandler03 : DragsHandlerBase {

	public static GameObject itemBeingDragged;

	protected override string LevelName { get { return "Level3"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
	}
}
