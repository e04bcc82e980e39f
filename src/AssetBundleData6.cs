/*
 * Lists asset paths for Level6 car images as static readonly string arrays. They cover smoke and
 * spark frames, fuel door states, bulb images and wire switch states.
 */
using UnityEngine;

public static class AssetBundleData6
{
	/// <summary>
	/// Four smoke frames, smoke1 to smoke4, at indices 0 to 3.
	/// </summary>
	public static readonly string[] SmokeImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/Car/smoke/smoke1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/Car/smoke/smoke2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/Car/smoke/smoke3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/Car/smoke/smoke4.png"
	};
	
	/// <summary>
	/// Four spark frames named 1.png to 4.png, where index i names file i+1.
	/// </summary>
	public static readonly string[] SparkImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/Car/electricitySpark/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/Car/electricitySpark/2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/Car/electricitySpark/3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/Car/electricitySpark/4.png"
	};
	
	/// <summary>
	/// The closed fuel door is at index 0 and the open one at index 1.
	/// </summary>
	public static readonly string[] FuelCapImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/Car/fuelDoor_closed.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/Car/fuelDoor_open.png"
	};
	
	/// <summary>
	/// Both entries are the same lightBulbFixed path, so index 0 and index 1 give the same image.
	/// BulbCompletedImage below repeats bulb.png the same way.
	/// </summary>
	public static readonly string[] BulbMirrorImage = new string[]{
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/BulbPopup/lightBulbFixed.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/BulbPopup/lightBulbFixed.png"
	};
	
	public static readonly string[] BulbCompletedImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/BulbPopup/bulb.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/BulbPopup/bulb.png"
	};
	
	/// <summary>
	/// Three entries: piece at index 0, broken at 1 and screw at 2.
	/// </summary>
	public static readonly string[] OriginalPanelImages = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/BulbPopup/lightBulbPiece.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/BulbPopup/lightBulbBroken.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/BulbPopup/lightBulbScrew.png"
	};
	
	/// <summary>
	/// Index 0 is blue, 1 green and 2 red, the same color order as FuseSwitchOff, so one index
	/// picks the on and off images of one switch.
	/// </summary>
	public static readonly string[] FuseSwitchOn = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/WiresPopup/blue_switch on.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/WiresPopup/green_switch on.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/WiresPopup/red_switch on.png"
	};
	
	public static readonly string[] FuseSwitchOff = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/WiresPopup/blue_switch off.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/WiresPopup/green_switch off.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level6/WiresPopup/red_switch off.png"
	};
	
	
}
