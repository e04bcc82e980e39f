using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level 7's side-bar items and the fruits, jug and sandwich pieces of its popups (drop target:
/// Item07). The towel (mainBarItem3) and the deodorant (mainBarItem4) are rubbed over the
/// character; JuicePopup hides the resting jug (Jar07Dragging) and SandwichPopup the resting knife
/// (SandwichItem03) while they are dragged. The deodorant shows the hints of the armpits still
/// smelling while dragged (TutorialManager07 ids 3, right, and 4, left).
/// </summary>
public class DragsHandler07 : DragsHandlerBase {

	public static GameObject itemBeingDragged;
	public static bool isDeoDragging, isTowelDragging, isJugDragging, isKnifeDragging;

	protected override string LevelName { get { return "Level7"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		switch (image.tag) {
		case "mainBarItem3":
			isTowelDragging = value;
			break;
		case "mainBarItem4":
			isDeoDragging = value;
			Transform smells = FindObjectOfType<Level7Controller> ().Level7Canvas.transform.Find ("SmellAnim");
			Hints (value, 3, new[] { smells.Find ("smellright").GetComponent<Image> ().enabled, smells.Find ("smellLeft").GetComponent<Image> ().enabled },
				TutorialManager07.StartTutorial, TutorialManager07.StopTutorial);
			break;
		case "Jar07Dragging":
			isJugDragging = value;
			break;
		case "SandwichItem03":
			isKnifeDragging = value;
			break;
		}
	}
}
