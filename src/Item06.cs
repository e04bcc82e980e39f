using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Drop target for level 6 (the car) and its battery, bulb and wires popups. The side-bar tools,
/// fuses and bulb parts are sent back to their saved start positions; a wire end has none and is
/// only hidden. A drop on the item's own spot raises the flag Level6Controller, BatteryPopup or
/// WiresPopup polls and clears. The bulb parts are fitted by BulbPopupController from the pointer,
/// not here.
/// </summary>
public class Item06 : MonoBehaviour, IDropHandler {

	public static bool isBatteryReached, isHeadLightReached, isWiresReached, isFuelTankReached;
	public static bool isFuse01Reached, isFuse02Reached, isFuse03Reached, isFuse04Reached;
	public static bool isWireRightBlueReached, isWireLeftBlueReached, isWireRightGreenReached;
	public static bool isWireLeftGreenReached, isWireRightRedReached, isWireLeftRedReached;

	public void OnDrop (PointerEventData eventData)
	{
		GameObject item = DragsHandler06.itemBeingDragged;

		switch (item.tag) {
		// Side bar: the polish tool has no spot, it is rubbed over the car.
		case "mainBarItem1":
			DragsHandlerBase.SendBack (item, SharedPreferences.Level06MainBarItem01Position);
			break;
		case "mainBarItem2":
			DragsHandlerBase.SendBack (item, SharedPreferences.Level06MainBarItem02Position);
			isBatteryReached |= transform.tag == "Battery";
			break;
		case "mainBarItem3":
			DragsHandlerBase.SendBack (item, SharedPreferences.Level06MainBarItem03Position);
			isHeadLightReached |= transform.tag == "HeadLight";
			break;
		case "mainBarItem4":
			DragsHandlerBase.SendBack (item, SharedPreferences.Level06MainBarItem04Position);
			isWiresReached |= transform.tag == "Wires";
			break;
		case "mainBarItem5":
			DragsHandlerBase.SendBack (item, SharedPreferences.Level06MainBarItem05Position);
			isFuelTankReached |= transform.tag == "FuelTank";
			break;

		// Battery popup: each fuse into its own slot.
		case "Fuse01Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.BatteryFuse01Position);
			isFuse01Reached |= transform.tag == "Fuse01";
			break;
		case "Fuse02Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.BatteryFuse02Position);
			isFuse02Reached |= transform.tag == "Fuse02";
			break;
		case "Fuse03Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.BatteryFuse03Position);
			isFuse03Reached |= transform.tag == "Fuse03";
			break;
		case "Fuse04Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.BatteryFuse04Position);
			isFuse04Reached |= transform.tag == "Fuse04";
			break;

		// Bulb popup.
		case "Bulb01Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.BulbPart01Position);
			break;
		case "Bulb02Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.BulbPart02Position);
			break;
		case "Bulb03Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.BulbPart03Position);
			break;

		// Wires popup: the loose ends Wire01 to Wire06 onto the terminals named as the full wires
		// WiresPopup shows in their place.
		case "Wire01Dragging":
			item.SetActive (false);
			isWireRightBlueReached |= transform.tag == "BlueRight";
			break;
		case "Wire02Dragging":
			item.SetActive (false);
			isWireLeftBlueReached |= transform.tag == "BlueLeft";
			break;
		case "Wire03Dragging":
			item.SetActive (false);
			isWireRightGreenReached |= transform.tag == "GreenRight";
			break;
		case "Wire04Dragging":
			item.SetActive (false);
			isWireLeftGreenReached |= transform.tag == "GreenLeft";
			break;
		case "Wire05Dragging":
			item.SetActive (false);
			isWireRightRedReached |= transform.tag == "RedRight";
			break;
		case "Wire06Dragging":
			item.SetActive (false);
			isWireLeftRedReached |= transform.tag == "RedLeft";
			break;
		}

		DragsHandlerBase.LevelCanvas ("Level6").renderMode = RenderMode.ScreenSpaceCamera;
	}
}
