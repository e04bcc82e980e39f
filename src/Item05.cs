using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Drop target for level 5 (Item13 is level 13's near copy). Every dropped tool is sent back to
/// its saved start position. The tweezers (mainBarItem3) on an eyebrow, the wax strip
/// (mainBarItem4) on the upper lip and the pimple tool (mainBarItem5) on a pimple raise the flags
/// Level5Controller polls and clears; the pimple's number is kept for RemovePimplePopup.
/// </summary>
public class Item05 : MonoBehaviour, IDropHandler {

	public static bool isEyeBrow01Reached, isEyeBrow02Reached, isEyeBrow03Reached;
	public static bool isWaxStripReached;
	public static bool isPimple01Reached, isPimple02Reached, isPimple03Reached;

	/// <summary>
	/// 1 to 3: the pimple the tool was last dropped on.
	/// </summary>
	public static int PimpleID;

	public void OnDrop (PointerEventData eventData)
	{
		GameObject item = DragsHandler05.itemBeingDragged;

		switch (item.tag) {
		case "mainBarItem1":
			DragsHandlerBase.SendBack (item, SharedPreferences.Level05MainBarItem01Position);
			break;
		case "mainBarItem2":
			DragsHandlerBase.SendBack (item, SharedPreferences.Level05MainBarItem02Position);
			break;
		case "mainBarItem3":
			DragsHandlerBase.SendBack (item, SharedPreferences.Level05MainBarItem03Position);
			isEyeBrow01Reached |= transform.tag == "EyeBrow01";
			isEyeBrow02Reached |= transform.tag == "EyeBrow02";
			isEyeBrow03Reached |= transform.tag == "EyeBrow03";
			break;
		case "mainBarItem4":
			DragsHandlerBase.SendBack (item, SharedPreferences.Level05MainBarItem04Position);
			isWaxStripReached |= transform.tag == "Moustache";
			break;
		case "mainBarItem5":
			DragsHandlerBase.SendBack (item, SharedPreferences.Level05MainBarItem05Position);
			switch (transform.tag) {
			case "Pimple01":
				isPimple01Reached = true;
				PimpleID = 1;
				break;
			case "Pimple02":
				isPimple02Reached = true;
				PimpleID = 2;
				break;
			case "Pimple03":
				isPimple03Reached = true;
				PimpleID = 3;
				break;
			}
			break;
		}

		DragsHandlerBase.LevelCanvas ("Level5").renderMode = RenderMode.ScreenSpaceCamera;
	}
}
