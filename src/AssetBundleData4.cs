/*
 * Holds asset paths for Level4 grooming images as static readonly string arrays. They cover
 * beards, moustaches, hair styles, tools, pants and perfume. Several arrays come in same-length
 * groups: four entries for final beards, final moustaches, popup beard styles, popup moustaches
 * and each HairStyle set, and two entries for the messy beard and messy moustache images. Within a
 * group, any index from 0 to its length minus 1 is valid in every array. Two-entry tool and
 * animation arrays keep one fixed state at each index, such as closed at 0 and open at 1 for the
 * scissors.
 */
using UnityEngine;

public static class AssetBundleData4 {
	/// <summary>
	/// Four beards, beard_1 at index 0 to beard_4 at index 3, the same length as
	/// FinalMoustacheImage and FinalPopupBeards.
	/// </summary>
	public static readonly string[] FinalBeardImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourBeard/FinalBeards/beard_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourBeard/FinalBeards/beard_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourBeard/FinalBeards/beard_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourBeard/FinalBeards/beard_4.png"
	};
	
	/// <summary>
	/// Four moustaches in the Final folder, where index i names moustache_(i+1).
	/// </summary>
	public static readonly string[] FinalMoustacheImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourMoustache/Final/moustache_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourMoustache/Final/moustache_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourMoustache/Final/moustache_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourMoustache/Final/moustache_4.png"
	};
	
	/// <summary>
	/// Two entries from the FinalBeards folder whose file names contain a space: messy_beard 1 and
	/// messy_beard 2.
	/// </summary>
	public static readonly string[] MessyBeard = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourBeard/FinalBeards/messy_beard 1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourBeard/FinalBeards/messy_beard 2.png"
	};
	
	/// <summary>
	/// These beard_1 and beard_2 files sit in popup02, not FinalBeards, so they are different
	/// assets from FinalBeardImage entries 0 and 1 despite sharing file names.
	/// </summary>
	public static readonly string[] BeardPopupBG = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourBeard/popup02/beard_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourBeard/popup02/beard_2.png"
	};
	
	/// <summary>
	/// Four styles, Style_1 to Style_4, lining up by index with the four entries of
	/// FinalBeardImage.
	/// </summary>
	public static readonly string[] FinalPopupBeards = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourBeard/popup02/Style_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourBeard/popup02/Style_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourBeard/popup02/Style_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourBeard/popup02/Style_4.png"
	};
	
	/// <summary>
	/// Two entries, Mus_1 and Mus_2, the same length as MessyBeard.
	/// </summary>
	public static readonly string[] MessyPopupMoustache = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourMoustache/Popup02/Mus_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourMoustache/Popup02/Mus_2.png"
	};
	
	/// <summary>
	/// M_1 to M_4 in Popup02. The HairStyle arrays reuse the names M_1 to M_4 in their own Final
	/// Hairs folders, so only the full path tells them apart.
	/// </summary>
	public static readonly string[] FinalPopupMoustache = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourMoustache/Popup02/M_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourMoustache/Popup02/M_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourMoustache/Popup02/M_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ChooseYourMoustache/Popup02/M_4.png"
	};
	
	/// <summary>
	/// Index 0 is the icon from ToolsIcons and index 1 is the image from DraggingTools; both files
	/// are named for the perfume.
	/// </summary>
	public static readonly string[] PerfumeImage = new string[]{
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/ToolsIcons/3_perfumeIcon.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/DraggingTools/3_perfume.png"
	};
	
	/// <summary>
	/// HairStyle0N reads four files, M_1 to M_4, from Final Hairs/N. The folder name contains a
	/// space that must stay in the path.
	/// </summary>
	public static readonly string[] HairStyle01 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Final Hairs/1/M_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Final Hairs/1/M_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Final Hairs/1/M_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Final Hairs/1/M_4.png"
	};
	
	public static readonly string[] HairStyle02 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Final Hairs/2/M_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Final Hairs/2/M_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Final Hairs/2/M_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Final Hairs/2/M_4.png"
	};
		
	/// <summary>
	/// Folder 3 set, with the same four file names as folders 1, 2 and 4.
	/// </summary>
	public static readonly string[] HairStyle03 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Final Hairs/3/M_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Final Hairs/3/M_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Final Hairs/3/M_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Final Hairs/3/M_4.png"
	};
	
	/// <summary>
	/// With this array, all four HairStyle arrays have four entries, so indices 0 to 3 are valid in
	/// each.
	/// </summary>
	public static readonly string[] HairStyle04 = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Final Hairs/4/M_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Final Hairs/4/M_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Final Hairs/4/M_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Final Hairs/4/M_4.png"
	};

	/// <summary>
	/// trimmer_0 is at index 0 and trimmer_1 at index 1, so the index equals the number in the file
	/// name.
	/// </summary>
	public static readonly string[] EarTrimmerImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/EarHairs/trimmer_0.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/EarHairs/trimmer_1.png"
	};
	
	/// <summary>
	/// Five pants, 01.png at index 0 to 05.png at index 4, with file names zero-padded to two
	/// digits.
	/// </summary>
	public static readonly string[] PantsImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Pants/01.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Pants/02.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Pants/03.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Pants/04.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Pants/05.png"
	};
	
	/// <summary>
	/// scissors_close is at index 0 and scissors_open at index 1, so alternating the index 0, 1, 0,
	/// 1 alternates the closed and open images.
	/// </summary>
	public static readonly string[] ScissorAnim = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Scissor Anim/scissors_close.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Scissor Anim/scissors_open.png"
	};
	
	/// <summary>
	/// Nine entries, with index 0 and index 1 both holding P_Icon 1. For n from 1 to 8, the entry
	/// at index n is therefore P_Icon n.
	/// </summary>
	public static readonly string[] PerfumeIcons = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Perfume Bottle Icons/P_Icon 1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Perfume Bottle Icons/P_Icon 1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Perfume Bottle Icons/P_Icon 2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Perfume Bottle Icons/P_Icon 3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Perfume Bottle Icons/P_Icon 4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Perfume Bottle Icons/P_Icon 5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Perfume Bottle Icons/P_Icon 6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Perfume Bottle Icons/P_Icon 7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Perfume Bottle Icons/P_Icon 8.png"		
	};
}
