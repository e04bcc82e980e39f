/*
 * Holds fixed asset-path strings for the flavour-mixing and bottle images, all under the Level4
 * folder. Five tables cover the mixing steps of a jar (spoon liquid, pouring jar, pouring liquid,
 * final jar, jar flavour), each with nine entries where index i names file i + 1; the two bottle
 * tables stop at eight entries and EmptyBottle holds one. A single index picks matching pictures
 * across the five step tables only while their lengths and order stay in step.
 */
using UnityEngine;

/// <summary>
/// Path tables for the flavour and perfume popups: index i is jar i + 1. Slot 8 holds a ninth set
/// that the sixth flavour uses in place of slot 5.
/// </summary>
public static class AssetBundleDataPerfumePopup {
	/// <summary>
	/// Jar 3 is index 2, giving Spoon Liquid/3.png; index 8 gives Spoon Liquid/9.png, the ninth
	/// set.
	/// </summary>
	public static readonly string[] SpoonLiquid = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Spoon Liquid/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Spoon Liquid/2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Spoon Liquid/3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Spoon Liquid/4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Spoon Liquid/5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Spoon Liquid/6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Spoon Liquid/7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Spoon Liquid/8.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Spoon Liquid/9.png"
	};
	
	/// <summary>
	/// Nine entries like SpoonLiquid; the valid index range is 0 to 8, and any other index throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static readonly string[] PouringJar = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Jars/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Jars/2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Jars/3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Jars/4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Jars/5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Jars/6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Jars/7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Jars/8.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Jars/9.png"
	};
	
	/// <summary>
	/// Paired with PouringJar by index, so the jar image and its pouring liquid at index k both
	/// come from file k + 1.
	/// </summary>
	public static readonly string[] PouringLiqiud = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Liquid/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Liquid/2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Liquid/3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Liquid/4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Liquid/5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Liquid/6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Liquid/7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Liquid/8.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Pouring Liquid/9.png"
	};
	
	/// <summary>
	/// Index 4 names Final Jar/5.png and index 8 names Final Jar/9.png, so a flavour that reads
	/// slot 8 shows 9.png rather than 5.png.
	/// </summary>
	public static readonly string[] FinalJarFlavour = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Jar/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Jar/2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Jar/3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Jar/4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Jar/5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Jar/6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Jar/7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Jar/8.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Jar/9.png"
	};
	
	/// <summary>
	/// The last of the five nine-entry tables; inserting or removing an entry here without doing
	/// the same in the other four makes one index pick pictures from different jars.
	/// </summary>
	public static readonly string[] JarFlavour = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Jar Flavour/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Jar Flavour/2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Jar Flavour/3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Jar Flavour/4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Jar Flavour/5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Jar Flavour/6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Jar Flavour/7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Jar Flavour/8.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Jar Flavour/9.png"
	};
	
	/// <summary>
	/// Eight filled bottles without and with their cap, index i for jar i + 1.
	/// </summary>
	public static readonly string[] FinalBottleNoCap = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Bottles/bottle_1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Bottles/bottle_2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Bottles/bottle_3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Bottles/bottle_4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Bottles/bottle_5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Bottles/bottle_6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Bottles/bottle_7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Bottles/bottle_8.png"
	};
	
	/// <summary>
	/// Parallel to FinalBottleNoCap, with entry i naming the same bottle_(i + 1) file plus _cap;
	/// valid indices are 0 to 7, one fewer than the step tables.
	/// </summary>
	public static readonly string[] FinalBottleCap = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Bottles/bottle_1_cap.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Bottles/bottle_2_cap.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Bottles/bottle_3_cap.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Bottles/bottle_4_cap.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Bottles/bottle_5_cap.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Bottles/bottle_6_cap.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Bottles/bottle_7_cap.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Bottles/bottle_8_cap.png"
	};
	
	/// <summary>
	/// A one-entry array, so index 0 is the only valid read; it sits in the Final Bottles folder
	/// with the filled bottles but outside their numbering.
	/// </summary>
	public static readonly string[] EmptyBottle = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level4/Perfume Flavour/Final Bottles/bottle_empty.png"
	};
}
