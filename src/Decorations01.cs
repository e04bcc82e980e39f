/*
 * Tracks which of 11 level decorations are unlocked, using a static bool array, and unlocks one
 * after an ad is watched. ShowVideoAds stores the chosen item number in PlayerPrefs and opens the
 * store panel. ShowAds reads that number back and tries Unity Ads first, then an AppLovin rewarded
 * ad, then an AppLovin interstitial, and otherwise shows a popup. Update refreshes the lock images
 * every frame from the array or from the all-purchased PlayerPrefs flag.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Decorations01 : MonoBehaviour {
	/// <summary>
	/// Static, so every instance shares it; both Start and OnEnable replace it with a fresh array.
	/// </summary>
	public static bool[] Level1Deco;
	public GameObject[] AdImages;
	/// <summary>
	/// Index into Level1Deco of the item to reward; it is set to 100 on reset, outside the 0–10
	/// range.
	/// </summary>
	private int CurrentItemNo;
	public GameObject noVideoPopup;
	public GameObject DecoStore;

	void Start(){
		Level1Deco = new bool[11];
		if (Advertisement.isSupported) {
			Advertisement.Initialize(GameData.Instance.kUnityAdID);
		} else {
			Debug.Log("Platform not supported");
		}
		AppLovin.SetSdkKey(GameData.Instance.kAppLovinID);
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();
		AppLovin.SetUnityAdListener("ApplovinRewarded");
		AppLovin.LoadRewardedInterstitial();

		// Start runs after the first OnEnable, so these four items begin unlocked; if everything
		// is purchased, RemoveAdImages sets the rest back to true.
		Level1Deco[0] = true;
		Level1Deco[3] = true;
		Level1Deco[6] = true;
		Level1Deco[9] = true;

	}

	void OnEnable(){
		Level1Deco = new bool[11];

		ResetAllItemsAtStart();
		DecoStore.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
			RemoveAdImages();
	}

	public void ResetAllItemsAtStart(){
		CurrentItemNo = 100;
		noVideoPopup.SetActive(false);

		// A missing key returns an empty string, so only the stored string "true" counts as
		// purchased.
		if(PlayerPrefs.GetString(SharedPreferences.isAllDecorationsPurchased) == "true"){
			for(int i=0;i<11;i++){
				Level1Deco[i] = true;
			}
		} else {

			for(int i=0;i<11;i++){
				Level1Deco[i] = false;
			}
		}
	}

	public void RemoveAdImages(){
		// Each image is hidden exactly when its item is unlocked, so AdImages needs at least 11
		// entries.
		if(PlayerPrefs.GetString(SharedPreferences.isAllDecorationsPurchased) == "true"){
			for(int i=0;i<11;i++){
				Level1Deco[i] = true;
				AdImages[i].SetActive(false);
			}
		} else {

			for(int i=0;i<11;i++){
				if(Level1Deco[i] == true){
					AdImages[i].SetActive(false);
				} else {
					AdImages[i].SetActive(true);
				}
			}
		}
	}

	public void ShowVideoAds(int ItemNo){
		// Persisted so that ShowAds, triggered later from the store panel, can read the item
		// number back.
		PlayerPrefs.SetInt(SharedPreferences.DecoItemNo,ItemNo);
		DecoStore.SetActive(true);
	}
			
	public void ShowAds (){

		Advertisement.Initialize(GameData.Instance.kUnityAdID);
		AppLovin.SetSdkKey(GameData.Instance.kAppLovinID);
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();
		AppLovin.SetUnityAdListener("ApplovinRewarded");
		AppLovin.LoadRewardedInterstitial();


		CurrentItemNo = PlayerPrefs.GetInt(SharedPreferences.DecoItemNo);

		DecoStore.SetActive(false);

		var options = new ShowOptions {
			resultCallback = AdCallbackhanler
		};

		// Unity Ads rewards only through its callback, while both AppLovin branches reward right
		// after showing.
		if (Advertisement.IsReady("rewardedVideo"))
		{
			Debug.Log("- Advertisement.isReady is True ");
			Advertisement.Show("rewardedVideo", options);
		} else if(AppLovin.IsPreloadedInterstitialVideo()){
			Debug.Log ("-AppLovin Rewarded is Ready. ");
			AppLovin.ShowRewardedInterstitial();
			RewardLockedItem();
		} else if(AppLovin.HasPreloadedInterstitial()){
			AppLovin.ShowInterstitial();
			RewardLockedItem();
		} else {
			ShowNoVideoPopup();
		}

	}


	private void AdCallbackhanler(ShowResult result) {
		switch (result) {
		// Only a finished Unity ad unlocks the item; a skipped or failed ad leaves it locked.
		case ShowResult.Finished:
			Debug.Log("-- Ad Finished. Rewarding player...");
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
		if (ev.Contains ("REWARDAPPROVEDINFO")) {
			char[] delimiter = new char[]{ '|' };
			string[] split = ev.Split (delimiter);

			double amountEarned = double.Parse (split [1]);
			string currencyName = split [2];
		}
		// An ad was shown.  Pause the game.
		if (string.Equals(ev, "DISPLAYEDINTER") || string.Equals(ev, "VIDEOBEGAN"))
		{
			// Game time and audio stay paused while the AppLovin ad is on screen.
			Time.timeScale = 0.0f;
			AudioListener.pause = true;
			Debug.LogError ("AppLovin Starts");
		}
		// Ad ended.  Unpause the game.
		if (string.Equals(ev, "HIDDENINTER") || string.Equals(ev, "VIDEOSTOPPED"))
		{
			Time.timeScale = 1.0f;
			AudioListener.pause = false;
			Debug.LogError ("AppLovin Ends");
			// Closing an AppLovin ad also unlocks the current item.
			RewardLockedItem();
		}
		if (string.Equals(ev, "LOADEDINTER"))
		{
		}
		// An interstitial ad failed to load.
		if (string.Equals(ev, "LOADFAILED"))
		{
		}

	}

	public void RewardLockedItem(){
		Level1Deco[CurrentItemNo] = true;
	}

	public void ShowNoVideoPopup(){
		noVideoPopup.SetActive(true);
	}

	public void OKButtonPressed(){
		noVideoPopup.SetActive(false);
	}


}
