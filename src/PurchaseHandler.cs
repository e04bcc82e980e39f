/*
 * Purchase and Restore both end in UnlockProduct: a purchase reaches it through OnPurchaseResult
 * only when paid, while Restore passes UnlockProduct itself as the store's callback. Bundles
 * recurse into their parts, so one bundle writes its own flag and every flag beneath it.
 */
using UnityEngine;

/// <summary>
/// Sits beside StoreHandler. Asks the store for a product and, once the store reports it paid,
/// writes the purchase flags that the rest of the game reads.
/// </summary>
public class PurchaseHandler : MonoBehaviour
{
	public void Purchase (string productId)
	{
		Debug.Log ("PURCHASE: " + productId);
		AppStore.Purchase (productId, OnPurchaseResult);
	}

	public void Restore ()
	{
		Debug.Log ("PURCHASE: Restore");
		AppStore.Restore (UnlockProduct);
	}

	void OnPurchaseResult (string productId, bool isPaid)
	{
		if (isPaid) {
			UnlockProduct (productId);
		} else {
			Debug.Log ("PURCHASE: " + productId + " not paid.");
		}
	}

	void UnlockProduct (string productId)
	{
		// An id with no case writes nothing.
		switch (productId) {
		case "SPECIALOFFER":
			PlayerPrefs.SetString (SharedPreferences.isSpecialOfferPurchased, "true");
			// SPECIALOFFER writes seven keys in all: its own, FULL_VERSION's, ALL_LEVELS,
			// ALL_TOOLS, ALL_DECORATIONS and both REMOVEADS keys.
			UnlockProduct ("FULL_VERSION");
			break;
		case "FULL_VERSION":
			PlayerPrefs.SetString (SharedPreferences.isFullVersionPurchased, "true");
			UnlockProduct ("ALL_LEVELS_AND_TOOLS");
			UnlockProduct ("ALL_DECORATIONS");
			UnlockProduct ("REMOVEADS");
			break;
		// Only a grouping: this id has no flag of its own.
		case "ALL_LEVELS_AND_TOOLS":
			UnlockProduct ("ALL_LEVELS");
			UnlockProduct ("ALL_TOOLS");
			break;
		case "ALL_LEVELS":
			PlayerPrefs.SetString (SharedPreferences.isAllLevelsPurchased, "true");
			break;
		case "ALL_TOOLS":
			PlayerPrefs.SetString (SharedPreferences.isAllProToolsPurchased, "true");
			break;
		case "ALL_DECORATIONS":
			PlayerPrefs.SetString (SharedPreferences.isAllDecorationsPurchased, "true");
			break;
		case "REMOVEADS":
			PlayerPrefs.SetString (SharedPreferences.isNoAdsPurchased, "true");
			PlayerPrefs.SetString (SharedPreferences.RemoveAds, "true");
			break;
		}
	}
}
