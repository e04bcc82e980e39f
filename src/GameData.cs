/*
 * Holds app-wide ad, server and store settings in public fields and fills them in Awake. Other
 * scripts reach one scene instance through the Instance getter, which finds it on first use and
 * caches it. Awake also starts Facebook setup, hands the Chartboost id and signature to
 * CBSettings, and saves the store link in PlayerPrefs. Quitting resets two PlayerPrefs flags.
 */
using UnityEngine;
using ChartboostSDK;

public class GameData : MonoBehaviour
{
    /// <summary>
    /// Hidden from the Inspector but still public. Awake overwrites most of these fields, but
    /// FBPicLink, adMobBannerID and AppleID keep whatever value they already held.
    /// </summary>
    [HideInInspector]
    public bool isProVersion;
    [HideInInspector]
    public string FBPicLink;
    [HideInInspector]
    public string unityAdID;
    [HideInInspector]
    public string adMobId;
    [HideInInspector]
    public string adMobBannerID;
    [HideInInspector]
    public string applovinSDKKey;
    [HideInInspector]
    public string chartboostAppId;
    [HideInInspector]
    public string chartboostAppSignature;
    [HideInInspector]
    public string kUnityAdID;
    [HideInInspector]
    public string kAdMobID;
    [HideInInspector]
    public string kAppLovinID;
    [HideInInspector]
    public string kChartboostID;
    [HideInInspector]
    public string kChartboostSig;

    [HideInInspector]
    public string leaderBoardID;
    [HideInInspector]
    public string packageURL;
    [HideInInspector]
    public string AppleID;
    [HideInInspector]
    public string SBR;
    [HideInInspector]
    public string serverUrl1;
    [HideInInspector]
    public string serverUrl2;
    [HideInInspector]
    public string serverUrl3;
    [HideInInspector]
    public string AssetsSBR;
    [HideInInspector]
    public string AssetsURL;

    static GameData instance = null;

    public static GameData Instance
    {
        get
        {
            // If no GameData is in the loaded scenes, this returns null and the next call searches
            // again.
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(GameData)) as GameData;
            }
            return instance as GameData;
        }
    }

    void Awake()
    {
        // Runs before any field below is assigned.
        FacebookManager.Instance.InitFB();

        isProVersion = false;
        serverUrl1 = "https://dl.dropboxusercontent";
        serverUrl2 = "https://dl.dropboxusercontent";
        serverUrl3 = "https://dl.dropboxusercontent";
        AssetsSBR = "3";
        AssetsURL = "https://dl.dropboxusercontent.com/s/SHARE_LINK_PLACEHOLDER/1stAssetSBR.plist";

        unityAdID = "UNITY_ADS_GAME_ID_PLACEHOLDER";
        adMobId = "ADMOB_INTERSTITIAL_ID_PLACEHOLDER";
        applovinSDKKey = "APPLOVIN_SDK_KEY_PLACEHOLDER";
        chartboostAppId = "CHARTBOOST_APP_ID_PLACEHOLDER";
        chartboostAppSignature = "CHARTBOOST_APP_SIGNATURE_PLACEHOLDER";
        // The k fields hold the same strings as the fields just set.
        kUnityAdID = unityAdID;
        kAdMobID = adMobId;
        kAppLovinID = applovinSDKKey;
        kChartboostID = chartboostAppId;
        kChartboostSig = chartboostAppSignature;
        CBSettings.setAppId(chartboostAppId, chartboostAppSignature);
        SBR = "409000";
        leaderBoardID = string.Empty;
        packageURL = "https://play.google.com/store/apps/details?id=com.santa.shave.games";
        PlayerPrefs.SetString("packageURL", packageURL);
    }

    void OnApplicationQuit()
    {
        // Both flags are saved as the string false, so readers must compare strings rather than
        // read an int or bool.
        PlayerPrefs.SetString("onceInitialize", "false");
        PlayerPrefs.SetString("isGameClosed", "false");
    }
}
