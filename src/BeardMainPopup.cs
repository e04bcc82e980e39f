/*
 * Shows the first beard popup, where the player picks a beard style, then hands over to the second
 * popup. A pick is stored in the static BeardStyleID, which BeardPopup02 later reads to choose the
 * final beard image. The static closed flag lets other scripts see that this popup was dismissed.
 * Styles above 1 are locked behind Decorations04.Level4Deco, and a locked pick opens the deco
 * store instead of advancing.
 */
using UnityEngine;
using UnityEngine.UI;

public class BeardMainPopup : MonoBehaviour {

	public Canvas myCanvas;
	public static int BeardStyleID;
	public static bool isBeardMainPopupClosed;



	//------------------------------------------------------------------------------
	// MAIN
	//------------------------------------------------------------------------------
	// Use this for initialization
	void Start () {
		// Reset on each start so a true left over from an earlier close does not carry over.
		isBeardMainPopupClosed = false;
	} // Start ()

	// Update is called once per frame
	void Update () {
	} // Update ()



	//------------------------------------------------------------------------------
	// CLOSE BEARD POPUP
	//------------------------------------------------------------------------------
	public void CloseBeardPopup()
	{
		isBeardMainPopupClosed = true;
		// Only the animated child is hidden; the canvas stays active so BeardPopupSecond can be
		// shown on it.
		myCanvas.gameObject.transform.Find("BeardPopupMainAnim").gameObject.SetActive(false);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
	} // CloseBeardPopup ()


	//------------------------------------------------------------------------------
	// FUNCTION FOR BEARD STYLE
	//------------------------------------------------------------------------------
	public void onClickBeardStyle(int styleID)
	{
		// Styles 0 and 1 are always free; a higher style checks unlock slot styleID + 1, so style
		// 3 reads Level4Deco[4].
		if(styleID > 1)
		{
			if(Decorations04.Level4Deco[(styleID+1)] == true)
			{
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlVoice[4]);
				BeardStyleID = styleID;
				// The second popup opens on the first background frame, the same image
				// BeardPopup02 shows for its first trimming step.
				myCanvas.gameObject.transform.Find("BeardPopupSecond").gameObject.transform.Find("BG").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData4.BeardPopupBG[0]);
				
				CloseBeardPopup();
				myCanvas.gameObject.transform.Find("BeardPopupSecond").gameObject.SetActive(true);
			}
			else
			{
				GameObject.Find("Decorations").GetComponent<Decorations04>().ShowVideoAds(styleID+1);
			}
		}
		else
		{
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlVoice[4]);
			BeardStyleID = styleID;
			myCanvas.gameObject.transform.Find("BeardPopupSecond").gameObject.transform.Find("BG").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData4.BeardPopupBG[0]);
			
			CloseBeardPopup();
			myCanvas.gameObject.transform.Find("BeardPopupSecond").gameObject.SetActive(true);
		}
		// Runs on every path, locked pick or not, and saves the trimmer item's world position as a
		// string under the TrimmerPosition key.
		PlayerPrefs.SetString(SharedPreferences.TrimmerPosition, myCanvas.gameObject.transform.Find("BeardPopupSecond").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainItem").gameObject.transform.Find("Item1a").position.ToString());
	} // onClickBeardStyle ()

} // BeardMainPopup
