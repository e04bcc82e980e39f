/*
 * Holds fixed asset-path strings for level 14, in the form AssetBundleManager.LoadRequiredImage
 * takes as its argument: a two-frame eye table and seven item tables of eleven entries each. The
 * seven item tables share that length and layout, so one id picks the matching file in any of
 * them, and an id outside 0 to 10 throws IndexOutOfRangeException. The fields are static readonly,
 * which fixes each array reference but still lets any code overwrite its elements, so the tables
 * must be treated as constants.
 */
using UnityEngine;

/// <summary>
/// Path tables for level 14: the eye frames and the ten items of each side bar. The bars pass a
/// 1-based id (1 to 10), so index 0 repeats item 1.
/// </summary>
public static class AssetBundleData14 {
	/// <summary>
	/// Index 0 is the open frame and index 1 the closed frame.
	/// </summary>
	public static readonly string[] EyesImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Eyes/eyes open.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Eyes/eyes close.png"
	};
	
	/// <summary>
	/// Id k from 1 to 10 gives Dresses/k.png; for example, id 4 reads index 4, the fifth entry,
	/// which is Dresses/4.png. Id 0 also resolves to Dresses/1.png rather than failing.
	/// </summary>
	public static readonly string[] DressImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Dresses/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Dresses/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Dresses/2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Dresses/3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Dresses/4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Dresses/5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Dresses/6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Dresses/7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Dresses/8.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Dresses/9.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Dresses/10.png"
	};
	
	/// <summary>
	/// Same eleven-entry layout as DressImage, so a change of length or order here must be made in
	/// every sibling table that shares the id, or one id will pick mismatched items.
	/// </summary>
	public static readonly string[] HairImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hairs/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hairs/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hairs/2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hairs/3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hairs/4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hairs/5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hairs/6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hairs/7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hairs/8.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hairs/9.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hairs/10.png"
	};
	
	/// <summary>
	/// Id 10 reads the last index, 10, giving Hair Bands/10.png; id 11 or a negative id falls
	/// outside the array and throws.
	/// </summary>
	public static readonly string[] HairBandImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hair Bands/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hair Bands/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hair Bands/2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hair Bands/3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hair Bands/4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hair Bands/5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hair Bands/6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hair Bands/7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hair Bands/8.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hair Bands/9.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Hair Bands/10.png"
	};
	
	/// <summary>
	/// Entries 0 and 1 name the same file; removing entry 0 would shift every id down by one, so id
	/// 5 would show Necklaces/6.png.
	/// </summary>
	public static readonly string[] NecklaceImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Necklaces/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Necklaces/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Necklaces/2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Necklaces/3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Necklaces/4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Necklaces/5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Necklaces/6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Necklaces/7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Necklaces/8.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Necklaces/9.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Necklaces/10.png"
	};
	
	/// <summary>
	/// Files follow the pattern Bracelets/k.png for k from 1 to 10, so adding an eleventh bracelet
	/// means appending one entry at index 11.
	/// </summary>
	public static readonly string[] BraceletImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Bracelets/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Bracelets/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Bracelets/2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Bracelets/3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Bracelets/4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Bracelets/5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Bracelets/6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Bracelets/7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Bracelets/8.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Bracelets/9.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Bracelets/10.png"
	};
	
	/// <summary>
	/// Only the path string is stored here; the sprite is loaded when a caller passes it to the
	/// loader, and Resources.Load returns null when no asset matches that path.
	/// </summary>
	public static readonly string[] HandbagImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Handbags/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Handbags/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Handbags/2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Handbags/3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Handbags/4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Handbags/5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Handbags/6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Handbags/7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Handbags/8.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Handbags/9.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Handbags/10.png"
	};
	
	/// <summary>
	/// Separate from AssetBundleData1.ShoesImage, which holds five 0-based entries; the two tables
	/// index differently, so an id valid here is not interchangeable with one there.
	/// </summary>
	public static readonly string[] ShoesImage = new string[] {
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Shoes/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Shoes/1.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Shoes/2.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Shoes/3.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Shoes/4.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Shoes/5.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Shoes/6.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Shoes/7.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Shoes/8.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Shoes/9.png",
		"Assets/CrazyLoveTheme/UI/GamePlayScene/Level14/Shoes/10.png"
	};
}
