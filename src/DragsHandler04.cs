using UnityEngine;

/// <summary>
/// Level 4's side-bar items, the scissors, trimmer and razor of the hair, beard and moustache
/// popups, and the perfume jars (drop target: Item04). The trimmer (MovingTrimmer), the razor
/// (MovingRazor) and the ear trimmer (mainBarItem5) report while they move over the face; the
/// scissors (movingBrush) report their drag through PlayerPrefs, as the brush does on level 1.
/// The ear trimmer shows the hints of the ears still hairy while dragged (TutorialManager04 ids 5
/// and 6 on iPhone, 7 and 8 on other devices).
/// </summary>
public class DragsHandler04 : DragsHandlerBase {

	public static GameObject itemBeingDragged;
	public static bool isBeardTrimmerMoving, isRazorMoving, isEarTrimmerMoving;

	protected override string LevelName { get { return "Level4"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		if (image.tag == "movingBrush")
			SetPref (SharedPreferences.isHairBrushDragging, value);
		if (image.tag == "mainBarItem5")
			Hints (value, MainMenuController.CheckDeviceType () == "iphone" ? 5 : 7, Shown (FindObjectOfType<Level4Controller> ().MainCharacter, "EarHairRight", "EarHairLeft"),
				TutorialManager04.StartTutorial, TutorialManager04.StopTutorial);
	}

	protected override void Moving (string tag, bool value)
	{
		switch (tag) {
		case "MovingTrimmer":
			isBeardTrimmerMoving = value;
			break;
		case "MovingRazor":
			isRazorMoving = value;
			break;
		case "mainBarItem5":
			isEarTrimmerMoving = value;
			break;
		}
	}
}
