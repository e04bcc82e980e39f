/*
 * Tracks which of nine level-10 decorations are unlocked in the static Level10Deco array, and
 * shows or hides each one's ad image to match. The array is refilled on enable, and Update
 * re-syncs the ad images every frame. ShowVideoAds records the chosen item and then tries a Unity
 * ad, then an AppLovin interstitial, and otherwise opens the no-video popup. A finished Unity ad,
 * or an AppLovin hidden or stopped event, unlocks the recorded item through RewardLockedItem.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class Decorations10 : MonoBehaviour
{
    /// <summary>
    /// Indexed in step with Level10Deco, so it needs at least TotalDecos entries.
    /// </summary>
    public GameObject[] AdImages;
    int CurrentItemNo;
    /// <summary>
    /// Static so other scripts can read it; true means the decoration at that index is unlocked.
    /// </summary>
    public static bool[] Level10Deco;
    int TotalDecos;
    public GameObject noVideoPopup;

    void Start()
    {
        TotalDecos = 9;
        // Start runs after the first OnEnable, while TotalDecos was still 0, so this all-false
        // array is the one first used. If the purchase flag is set, RemoveAdImages then marks
        // every entry true.
        Level10Deco = new bool[TotalDecos];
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
    }

    void OnEnable()
    {
        Level10Deco = new bool[TotalDecos];
        ResetAllItemsAtStart();
    }

    void Update()
    {
        RemoveAdImages();
    }

    public void ResetAllItemsAtStart()
    {
        // 100 lies outside the 0–8 index range; ShowVideoAds replaces it with the tapped item.
        CurrentItemNo = 100;
        noVideoPopup.SetActive(false);
        // Only the exact stored text "true" counts as purchased.
        if (PlayerPrefs.GetString(SharedPreferences.isAllDecorationsPurchased) == "true")
        {
            for (int i = 0; i < TotalDecos; i++)
            {
                Level10Deco[i] = true;
            }
        }
        else
        {
            for (int i = 0; i < TotalDecos; i++)
            {
                Level10Deco[i] = false;
            }
        }
    }

    /// <summary>
    /// Example: with no purchase and Level10Deco[3] true, AdImages[3] is hidden and the other eight
    /// are shown.
    /// </summary>
    public void RemoveAdImages()
    {
        if (PlayerPrefs.GetString(SharedPreferences.isAllDecorationsPurchased) == "true")
        {
            for (int i = 0; i < TotalDecos; i++)
            {
                Level10Deco[i] = true;
                AdImages[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < TotalDecos; i++)
            {
                if (Level10Deco[i])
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
        // The SDKs are set up and an interstitial is preloaded again on every request, repeating
        // Start's setup.
        Advertisement.Initialize(GameData.Instance.kUnityAdID, false);
        AppLovin.SetSdkKey(GameData.Instance.kAppLovinID);
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();
        // Stored so the asynchronous callbacks know which decoration to unlock.
        CurrentItemNo = ItemNo;
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhanler;
        // AppLovin is tried only when Unity has no ad ready.
        if (Advertisement.IsReady())
        {
            Debug.Log("- Advertisement.isReady is True ");
            Advertisement.Show(null, options);
        }
        else if (AppLovin.HasPreloadedInterstitial())
        {
            Debug.Log("-AppLovin is Ready. ");
            AppLovin.ShowInterstitial();
        }
        else
        {
            ShowNoVideoPopup();
        }
    }

    /// <summary>
    /// Only Finished unlocks the item; Skipped and Failed just log.
    /// </summary>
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
            string[] Values = ev.Split('|');
            Double revenue = Double.Parse(Values[1]);
            String country = Values[2];
        }

        //
        //Ad displayed/started
        //
        if (String.Equals(ev, "DISPLAYEDINTER") || String.Equals(ev, "VIDEOBEGAN"))
        {
            // A timeScale of 0 freezes game time while the interstitial is on screen.
            Time.timeScale = 0.0f;
            AudioListener.pause = true;
            Debug.LogError("AppLovin Starts");
        }

        //
        //Ad closed/ended 
        //
        if (String.Equals(ev, "HIDDENINTER") || String.Equals(ev, "VIDEOSTOPPED"))
        {
            Time.timeScale = 1.0f;
            AudioListener.pause = false;
            Debug.LogError("AppLovin Ends");
            // The unlock follows either the hidden or the video-stopped event, with no check of
            // how much was watched.
            RewardLockedItem();
        }

        //
        //Ad loaded
        //
        if (String.Equals(ev, "LOADEDINTER"))
        {
        }

        //
        //Ad failed to load
        //
        if (String.Equals(ev, "LOADFAILED"))
        {
        }
    }

    /// <summary>
    /// The next Update then hides this item's ad image.
    /// </summary>
    public void RewardLockedItem()
    {
        Level10Deco[CurrentItemNo] = true;
    }

    public void ShowNoVideoPopup()
    {
        noVideoPopup.SetActive(true);
    }

    public void OKButtonPressed()
    {
        noVideoPopup.SetActive(false);
    }
}
