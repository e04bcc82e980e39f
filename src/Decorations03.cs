/*
 * Tracks which of 22 decorations are unlocked in the static Level3Deco array and lets the player
 * unlock a locked one by watching an ad. ShowVideoAds stores the chosen item number in PlayerPrefs
 * and opens the store panel. ShowAds then reads that number back, closes the panel and tries Unity
 * Ads first, then AppLovin, and finally shows a popup. RewardLockedItem marks the stored item
 * unlocked, and Update shows or hides each item's ad image every frame from the unlock flags. A
 * stored all-decorations purchase flag overrides this and unlocks every item.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Decorations03 : MonoBehaviour
{
    /// <summary>
    /// Static, so other scripts can read unlock state directly; its indices match AdImages, which
    /// must hold at least TotalDecos entries.
    /// </summary>
    public static bool[] Level3Deco;
    public GameObject[] AdImages;
    /// <summary>
    /// Index into Level3Deco used by RewardLockedItem; the reset sets it to 100, outside the 22
    /// entries, until ShowAds reads the stored item number.
    /// </summary>
    private int CurrentItemNo;

    private int TotalDecos;

    public GameObject noVideoPopup;

    public GameObject DecoStore;

    // Use this for initialization
    void Start()
    {
        #region ADS
        // Unity runs OnEnable before Start, so on first enabling TotalDecos is still zero and
        // OnEnable builds an empty array; this replaces it with 22 entries.
        TotalDecos = 22;
        Level3Deco = new bool[TotalDecos];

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
        #endregion

        // Ten items start unlocked: indices 0, 1, 6, 7, 10, 11, 14, 15, 18 and 19.
        Level3Deco[00] = true;
        Level3Deco[01] = true;
        Level3Deco[06] = true;
        Level3Deco[07] = true;
        Level3Deco[10] = true;
        Level3Deco[11] = true;
        Level3Deco[14] = true;
        Level3Deco[15] = true;
        Level3Deco[18] = true;
        Level3Deco[19] = true;
    }

    void OnEnable()
    {
        // On later enables TotalDecos is 22, so the array is rebuilt and ResetAllItemsAtStart
        // overwrites every entry, including the ten that Start unlocked.
        Level3Deco = new bool[TotalDecos];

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

        // The flag must equal the string "true"; any other stored value, or none, locks all items.
        if (PlayerPrefs.GetString(SharedPreferences.isAllDecorationsPurchased) == "true")
        {
            for (int i = 0; i < TotalDecos; i++)
            {
                Level3Deco[i] = true;
            }
        }
        else
        {
            for (int i = 0; i < TotalDecos; i++)
            {
                Level3Deco[i] = false;
            }
        }
    }

    public void RemoveAdImages()
    {
        // Runs every frame from Update, so with the purchase flag set every entry is forced back
        // to unlocked each frame.
        if (PlayerPrefs.GetString(SharedPreferences.isAllDecorationsPurchased) == "true")
        {
            for (int i = 0; i < TotalDecos; i++)
            {
                Level3Deco[i] = true;

                AdImages[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < TotalDecos; i++)
            {
                // Unlocked items hide their ad image and locked ones show it.
                if (Level3Deco[i])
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
        // The item number passes through PlayerPrefs so that ShowAds, called later, knows which
        // item to reward.
        PlayerPrefs.SetInt(SharedPreferences.DecoItemNo, ItemNo);

        DecoStore.SetActive(true);
    }

    #region Ads    
    public void ShowAds()
    {
        // SDK setup from Start is repeated before each show attempt.
        Advertisement.Initialize(GameData.Instance.kUnityAdID, false);
        AppLovin.SetSdkKey(GameData.Instance.kAppLovinID);
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();
        AppLovin.SetUnityAdListener("ApplovinRewarded");
        AppLovin.LoadRewardedInterstitial();

        CurrentItemNo = PlayerPrefs.GetInt(SharedPreferences.DecoItemNo);
        DecoStore.SetActive(false);

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhanler;

        // A Unity Ads reward arrives later through AdCallbackhanler, while both AppLovin branches
        // reward right after the show call.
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
        else if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
            RewardLockedItem();
        }
        else
        {
            ShowNoVideoPopup();
        }
    }

    private void AdCallbackhanler(ShowResult result)
    {
        // Only a finished video unlocks the item; skipped or failed videos just log.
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

    private void onAppLovinEventReceived(string ev)
    {
        Debug.Log(ev);
        // The event text is split on '|', with the amount in the second field and the currency in
        // the third.
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            char[] delimiterChars = { '|' };
            string[] splitStrings = ev.Split(delimiterChars);
            double amount = double.Parse(splitStrings[1]);
            string currency = splitStrings[2];
        }
        // Game time and audio stay paused while an AppLovin ad is on screen and resume when it
        // hides or its video stops, which also unlocks the current item.
        if (string.Equals(ev, "DISPLAYEDINTER") || string.Equals(ev, "VIDEOBEGAN"))
        {
            Time.timeScale = 0;
            AudioListener.pause = true;
            Debug.LogError("AppLovin Starts");
        }
        if (string.Equals(ev, "HIDDENINTER") || string.Equals(ev, "VIDEOSTOPPED"))
        {
            Time.timeScale = 1;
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

    public void RewardLockedItem()
    {
        Level3Deco[CurrentItemNo] = true;
    }

    public void ShowNoVideoPopup()
    {
        noVideoPopup.SetActive(true);
    }

    public void OKButtonPressed()
    {
        noVideoPopup.SetActive(false);
    }

    #endregion
}
