/*
 * Drives a store popup that sells the full version and unlocks one pro tool for the current level
 * in return for watching an ad. Each time it is enabled, it refreshes the full-version button
 * sprite and initializes Unity Ads and AppLovin. A reward reaches RewardLockedItem by one of three
 * routes: a finished Unity rewarded video, an AdMob interstitial shown as fallback, or an AppLovin
 * reward event. Unlocks are stored in PlayerPrefs as the string "true".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ProToolStore : MonoBehaviour
{

	/// <summary>
	/// Found by name in OnEnable, so it stays null until the popup has been enabled once; Update
	/// depends on that.
	/// </summary>
	private GameObject FullVersionBtn;
	
	/// <summary>
	/// Index 0 is shown to free players and index 1 to the pro version, so at least two sprites
	/// must be assigned.
	/// </summary>
	public Sprite[] FullVersionImage;
	public GameObject noVideoPopup;

	// Use this for initialization
	void Start ()
	{
		
	}

	void OnEnable () {
		// Transform.Find looks up a child by name; if there is no "IAP2" child it returns null and
		// the .gameObject access throws.
		FullVersionBtn = gameObject.transform.Find ("IAP2").gameObject;

		//PlaySound
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);

		if (GameData.Instance.isProVersion) {
			//FullVersionBtn sprites
			FullVersionBtn.GetComponent<Image> ().sprite = FullVersionImage [1];

		} else {

			//FullVersionBtn sprites
			FullVersionBtn.GetComponent<Image> ().sprite = FullVersionImage [0];
		}

		if (Advertisement.isSupported) {
			// Initialize the Ads service:
			Advertisement.Initialize (GameData.Instance.kUnityAdID, false);
		} else {
			Debug.Log ("Platform not supported");
		}

		// The SDK key must be set before InitializeSdk, and the SDK must be initialized before
		// interstitials and rewarded interstitials are requested.
		AppLovin.SetSdkKey(GameData.Instance.kAppLovinID);
		AppLovin.InitializeSdk();

		AppLovin.PreloadInterstitial();
		AppLovin.SetUnityAdListener("ApplovinRewarded");
		AppLovin.LoadRewardedInterstitial();
	}

	// Update is called once per frame
	void Update ()
	{
		// Restarts the punch animation on the full-version button every frame while the popup is
		// active.
		iTween.PunchScale (FullVersionBtn.gameObject, new Vector3 (0.2f, 0.2f, 0.2f), 1.5f);

	}


	/// <summary>
	/// Maps button ids to store items: 1 buys item 3 and 2 buys item 1, while any other id only
	/// plays the click. A scene object named IAPHandler with a StoreHandler must exist.
	/// </summary>
	public void BuyIAP (int id)
	{
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		if (id == 1) {
            GameObject.Find("IAPHandler").GetComponent<StoreHandler>().BuyItem(3);
        }
        else if (id == 2) {
            GameObject.Find("IAPHandler").GetComponent<StoreHandler>().BuyItem(1);
        }

	}

	public void onCloseButton ()
	{
		Debug.Log ("ProTool Store Closed.");
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
		gameObject.SetActive (false);
	}

	public void RewardLockedItem ()
	{
		// The reward depends on the current level; a level with no case here, such as 11 or 16,
		// gets nothing.
		int CurrentLevelNo = PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo);
		switch (CurrentLevelNo) {
		case 1:
			PlayerPrefs.SetString (SharedPreferences.isProTool01Unlocked, "true");
			break;
		case 2:
			PlayerPrefs.SetString (SharedPreferences.isProTool02Unlocked, "true");
			break;
		case 3:
			PlayerPrefs.SetString (SharedPreferences.isProTool03Unlocked, "true");
			break;
		case 4:
			PlayerPrefs.SetString (SharedPreferences.isProTool04Unlocked, "true");
			break;
		case 5:
			PlayerPrefs.SetString (SharedPreferences.isProTool05Unlocked, "true");
			break;
		case 6:
			PlayerPrefs.SetString (SharedPreferences.isProTool06Unlocked, "true");
			break;
		case 7:
			PlayerPrefs.SetString (SharedPreferences.isProTool07Unlocked, "true");
			break;
		case 8:
			PlayerPrefs.SetString (SharedPreferences.isProTool08Unlocked, "true");
			break;
		case 9:
			PlayerPrefs.SetString (SharedPreferences.isProTool09Unlocked, "true");
			break;
		case 10:
			PlayerPrefs.SetString (SharedPreferences.isProTool10Unlocked, "true");
			break;
		case 12:
			// Levels 12 to 15 and 17 offer two tools, picked by the ProTool string. For example,
			// level 13 with "item2" stores "true" under isProTool13BUnlocked, and any other value
			// unlocks neither tool.
			if (PlayerPrefs.GetString (SharedPreferences.ProTool) == "item1") {
				PlayerPrefs.SetString (SharedPreferences.isProTool12AUnlocked, "true");
			} else if (PlayerPrefs.GetString (SharedPreferences.ProTool) == "item2") {
				PlayerPrefs.SetString (SharedPreferences.isProTool12BUnlocked, "true");
			}
			break;
		case 13:
			if (PlayerPrefs.GetString (SharedPreferences.ProTool) == "item1") {
				PlayerPrefs.SetString (SharedPreferences.isProTool13AUnlocked, "true");
			} else if (PlayerPrefs.GetString (SharedPreferences.ProTool) == "item2") {
				PlayerPrefs.SetString (SharedPreferences.isProTool13BUnlocked, "true");
			}
			break;
		case 14:
			if (PlayerPrefs.GetString (SharedPreferences.ProTool) == "item1") {
				PlayerPrefs.SetString (SharedPreferences.isProTool14AUnlocked, "true");
			} else if (PlayerPrefs.GetString (SharedPreferences.ProTool) == "item2") {
				PlayerPrefs.SetString (SharedPreferences.isProTool14BUnlocked, "true");
			}
			break;
		case 15:
			if (PlayerPrefs.GetString (SharedPreferences.ProTool) == "item1") {
				PlayerPrefs.SetString (SharedPreferences.isProTool15AUnlocked, "true");
			} else if (PlayerPrefs.GetString (SharedPreferences.ProTool) == "item2") {
				PlayerPrefs.SetString (SharedPreferences.isProTool15BUnlocked, "true");
			}
			break;
		case 17:
			if (PlayerPrefs.GetString (SharedPreferences.ProTool) == "item1") {
				PlayerPrefs.SetString (SharedPreferences.isProTool17AUnlocked, "true");
			} else if (PlayerPrefs.GetString (SharedPreferences.ProTool) == "item2") {
				PlayerPrefs.SetString (SharedPreferences.isProTool17BUnlocked, "true");
			}
			break;

		}
	}


	public void ShowVideoAds ()
	{
		// Hides the store before any ad plays; the attempt counter below goes up whether or not an
		// ad is available.
		gameObject.SetActive (false);
			
		// Initialize the Ads service:
		Advertisement.Initialize(GameData.Instance.kUnityAdID, false);

		AdmobVNTIS_Interstitial.instance.loadInterstitialAd();

		ShowOptions options = new ShowOptions ();
		options.resultCallback = AdCallbackhanler;

		int ProToolAdCounter = PlayerPrefs.GetInt ("ProToolAdCounter", 0);
		ProToolAdCounter++;
		//Set the Counter of PorToolsAds to + 1
		PlayerPrefs.SetInt ("ProToolAdCounter", ProToolAdCounter);

		// Tries three options in order: a ready Unity rewarded video, which rewards later through
		// AdCallbackhanler; then an AdMob interstitial; then the no-video popup.
		if (Advertisement.IsReady ("rewardedVideo")) {
			Advertisement.Show ("rewardedVideo", options);

		}
		else if(AdmobVNTIS_Interstitial.instance.IsInterstitialAvailable())
		{
			AdmobVNTIS_Interstitial.instance.showInterstitial();
			// The interstitial has no completion callback here, so the reward is granted as soon
			// as it is shown.
			RewardLockedItem ();
		}
		else {
			ShowNoVideoPopup();
		}
	}

	
	void AdCallbackhanler (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("-- Ad Finished. Rewarding player...");
			RewardLockedItem ();
			break;
		case ShowResult.Skipped:
			
			Debug.Log ("-- Ad Skipped");
			break;
		case ShowResult.Failed:
			Debug.Log ("-- Ad failed");
			break;
		}
	}

    /// <summary>
    /// Matches AppLovin event strings by substring, and the first matching branch wins. An approved
    /// reward calls RewardLockedItem, and a closed rewarded video starts loading the next one.
    /// </summary>
    private void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            Debug.Log("give reward");
            RewardLockedItem();

            
        }
        else if (ev.Contains("LOADEDREWARDED"))
        {
            // A rewarded video was successfully loaded.
            Debug.Log("A rewarded video was successfully loaded.");
        }
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {
            // A rewarded video failed to load.
            Debug.Log("A rewarded video failed to load.");
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            // A rewarded video was closed.  Preload the next rewarded video.
            Debug.Log("A rewarded video was closed.  Preload the next rewarded video.");
            AppLovin.LoadRewardedInterstitial();
        }
    }

	public void ShowNoVideoPopup(){

		noVideoPopup.SetActive (true);

	}

	public void OKButtonPressed(){

		noVideoPopup.SetActive (false);
	}
}
