using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Store popup. It plays an open sound, picks the full-version button sprite from the pro flag and
/// sends purchase and restore taps to the StoreHandler found on the "IAPHandler" object. When
/// closed, it sets the "isStoreClosed" flag and deactivates itself.
/// </summary>
public class StoreController : MonoBehaviour {

	GameObject FullVersionBtn;

	public Sprite[] FullVersionImage;


	// Use this for initialization
	void Start () 
	{
		// The full-version button is the child named "IAP2"; if no such child exists, Find returns
		// null and this line throws.
		FullVersionBtn = gameObject.transform.Find("IAP2").gameObject;
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);

		if(GameData.Instance.isProVersion)
		{
			gameObject.transform.Find("IAP5").gameObject.SetActive(false);
			// FullVersionImage needs at least two sprites: index 1 for pro users and index 0
			// otherwise.
			FullVersionBtn.GetComponent<Image>().sprite = FullVersionImage[1]; //set Withpro Image
		}
		else{
			FullVersionBtn.GetComponent<Image>().sprite = FullVersionImage[0]; //set Without pro Image
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
		iTween.PunchScale(FullVersionBtn.gameObject,new Vector3(0.2f,0f,0f),2.0f);

	}

	public void BuyIAP(string IAP)
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);

		// Button names map to item numbers that do not follow their order: IAP1→4, IAP2→1, IAP3→2,
		// IAP4→3, IAP5→5. Matching is by prefix, so "IAP10" would count as IAP1, and unknown names
		// do nothing.
		if(IAP.StartsWith("IAP1"))
		{
			GameObject.Find("IAPHandler").GetComponent<StoreHandler>().BuyItem(4);
		}
		else if(IAP.StartsWith("IAP2"))
		{
			GameObject.Find("IAPHandler").GetComponent<StoreHandler>().BuyItem(1);
		}
		else if(IAP.StartsWith("IAP3"))
		{
			GameObject.Find("IAPHandler").GetComponent<StoreHandler>().BuyItem(2);
		}
		else if(IAP.StartsWith("IAP4"))
		{
			GameObject.Find("IAPHandler").GetComponent<StoreHandler>().BuyItem(3);
		}
		else if(IAP.StartsWith("IAP5"))
		{
			GameObject.Find("IAPHandler").GetComponent<StoreHandler>().BuyItem(5);
		}
		
	}
	
	public void onRestore()
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		
		GameObject.Find("IAPHandler").GetComponent<StoreHandler>().RestoreTransaction();
	}
	
	public void onCloseButton()
	{
		Debug.Log("STOREPOPUP: Store Closed.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		// MainMenuController.Update resets this flag to "false" on its next frame.
		PlayerPrefs.SetString("isStoreClosed","true");
		
		gameObject.SetActive(false);
	}
}
