/*
 * Routes the remove-ads popup's two buttons by name prefix: "NoAds" starts the purchase of store
 * item 5, and "ShowAds" asks AdManager to show ads.
 */
using UnityEngine;

public class RemoveAdsPopup : MonoBehaviour
{

	public GameObject NoAdsBtn, ShowAdsBtn;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void OnButtonsPressed  ( string btnName )
	{

		if (btnName.StartsWith ("NoAds")) {
			
			Debug.Log ("NoAdsPopup: RemoveAds Button Clicked.");
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
			iTween.PunchScale (NoAdsBtn.gameObject, new Vector3 (0.2f, 0.2f, 0.2f), 1);
			// The flag is written before BuyItem, so it is already set when the purchase flow
			// runs.
			PlayerPrefs.SetString (SharedPreferences.FromAdsPopup, "true");
            GameObject.Find("IAPHandler").GetComponent<StoreHandler>().BuyItem(5);
        }

        else if (btnName.StartsWith ("ShowAds")) {
			
			Debug.Log ("NoAdsPopup: ShowAds Button Clicked.");
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
			iTween.PunchScale (ShowAdsBtn.gameObject, new Vector3 (0.2f, 0.2f, 0.2f), 1);
			AdManager.Instance.ShowAds ();

		}
		// Runs after either branch and also for unrecognized names, so every press closes the
		// popup.
		gameObject.SetActive (false);
	}
}
