/*
 * Holds fixed lists of asset path strings for Level2 images. They are grouped as rings,
 * jewelry-box thumbnails, bottom-bar diamond shapes and patterns, and the mud, dent and crack
 * images in the Injuries folder. Each field is a static readonly string array, built when the
 * class is first used. Readonly stops the field from being pointed at another array, but code can
 * still write into its elements. An image is picked by its position in an array, and an index past
 * the last entry throws IndexOutOfRangeException.
 */
using UnityEngine;

public static class AssetBundleData2 {
	/// <summary>
	/// Five entries, where index i names ring_0(i+1), so index 0 is ring_01 and index 4 is ring_05.
	/// </summary>
	public static readonly string[] RingsImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Rings/ring_01.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Rings/ring_02.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Rings/ring_03.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Rings/ring_04.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Rings/ring_05.png"
	};
	/// <summary>
	/// Five entries, the same length as RingsImage, with index i naming boxJewelry_(i+1).
	/// </summary>
	public static readonly string[] ThumbsImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/boxJewelry/items/boxJewelry_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/boxJewelry/items/boxJewelry_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/boxJewelry/items/boxJewelry_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/boxJewelry/items/boxJewelry_4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/boxJewelry/items/boxJewelry_5.png"
	};
	/// <summary>
	/// Ten diamond shapes, where index i names shape(i+1), so index 9 is shape10 and the valid
	/// indices run 0 to 9.
	/// </summary>
	public static readonly string[] DiamondImages = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/shapes/Diamonds/shape1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/shapes/Diamonds/shape2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/shapes/Diamonds/shape3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/shapes/Diamonds/shape4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/shapes/Diamonds/shape5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/shapes/Diamonds/shape6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/shapes/Diamonds/shape7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/shapes/Diamonds/shape8.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/shapes/Diamonds/shape9.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/shapes/Diamonds/shape10.png"
	};
	
	/// <summary>
	/// Ten patterns, the same count as DiamondImages, with index i naming pattern_(i+1).
	/// </summary>
	public static readonly string[] PatternImages = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/pattern/pattern_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/pattern/pattern_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/pattern/pattern_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/pattern/pattern_4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/pattern/pattern_5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/pattern/pattern_6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/pattern/pattern_7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/pattern/pattern_8.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/pattern/pattern_9.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/BottomBar/pattern/pattern_10.png"
	};
	
	/*-------------Injured Lady-------------*/

	//---------Mud---------
	public static readonly string[] Mud01 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/mud_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/mud_1a.png"
	};
	
	/// <summary>
	/// Like every injury array in this class, this holds two paths: the plain file at index 0 and
	/// the file with the a suffix at index 1. The number in the file name matches the array's
	/// number, here 2.
	/// </summary>
	public static readonly string[] Mud02 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/mud_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/mud_2a.png"
	};
	
	public static readonly string[] Mud03 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/mud_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/mud_3a.png"
	};
	
	/// <summary>
	/// Mud04 is the last mud array, so the mud group has four arrays, Mud01 to Mud04.
	/// </summary>
	public static readonly string[] Mud04 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/mud_4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/mud_4a.png"
	};

	//---------Dents---------
	public static readonly string[] Dent01 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/dent_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/dent_1a.png"
	};
	
	/// <summary>
	/// Dent02 points at dent_2 and dent_2a, following the same two-entry layout as the mud arrays.
	/// </summary>
	public static readonly string[] Dent02 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/dent_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/dent_2a.png"
	};
	
	/// <summary>
	/// The dent group stops at three arrays, one fewer than the mud and crack groups, so numbering
	/// by dent runs only from 1 to 3.
	/// </summary>
	public static readonly string[] Dent03 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/dent_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/dent_3a.png"
	};
	
	//---------Crack---------
	
	public static readonly string[] Crack01 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/crack_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/crack_1a.png"
	};
	
	/// <summary>
	/// Crack02 holds crack_2 at index 0 and crack_2a at index 1.
	/// </summary>
	public static readonly string[] Crack02 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/crack_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/crack_2a.png"
	};
	
	public static readonly string[] Crack03 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/crack_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/crack_3a.png"
	};
	
	/// <summary>
	/// Crack04 closes the crack group of four. Each crack array names crack_N and crack_Na in the
	/// same Injuries folder as the mud and dent images.
	/// </summary>
	public static readonly string[] Crack04 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/crack_4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level2/Injuries/crack_4a.png"
	};
	
}
