/*
 * Runs a five-item drag-and-drop popup. Each time it is enabled, it resets the loading bar and
 * target images, saves the draggable items' starting positions to PlayerPrefs, and shows a
 * tutorial arrow after a short wait. Every frame it polls five static flags on Item09. For each
 * raised flag it clears the flag, shows the matching child under OffCutlery, hides both bottom-bar
 * entries, counts the item, plays particles and grows the bar by about a fifth. Once five items
 * are counted, it records completion in PlayerPrefs and deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class CutleryPopup02 : MonoBehaviour
{

	//Public Variables
	public GameObject[] BottomBarDragging;
	public GameObject[] BottomBarMainItems;
	/// <summary>
	/// Shared count of placed items. It is zeroed in Start and in ResetAllObjectsAtStart, and
	/// HideAfterCompletion acts once it reaches 5 or more.
	/// </summary>
	public static int NoofReachedCutleryItems = 0;
	public GameObject OffCutlery;
	public GameObject LoadingBar;
	public GameObject Particles;

	/// <summary>
	/// Static so it can be read without a reference to this instance; it is set true when the popup
	/// hides itself and false on each enable.
	/// </summary>
	public static bool isPopupClosed = false;

	void Start ()
	{
		// Start runs only once, after the first OnEnable, so for later openings the reset done in
		// OnEnable is what clears the state.
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);
		LoadingBar.GetComponent<UnityEngine.UI.Image> ().fillAmount = 0;
		NoofReachedCutleryItems = 0;
	}

	void OnEnable ()
	{
		ResetAllObjectsAtStart ();
		SaveAllPositions ();
		StartCoroutine (StartTutorial ());
	}

	void Update ()
	{
		CheckCutleryItemsReached ();
		// A new coroutine starts every frame, and each waits 0.5 s before checking the count, so
		// completion is handled about half a second after the fifth placement.
		StartCoroutine (HideAfterCompletion ());
	}

	IEnumerator StartTutorial ()
	{
	
		yield return new WaitForSeconds (0.8f);
		gameObject.transform.Find ("TutorialArrow").gameObject.SetActive (true);
	}

	public void CheckCutleryItemsReached ()
	{

		// Each flag is cleared right after it is read, so one placement is counted once even
		// though this runs every frame. Item n uses child "n" and array index n-1.
		if (Item09.isCutleryPopup02Item01Reached == true) {

			Item09.isCutleryPopup02Item01Reached = false;
			gameObject.transform.Find ("TutorialArrow").gameObject.SetActive (false);
			OffCutlery.gameObject.transform.Find ("1").gameObject.SetActive (true);
			BottomBarDragging [0].SetActive (false);
			BottomBarMainItems [0].SetActive (false);
			NoofReachedCutleryItems++;
			StartCoroutine (ShowPopupParticles ());
			// Every placement starts its own fill coroutine, so fills from quick successive
			// placements run side by side and their increments add up.
			StartCoroutine (FillLoadingbar ());
		}
		if (Item09.isCutleryPopup02Item02Reached == true) {

			Item09.isCutleryPopup02Item02Reached = false;
			gameObject.transform.Find ("TutorialArrow").gameObject.SetActive (false);
			OffCutlery.gameObject.transform.Find ("2").gameObject.SetActive (true);
			BottomBarDragging [1].SetActive (false);
			BottomBarMainItems [1].SetActive (false);
			NoofReachedCutleryItems++;
			StartCoroutine (ShowPopupParticles ());
			StartCoroutine (FillLoadingbar ());
		}
		if (Item09.isCutleryPopup02Item03Reached == true) {

			Item09.isCutleryPopup02Item03Reached = false;
			gameObject.transform.Find ("TutorialArrow").gameObject.SetActive (false);
			OffCutlery.gameObject.transform.Find ("3").gameObject.SetActive (true);
			BottomBarDragging [2].SetActive (false);
			BottomBarMainItems [2].SetActive (false);
			NoofReachedCutleryItems++;
			StartCoroutine (ShowPopupParticles ());
			StartCoroutine (FillLoadingbar ());
		}
		if (Item09.isCutleryPopup02Item04Reached == true) {

			Item09.isCutleryPopup02Item04Reached = false;
			gameObject.transform.Find ("TutorialArrow").gameObject.SetActive (false);
			OffCutlery.gameObject.transform.Find ("4").gameObject.SetActive (true);
			BottomBarDragging [3].SetActive (false);
			BottomBarMainItems [3].SetActive (false);
			NoofReachedCutleryItems++;
			StartCoroutine (ShowPopupParticles ());
			StartCoroutine (FillLoadingbar ());
		}
		if (Item09.isCutleryPopup02Item05Reached == true) {

			Item09.isCutleryPopup02Item05Reached = false;
			gameObject.transform.Find ("TutorialArrow").gameObject.SetActive (false);
			OffCutlery.gameObject.transform.Find ("5").gameObject.SetActive (true);
			BottomBarDragging [4].SetActive (false);
			BottomBarMainItems [4].SetActive (false);
			NoofReachedCutleryItems++;
			StartCoroutine (ShowPopupParticles ());
			StartCoroutine (FillLoadingbar ());
		}
	}

	public void SetTheRequiredCutleryImages ()
	{
	
		// Both arrays and the image-name table must hold at least five entries; slot i gets the
		// same sprite in the dragging and main bar objects.
		for (int i=0; i<5; i++) {
			
			BottomBarDragging [i].GetComponent<UnityEngine.UI.Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData9.CutleryPopup02Image [i]);
			BottomBarMainItems [i].GetComponent<UnityEngine.UI.Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData9.CutleryPopup02Image [i]);
			BottomBarMainItems [i].SetActive (true);
		}		
	}

	IEnumerator HideAfterCompletion ()
	{
	
		yield return new WaitForSeconds (0.5f);
		
		// Below 5 the coroutine simply ends; at 5 or more it shows particles for one second before
		// hiding the popup.
		if (NoofReachedCutleryItems >= 5) {
			
			Particles.SetActive (true);
			// The flag is stored as the string "true", the same form TutorialManagerMain08
			// compares its own level keys against.
			PlayerPrefs.SetString (SharedPreferences.isLevel09Item03Completed, "true");
			yield return new WaitForSeconds (1.0f);
			Particles.SetActive (false);
			HideCutleryPopup02 ();
		}
	}

	public void HideCutleryPopup02 ()
	{
	
		Debug.Log ("Level09: Cutlery Popup02 Closed.");
		isPopupClosed = true;
		gameObject.transform.Find ("TutorialArrow").gameObject.SetActive (false);
		// Deactivating the object also stops the coroutines still running on it, such as pending
		// fills or particle timers.
		gameObject.SetActive (false);
	}


	IEnumerator FillLoadingbar ()
	{

		float loadingAmount = 0;

		// Worked example: division is 1/5 = 0.2, and the loop adds 0.01 every 0.02 s while the
		// local sum is at most 0.2. That is about 20 to 21 steps (float rounding decides the last
		// one), so each call adds roughly 0.2 over about 0.4 s. The Image clamps fillAmount at 1
		// after five calls.
		int NoOfStepsToComplete = 5;
		float division = 1.0f / NoOfStepsToComplete;

		while (loadingAmount <= division) {

			yield return new WaitForSeconds (0.02f);
			LoadingBar.GetComponent<UnityEngine.UI.Image> ().fillAmount = LoadingBar.GetComponent<UnityEngine.UI.Image> ().fillAmount + 0.01f;
			loadingAmount += 0.01f;
		}
	}

	public void ResetAllObjectsAtStart ()
	{
	
		isPopupClosed = false;
		NoofReachedCutleryItems = 0;
		LoadingBar.GetComponent<UnityEngine.UI.Image> ().fillAmount = 0;

		for (int i=0; i<5; i++) {	
			BottomBarMainItems [i].SetActive (true);
		}

		// The children must be named "1" to "5"; if Find returns null, the SetActive call throws.
		OffCutlery.gameObject.transform.Find ("1").gameObject.SetActive (false);
		OffCutlery.gameObject.transform.Find ("2").gameObject.SetActive (false);
		OffCutlery.gameObject.transform.Find ("3").gameObject.SetActive (false);
		OffCutlery.gameObject.transform.Find ("4").gameObject.SetActive (false);
		OffCutlery.gameObject.transform.Find ("5").gameObject.SetActive (false);
	}

	public void SaveAllPositions ()
	{
	
		// Stored as Vector3.ToString() text, one key per item, each time the popup is enabled and
		// before any dragging starts.
		PlayerPrefs.SetString (SharedPreferences.CutleryPopup02Item01Position, BottomBarDragging [0].transform.position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.CutleryPopup02Item02Position, BottomBarDragging [1].transform.position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.CutleryPopup02Item03Position, BottomBarDragging [2].transform.position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.CutleryPopup02Item04Position, BottomBarDragging [3].transform.position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.CutleryPopup02Item05Position, BottomBarDragging [4].transform.position.ToString ());
	}

	IEnumerator ShowPopupParticles ()
	{
	
		// Particles is one shared object, so when calls overlap, the first to finish its second
		// hides it for all of them.
		Particles.SetActive (true);
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [0]);
		yield return new WaitForSeconds (1.0f);
		Particles.SetActive (false);
	}
}
