using UnityEngine;

/// <summary>
/// Path tables for level 13: the perfume bottle by flavour, the help frames, the wax strips and
/// the dyed hairs.
/// </summary>
public static class AssetBundleData13 {
	/// <summary>
	/// Indexed by a 1-based id, so index 0 repeats item 1 and index k from 1 to 8 maps to item k.
	/// Side-bar icon of the perfume of that flavour.
	/// </summary>
	public static readonly string[] Perfume_2 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Side Bar/spray_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Side Bar/spray_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Side Bar/spray_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Side Bar/spray_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Side Bar/spray_4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Side Bar/spray_5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Side Bar/spray_6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Side Bar/spray_7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Side Bar/spray_8.png"
	};
	
	/// <summary>
	/// Dragged perfume of each flavour, same order as Perfume_2.
	/// </summary>
	public static readonly string[] Perfume_3 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Dragging/spray_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Dragging/spray_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Dragging/spray_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Dragging/spray_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Dragging/spray_4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Dragging/spray_5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Dragging/spray_6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Dragging/spray_7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Dragging/spray_8.png"
	};
	
	/// <summary>
	/// Sprayed perfume bottle of each flavour, same order as Perfume_2.
	/// </summary>
	public static readonly string[] Perfume_4 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Spraying/spray_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Spraying/spray_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Spraying/spray_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Spraying/spray_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Spraying/spray_4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Spraying/spray_5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Spraying/spray_6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Spraying/spray_7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Spraying/spray_8.png"
	};
	
	public static readonly string[] EmptySpray = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Perfume/Side Bar/spray_empty.png"
	};
	
	/// <summary>
	/// Three help frames, shown in turn.
	/// </summary>
	public static readonly string[] HelpImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Help/help_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Help/help_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Help/help_3.png"
	};
	
	/// <summary>
	/// Four wax strips, index i for strip id i + 1.
	/// </summary>
	public static readonly string[] WaxSticker = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Wax Strips/strip_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Wax Strips/strip_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Wax Strips/strip_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Wax Strips/strip_4.png"
	};
	
	/// <summary>
	/// Indexed by the hair dye id itself (1 to 4), so index 0 repeats item 1; HairBack keeps the
	/// same order.
	/// </summary>
	public static readonly string[] HairFront = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Hair Dye/Front/hair_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Hair Dye/Front/hair_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Hair Dye/Front/hair_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Hair Dye/Front/hair_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Hair Dye/Front/hair_4.png"
	};
	
	public static readonly string[] HairBack = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Hair Dye/Back/hair_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Hair Dye/Back/hair_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Hair Dye/Back/hair_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Hair Dye/Back/hair_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level13/Hair Dye/Back/hair_4.png"
	};
}
