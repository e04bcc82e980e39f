	
/// <summary>
/// Holds fixed lists of asset paths for the Level9 gameplay screen. There is one string array per
/// on-screen object or popup, and each entry is a .png path under the same Level9 folder. The
/// groups cover the eyes, table maps, cutlery and its popup parts, the guitarist, the corkscrew,
/// and the guitar strings and pegs. Inside each array, entries follow the numbers in their
/// filenames, so a caller picks a sprite by index. The fields are set once, before the class is
/// first used; readonly fixes only each array reference, so its elements can still be written and
/// every reader shares them.
/// </summary>
public static class AssetBundleData9
{
/// <summary>
/// Index 0 is the open-eyes path and index 1 the closed one; GirlEyes keeps the same order.
/// </summary>
public static readonly string[] BoyEyes =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Eyes/Boy/boy eyes open.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Eyes/Boy/boy eyes close.png"
};

/// <summary>
/// These filenames differ from BoyEyes in wording and case ("eye open", "Girl eyes Close"), so they
/// are spelled out literally; a name built on the BoyEyes pattern would not match them.
/// </summary>
public static readonly string[] GirlEyes =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Eyes/Girl/girl eye open.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Eyes/Girl/Girl eyes Close.png"
};

/// <summary>
/// Eight entries, map_1 through map_8, so index i holds map_(i+1); index 7 is map_8 and index 8 is
/// out of range.
/// </summary>
public static readonly string[] TableCoverImages =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/TableMaps/items/map_1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/TableMaps/items/map_2.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/TableMaps/items/map_3.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/TableMaps/items/map_4.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/TableMaps/items/map_5.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/TableMaps/items/map_6.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/TableMaps/items/map_7.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/TableMaps/items/map_8.png"
};

/// <summary>
/// Four entries, with index i holding cutlery_(i+1).
/// </summary>
public static readonly string[] CutleryMainImages =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/cutlery_1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/cutlery_2.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/cutlery_3.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/cutlery_4.png"
};

/// <summary>
/// Four numbered images from the guitar artist folder, files 1 to 4 at indices 0 to 3.
/// </summary>
public static readonly string[] Guitarist =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/guitar artist/1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/guitar artist/2.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/guitar artist/3.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/guitar artist/4.png"
};

/// <summary>
/// Five childish parts, two fewer than each seven-part CutleryPopupImages array, so a loop bound
/// taken from one of those arrays does not fit this one.
/// </summary>
public static readonly string[] CutleryPopup02Image =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/childish_part_1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/childish_part_2.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/childish_part_3.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/childish_part_4.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/childish_part_5.png"
};
	
/// <summary>
/// Entries run default, gold, silver, the same order as CutleryPopupImages01, 02 and 03, so index 0
/// matches the default parts, 1 gold and 2 silver.
/// </summary>
public static readonly string[] OffCutleryImages =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/default_1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/gold_1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/silver_1.png"
};

/// <summary>
/// Seven default parts, from default_part_1 at index 0 through default_part_7 at index 6.
/// </summary>
public static readonly string[] CutleryPopupImages01 =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/default_part_1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/default_part_2.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/default_part_3.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/default_part_4.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/default_part_5.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/default_part_6.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/default_part_7.png"
};

/// <summary>
/// Gold counterpart of CutleryPopupImages01, with the same seven-part layout.
/// </summary>
public static readonly string[] CutleryPopupImages02 =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/gold_part_1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/gold_part_2.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/gold_part_3.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/gold_part_4.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/gold_part_5.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/gold_part_6.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/gold_part_7.png"
};

/// <summary>
/// Silver counterpart with the same seven-part layout, filling the third slot of the default, gold,
/// silver order.
/// </summary>
public static readonly string[] CutleryPopupImages03 =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/silver_part_1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/silver_part_2.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/silver_part_3.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/silver_part_4.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/silver_part_5.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/silver_part_6.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Cutlery/Popup/silver_part_7.png"
};

/// <summary>
/// Filenames start at corkscrew_0, so here the index equals the number in the name, unlike the
/// other arrays where the index is one less; the trailing comma adds no element, leaving five.
/// </summary>
public static readonly string[] OpenerImages =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/WinePopup/corkscrew_0.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/WinePopup/corkscrew_1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/WinePopup/corkscrew_2.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/WinePopup/corkscrew_3.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/WinePopup/corkscrew_4.png",
};

/// <summary>
/// The top strings use right_string_3_*, the middle strings 2 and the bottom strings 1, so the
/// number in the name counts up from the bottom; each set has three images, _1 to _3.
/// </summary>
public static readonly string[] WiresRightTop =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/right_string_3_1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/right_string_3_2.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/right_string_3_3.png"
};

public static readonly string[] WiresRightMiddle =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/right_string_2_1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/right_string_2_2.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/right_string_2_3.png"
};

public static readonly string[] WiresRightBottom =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/right_string_1_1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/right_string_1_2.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/right_string_1_3.png"
};

/// <summary>
/// Left strings follow the same numbering as the right ones: top is left_string_3_* and bottom is
/// left_string_1_*.
/// </summary>
public static readonly string[] WiresLeftTop =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/left_string_3_1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/left_string_3_2.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/left_string_3_3.png"
};

public static readonly string[] WiresLeftMiddle =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/left_string_2_1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/left_string_2_2.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/left_string_2_3.png"
};

public static readonly string[] WiresLeftBottom =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/left_string_1_1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/left_string_1_2.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/left_string_1_3.png"
};

/// <summary>
/// Three right peg images, peg_right_1 to peg_right_3 at indices 0 to 2; the trailing comma adds no
/// fourth entry.
/// </summary>
public static readonly string[] WireRightButtons =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/peg_right_1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/peg_right_2.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/peg_right_3.png",
};

/// <summary>
/// Left-side counterpart of WireRightButtons, with three peg images in the same order.
/// </summary>
public static readonly string[] WiresLeftButtons =
new string[]
{
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/peg_left_1.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/peg_left_2.png",
"Assets/CrazyLoveTheme/UI/GamePlayScene/Level9/Guitar/Popup/peg_left_3.png",
};
}
