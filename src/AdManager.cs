/*
 * Picks and shows interstitial, video and "more apps" ads from Unity Ads, Chartboost, AppLovin and
 * an AdMob wrapper. A single instance is kept through a static field. The show methods fall back
 * to one another: a Chartboost miss goes to AdMob, or to AppLovin from the fifth miss on, and an
 * AppLovin miss goes to Unity Ads. PlayerPrefs holds state across sessions, including miss and
 * game-over counters, network order preferences and the RemoveAds flag. Each provider is
 * initialized or preloaded in Awake, and the AdMob interstitial is loaded in Start.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements; // Use the Ads namespace for Advertisements API
using ChartboostSDK;

public class AdManager : MonoBehaviour {

    private static AdManager instance = null;
    private static Action<ShowResult> adx;

    public static AdManager Instance
    {
        get
        {
            // Lazy lookup lets callers reach the manager even before its Awake has assigned the
            // field.
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(AdManager)) as AdManager;
            }
            return instance;
        }
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // A duplicate destroys its GameObject, but the rest of Awake still runs for it in this
            // call.
            Destroy(gameObject);
        }
        //Initializing for unity ads
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(GameData.Instance.kUnityAdID);
        }
        else
        {
            Debug.Log("Platform not supported");
        }
        //Initializing for chartboost ads
        Chartboost.cacheInterstitial(CBLocation.Default);

        //Applovin Initialization
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();
    }

	// Use this for initialization
	void Start () 
	{
        cacheAdMobInterstitial(); // Load Admob intertial ad on start-up
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public bool showUnityAds()
    {
        Debug.Log("->Call In UnityAds<-");
        // When no ad is ready, the SDK is initialized again and false tells the caller that
        // nothing was shown.
        if (Advertisement.IsReady())
        {
            ShowOptions option = new ShowOptions();
            option.resultCallback = result => {
                Debug.Log(result.ToString());
            };
            // A null placement shows the default placement. True is returned as soon as Show is
            // called, before the ad ends.
            Advertisement.Show(null, option);
            return true;
        }
        else
            Advertisement.Initialize(GameData.Instance.kUnityAdID);
        return false;
    }

    public bool showChartboostAds()
    {
        Debug.Log("--!!--CALL IN CHARTBOOST--!!--");
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Debug.Log("--!!-- CHARTBOOST AVAILABLE--!!--");
            Chartboost.showInterstitial(CBLocation.Default);
            // Caching straight after showing keeps the next Chartboost interstitial ready.
            Chartboost.cacheInterstitial(CBLocation.Default);
            return true;
        }
        else
        {
            // The miss counter lives in PlayerPrefs and is never reset here. Misses one to four go
            // to AdMob, and every miss from the fifth on goes to AppLovin.
            int count = PlayerPrefs.GetInt("CBCounter", 0);
            count++;
            PlayerPrefs.SetInt("CBCounter", count);
            if (count > 4)
            {
                showApplovinAds();
            }
            else
            {
                ShowAdMobInterstitial();
            }
        }
        Chartboost.cacheInterstitial(CBLocation.Default);
        return false;
    }
    public void ShowCBMoreApps()
    {
        Debug.Log("-----CB More Apps------");
        Chartboost.cacheMoreApps(CBLocation.Default);
        Chartboost.showMoreApps(CBLocation.Default);
    }
    public bool showApplovinAds()
    {
        Debug.Log("--!!--CALL IN APPLOVin--!!--");
        if (AppLovin.HasPreloadedInterstitial())
        {
            Debug.Log("--!!-- APPLOVin AVAILABLE --!!--");
            AppLovin.ShowInterstitial();
            AppLovin.PreloadInterstitial();
            return true;
        }
        else
        {
            // Falls back to Unity Ads and preloads again so a later call can find an AppLovin ad.
            showUnityAds();
            AppLovin.PreloadInterstitial();
        }
        return false;
    }

    private void RegisterAdMobEvents()
    {
    }

    public void ShowAdMobBanner()
    {
    }

    public void CacheBannerAds()
    {
    }

    public void DestroyBannerAds()
    {
    }

    public bool ShowAdMobInterstitial()
    {
        Debug.Log("->Call In AdMob<-");
        cacheAdMobInterstitial();
        // Returns true whether or not the RemoveAds flag blocked the ad.
        if (PlayerPrefs.GetString(SharedPreferences.RemoveAds) != "true")
        {
            AdmobMIRETRA_Interstitial.instance.showInterstitial();
        }
        return true;
    }

    

    public void cacheAdMobInterstitial()
    {
        if (PlayerPrefs.GetString(SharedPreferences.RemoveAds) != "true")
        {
            AdmobMIRETRA_Interstitial.instance.loadInterstitialAd();
        }
    }

    public void ShowAds()
    {
            ShowGameOverAds();
    }

    /// <summary>
    /// Shows the network whose stored slot equals i, and otherwise whichever network holds slot 1.
    /// With the default slots (Chartboost 2, AppLovin 3, AdMob 1), i = 2 shows Chartboost and i = 5
    /// matches nothing, so AdMob is shown from slot 1.
    /// </summary>
    public void showAdsWithPref(int i){
        int cb_pref = PlayerPrefs.GetInt(SharedPreferences.CB, 2);
        int al_pref = PlayerPrefs.GetInt(SharedPreferences.AL, 3);
        int am_pref = PlayerPrefs.GetInt(SharedPreferences.AM, 1);
        if (cb_pref == i){
            showChartboostAds();
        }else if (al_pref == i){
            showApplovinAds();
        }else if (am_pref == i){
            ShowAdMobInterstitial();
        }else if (cb_pref == 1){
            showChartboostAds();
        }else if (al_pref == 1){
            showApplovinAds();
        }else if (am_pref == 1){
            ShowAdMobInterstitial();
        }
    }

    public void ShowGameOverAds()
    {
        // The first call only sets this flag, so no ad follows the first game over.
        if(PlayerPrefs.GetString("ThisisFirstGame") == "true")
        {
            if (PlayerPrefs.GetString(SharedPreferences.RemoveAds) != "true")
            {
                cacheAdMobInterstitial();
                int count = PlayerPrefs.GetInt("gameovercounrter", 0);
                count++;
                PlayerPrefs.SetInt("gameovercounrter", count);
                // Even counts show Chartboost and odd counts show AdMob. The second game over
                // stores 1 and shows AdMob, and the third stores 2 and shows Chartboost.
                if(count % 2 ==0){
                    showChartboostAds();
                }else{
                    ShowAdMobInterstitial();
                }
            }
        }
        else
        {
            PlayerPrefs.SetString("ThisisFirstGame", "true");
        }

    }


    void didFailToLoadInterstitial(CBLocation location, CBImpressionError error) {}

    //////////////////////////////////////////////////////////////////////
    /////////////Unlock tools by showing rewarded video///////////////////
    //////////////////////////////////////////////////////////////////////

    public void UnlockTool()
    {
        // Both SDKs are initialized again, with keys from GameData, before a ready ad is sought.
        Advertisement.Initialize(GameData.Instance.kUnityAdID);
        AppLovin.SetSdkKey(GameData.Instance.kAppLovinID);
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();

        //Call Redeemnable AD code
        Debug.Log("Calling Rewarded Video");
        // AdCallbackhanler receives only Unity Ads results; the AppLovin branch passes no
        // callback.
        var options = new ShowOptions { resultCallback = AdCallbackhanler };
        if (Advertisement.IsReady())
        {
            Debug.Log("Rewarded Video Ready");
            Advertisement.Show(null, options);
        }
        else if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
        }
    }
    private void AdCallbackhanler(ShowResult result)
    {
        // Each outcome is only logged.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("-- Ad Finished. Rewarding player...");
                break;
            case ShowResult.Skipped:
                Debug.Log("-- Ad Skipped");
                break;
            case ShowResult.Failed:
                Debug.Log("-- Ad failed");
                break;
        }
    }

    // Called when Applovin Event is received
    private void onAppLovinEventReceived(string ev)
    {
        Debug.Log(ev);
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            // Parse out ev, currency, amount
            char[] sep = { '|' };
            // Expects fields separated by '|', with the amount at index 1 and the currency at
            // index 2.
            string[] args = ev.Split(sep);

            double amount = double.Parse(args[1]);
            string currency = args[2];
        }

        // Pausing time and audio while an AppLovin ad is on screen stops play from going on behind
        // it.
        if (string.Equals(ev, "DISPLAYEDINTER") || string.Equals(ev, "VIDEOBEGAN"))
        {
            // An ad was shown.  Pause the game.
            Time.timeScale = 0;
            AudioListener.pause = true;
            Debug.LogError("AppLovin Starts");
        }

        // Restores a time scale of 1 and unpauses audio.
        if (string.Equals(ev, "HIDDENINTER") || string.Equals(ev, "VIDEOSTOPPED"))
        {
            // Ad closed.  Resume the game.
            Time.timeScale = 1;
            AudioListener.pause = false;
            Debug.LogError("AppLovin Ends");
        }
        if (string.Equals(ev, "LOADEDINTER"))
        {
            // An ad was successfully loaded.
        }

        if (string.Equals(ev, "LOADFAILED"))
        {
            // An ad was not successfully loaded.
        }
    }

    void OnDestroy()
    {

    }
}
