using UnityEngine;

/// <summary>
/// Level 1's side-bar items and shirts (drop targets: Item). The deodorant (mainBarItem3) and the
/// hair brush (movingBrush) report their drag through PlayerPrefs, read by Level1Controller and
/// HairStyleSecondPopup.
/// </summary>
public class DragsHandler : DragsHandlerBase {

	public static GameObject itemBeingDragged;

	protected override string LevelName { get { return "Level1"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		if (image.tag == "mainBarItem3")
			SetPref (SharedPreferences.isDeoDragging, value);
		else if (image.tag == "movingBrush")
			SetPref (SharedPreferences.isHairBrushDragging, value);
	}
}
