/*
 * Handles the rate popup's buttons by name prefix. "YesBtn" records the rating, logs it, unlocks
 * level 4 and opens the store page; "LaterBtn" hides the popup and shows game-over ads; any other
 * name does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class RatePopup : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void OnButtons (string BtnName)
	{


		if (BtnName.StartsWith ("YesBtn")) {
			PlayerPrefs.SetString (SharedPreferences.rateUs, "true");
			FacebookManager.Instance.FBAnalyticsRated ("Rate US", "Rated on Popup");

			PlayerPrefs.SetString (SharedPreferences.LockRemoved [3], "true");

			//Unlocks the level 04
			PlayerPrefs.SetString (SharedPreferences.isLevel04Unlocked, "true");
			Application.OpenURL (GameData.Instance.packageURL);
			gameObject.SetActive (false);

		} else if (BtnName.StartsWith ("LaterBtn")) {
			gameObject.SetActive (false);
			AdManager.Instance.ShowGameOverAds ();
		}
	}
}
