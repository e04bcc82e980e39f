using UnityEngine;

/// <summary>
/// Level 12's side-bar tools, in side-panel order soap, shower, towel, tweezers, pimple tool, mask
/// brush and cucumber (mainBarItem1 to 7; drop target for the cucumber: Item12). The soap, shower,
/// towel and mask brush also report while they move over the face.
/// </summary>
public class DragsHandler12 : DragsHandlerBase {

	public static GameObject itemBeingDragged;
	public static bool isSoapDragging, isShowerDragging, isTowelDragging, isTwizzerDragging, isPimpleDragging, isMaskBrushDragging, isCucumberDragging;
	public static bool isSoapMoving, isShowerMoving, isTowelMoving, isMaskBrushMoving;

	protected override string LevelName { get { return "Level12"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		switch (image.tag) {
		case "mainBarItem1":
			isSoapDragging = value;
			break;
		case "mainBarItem2":
			isShowerDragging = value;
			break;
		case "mainBarItem3":
			isTowelDragging = value;
			break;
		case "mainBarItem4":
			isTwizzerDragging = value;
			break;
		case "mainBarItem5":
			isPimpleDragging = value;
			break;
		case "mainBarItem6":
			isMaskBrushDragging = value;
			break;
		case "mainBarItem7":
			isCucumberDragging = value;
			break;
		}
	}

	protected override void Moving (string tag, bool value)
	{
		switch (tag) {
		case "mainBarItem1":
			isSoapMoving = value;
			break;
		case "mainBarItem2":
			isShowerMoving = value;
			break;
		case "mainBarItem3":
			isTowelMoving = value;
			break;
		case "mainBarItem6":
			isMaskBrushMoving = value;
			break;
		}
	}
}
