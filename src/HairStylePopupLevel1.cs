/*
 * Runs the hair-style chooser panel with preview sprites assigned in the Inspector rather than
 * loaded from an asset bundle. Closing hides "HairsPopupMainAnim" and raises this class's own
 * static flag, which is separate from HairStylePopup's. Picking a style stores its id and
 * "secondPopup" in PlayerPrefs for HairStyleSecondPopup. The second panel opens at once for style
 * 1. For styles 2 to 4 it opens only when the current level's unlock flag is set; otherwise a
 * video ad is requested.
 */
using UnityEngine;
using UnityEngine.UI;

public class HairStylePopupLevel1 : MonoBehaviour {

	/// <summary>
	/// Only element 0 of each array is read, as the preview for styles 1 to 4. Each array therefore
	/// needs at least one sprite, or choosing that style throws.
	/// </summary>
	public Sprite[] HairStyle1, HairStyle2, HairStyle3, HairStyle4;
	public Canvas myCanvas;
	/// <summary>
	/// Static and shared by all instances. It is reset in Start and set to true by
	/// onCloseHairsPopup.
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

		// This is set before the lock check, so a locked choice still leaves it "true" for the
		// second panel's stroke loop.
		PlayerPrefs.SetString ("secondPopup", "true");

		PlayerPrefs.SetInt (SharedPreferences.HairStyleID, styleID);

		// Ids other than 1 to 4 change nothing on screen. Only the saved id, the flag and the
		// brush position are written.
		if (styleID == 1) {

			SoundManager.Instance.PlayGirlRandomSounds ();
			myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("BG").GetComponent<Image> ().sprite = HairStyle1 [0];
			myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.SetActive (true);
			myCanvas.gameObject.transform.Find ("HairsPopupMainAnim").gameObject.SetActive (false);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Popup_Open);

		} else if (styleID == 2) {

			// Styles 2 to 4 react only on levels 1 and 4. Other levels skip both the panel and the
			// ad.
			if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 1) {

				// Unlock slot is style id minus two. For example, style 2 on level 1 checks
				// Level1Deco[0], and if that is false it calls ShowVideoAds(0).
				if (Decorations01.Level1Deco [0]) {

					SoundManager.Instance.PlayGirlRandomSounds ();
					// The preview sprite is set before the second panel is shown, and the chooser
					// is hidden after that.
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("BG").GetComponent<Image> ().sprite = HairStyle2 [0];
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.SetActive (true);
					myCanvas.gameObject.transform.Find ("HairsPopupMainAnim").gameObject.SetActive (false);
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Popup_Open);

				} else {

                    // When locked, both panels keep their current visibility.
                    GameObject.Find("Decorations").GetComponent<Decorations01>().ShowVideoAds(0);
                }


			} else if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 4) {

				if (Decorations04.Level4Deco [0]) {

					SoundManager.Instance.PlayGirlRandomSounds ();
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("BG").GetComponent<Image> ().sprite = HairStyle2 [0];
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
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("BG").GetComponent<Image> ().sprite = HairStyle3 [0];
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.SetActive (true);
					myCanvas.gameObject.transform.Find ("HairsPopupMainAnim").gameObject.SetActive (false);
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Popup_Open);

				} else {

                    GameObject.Find("Decorations").GetComponent<Decorations01>().ShowVideoAds(1);
                }


			} else if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 4) {

				if (Decorations04.Level4Deco [1]) {

					SoundManager.Instance.PlayGirlRandomSounds ();
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("BG").GetComponent<Image> ().sprite = HairStyle3 [0];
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
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("BG").GetComponent<Image> ().sprite = HairStyle4 [0];
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.SetActive (true);
					myCanvas.gameObject.transform.Find ("HairsPopupMainAnim").gameObject.SetActive (false);
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Popup_Open);

				} else {

                    GameObject.Find("Decorations").GetComponent<Decorations01>().ShowVideoAds(2);
                }


			} else if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 4) {

				if (Decorations04.Level4Deco [2]) {

					SoundManager.Instance.PlayGirlRandomSounds ();
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("BG").GetComponent<Image> ().sprite = HairStyle4 [0];
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.SetActive (true);
					myCanvas.gameObject.transform.Find ("HairsPopupMainAnim").gameObject.SetActive (false);
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Popup_Open);

				} else {

                    GameObject.Find("Decorations").GetComponent<Decorations04>().ShowVideoAds(2);
                }
			}
		}

		// This is saved on every call, whether or not a panel opened. It holds the brush item's
		// world position in Vector3.ToString text form.
		PlayerPrefs.SetString (SharedPreferences.HairStyleBrushPosition, myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainItem").gameObject.transform.Find ("Item1a").position.ToString ());

	}
}
