using UnityEngine;

/// <summary>
/// Path tables for the level 1 dress-up: the messy hair frames of each hair style and the shirts and
/// shoes of the bottom bar.
/// </summary>
public static class AssetBundleData1 {
	/// <summary>
	/// Four frames of hair style 1, in the order the second hair popup plays them.
	/// </summary>
	public static readonly string[] MessyHair_01 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Messy Hairs/1/M_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Messy Hairs/1/M_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Messy Hairs/1/M_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Messy Hairs/1/M_4.png"
	};
	
	public static readonly string[] MessyHair_02 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Messy Hairs/2/M_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Messy Hairs/2/M_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Messy Hairs/2/M_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Messy Hairs/2/M_4.png"
	};
	
	public static readonly string[] MessyHair_03 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Messy Hairs/3/M_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Messy Hairs/3/M_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Messy Hairs/3/M_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Messy Hairs/3/M_4.png"
	};
	
	public static readonly string[] MessyHair_04 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Messy Hairs/4/M_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Messy Hairs/4/M_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Messy Hairs/4/M_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Messy Hairs/4/M_4.png"
	};
	
	/// <summary>
	/// Five shirts, index i for shirt id i + 1.
	/// </summary>
	public static readonly string[] ShirtsImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Shirts/01.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Shirts/02.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Shirts/03.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Shirts/04.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Shirts/05.png"
	};
	
	/// <summary>
	/// Five shoes, index i for shoe id i + 1.
	/// </summary>
	public static readonly string[] ShoesImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Shoes/01.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Shoes/02.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Shoes/03.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Shoes/04.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level1/Shoes/05.png"
	};
}
