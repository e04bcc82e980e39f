/*
 * Runs an icing decoration popup where the player drags three icing pieces onto a topping chosen
 * by Level3Controller.IcingID. On enable, it resets the shared count, loads that icing's three
 * sprites into the bottom bar and saves the bar positions. It also fills the slot images of all
 * five toppings. Each frame, Update consumes the static Item03 icing flags: each one reveals a
 * slot, hides the matching bar item and adds about a third to the loading bar. After the third
 * piece, particles and a voice clip play, then the popup hides itself and sets
 * isIcingPopup02Closed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IcingDecorationController : MonoBehaviour 
{
	public GameObject[] OffTopping;
	public GameObject[] BottomBarDragging;
    public GameObject[] BottomBarMainItems;

    /// <summary>
    /// Pieces placed in this run, reset in OnEnable; reaching exactly 3 closes the popup.
    /// </summary>
    public static int NoofReachedIcings;
	public GameObject LoadingBar;
	public GameObject Particles;
	public GameObject Tutorial;
	/// <summary>
	/// False from OnEnable until HideIcingDecoPopup02 sets it, so other classes can poll whether
	/// this step is done.
	/// </summary>
	public static bool isIcingPopup02Closed;

	void Start () 
	{
		
	}

	void OnEnable ()
	{
		isIcingPopup02Closed = false;
		LoadingBar.GetComponent<Image> ().fillAmount = 0f;
		// Unlike the fruit popup, the Item03 icing flags are not cleared here, so a flag still
		// raised when the popup opens is counted on the first frame.
		NoofReachedIcings = 0;

		// This loads only the chosen icing's sprites into the bar, while AssignIcingImages below
		// fills all five toppings' slots.
		SetTheRequiredIcingImages ();
		SaveAllPositions ();
		Tutorial.SetActive (true);

		// Stop all the other tutorials.
		Level3Controller.StopMainTutorials ();

        AssignIcingImages();
	}
	
	void Update () 
	{
		// Polling runs before the close check each frame, so the third piece is counted on the
		// same frame the close coroutine is started.
		CheckIcingItemsReached ();

		StartCoroutine (ClosePopupAfterCompletion ());
	}

	public void CheckIcingItemsReached ()
	{
		// There is no per-slot guard here; each raised flag is counted once because it is cleared
		// at once. Slot n always hides bar entry n - 1, so the pieces map to the bar by position.
		if (Item03.IcingItem01Reached) 
		{
			Item03.IcingItem01Reached = false;
			OffTopping [Level3Controller.IcingID - 1].gameObject.transform.Find ("1").gameObject.SetActive (true);
			BottomBarDragging [0].SetActive (false);
            BottomBarMainItems[0].SetActive(false);
			NoofReachedIcings++;

			Tutorial.SetActive (false);

			StartCoroutine (FillLoadingbar());
		}

		if (Item03.IcingItem02Reached) 
		{
			Item03.IcingItem02Reached = false;
			OffTopping [Level3Controller.IcingID - 1].gameObject.transform.Find ("2").gameObject.SetActive (true);
			BottomBarDragging [1].SetActive (false);
            BottomBarMainItems[1].SetActive(false);

            NoofReachedIcings++;

			Tutorial.SetActive (false);

			StartCoroutine (FillLoadingbar());
		}

		if (Item03.IcingItem03Reached) 
		{
			Item03.IcingItem03Reached = false;
			OffTopping [Level3Controller.IcingID - 1].gameObject.transform.Find ("3").gameObject.SetActive (true);
			BottomBarDragging [2].SetActive (false);
            BottomBarMainItems[2].SetActive(false);
            NoofReachedIcings++;

			Tutorial.SetActive (false);

			StartCoroutine (FillLoadingbar());
		}
	}

	public void SetTheRequiredIcingImages ()
	{
		// This stays all null if IcingID is not 1 to 5, since no case fills it.
		Sprite[] ReqSprite = new Sprite[3];

		switch (Level3Controller.IcingID)
		{
		case 1:
			for (int k = 0; k < 3; k++) 
			{
				ReqSprite [k] = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_01 [k]);
			}
			break;
		case 2:
			for (int k = 0; k < 3; k++) 
			{
				ReqSprite [k] = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_02 [k]);
			}
			break;
		case 3:
			for (int k = 0; k < 3; k++) 
			{
				ReqSprite [k] = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_03 [k]);
			}
			break;
		case 4:
			for (int k = 0; k < 3; k++) 
			{
				ReqSprite [k] = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_04 [k]);
			}
			break;
		case 5:
			for (int k = 0; k < 3; k++) 
			{
				ReqSprite [k] = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_05 [k]);
			}
			break;
		default:
			break;
		}

		// IcingID runs from 1 to 5 and maps to index 0 to 4; another value throws here.
		OffTopping [Level3Controller.IcingID - 1].SetActive (true);

		for (int k = 0; k < 3; k++) 
		{
            BottomBarDragging[k].GetComponent<Image>().sprite = ReqSprite[k];
            BottomBarMainItems[k].GetComponent<Image>().sprite = ReqSprite[k];
            // The main bar items may have been hidden during the last run, so they are turned back
            // on.
            BottomBarMainItems[k].SetActive(true);
		}
	}

	IEnumerator ClosePopupAfterCompletion ()
	{
		// The method returns at once until all three pieces are placed; Update starts it every
		// frame, and the first copy to finish deactivates the object, which stops the rest.
		if (NoofReachedIcings == 3) 
		{
			// Particles.
			Particles.SetActive (true);
			// GirlVoice index 7 is the clip for finishing the icing step, and the wait that
			// follows is 1.5 s here instead of 1 s.
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.GirlVoice [7]);

			yield return new WaitForSeconds (1.5f);
			Particles.SetActive (false);

			HideIcingDecoPopup02 ();
		}
	}

	public void HideIcingDecoPopup02 ()
	{
		Debug.Log ("Level03: IcingDeco Popup02 Closed.");
		Tutorial.SetActive (false);

		// All five topping roots are turned off, then the chosen one's three slot children, so the
		// next enable shows only an empty root.
		for(int i=0; i<5 ; i++)
		{
			OffTopping [i].SetActive (false);
		}

		OffTopping [Level3Controller.IcingID - 1].gameObject.transform.Find ("1").gameObject.SetActive (false);
		OffTopping [Level3Controller.IcingID - 1].gameObject.transform.Find ("2").gameObject.SetActive (false);
		OffTopping [Level3Controller.IcingID - 1].gameObject.transform.Find ("3").gameObject.SetActive (false);

		isIcingPopup02Closed = true;

		Particles.SetActive (false);

		gameObject.SetActive (false);
	}

	IEnumerator FillLoadingbar ()
	{
		float loadingAmount = 0f;
		// The step is 1/3, about 0.333; with 0.01 added every 0.02 s while the total is at most
		// that, one call adds about 0.34 in under a second, so three calls fill the bar.
		int NoOfStepsToComplete = 3;
		float division = 1f / NoOfStepsToComplete;

		while (loadingAmount <= division) 
		{
			yield return new WaitForSeconds (0.02f);
			LoadingBar.GetComponent<Image> ().fillAmount += 0.01f;
			loadingAmount += 0.01f;
		}
	}


	void AssignIcingImages ()
	{
		// ****** Icing01 ******
		OffTopping [0].gameObject.transform.Find ("1").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_01 [0]);
		OffTopping [0].gameObject.transform.Find ("2").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_01 [1]);
		OffTopping [0].gameObject.transform.Find ("3").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_01 [2]);


		// ****** Icing02 ******
		OffTopping [1].gameObject.transform.Find ("1").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_02 [0]);
		OffTopping [1].gameObject.transform.Find ("2").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_02 [1]);
		OffTopping [1].gameObject.transform.Find ("3").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_02 [2]);


		// ****** Icing03 ******
		OffTopping [2].gameObject.transform.Find ("1").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_03 [0]);
		OffTopping [2].gameObject.transform.Find ("2").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_03 [1]);
		OffTopping [2].gameObject.transform.Find ("3").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_03 [2]);


		// ****** Icing04 ******
		OffTopping [3].gameObject.transform.Find ("1").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_04 [0]);
		OffTopping [3].gameObject.transform.Find ("2").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_04 [1]);
		OffTopping [3].gameObject.transform.Find ("3").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_04 [2]);


		// ****** Icing05 ******
		OffTopping [4].gameObject.transform.Find ("1").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_05 [0]);
		OffTopping [4].gameObject.transform.Find ("2").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_05 [1]);
		OffTopping [4].gameObject.transform.Find ("3").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.IcingDeco_05 [2]);
	}

	public void SaveAllPositions()
	{
		// Only three positions are saved, one per icing bar item, as Vector3.ToString() text that
		// is overwritten on every enable.
		PlayerPrefs.SetString (SharedPreferences.IcingDecoItem01Position, BottomBarDragging [0].transform.position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.IcingDecoItem02Position, BottomBarDragging [1].transform.position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.IcingDecoItem03Position, BottomBarDragging [2].transform.position.ToString ());
	}
}
