/*
 * Lets the player pick a moustache style and hands off to the trimming popup. Styles 0 and 1 are
 * selectable directly. Higher styles are selectable only when Decorations04.Level4Deco holds true
 * at styleID + 10; otherwise a video ad is requested for that slot. A selection stores the style
 * in the static MousetacheID, which MoustachePopup02 reads later. It then shows the second popup
 * and records a position in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoustacheMainPopup : MonoBehaviour {
    public static int MousetacheID;
    public Canvas myCanvas;

    /// <summary>
    /// Set to true whenever this popup closes itself; Start resets it to false.
    /// </summary>
    public static bool isMoustacheMainClosed;

    // use this for initialization
    void Start () {
        isMoustacheMainClosed = false;
	}
	
	// update is called once per frame
	void Update () {
		
	}

    public void onClosePressed()
    {
        isMoustacheMainClosed = true;
        this.gameObject.SetActive(false);
    }

    public void onClickMoustacheStyle(int styleID)
    {
        // Style IDs 0 and 1 skip the unlock check. For styleID 3 the unlock flag read is
        // Level4Deco[13].
        if (styleID > 1)
        {
            if (Decorations04.Level4Deco[styleID + 10])
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlVoice[4]);
                MousetacheID = styleID;
                // Resets the second popup's background to the first messy frame, the same frame
                // MoustachePopup02 begins with at index 0.
                myCanvas.gameObject.transform.Find("MoustachePopupSecond").gameObject.transform.Find("BG").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData4.MessyPopupMoustache[0]);
                // Closing first sets isMoustacheMainClosed and hides this popup before the second
                // one becomes active.
                onClosePressed();
                myCanvas.gameObject.transform.Find("MoustachePopupSecond").gameObject.SetActive(true);
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            }
            else
            {
                GameObject.Find("Decorations").GetComponent<Decorations04>().ShowVideoAds(styleID+10);
            }
        }
        else
        {
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlVoice[4]);
            MousetacheID = styleID;
            myCanvas.gameObject.transform.Find("MoustachePopupSecond").gameObject.transform.Find("BG").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData4.MessyPopupMoustache[0]);
            onClosePressed();
            myCanvas.gameObject.transform.Find("MoustachePopupSecond").gameObject.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
        }
        // Runs after either branch, even when an ad was requested. It saves the Item1a world
        // position as Vector3.ToString text under the RazorPosition key.
        PlayerPrefs.SetString(SharedPreferences.RazorPosition, myCanvas.gameObject.transform.Find("MoustachePopupSecond").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainItem").gameObject.transform.Find("Item1a").position.ToString());
    }
}
