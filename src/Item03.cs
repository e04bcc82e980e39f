using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Drop target for level 3 (the cake) and its flavour, fruit and icing popups. Every dropped item
/// is sent back to its saved start position; a drop on the item's own spot reports it: the main
/// bar tools through the PlayerPrefs keys Level3Controller polls, the jars, spoon, fruit and icing
/// pieces through the statics their popups poll and clear.
/// </summary>
public class Item03 : MonoBehaviour, IDropHandler {

	public static bool FlavourJar01Reached, FlavourJar02Reached, FlavourJar03Reached, FlavourJar04Reached;
	public static bool FlavourJar05Reached, FlavourJar06Reached, FlavourJar07Reached, FlavourJar08Reached;
	public static bool SpoonReached;
	public static bool Fruit01Reached, Fruit02Reached, Fruit03Reached, Fruit04Reached, Fruit05Reached;
	public static bool IcingItem01Reached, IcingItem02Reached, IcingItem03Reached;

	/// <summary>
	/// The 1-based number of the fruit piece last dropped. Any piece may fill any fruit spot, so
	/// FruitDecoPopupController takes this piece, not the spot's, off the bar.
	/// </summary>
	public static int DraggingFruitNo;

	static readonly string[] FruitPositions = {
		SharedPreferences.FruitDecoItem01Position, SharedPreferences.FruitDecoItem02Position, SharedPreferences.FruitDecoItem03Position,
		SharedPreferences.FruitDecoItem04Position, SharedPreferences.FruitDecoItem05Position
	};

	public void OnDrop (PointerEventData eventData)
	{
		GameObject item = DragsHandler03.itemBeingDragged;

		switch (item.tag) {
		// Main bar: flavour on one of the four cake layers, fruit on one of three spots, icing on
		// one of four, then the top decoration and the candle.
		case "mainBarItem1":
			DragsHandlerBase.SendBack (item, SharedPreferences.Level03MainBarItem01Position);
			Reach ("Flavour01", SharedPreferences.Flavour01Reached);
			Reach ("Flavour02", SharedPreferences.Flavour02Reached);
			Reach ("Flavour03", SharedPreferences.Flavour03Reached);
			Reach ("Flavour04", SharedPreferences.Flavour04Reached);
			break;
		case "mainBarItem2":
			DragsHandlerBase.SendBack (item, SharedPreferences.Level03MainBarItem02Position);
			Reach ("FruitDeco01", SharedPreferences.FruitDeco01Reached);
			Reach ("FruitDeco02", SharedPreferences.FruitDeco02Reached);
			Reach ("FruitDeco03", SharedPreferences.FruitDeco03Reached);
			break;
		case "mainBarItem3":
			DragsHandlerBase.SendBack (item, SharedPreferences.Level03MainBarItem03Position);
			Reach ("IcingDeco01", SharedPreferences.IcingDeco01Reached);
			Reach ("IcingDeco02", SharedPreferences.IcingDeco02Reached);
			Reach ("IcingDeco03", SharedPreferences.IcingDeco03Reached);
			Reach ("IcingDeco04", SharedPreferences.IcingDeco04Reached);
			break;
		case "mainBarItem4":
			DragsHandlerBase.SendBack (item, SharedPreferences.Level03MainBarItem04Position);
			Reach ("TopDeco", SharedPreferences.isTopDecoReached);
			break;
		case "mainBarItem5":
			DragsHandlerBase.SendBack (item, SharedPreferences.Level03MainBarItem05Position);
			Reach ("Candle", SharedPreferences.CandleReached);
			break;

		// Flavour popup: the jars and the spoon go into the bowl.
		case "Jar01Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.FlavourJar01Position);
			FlavourJar01Reached |= transform.tag == "BowlDropped";
			break;
		case "Jar02Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.FlavourJar02Position);
			FlavourJar02Reached |= transform.tag == "BowlDropped";
			break;
		case "Jar03Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.FlavourJar03Position);
			FlavourJar03Reached |= transform.tag == "BowlDropped";
			break;
		case "Jar04Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.FlavourJar04Position);
			FlavourJar04Reached |= transform.tag == "BowlDropped";
			break;
		case "Jar05Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.FlavourJar05Position);
			FlavourJar05Reached |= transform.tag == "BowlDropped";
			break;
		case "Jar06Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.FlavourJar06Position);
			FlavourJar06Reached |= transform.tag == "BowlDropped";
			break;
		case "Jar07Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.FlavourJar07Position);
			FlavourJar07Reached |= transform.tag == "BowlDropped";
			break;
		case "Jar08Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.FlavourJar08Position);
			FlavourJar08Reached |= transform.tag == "BowlDropped";
			break;
		case "SpoonDragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.Spoon01Position);
			SpoonReached |= transform.tag == "BowlDropped";
			break;

		// Fruit popup: any of the five pieces on any of the five spots.
		case "Fruit01Dragging":
		case "Fruit02Dragging":
		case "Fruit03Dragging":
		case "Fruit04Dragging":
		case "Fruit05Dragging":
			DraggingFruitNo = int.Parse (item.tag.Substring (5, 2));
			DragsHandlerBase.SendBack (item, FruitPositions [DraggingFruitNo - 1]);
			Fruit01Reached |= transform.tag == "Fruit01";
			Fruit02Reached |= transform.tag == "Fruit02";
			Fruit03Reached |= transform.tag == "Fruit03";
			Fruit04Reached |= transform.tag == "Fruit04";
			Fruit05Reached |= transform.tag == "Fruit05";
			break;

		// Icing popup: each of the three pieces on its own spot.
		case "Icing01Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.IcingDecoItem01Position);
			IcingItem01Reached |= transform.tag == "Icing01";
			break;
		case "Icing02Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.IcingDecoItem02Position);
			IcingItem02Reached |= transform.tag == "Icing02";
			break;
		case "Icing03Dragging":
			DragsHandlerBase.SendBack (item, SharedPreferences.IcingDecoItem03Position);
			IcingItem03Reached |= transform.tag == "Icing03";
			break;
		}

		DragsHandlerBase.LevelCanvas ("Level3").renderMode = RenderMode.ScreenSpaceCamera;
	}

	void Reach (string targetTag, string reachedKey)
	{
		if (transform.tag == targetTag)
			PlayerPrefs.SetString (reachedKey, "true");
	}
}
