using UnityEngine;

/// <summary>
/// The breakfast pieces of level 1 (drop target: ItemBreakFast). While a piece moves, its
/// "...Moving" key is "true"; ItemBreakFast sets it back on the drop, and so does the end of the
/// drag.
/// </summary>
public class DragsHandlerBreakFast : DragsHandlerBase {

	public static GameObject itemBeingDragged;

	protected override string LevelName { get { return "Level1"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
	}

	protected override void Moving (string tag, bool value)
	{
		switch (tag) {
		case "Corn1":
			SetPref (SharedPreferences.Corn1Moving, value);
			break;
		case "Corn2":
			SetPref (SharedPreferences.Corn2Moving, value);
			break;
		case "Corn3":
			SetPref (SharedPreferences.Corn3Moving, value);
			break;
		case "Milk":
			SetPref (SharedPreferences.MilkBoxMoving, value);
			break;
		case "Spoon":
			SetPref (SharedPreferences.SpoonMoving, value);
			break;
		}
	}
}
