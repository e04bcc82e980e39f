using UnityEngine;

/// <summary>
/// Level 5's side-bar items (drop target: Item05). The sponge (mainBarItem1) and the face cream
/// (mainBarItem2) are rubbed over the face while dragged. A drag hides the level's main tutorial;
/// the face cream, tweezers (mainBarItem3) and pimple tool (mainBarItem5) show the hints of their
/// wrinkles, eyebrows and pimples still to do while dragged (TutorialManager05 ids 3-6, 7-9, 10-12).
/// </summary>
public class DragsHandler05 : DragsHandlerBase {

	public static GameObject itemBeingDragged;
	public static bool isSpongeDragging, isFaceCreamDragging;

	protected override string LevelName { get { return "Level5"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		if (value)
			Level5Controller.StopMainTutorials ();
		switch (image.tag) {
		case "mainBarItem1":
			isSpongeDragging = value;
			break;
		case "mainBarItem2":
			isFaceCreamDragging = value;
			Hints (value, 3, Shown (FindObjectOfType<Level5Controller> ().MainCharacter, "Wrinkles/Wrinkle01", "Wrinkles/Wrinkle02", "Wrinkles/Wrinkle03", "Wrinkles/Wrinkle04"),
				TutorialManager05.StartTutorial, TutorialManager05.StopTutorial);
			break;
		case "mainBarItem3":
			Hints (value, 7, Shown (FindObjectOfType<Level5Controller> ().MainCharacter, "EyeBrows/EyeBrow01", "EyeBrows/EyeBrow02", "EyeBrows/EyeBrow03"),
				TutorialManager05.StartTutorial, TutorialManager05.StopTutorial);
			break;
		case "mainBarItem5":
			Hints (value, 10, Shown (LevelCanvas (LevelName).transform.Find ("PimplePopup").GetComponent<RemovePimplePopup> ().MainCharacterPimples, "Pimple01", "Pimple02", "Pimple03"),
				TutorialManager05.StartTutorial, TutorialManager05.StopTutorial);
			break;
		}
	}
}
