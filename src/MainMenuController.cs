/*
 * Drives the main menu. Start starts looping background music, plays a title sound and hides the
 * more-games button unless a saved flag allows it. The buttons play a click, punch-scale
 * themselves with iTween and then act: they load a scene, open the store or reset popup after a
 * short delay, or wipe saved data. State is shared with other screens through PlayerPrefs string
 * keys. Update clears the "isStoreClosed" flag, which StoreController sets when the store closes,
 * and OnEnable shows the loading screen only while "isGameClosed" is not yet "true".
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class MainMenuController : MonoBehaviour
{
	public GameObject starsAnim;
	public GameObject storePopup;
	public GameObject ResetPopup; 
	
	public GameObject playBtn;
	public GameObject storeBtn;
	public GameObject resetBtn;
	public GameObject soundBtn;
	public GameObject moregamesBtn;
	
	public GameObject LoadingScreen;



	// Use this for initialization
	void Start ()
	{
		MusicBase.Instance.GetComponent<AudioSource>().loop = true;
		MusicBase.Instance.GetComponent<AudioSource>().clip = MusicBase.Instance.Background[0];
		MusicBase.Instance.GetComponent<AudioSource>().Play();

		StartCoroutine(PlayTitleSounds());

		// The button stays visible only when the stored value is exactly "Yes"; a missing key
		// fails this test.
		if (PlayerPrefs.GetString(SharedPreferences.canRate) != "Yes")
			moregamesBtn.SetActive(false);

		FacebookManager.Instance.FBAnalyticsMainMenu("Title", "Description");
	}

	void OnEnable()
	{
		// The flag is saved to PlayerPrefs, so the loading screen appears only once, until a reset
		// deletes all keys.
		if(PlayerPrefs.GetString("isGameClosed") != "true")
		{
			PlayerPrefs.SetString("isGameClosed","true");
			LoadingScreen.SetActive(true);
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Runs every frame, so the punch animation is requested continuously while the menu is
		// active.
		iTween.PunchScale(playBtn.gameObject,new Vector3(0.5f,0.5f,0.5f),2.0f);

		if(PlayerPrefs.GetString("isStoreClosed") == "true")
		{
			PlayerPrefs.SetString("isStoreClosed","false");
		}

	}

	public void onPlayButton()
	{
		Debug.Log("MAINMENU: PlayButton Clicked");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		
		// The value is saved under the LoadedScene key, but the scene actually loaded next is
		// SpecialScene.
		PlayerPrefs.SetString(SharedPreferences.LoadedScene, "LevelScreenScene");
		Application.LoadLevel("SpecialScene");
	}

	public void onResetButton()
	{
		Debug.Log("MAINMENU: Reset Button Clicked.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		iTween.PunchScale(resetBtn.gameObject,new Vector3(0.2f,0.2f,0.2f),1.0f);

		StartCoroutine(OpenResetPopup());
	}

	public void onStoreButton()
	{
		Debug.Log("MAINMENU: Store Opened.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		iTween.PunchScale(storeBtn.gameObject,new Vector3(0.2f,0.2f,0.2f),1.0f);
		
		StartCoroutine(OpenStore());
	}

	public void onMoreGamesButton()
	{
		Debug.Log("MAINMENU: MoreGames Button Clicked.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		iTween.PunchScale(moregamesBtn.gameObject,new Vector3(0.2f,0.2f,0.2f),1.0f);
		
		AdManager.Instance.ShowCBMoreApps();

	}

	public void onMusicButton()
	{
		Debug.Log("MAINMENU: Sound Button Clicked.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		iTween.PunchScale(soundBtn.gameObject,new Vector3(0.2f,0.2f,0.2f),1.0f);
	}



	public void OnRateUs()
	{
		FacebookManager.Instance.FBAnalyticsRated("Title", "Description");

		Application.OpenURL(GameData.Instance.packageURL);
		PlayerPrefs.SetString(SharedPreferences.rateUs, "true"); //mark the game as rated
	}

	public void OnResetPopupButtons(string btnName)
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		
		// Any name that does not start with "Yes" only closes the popup. DeleteAll also removes
		// isGameClosed and canRate, so the loading screen shows again and the more-games button
		// hides on the next load.
		if(btnName.StartsWith("Yes"))
		{
			PlayerPrefs.DeleteAll();
		}
		
		ResetPopup.SetActive(false);
	}


	/// <summary>
	/// Waits 0.15 s before activating the popup, after the click sound and punch have started.
	/// </summary>
	IEnumerator OpenStore()
	{
		yield return new WaitForSeconds(0.15f);

		storePopup.SetActive(true);
	}

	IEnumerator OpenResetPopup()
	{
		yield return new WaitForSeconds(0.15f);
		
		ResetPopup.SetActive(true);
	}

	IEnumerator ShowAdsAfterDelay()
	{
		yield return new WaitForSeconds(1f);
		AdManager.Instance.ShowAds();  	
	}
		
	IEnumerator PlayTitleSounds()
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Title);
		yield return new WaitForSeconds(1.0f);
	}


	public static string CheckDeviceType()
	{
		string deviceType = "iphone";

		// Integer division compares truncated quotients, and later matches override earlier ones.
		if(Screen.width / 2 == Screen.height / 3)  //960x640
		{
			deviceType = "iphone";
		}

		if(Screen.width / 9 == Screen.height / 16) //1920x1080 or 1280x720
		{
			deviceType = "iphone";
		}

		// For example, 768x1024 gives 256 on both sides, so the result is "ipad"; a screen that
		// matches none of the checks keeps the default "iphone".
		if(Screen.width / 3 == Screen.height / 4)  //1280x960
		{
			deviceType = "ipad";
		}
		
		return deviceType;
	}

}
