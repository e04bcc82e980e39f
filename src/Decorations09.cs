/*
 * Tracks which of nine level-9 decorations are unlocked, in the static Level9Deco array, and
 * unlocks a locked one when the player watches an ad. The chosen item's index goes through
 * PlayerPrefs from ShowVideoAds, which opens DecoStore, to ShowAds. ShowAds tries Unity Ads first,
 * then an AppLovin rewarded video, then an AppLovin interstitial, and otherwise shows a no-video
 * popup. Every frame RemoveAdImages makes the ad badges match the unlock state, and a stored
 * all-decorations purchase unlocks everything.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class Decorations09 : MonoBehaviour
{
    private int TotalDecos;
    /// <summary>
    /// Public static so other scripts can read which of the nine decorations are unlocked; index i
    /// pairs with AdImages[i].
    /// </summary>
    public static bool[] Level9Deco;
    public GameObject[] AdImages;
    /// <summary>
    /// Index the next reward goes to, read from PlayerPrefs in ShowAds; it is 100 after a reset,
    /// outside the nine slots.
    /// </summary>
    private int CurrentItemNo;
    public GameObject noVideoPopup;
    public GameObject DecoStore;

    // Start is called before the first frame update
    void Start()
    {
        TotalDecos = 9;
        // On first activation OnEnable runs before Start while TotalDecos is still 0, so its reset
        // touches an empty array. This array, with slots 0, 3 and 4 unlocked below, is what the
        // first showing uses. Later OnEnable calls rebuild the array and set every slot from the
        // purchase flag alone.
        Level9Deco = new bool[TotalDecos];
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(GameData.Instance.kUnityAdID, false);            
        }
        else
        {
            Debug.Log("Platform not supported");
        }
        AppLovin.SetSdkKey(GameData.Instance.kAppLovinID);
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();
        AppLovin.SetUnityAdListener("ApplovinRewarded");
        AppLovin.LoadRewardedInterstitial();

        Level9Deco[0] = true;
        Level9Deco[3] = true;
        Level9Deco[4] = true;
    }
    private void OnEnable()
    {
        Level9Deco = new bool[TotalDecos];
        ResetAllItemsAtStart();
        DecoStore.SetActive(false);
        
    }
    // Update is called once per frame
    void Update()
    {
        RemoveAdImages();
    }

    public void ResetAllItemsAtStart()
    {
        CurrentItemNo = 100;
        noVideoPopup.SetActive(false);
        // Any stored value other than "true" leaves every slot locked.
        if (PlayerPrefs.GetString(SharedPreferences.isAllDecorationsPurchased) == "true")
        {
            for (int i = 0; i < TotalDecos; i++)
            {
                Level9Deco[i] = true;
            }
        }
        else
        {
            for (int i = 0; i < TotalDecos; i++)
            {
                Level9Deco[i] = false;
            }
        }
    }
    public void RemoveAdImages()
    {
        if (PlayerPrefs.GetString(SharedPreferences.isAllDecorationsPurchased) == "true")
        {
            for (int i = 0; i < TotalDecos; i++)
            {
                Level9Deco[i] = true;
                AdImages[i].SetActive(false);
            }
        }
        else
        {
            // Without the purchase, each locked slot shows its ad badge and each unlocked one
            // hides it, so an item rewarded by an ad loses its badge on the next frame.
            for (int i = 0; i < TotalDecos; i++)
            {
                if (Level9Deco[i])
                {
                    AdImages[i].SetActive(false);
                }
                else
                {
                    AdImages[i].SetActive(true);
                }
            }
        }
    }
    public void ShowVideoAds(int ItemNo)
    {
        // The index waits in PlayerPrefs until ShowAds reads it; no ad plays yet.
        PlayerPrefs.SetInt(SharedPreferences.DecoItemNo, ItemNo);
        DecoStore.SetActive(true);
    }    

    public void ShowAds()
    {     
        Advertisement.Initialize(GameData.Instance.kUnityAdID, false);
        AppLovin.SetSdkKey(GameData.Instance.kAppLovinID);
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();
        AppLovin.SetUnityAdListener("ApplovinRewarded");
        AppLovin.LoadRewardedInterstitial();

        // Reads back the index saved by ShowVideoAds; PlayerPrefs.GetInt returns 0 if none was
        // stored.
        CurrentItemNo = PlayerPrefs.GetInt(SharedPreferences.DecoItemNo);
        DecoStore.SetActive(false);
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhanler;
        // Unity Ads rewards only through AdCallbackhanler after a finished view, while the two
        // AppLovin branches call RewardLockedItem right after requesting the ad, without waiting
        // for a result.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Debug.Log("- Advertisement.isReady is True ");
            Advertisement.Show("rewardedVideo", options);
        }
        else if (AppLovin.IsPreloadedInterstitialVideo())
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

    void AdCallbackhanler(ShowResult result)
    {
        switch (result)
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
    }

    void onAppLovinEventReceived(string ev)
    {
        Debug.Log(ev);

        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            char[] delimiterChars = { '|' };
            string[] splits = ev.Split(delimiterChars);
            double amount = double.Parse(splits[1]);
            string currency = splits[2];
        }


        // Display events freeze game time and pause all audio; the matching hide events below
        // restore both and grant the reward.
        if (string.Equals(ev, "DISPLAYEDINTER") || string.Equals(ev, "VIDEOBEGAN"))  // An ad was shown, pause the game and mute the audio.
        {
            Time.timeScale = 0f;
            AudioListener.pause = true;
            Debug.LogError("AppLovin Starts");
        }
        if (string.Equals(ev, "HIDDENINTER") || string.Equals(ev, "VIDEOSTOPPED"))  // Ad ended, unpause & unmute your game.
        {
            Time.timeScale = 1f;
            AudioListener.pause = false;
            Debug.LogError("AppLovin Ends");
            RewardLockedItem();
        }
        if (string.Equals(ev, "LOADEDINTER"))
        {
            
        }
        if (string.Equals(ev, "LOADFAILED"))
        {
            
        }
    }

    /// <summary>
    /// Needs CurrentItemNo set by ShowAds to a value from 0 to 8.
    /// </summary>
    public void RewardLockedItem()
    {
        Level9Deco[CurrentItemNo] = true;
    }
    public void ShowNoVideoPopup()
    {
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
        noVideoPopup.SetActive(true);
    }
    public void OKButtonPressed()
    {
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
        noVideoPopup.SetActive(false);
    }
}
