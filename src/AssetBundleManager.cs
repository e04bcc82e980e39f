using UnityEngine;

/// <summary>
/// Hands out the level images by their asset path, as listed in the AssetBundleData tables.
/// </summary>
public static class AssetBundleManager {

	public static Sprite LoadRequiredImage (string assetPath) {
		return Resources.Load<Sprite> (assetPath);
	}
}
