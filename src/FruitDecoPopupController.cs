/*
 * Runs a fruit decoration popup where the player drags five fruit slices onto a chosen topping. On
 * enable, it resets the shared progress counters, picks the fruit set from
 * Level3Controller.FruitID and loads the matching sprites into the bottom bar and topping slots.
 * It also records where the bar items start in PlayerPrefs. Each frame, Update polls the static
 * Item03 reach flags that are set elsewhere. Each newly reached slice is shown on the topping, its
 * bar item is hidden and the loading bar grows by about a fifth. After the fifth slice, particles
 * and a voice clip play, and after one second the popup hides itself and sets
 * isFruitDecoPopup02Closed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FruitDecoPopupController : MonoBehaviour 
{
	/// <summary>
	/// One root per fruit, indexed by FruitID - 1, each with children named "1" to "5" for the
	/// slices; indexes 0 to 4 are used directly, so at least five entries are required.
	/// </summary>
	public GameObject[] OffTopping;
	/// <summary>
	/// Parallel to BottomBarMainItems: entry k of both arrays shows slice k of the chosen fruit,
	/// and the entry at DraggingFruitNo - 1 is hidden once that slice is placed.
	/// </summary>
	public GameObject[] BottomBarDragging;
    public GameObject[] BottomBarMainItems;

	/// <summary>
	/// Slices placed in the current run; it is static and public, reset to zero in OnEnable, and
	/// reaching exactly 5 makes ClosePopupAfterCompletion close the popup.
	/// </summary>
	public static int NoofReachedFruits;
	public GameObject LoadingBar;
	public GameObject Particles;
	public GameObject Tutorial;

	/// <summary>
	/// Per-slot guards, so a slot is counted once even if its Item03 flag is raised again;
	/// SetTheRequiredFruitImages clears them on each enable.
	/// </summary>
	bool isFruit01Completed;
	bool isFruit02Completed;
	bool isFruit03Completed;
	bool isFruit04Completed;
	bool isFruit05Completed;

	/// <summary>
	/// False while the popup is open and set true only by HideFruitDecoPopup02, so code elsewhere
	/// can poll whether this step is finished.
	/// </summary>
	public static bool isFruitDecoPopup02Closed;

	void Start () 
	{
		
	}

	void OnEnable ()
	{
		// Everything below runs each time the popup is shown, so reusing the popup starts from an
		// empty bar and a zero count.
		isFruitDecoPopup02Closed=false;
		LoadingBar.GetComponent<Image> ().fillAmount = 0;
		NoofReachedFruits = 0;
		// Reach flags left over from an earlier run are cleared first, so the first Update does
		// not count slices that were placed before this popup opened.
		Item03.Fruit01Reached = Item03.Fruit02Reached = Item03.Fruit03Reached = Item03.Fruit04Reached = Item03.Fruit05Reached = false;

		// This shows the topping root, sets the bar sprites and clears the completion guards;
		// positions are saved after it, while the bar items are still in their starting places.
		SetTheRequiredFruitImages ();
		SaveAllPositions ();
		Tutorial.SetActive (true);

		// Stop all the other tutorials.
		Level3Controller.StopMainTutorials ();

        // This fills the slice images of all five toppings, not only the chosen one, so any
        // FruitID shows matching sprites.
        AssignFruitSlicingImages();
	}
	
	// Update is called once per frame
	void Update () 
	{
        // Polling runs before the close check, so a fifth slice placed this frame is counted in
        // time for the close coroutine started on the same frame.
        CheckFruitsReached();

		// A new coroutine starts every frame, but it finishes at once unless the count is five.
		StartCoroutine (ClosePopupAfterCompletion ());
	}

	public void CheckFruitsReached ()
	{
		// The five blocks differ only in the flag, guard and child name; each clears its Item03
		// flag at once so the next frame does not handle it again.
		if (Item03.Fruit01Reached && !isFruit01Completed) 
		{
			Item03.Fruit01Reached = false;
			// The slot to reveal comes from which flag fired ("1" here), while the bar item to
			// hide comes from Item03.DraggingFruitNo, the item actually being dragged.
			OffTopping [Level3Controller.FruitID - 1].gameObject.transform.Find ("1").gameObject.SetActive (true);
			BottomBarDragging [Item03.DraggingFruitNo - 1].SetActive (false);
            BottomBarMainItems[Item03.DraggingFruitNo - 1].SetActive(false);
			NoofReachedFruits++;
			isFruit01Completed = true;

			Tutorial.SetActive (false);

			// Each placement starts its own fill coroutine, so overlapping placements raise the
			// bar together; five of them bring it to about full.
			StartCoroutine (FillLoadingbar());
		}

		if (Item03.Fruit02Reached && !isFruit02Completed) 
		{
			Item03.Fruit02Reached = false;
			OffTopping [Level3Controller.FruitID - 1].gameObject.transform.Find ("2").gameObject.SetActive (true);
			BottomBarDragging [Item03.DraggingFruitNo - 1].SetActive (false);
            BottomBarMainItems[Item03.DraggingFruitNo - 1].SetActive(false);
            NoofReachedFruits++;
			isFruit02Completed = true;

			Tutorial.SetActive (false);

			StartCoroutine (FillLoadingbar());
		}

		if (Item03.Fruit03Reached && !isFruit03Completed) 
		{
			Item03.Fruit03Reached = false;
			OffTopping [Level3Controller.FruitID - 1].gameObject.transform.Find ("3").gameObject.SetActive (true);
			BottomBarDragging [Item03.DraggingFruitNo - 1].SetActive (false);
            BottomBarMainItems[Item03.DraggingFruitNo - 1].SetActive(false);
            NoofReachedFruits++;
			isFruit03Completed = true;

			Tutorial.SetActive (false);

			StartCoroutine (FillLoadingbar());
		}

		if (Item03.Fruit04Reached && !isFruit04Completed) 
		{
			Item03.Fruit04Reached = false;
			OffTopping [Level3Controller.FruitID - 1].gameObject.transform.Find ("4").gameObject.SetActive (true);
			BottomBarDragging [Item03.DraggingFruitNo - 1].SetActive (false);
            BottomBarMainItems[Item03.DraggingFruitNo - 1].SetActive(false);
            NoofReachedFruits++;
			isFruit04Completed = true;

			Tutorial.SetActive (false);

			StartCoroutine (FillLoadingbar());
		}

		if (Item03.Fruit05Reached && !isFruit05Completed) 
		{
			Item03.Fruit05Reached = false;
			OffTopping [Level3Controller.FruitID - 1].gameObject.transform.Find ("5").gameObject.SetActive (true);
			BottomBarDragging [Item03.DraggingFruitNo - 1].SetActive (false);
            BottomBarMainItems[Item03.DraggingFruitNo - 1].SetActive(false);
            NoofReachedFruits++;
			isFruit05Completed = true;

			Tutorial.SetActive (false);

			StartCoroutine (FillLoadingbar());
		}
	}

	public void SetTheRequiredFruitImages ()
	{
		// FruitID runs from 1 to 5 and maps to index 0 to 4; a value outside that range makes the
		// OffTopping lookup below throw.
		int ReqFruitNum = Level3Controller.FruitID - 1;

		OffTopping [ReqFruitNum].SetActive (true);

		Debug.LogError ("Fruit Index: " + ReqFruitNum);

		// The cases differ only in the source sprite array; the bar items receive the same five
		// sprites that AssignFruitSlicingImages gives the topping slots, so a dragged slice
		// matches the one revealed.
		switch (ReqFruitNum)
		{
		case 0:
			for (int k = 0; k < 5; k++) 
			{
				BottomBarDragging [k].GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_01 [k]);
                BottomBarMainItems[k].GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData3.FruitSlicing_01[k]);
                // The main bar items may have been hidden by the last run, so they are turned back
                // on here.
                BottomBarMainItems[k].SetActive(true);
			}
			break;
		case 1:
			for (int k = 0; k < 5; k++) 
			{
				BottomBarDragging [k].GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_02 [k]);
                BottomBarMainItems[k].GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData3.FruitSlicing_02[k]);
                BottomBarMainItems[k].SetActive(true);
			}
			break;
		case 2:
			for (int k = 0; k < 5; k++) 
			{
				BottomBarDragging [k].GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_03 [k]);
                BottomBarMainItems[k].GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData3.FruitSlicing_03[k]);
                BottomBarMainItems[k].SetActive(true);
			}
			break;
		case 3:
			for (int k = 0; k < 5; k++) 
			{
				BottomBarDragging [k].GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_04 [k]);
                BottomBarMainItems[k].GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData3.FruitSlicing_04[k]);
                BottomBarMainItems[k].SetActive(true);
			}
			break;
		case 4:
			for (int k = 0; k < 5; k++) 
			{
				BottomBarDragging [k].GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_05 [k]);
                BottomBarMainItems[k].GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData3.FruitSlicing_05[k]);
                BottomBarMainItems[k].SetActive(true);
            }
			break;
		default:
			break;
		}
		// Clearing the guards here, inside the call made from OnEnable, lets each reopened popup
		// count all five slots again.
		isFruit01Completed = isFruit02Completed = isFruit03Completed = isFruit04Completed = isFruit05Completed = false;
	}

	IEnumerator ClosePopupAfterCompletion ()
	{
		// Until five slices are placed, the method ends without yielding.
		if (NoofReachedFruits == 5) 
		{
			// Particles.
			Particles.SetActive (true);
			// GirlVoice index 2 is the clip used for completing this popup.
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.GirlVoice [2]);

			// Update keeps starting copies of this coroutine while the count is five, so several
			// can wait at once; the first to finish calls HideFruitDecoPopup02, which deactivates
			// the object and stops the others.
			yield return new WaitForSeconds (1f);
			Particles.SetActive (false);

			HideFruitDecoPopup02 ();
		}
	}

	public void HideFruitDecoPopup02 ()
	{
		Debug.Log ("Level03: FruitDeco Popup02 Closed.");
		Tutorial.SetActive (false);

		// All five topping roots are turned off, not only the chosen one, so the next FruitID
		// starts with none showing.
		for(int i=0; i<5 ; i++)
		{
			OffTopping [i].SetActive (false);
		}

		// The slices of the chosen topping are hidden as well, because OnEnable turns on only the
		// root and expects its children to start hidden.
		OffTopping [Level3Controller.FruitID - 1].gameObject.transform.Find ("1").gameObject.SetActive (false);
		OffTopping [Level3Controller.FruitID - 1].gameObject.transform.Find ("2").gameObject.SetActive (false);
		OffTopping [Level3Controller.FruitID - 1].gameObject.transform.Find ("3").gameObject.SetActive (false);
		OffTopping [Level3Controller.FruitID - 1].gameObject.transform.Find ("4").gameObject.SetActive (false);
		OffTopping [Level3Controller.FruitID - 1].gameObject.transform.Find ("5").gameObject.SetActive (false);

		isFruitDecoPopup02Closed = true;

		Particles.SetActive (false);

		// Deactivating the object stops Update polling and ends any coroutines still running on
		// it.
		gameObject.SetActive (false);
	}

	IEnumerator FillLoadingbar ()
	{
		float loadingAmount = 0f;

		// Each step waits 0.05 s and adds 0.01; the loop runs while the running total is at most
		// 0.2, so one call adds about 0.2 over roughly a second, and five calls add about 1.0.
		while (loadingAmount <= 0.2f) 
		{
			yield return new WaitForSeconds (0.05f);
			LoadingBar.GetComponent<Image> ().fillAmount += 0.01f;
			loadingAmount += 0.01f;
		}
	}

	/// <summary>
	/// Slot child "n" of topping k gets element n - 1 of fruit k's sprite array.
	/// </summary>
	void AssignFruitSlicingImages ()
	{
		// ******** Fruit01 ********
		// Fruits.
		OffTopping [0].gameObject.transform.Find ("1").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_01 [0]);
		OffTopping [0].gameObject.transform.Find ("2").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_01 [1]);
		OffTopping [0].gameObject.transform.Find ("3").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_01 [2]);
		OffTopping [0].gameObject.transform.Find ("4").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_01 [3]);
		OffTopping [0].gameObject.transform.Find ("5").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_01 [4]);

		// ******** Fruit02 ********
		// Fruits.
		OffTopping [1].gameObject.transform.Find ("1").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_02 [0]);
		OffTopping [1].gameObject.transform.Find ("2").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_02 [1]);
		OffTopping [1].gameObject.transform.Find ("3").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_02 [2]);
		OffTopping [1].gameObject.transform.Find ("4").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_02 [3]);
		OffTopping [1].gameObject.transform.Find ("5").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_02 [4]);

		// ******** Fruit03 ********
		// Fruits.
		OffTopping [2].gameObject.transform.Find ("1").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_03 [0]);
		OffTopping [2].gameObject.transform.Find ("2").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_03 [1]);
		OffTopping [2].gameObject.transform.Find ("3").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_03 [2]);
		OffTopping [2].gameObject.transform.Find ("4").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_03 [3]);
		OffTopping [2].gameObject.transform.Find ("5").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_03 [4]);

		// ******** Fruit04 ********
		// Fruits.
		OffTopping [3].gameObject.transform.Find ("1").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_04 [0]);
		OffTopping [3].gameObject.transform.Find ("2").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_04 [1]);
		OffTopping [3].gameObject.transform.Find ("3").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_04 [2]);
		OffTopping [3].gameObject.transform.Find ("4").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_04 [3]);
		OffTopping [3].gameObject.transform.Find ("5").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_04 [4]);

		// ******** Fruit05 ********
		// Fruits.
		OffTopping [4].gameObject.transform.Find ("1").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_05 [0]);
		OffTopping [4].gameObject.transform.Find ("2").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_05 [1]);
		OffTopping [4].gameObject.transform.Find ("3").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_05 [2]);
		OffTopping [4].gameObject.transform.Find ("4").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_05 [3]);
		OffTopping [4].gameObject.transform.Find ("5").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData3.FruitSlicing_05 [4]);
	}

	public void SaveAllPositions()
	{
		// Each bar item's world position is stored as Vector3.ToString() text under its
		// SharedPreferences key; this runs on every enable, so the stored values are overwritten
		// each time.
		PlayerPrefs.SetString (SharedPreferences.FruitDecoItem01Position, BottomBarDragging [0].transform.position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.FruitDecoItem02Position, BottomBarDragging [1].transform.position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.FruitDecoItem03Position, BottomBarDragging [2].transform.position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.FruitDecoItem04Position, BottomBarDragging [3].transform.position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.FruitDecoItem05Position, BottomBarDragging [4].transform.position.ToString ());
	}
}
