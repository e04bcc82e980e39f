using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Decorations17 : MonoBehaviour {

	/// <summary>
	/// Shared unlock flags, one per decoration index; true means the item is unlocked and its ad
	/// image is hidden. Every enable replaces the array with a new one.
	/// </summary>
	public static	bool[] Level17Deco;


	public GameObject[] AdImages;
	/// <summary>
	/// Index of the item that the pending ad will unlock. It is reset to 100, which is outside the
	/// 56 slots, so a reward arriving with no item chosen changes nothing.
	/// </summary>
	int CurrentItemNo;
	int TotalDecos;
	public GameObject noVideoPopup;
	// Use this for initialization
	void Start () {
		// Unity runs Start after the first OnEnable, so this array replaces the one OnEnable
		// built, leaving every entry false until Update applies the purchase flag.
		TotalDecos = 56;
		Level17Deco = new bool[TotalDecos];


		if (Advertisement.isSupported) {
			Advertisement.Initialize (GameData.Instance.kUnityAdID, false);
		} else {
			Debug.Log ("Platform not supported");
		}

		AppLovin.SetSdkKey (GameData.Instance.kAppLovinID);
		AppLovin.InitializeSdk ();
		AppLovin.PreloadInterstitial ();

	}

	void OnEnable(){

		Level17Deco = new bool[TotalDecos];


		ResetAllItemsAtStart ();

	}

	void Update(){
	
	
		// Runs every frame, so flag changes from ad rewards or a purchase appear without any
		// explicit refresh.
		RemoveAdImages ();

	
	}

	public	void ResetAllItemsAtStart()
	{
		CurrentItemNo = 100;
		noVideoPopup.SetActive (false);

		// The purchase flag is stored as the string "true"; any other value, including a missing
		// key, counts as not purchased.
		if (PlayerPrefs.GetString (SharedPreferences.isAllDecorationsPurchased) == "true") {
			for(int i =0; i < TotalDecos;i++)
			{
				Level17Deco [i] = true;
			}
		} else {
			for(int i =0; i < TotalDecos;i++)
			{
				Level17Deco [i] = false;
			}
		}
	}

	public void RemoveAdImages()
	{
		if (PlayerPrefs.GetString (SharedPreferences.isAllDecorationsPurchased) == "true") {
			for(int i =0; i < TotalDecos;i++)
			{
				Level17Deco [i] = true;
				// AdImages needs at least TotalDecos entries, or this indexing throws.
				AdImages [i].SetActive (false); 
			}
		} else {
			for(int i =0; i < TotalDecos;i++)
			{
				if (Level17Deco [i]) {
					AdImages [i].SetActive (false); 
				} else {
					AdImages [i].SetActive (true); 
				}
			}
		}
	}

	public void ShowVideoAds(int ItemNo){

		Advertisement.Initialize (GameData.Instance.kUnityAdID, false);

		AppLovin.SetSdkKey (GameData.Instance.kAppLovinID);
		AppLovin.InitializeSdk ();
		AppLovin.PreloadInterstitial ();
		// Stored before showing so the completion callbacks know which item to unlock.
		CurrentItemNo = ItemNo;
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhanler;

	

		// Tries Unity Ads first, then an AppLovin interstitial, and shows the popup only when
		// neither is ready.
		if (Advertisement.IsReady ()) {

			Debug.Log("- Advertisement.isReady is True ");
			Advertisement.Show (null,options);


		}//Ad Is Ready
		else if (AppLovin.HasPreloadedInterstitial ())  {

			Debug.Log("-AppLovin is Ready. ");

			AppLovin.ShowInterstitial ();
		}
		//AppLovin

		else {
			ShowNoVideoPopup ();
	
		}
	
		
	} //Public Void


	private void AdCallbackhanler(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("-- Ad Finished. Rewarding player...");
			// Only a finished Unity ad unlocks the item; a skipped or failed one leaves it locked.
			RewardLockedItem();
			break;
		case ShowResult.Skipped:
			Debug.Log("-- Ad Skipped");
			break;
		case ShowResult.Failed:
			Debug.Log("-- Ad failed");
			break;
		}
	}


	private void onAppLovinEventReceived(string ev)
	{
		Debug.Log(ev);
		if (ev.Contains("REWARDAPPROVEDINFO"))
		{
			char[] delimiterChars = { '|' };
			string[] splits = ev.Split(delimiterChars);
			double revenue = double.Parse(splits[1]);
			string revenueCurrency = splits[2];
		}

		// Pauses game time and audio while the AppLovin ad is on screen.
		if (string.Equals (ev, "DISPLAYEDINTER") || string.Equals (ev, "VIDEOBEGAN")) {
			Time.timeScale = 0;
			AudioListener.pause = true;
			Debug.LogError ("AppLovin Starts");
		}
		//Ad Closed
		if (string.Equals (ev, "HIDDENINTER") || string.Equals (ev, "VIDEOSTOPPED")) {
			Time.timeScale = 1;
			AudioListener.pause = false;
			Debug.LogError ("AppLovin Ends");

			// The item unlocks whenever the AppLovin ad closes or its video stops, whether or not
			// it was watched to the end.
			RewardLockedItem ();

		}
		//Loaded Successfully
		if (string.Equals (ev, "LOADEDINTER")) {
			//Interstitials Loaded.
		}
		//Loaded Fail
		if (string.Equals (ev, "LOADFAILED")) {
			//Interstitial loaded failed
		}

	}


	public void RewardLockedItem()
	{
		// For example, the reset value 100 fails 100 < 56, so nothing unlocks.
		if (CurrentItemNo >= 0 && CurrentItemNo < Level17Deco.Length) {
			Level17Deco [CurrentItemNo] = true;
		}
	}


	public void ShowNoVideoPopup()
	{
		noVideoPopup.SetActive (true);

	}

	public void OKButtonPressed()
	{

		noVideoPopup.SetActive (false);

	}
}    
