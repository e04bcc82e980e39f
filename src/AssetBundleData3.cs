/*
 * Lists asset paths for Level3 cake images as static readonly string arrays. Four arrays of five
 * entries each (fruit topping, icing, top swirl, candle) map index i to folder or file i+1. Each
 * FruitSlicing_0N and IcingDeco_0N array holds the frame paths for choice N. They read from the
 * same numbered folder as entry N-1 of CakeMainFruitDeco and CakeMainIcingDeco. A caller gets
 * entries in listed order by index, and for the slicing arrays that is not the numeric order of
 * the file names.
 */
using UnityEngine;

public static class AssetBundleData3
{
	/// <summary>
	/// Index i names FruitDecoration/(i+1)/final fruit topping.png, so index 0 shares folder 1 with
	/// FruitSlicing_01. The spaces are part of each path and must match the file name exactly.
	/// </summary>
	public static readonly string[] CakeMainFruitDeco = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/1/final fruit topping.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/2/final fruit topping.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/3/final fruit topping.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/4/final fruit topping.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/5/final fruit topping.png"
	};
	
	/// <summary>
	/// Index i names IcingDecoration/(i+1)/final icing_image (i+1).png, so the folder number and
	/// the file number both equal i+1.
	/// </summary>
	public static readonly string[] CakeMainIcingDeco = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/1/final icing_image 1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/2/final icing_image 2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/3/final icing_image 3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/4/final icing_image 4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/5/final icing_image 5.png"
	};
	
	/// <summary>
	/// Five swirl paths, top_swirl 1 to top_swirl 5, with the space kept as part of each file name.
	/// </summary>
	public static readonly string[] CakeMainTopDeco = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/CakeTopDecoration/top_swirl 1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/CakeTopDecoration/top_swirl 2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/CakeTopDecoration/top_swirl 3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/CakeTopDecoration/top_swirl 4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/CakeTopDecoration/top_swirl 5.png"
	};
	
	/// <summary>
	/// The trailing comma after c_5 adds no element, so the array still has five entries, c_1 at
	/// index 0 to c_5 at index 4.
	/// </summary>
	public static readonly string[] CakeMainCandle = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/Candle/Drag candle/c_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/Candle/Drag candle/c_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/Candle/Drag candle/c_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/Candle/Drag candle/c_4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/Candle/Drag candle/c_5.png",
	};
	
	
	/// <summary>
	/// Entries follow listed order, not numeric order: index 2 is slicing_4, index 3 is slicing_5
	/// and index 4 is slicing_3. Stepping through indices 0 to 4 therefore yields files 1, 2, 4, 5,
	/// 3.
	/// </summary>
	public static readonly string[] FruitSlicing_01 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/1/slicing_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/1/slicing_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/1/slicing_4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/1/slicing_5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/1/slicing_3.png"
	};
	
	/// <summary>
	/// Same file order as FruitSlicing_01 (1, 2, 4, 5, 3), but inside folder 2.
	/// </summary>
	public static readonly string[] FruitSlicing_02 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/2/slicing_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/2/slicing_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/2/slicing_4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/2/slicing_5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/2/slicing_3.png"

	};
	
	/// <summary>
	/// The order here differs from folders 1 and 2: files 1, 3, 4, 5, 2, so index 1 is slicing_3
	/// and index 4 is slicing_2.
	/// </summary>
	public static readonly string[] FruitSlicing_03 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/3/slicing_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/3/slicing_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/3/slicing_4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/3/slicing_5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/3/slicing_2.png"
	};
	
	/// <summary>
	/// Folder 4 uses the 1, 2, 4, 5, 3 order of folders 1 and 2.
	/// </summary>
	public static readonly string[] FruitSlicing_04 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/4/slicing_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/4/slicing_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/4/slicing_4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/4/slicing_5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/4/slicing_3.png"
	};
	
	/// <summary>
	/// Folder 5's order is 1, 2, 5, 4, 3, so index 2 is slicing_5 and index 3 is slicing_4. Every
	/// slicing array has five entries with slicing_1 first.
	/// </summary>
	public static readonly string[] FruitSlicing_05 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/5/slicing_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/5/slicing_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/5/slicing_5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/5/slicing_4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/FruitDecoration/5/slicing_3.png"

	};
	
	/// <summary>
	/// Three entries, i_1 to i_3, in numeric order. IcingDeco_0N reads from IcingDecoration/N, the
	/// same folder that CakeMainIcingDeco index N-1 uses.
	/// </summary>
	public static readonly string[] IcingDeco_01 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/1/i_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/1/i_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/1/i_3.png"
	};
	
	/// <summary>
	/// Folder 2 counterpart of IcingDeco_01, matching CakeMainIcingDeco index 1.
	/// </summary>
	public static readonly string[] IcingDeco_02 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/2/i_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/2/i_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/2/i_3.png"
	};	
	
	/// <summary>
	/// Folder 3 icing frames, matching CakeMainIcingDeco index 2.
	/// </summary>
	public static readonly string[] IcingDeco_03 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/3/i_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/3/i_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/3/i_3.png"
	};
	
	/// <summary>
	/// Folder 4 icing frames, matching CakeMainIcingDeco index 3.
	/// </summary>
	public static readonly string[] IcingDeco_04 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/4/i_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/4/i_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/4/i_3.png"
	};
	
	/// <summary>
	/// Last icing set, folder 5, which matches CakeMainIcingDeco index 4. Every IcingDeco array has
	/// exactly three entries, so indices 0 to 2 are valid in each.
	/// </summary>
	public static readonly string[] IcingDeco_05 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/5/i_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/5/i_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level3/IcingDecoration/5/i_3.png"
	};
}
