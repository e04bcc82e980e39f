/*
 * Keeps the unlock state of Level 4's 27 item slots in the static Level4Deco array, which
 * BeardMainPopup and BottomBar read, and mirrors that state onto lock overlays every frame. A
 * locked pick calls ShowVideoAds, which saves the slot in PlayerPrefs and opens the store. ShowAds
 * reads the slot back and plays a Unity Ads rewarded video, falling back to AppLovin ads or a
 * no-video popup. RewardLockedItem sets the saved slot to true, and the next Update hides its
 * overlay. When all decorations are purchased, every slot is unlocked and every overlay hidden.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Decorations04 : MonoBehaviour {

	/// <summary>
	/// Static so other scripts can check a slot by index; a new array replaces it on each OnEnable
	/// and Start.
	/// </summary>
	public static bool[] Level4Deco;
	/// <summary>
	/// Indexed by slot like Level4Deco; it needs at least TotalDecos entries because RemoveAdImages
	/// touches indices 0 to 26.
	/// </summary>
	public GameObject[] AdImages;
	private int CurrentItemNo;
	private int TotalDecos;
	public GameObject noVideoPopup;

	public GameObject DecoStore;



	//------------------------------------------------------------------------------
	// MAIN
	//------------------------------------------------------------------------------
	// Use this for initialization
	void Start () {
		TotalDecos = 27;
		// Start runs after OnEnable, so this discards the array OnEnable built and applies the
		// defaults below afresh.
		Level4Deco = new bool[TotalDecos];

		if(PlayerPrefs.GetString(SharedPreferences.isAllDecorationsPurchased) != "true")
		{
			Level4Deco[15] = true;
			Level4Deco[19] = true;
			Level4Deco[23] = true;
		}
		
		if(Advertisement.isSupported)
			Advertisement.Initialize(GameData.Instance.kUnityAdID);
		else
			Debug.Log("Platform not supported");
		
		// Configure SDK with your SDK key.
		AppLovin.SetSdkKey(GameData.Instance.kAppLovinID);
		AppLovin.InitializeSdk();

		// Preload interstitial ads
		AppLovin.PreloadInterstitial();
		// Set Unity listener to handle ad events
		AppLovin.SetUnityAdListener("ApplovinRewarded");
		
		// Preload rewarded interstitial ads
		AppLovin.LoadRewardedInterstitial(); 

		// These slots are unlocked whatever the purchase flag says; 16, 20 and 24 are the slots
		// BottomBar checks for shirt 3, pant 3 and shoe 3.
		Level4Deco[0] = true;
		Level4Deco[3] = true;
		Level4Deco[6] = true;
		Level4Deco[7] = true;
		Level4Deco[12] = true;
		Level4Deco[16] = true;
		Level4Deco[20] = true;
		Level4Deco[24] = true;
	} // Start ()

	void OnEnable()
	{
		TotalDecos = 27;
		Level4Deco = new bool[TotalDecos];
		// Fills or clears every slot according to the purchase flag before the fixed slots below
		// are set.
		ResetAllItemsAtStart();
		
		if(PlayerPrefs.GetString(SharedPreferences.isAllDecorationsPurchased) != "true")
		{
			Level4Deco[15] = true;
			Level4Deco[19] = true;
			Level4Deco[23] = true;
		}
		DecoStore.SetActive(false);
	} // OnEnable ()

	// Update is called once per frame
	void Update () {
		RemoveAdImages();
	} // Update ()



	//------------------------------------------------------------------------------
	// RESET ALL ITEMS AT START
	//------------------------------------------------------------------------------
	public void ResetAllItemsAtStart()
	{
		CurrentItemNo = 100;
		noVideoPopup.SetActive(false);
		if(PlayerPrefs.GetString(SharedPreferences.isAllDecorationsPurchased) == "true")
		{
			for(int i=0;i<TotalDecos;i++)
			{
				Level4Deco[i] = true;
			}
		}
		else
		{
			for(int i=0;i<TotalDecos;i++)
			{
				Level4Deco[i] = false;
			}
		}
	} // ResetAllItemsAtStart ()



	//------------------------------------------------------------------------------
	// REMOVE AD IMAGES
	//------------------------------------------------------------------------------
	public void RemoveAdImages()
	{
		// Runs every frame from Update, so these three slots stay unlocked whatever else writes to
		// them.
		Level4Deco[15] = true;
		Level4Deco[19] = true;
		Level4Deco[23] = true;
		
		if(PlayerPrefs.GetString(SharedPreferences.isAllDecorationsPurchased) == "true")
		{
			for(int i=0; i<TotalDecos; i++)
			{
				Level4Deco[i] = true;
				AdImages[i].SetActive(false);
			}
		}
		else
		{
			for(int i=0; i<TotalDecos; i++)
			{
				// Each overlay is the inverse of its slot and is recomputed every frame, so an
				// unlock from any script shows by the next frame.
				if(Level4Deco[i] == true)
				{
					AdImages[i].SetActive(false);
				}
				else
				{
					AdImages[i].SetActive(true);
				}
			}
		}
	} // RemoveAdImages ()



	//------------------------------------------------------------------------------
	// SHOW VIDEO ADS
	//------------------------------------------------------------------------------
	public void ShowVideoAds(int ItemNo)
	{
		// Saved under DecoItemNo, which ShowAds later reads back as the slot to unlock.
		PlayerPrefs.SetInt(SharedPreferences.DecoItemNo, ItemNo);
		DecoStore.SetActive(true);
	} // ShowVideoAds ()

	public void ShowAds()
	{
		Advertisement.Initialize(GameData.Instance.kUnityAdID);

		AppLovin.SetSdkKey(GameData.Instance.kAppLovinID);
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();  // Load interstitial ads
		AppLovin.SetUnityAdListener("ApplovinRewarded");
		AppLovin.LoadRewardedInterstitial(); // Load rewarded interstitial ads
		CurrentItemNo = PlayerPrefs.GetInt(SharedPreferences.DecoItemNo);

		DecoStore.SetActive(false);
		ShowOptions options = new ShowOptions();
		// Unity Ads reports the result later through this callback, and only a Finished result
		// unlocks the slot.
		options.resultCallback = AdCallbackhanler;
		
		// Tried in order: Unity rewarded video, then AppLovin rewarded, then AppLovin
		// interstitial, and otherwise the no-video popup.
		if(Advertisement.IsReady("rewardedVideo"))
		{
			Debug.Log("- Advertisement.isReady is True ");
			Advertisement.Show("rewardedVideo", options);
		}
		else
		{
			if(AppLovin.IsPreloadedInterstitialVideo())
			{
				Debug.Log("-AppLovin Rewarded is Ready. ");
				AppLovin.ShowRewardedInterstitial();
				RewardLockedItem();
			}
			else if(AppLovin.HasPreloadedInterstitial())
			{
				AppLovin.ShowInterstitial();
				RewardLockedItem();
			}
			else
			{
				ShowNoVideoPopup();
			}
		}
	} // ShowAds ()
	
	void AdCallbackhanler(ShowResult result)
	{
		switch(result)
		{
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
	} // AdCallbackhanler ()

	// Called when AppLovin receive events
	void onAppLovinEventReceived(string ev)
	{
		Debug.Log(ev);
		if(ev.Contains("REWARDAPPROVEDINFO"))
		{
			// This event will contain a currency under the format : REWARDAPPROVEDINFO|CURRENCY_AMOUNT|CURRENCY_NAME
			string[] parts = ev.Split('|');
			double currencyAmount = double.Parse(parts[1]);
			string currencyName = parts[2];
		}
		
		// Pauses game time and all audio while an AppLovin ad is on screen; the close events below
		// undo both.
		if (string.Equals(ev, "DISPLAYEDINTER") || string.Equals(ev, "VIDEOBEGAN"))
		{
			// An interstitial has been displayed
			// Pause your game
			Time.timeScale = 0;
			AudioListener.pause = true;
			Debug.LogError("AppLovin Starts");
		}
		if (string.Equals(ev, "HIDDENINTER") || string.Equals(ev, "VIDEOSTOPPED"))
		{
			// Your interstitial has just been closed
			// Resume your game
			Time.timeScale = 1;
			AudioListener.pause = false;
			Debug.LogError("AppLovin Ends");
			// Closing an AppLovin ad also unlocks the saved slot.
			RewardLockedItem();
		}
		if (string.Equals(ev, "LOADEDINTER"))
		{
			// An interstitial has just been loaded
		}
		if (string.Equals(ev, "LOADFAILED"))
		{
			// An interstitial failed to load
		}
	} // onAppLovinEventReceived ()

	public void RewardLockedItem()
	{
		// Unlocks whichever slot ShowAds last read from PlayerPrefs.
		Level4Deco[CurrentItemNo] = true;
	} // RewardLockedItem ()

	public void ShowNoVideoPopup()
	{
		noVideoPopup.SetActive(true);
	} // ShowNoVideoPopup ()

	public void OKButtonPressed()
	{
		noVideoPopup.SetActive(false);
	} // OKButtonPressed ()

} // Decorations04
