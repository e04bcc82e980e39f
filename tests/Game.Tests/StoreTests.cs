/*
 * Tests drive the store, restore, remove-ads, special-offer and rate popups through Unity
 * messages, then check which purchase flags PlayerPrefs holds as "true". Most tests start the
 * game, find or build a popup object and send it button messages. A product is marked paid in
 * AppStore before buying, so an unpaid request is recorded but writes no flags. FlagsSet is the
 * shared check behind most assertions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : GameTest
{
	/// <summary>
	/// The order of this array sets the order of FlagsSet results, so expected arrays must follow
	/// it; for example, REMOVEADS yields isNoAdsPurchased before RemoveAds.
	/// </summary>
	static readonly string[] PurchaseFlags = {
		SharedPreferences.isFullVersionPurchased, SharedPreferences.isAllDecorationsPurchased, SharedPreferences.isAllProToolsPurchased,
		SharedPreferences.isAllLevelsPurchased, SharedPreferences.isNoAdsPurchased, SharedPreferences.RemoveAds, SharedPreferences.isSpecialOfferPurchased
	};

	/// <summary>
	/// Only the exact string "true" counts; any other stored value, or none, leaves a key out.
	/// </summary>
	static string[] FlagsSet () => PurchaseFlags.Where (k => PlayerPrefs.GetString (k) == "true").ToArray ();

	static GameObject OpenStore ()
	{
		StartGame ();
		GameObject menu = GameObject.Find ("MainMenu");
		menu.SendMessage ("onStoreButton");
		// Engine time moves 0.2 seconds after the button so the popup has opened before it is
		// looked up as a child of MainMenu.
		Engine.Advance (0.2f);
		return menu.transform.Find ("StorePopup").gameObject;
	}

	[Fact]
	public void StorePopupBuysTheItemOfEachButtonAndCloses ()
	{
		GameObject store = OpenStore ();
		Assert.Equal ("FullVersion", store.transform.Find ("IAP2").GetComponent<Image> ().sprite.name);
		// The five buttons map to five product ids, checked in request order on the next
		// assertion.
		foreach (string button in new[] { "IAP1", "IAP2", "IAP3", "IAP4", "IAP5" })
			store.SendMessage ("BuyIAP", button);
		Assert.Equal (new[] { "ALL_LEVELS_AND_TOOLS", "FULL_VERSION", "ALL_DECORATIONS", "ALL_TOOLS", "REMOVEADS" }, AppStore.Requested);
		// Nothing is paid yet, so every request is recorded but no flag is written.
		Assert.Empty (FlagsSet ());

		// Once ALL_TOOLS is paid, pressing IAP4 writes only the pro-tools flag.
		AppStore.SetPaid ("ALL_TOOLS");
		store.SendMessage ("BuyIAP", "IAP4");
		Assert.Equal (new[] { SharedPreferences.isAllProToolsPurchased }, FlagsSet ());

		store.SendMessage ("onCloseButton");
		Assert.False (store.activeSelf);
		// The closed marker is "true" right after closing and goes back to "false" after one
		// frame.
		Assert.Equal ("true", PlayerPrefs.GetString ("isStoreClosed"));
		Engine.Frame ();
		Assert.Equal ("false", PlayerPrefs.GetString ("isStoreClosed"));
		NoScriptFailed ();
	}

	[Fact]
	public void RestoreReappliesWhatTheStoreReportsOwned ()
	{
		GameObject store = OpenStore ();
		store.SendMessage ("onRestore");
		// A restore with nothing paid writes no flags.
		Assert.Empty (FlagsSet ());
		AppStore.SetPaid ("REMOVEADS");
		store.SendMessage ("onRestore");
		Assert.Equal (new[] { SharedPreferences.isNoAdsPurchased, SharedPreferences.RemoveAds }, FlagsSet ());
	}

	/// <summary>
	/// FULL_VERSION writes six of the seven checked flags, all but isSpecialOfferPurchased.
	/// </summary>
	[Theory]
	[InlineData ("FULL_VERSION", new[] { "isFullVersionPurchased", "isAllDecorationsPurchased", "isAllProToolsPurchased", "isAllLevelsPurchased", "isNoAdsPurchased", "RemoveAds" })]
	[InlineData ("ALL_LEVELS_AND_TOOLS", new[] { "isAllProToolsPurchased", "isAllLevelsPurchased" })]
	[InlineData ("ALL_LEVELS", new[] { "isAllLevelsPurchased" })]
	[InlineData ("ALL_DECORATIONS", new[] { "isAllDecorationsPurchased" })]
	public void EachPaidProductWritesItsFlags (string product, string[] flags)
	{
		// The handler is built without StartGame, with both components on one object.
		GameObject handler = Make ("IAPHandler");
		handler.AddComponent<StoreHandler> ();
		handler.AddComponent<PurchaseHandler> ();
		AppStore.SetPaid (product);
		handler.GetComponent<PurchaseHandler> ().Purchase (product);
		Assert.Equal (flags, FlagsSet ());
	}

	[Fact]
	public void RemoveAdsPopupBuysRemoveAdsAndThenNoGameOverAdShows ()
	{
		StartGame ();
		RemoveAdsPopup popup = Make ("RemoveAdsPopup").AddComponent<RemoveAdsPopup> ();
		popup.NoAdsBtn = Make ("NoAds", popup.gameObject);
		popup.ShowAdsBtn = Make ("ShowAds", popup.gameObject);
		AppStore.SetPaid ("REMOVEADS");
		popup.OnButtonsPressed ("NoAdsBtn");
		Assert.False (popup.gameObject.activeSelf);
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.FromAdsPopup));
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.RemoveAds));

		// With RemoveAds still set, ShowAdsBtn shows no interstitial; deleting it makes the same
		// press show one.
		PlayerPrefs.SetString ("ThisisFirstGame", "true");
		popup.gameObject.SetActive (true);
		popup.OnButtonsPressed ("ShowAdsBtn");
		Assert.False (popup.gameObject.activeSelf);
		Assert.Equal (0, AdmobMIRETRA_Interstitial.instance.Shows);
		PlayerPrefs.DeleteKey (SharedPreferences.RemoveAds);
		popup.gameObject.SetActive (true);
		popup.OnButtonsPressed ("ShowAdsBtn");
		Assert.Equal (1, AdmobMIRETRA_Interstitial.instance.Shows);
	}

	[Fact]
	public void SpecialOfferBuysTheFullVersionAndHidesOncePaid ()
	{
		StartGame ();
		GameObject offer = Make ("SpecialOffer");
		offer.AddComponent<StoreHandler> ();
		offer.AddComponent<PurchaseHandler> ();
		offer.AddComponent<SpecialOffer> ();
		// An unpaid buy leaves the offer visible after a frame.
		offer.SendMessage ("OnSpPopupButtons", "BuyBtn");
		Engine.Frame ();
		Assert.True (offer.activeSelf);
		AppStore.SetPaid ("FULL_VERSION");
		offer.SendMessage ("OnSpPopupButtons", "BuyBtn");
		Engine.Frame ();
		Assert.False (offer.activeSelf);

		offer.SetActive (true);
		// Clearing all preferences shows that the close path itself writes ThisisFirstGame.
		PlayerPrefs.DeleteAll ();
		offer.SendMessage ("OnSpPopupButtons", "CloseBtn");
		Assert.False (offer.activeSelf);
		Assert.Equal ("true", PlayerPrefs.GetString ("ThisisFirstGame"));
	}

	[Fact]
	public void RatePopupYesRatesAndUnlocksLevelFourLaterShowsAds ()
	{
		StartGame ();
		GameObject rate = Make ("RatePopup");
		rate.AddComponent<RatePopup> ();
		rate.SendMessage ("OnButtons", "YesBtn");
		Assert.False (rate.activeSelf);
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.rateUs));
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.LockRemoved [3]));
		Assert.Equal ("true", PlayerPrefs.GetString (SharedPreferences.isLevel04Unlocked));
		// Opening the store page is checked through the engine log, which records OpenURL with the
		// package URL.
		Assert.Contains ("OpenURL " + GameData.Instance.packageURL, Engine.Log);

		rate.SetActive (true);
		rate.SendMessage ("OnButtons", "LaterBtn");
		Assert.False (rate.activeSelf);
		Assert.Equal ("true", PlayerPrefs.GetString ("ThisisFirstGame"));
	}
}
