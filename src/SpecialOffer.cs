using UnityEngine;

public class SpecialOffer : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		//if the offer is purchased either SpecialOffer OR FullVersion Then SpecialOffer will not be shown.
		if (PlayerPrefs.GetString (SharedPreferences.isSpecialOfferPurchased) == "true" || PlayerPrefs.GetString (SharedPreferences.isFullVersionPurchased) == "true") {
		
			gameObject.SetActive (false);
		}
	}

	public void OnSpPopupButtons (string BtnName)
	{

		// Buy uses the StoreHandler on this object and leaves the popup open. Update hides it once
		// a purchase flag reads true.
		if (BtnName.StartsWith ("Buy")) {
            GetComponent<StoreHandler>().BuyItem(1);
            
		}
		else {
			AdManager.Instance.ShowAds();
			gameObject.SetActive(false);
		}
	}
}
