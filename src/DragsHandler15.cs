using UnityEngine;

/// <summary>
/// Level 15's side-bar tools, in side-panel order scissors, trimmer, soap, shower, foam, razor,
/// rash cream, shave lotion and band-aid (mainBarItem1 to 9; drop target for the band-aid:
/// Item15). All but the band-aid also report while they move over the face.
/// </summary>
public class DragsHandler15 : DragsHandlerBase {

	public static GameObject itemBeingDragged;
	public static bool isScissorDragging, isTrimmerDragging, isSoapDragging, isShowerDragging, isFoamDragging, isRazorDragging, isRashCreamDragging, isShaveLotionDragging, isBandDragging;
	public static bool isScissorMoving, isTrimmerMoving, isSoapMoving, isShowerMoving, isFoamMoving, isRazorMoving, isRashCreamMoving, isShaveLotionMoving;

	protected override string LevelName { get { return "Level15"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		switch (image.tag) {
		case "mainBarItem1":
			isScissorDragging = value;
			break;
		case "mainBarItem2":
			isTrimmerDragging = value;
			break;
		case "mainBarItem3":
			isSoapDragging = value;
			break;
		case "mainBarItem4":
			isShowerDragging = value;
			break;
		case "mainBarItem5":
			isFoamDragging = value;
			break;
		case "mainBarItem6":
			isRazorDragging = value;
			break;
		case "mainBarItem7":
			isRashCreamDragging = value;
			break;
		case "mainBarItem8":
			isShaveLotionDragging = value;
			break;
		case "mainBarItem9":
			isBandDragging = value;
			break;
		}
	}

	protected override void Moving (string tag, bool value)
	{
		switch (tag) {
		case "mainBarItem1":
			isScissorMoving = value;
			break;
		case "mainBarItem2":
			isTrimmerMoving = value;
			break;
		case "mainBarItem3":
			isSoapMoving = value;
			break;
		case "mainBarItem4":
			isShowerMoving = value;
			break;
		case "mainBarItem5":
			isFoamMoving = value;
			break;
		case "mainBarItem6":
			isRazorMoving = value;
			break;
		case "mainBarItem7":
			isRashCreamMoving = value;
			break;
		case "mainBarItem8":
			isShaveLotionMoving = value;
			break;
		}
	}
}
