using UnityEngine;

/// <summary>
/// Level 9's side-bar items, guitar and cutlery (drop target: Item09). The brush (mainBarItem1)
/// sweeps the table and the match box (mainBarItem5) lights the candles while dragged. The brush
/// shows the hints of the dusts still on the table (TutorialManager09 ids 8 to 10) and the match
/// box loops its fire sound while dragged.
/// </summary>
public class DragsHandler09 : DragsHandlerBase {

	public static GameObject itemBeingDragged;
	public static bool isBrushDragging, isMatchBoxDragging;

	protected override string LevelName { get { return "Level9"; } }

	protected override void Dragging (GameObject image, bool value)
	{
		itemBeingDragged = value ? image : null;
		switch (image.tag) {
		case "mainBarItem1":
			isBrushDragging = value;
			Hints (value, 8, Shown (FindObjectOfType<Level9Controller> ().Table, "Dust01", "Dust02", "Dust03"), TutorialManager09.StartTutorial, TutorialManager09.StopTutorial);
			break;
		case "mainBarItem5":
			isMatchBoxDragging = value;
			if (value)
				SoundManager.Instance.PlaySoundInLoop (SoundManager.Instance.MatchFire);
			else
				SoundManager.Instance.StopSound (SoundManager.Instance.MatchFire);
			break;
		}
	}
}
