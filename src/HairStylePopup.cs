/*
 * Runs the hair-style chooser panel, with sprites loaded from an asset bundle. Closing hides the
 * "HairsPopupMainAnim" panel and raises a static flag. Picking a style saves its id and the
 * "secondPopup" flag in PlayerPrefs, where HairStyleSecondPopup reads them. Style 1 always opens
 * the "HairsPopupSecond" panel with a preview sprite. Styles 2 to 4 open it only when their unlock
 * flag for the current level is set; otherwise that level's Decorations component is asked to show
 * a video ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class HairStylePopup : MonoBehaviour {

	public Canvas myCanvas;
	/// <summary>
	/// Static, so one value is shared by every instance. Start clears it and onCloseHairsPopup sets
	/// it.
	/// </summary>
	public static bool isHairStylePopupMainClosed;

	// Use this for initialization
	void Start () {
		isHairStylePopupMainClosed = false;
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void onCloseHairsPopup () {

		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.click);

		myCanvas.gameObject.transform.Find ("HairsPopupMainAnim").gameObject.SetActive (false);
		isHairStylePopupMainClosed = true;
	}

	public void onClickHairStyle (int styleID) {

		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.click);

		// This is written before the lock check, so it reads "true" even when the chosen style is
		// locked. HairStyleSecondPopup's stroke loop only advances while it is "true".
		PlayerPrefs.SetString ("secondPopup", "true");

		// This is also saved before the lock check. HairStyleSecondPopup.AssignImages reads it on
		// enable to choose which four frames to load.
		PlayerPrefs.SetInt (SharedPreferences.HairStyleID, styleID);

		// Only ids 1 to 4 do anything here. Any other id still updates the two PlayerPrefs values
		// above and the brush position below.
		if (styleID == 1) {

			SoundManager.Instance.PlayGirlRandomSounds ();
			// The preview is the first entry of the style's bundle list. It is assigned before the
			// panel is activated, so the panel never shows with an old sprite.
			myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("BG").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData4.HairStyle01 [0]);
			myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.SetActive (true);
			myCanvas.gameObject.transform.Find ("HairsPopupMainAnim").gameObject.SetActive (false);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Popup_Open);

		} else if (styleID == 2) {

			// Styles 2 to 4 are checked only on levels 1 and 4. On any other level nothing opens
			// and no ad is requested.
			if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 1) {

				// Unlock slots are offset by one from the style id: style 2 uses slot 0, style 3
				// slot 1 and style 4 slot 2. For example, style 3 on level 4 with Level4Deco[1]
				// false calls Decorations04.ShowVideoAds(1).
				if (Decorations01.Level1Deco [0]) {

					SoundManager.Instance.PlayGirlRandomSounds ();
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("BG").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData4.HairStyle02 [0]);
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.SetActive (true);
					myCanvas.gameObject.transform.Find ("HairsPopupMainAnim").gameObject.SetActive (false);
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Popup_Open);

				} else {
                    // A locked style leaves the chooser open and the second panel hidden. Only the
                    // ad request is made.
                    GameObject.Find("Decorations").GetComponent<Decorations01>().ShowVideoAds(0);
                }


			} else if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 4) {

				if (Decorations04.Level4Deco [0]) {

					SoundManager.Instance.PlayGirlRandomSounds ();
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("BG").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData4.HairStyle02 [0]);
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.SetActive (true);
					myCanvas.gameObject.transform.Find ("HairsPopupMainAnim").gameObject.SetActive (false);
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Popup_Open);

				} else {

                    GameObject.Find("Decorations").GetComponent<Decorations04>().ShowVideoAds(0);
                }
			}

		} else if (styleID == 3) {

			if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 1) {

				if (Decorations01.Level1Deco [1]) {

					SoundManager.Instance.PlayGirlRandomSounds ();
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("BG").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData4.HairStyle03 [0]);
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.SetActive (true);
					myCanvas.gameObject.transform.Find ("HairsPopupMainAnim").gameObject.SetActive (false);
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Popup_Open);

				} else {

                    GameObject.Find("Decorations").GetComponent<Decorations01>().ShowVideoAds(1);
                }


			} else if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 4) {

				if (Decorations04.Level4Deco [1]) {

					SoundManager.Instance.PlayGirlRandomSounds ();
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("BG").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData4.HairStyle03 [0]);
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.SetActive (true);
					myCanvas.gameObject.transform.Find ("HairsPopupMainAnim").gameObject.SetActive (false);
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Popup_Open);

				} else {

                    GameObject.Find("Decorations").GetComponent<Decorations04>().ShowVideoAds(1);
                }
			}

		} else if (styleID == 4) {

			if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 1) {

				if (Decorations01.Level1Deco [2]) {

					SoundManager.Instance.PlayGirlRandomSounds ();
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("BG").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData4.HairStyle04 [0]);
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.SetActive (true);
					myCanvas.gameObject.transform.Find ("HairsPopupMainAnim").gameObject.SetActive (false);
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Popup_Open);

				} else {

                    GameObject.Find("Decorations").GetComponent<Decorations01>().ShowVideoAds(2);
                }


			} else if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 4) {

				if (Decorations04.Level4Deco [2]) {

					SoundManager.Instance.PlayGirlRandomSounds ();
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("BG").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData4.HairStyle04 [0]);
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.SetActive (true);
					myCanvas.gameObject.transform.Find ("HairsPopupMainAnim").gameObject.SetActive (false);
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Popup_Open);

				} else {

                    GameObject.Find("Decorations").GetComponent<Decorations04>().ShowVideoAds(2);
                }
			}
		}

		// This runs on every call, including for locked styles and unmatched ids. It stores the
		// brush item's world position as Vector3.ToString text, the same form
		// HairStyleSecondPopup.getVector3 parses.
		PlayerPrefs.SetString (SharedPreferences.HairStyleBrushPosition, myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainItem").gameObject.transform.Find ("Item1a").position.ToString ());

	}
}
