/*
 * Runs a popup in which tapping a pimple plays a squeeze animation, removes the matching pimple
 * from the main character and closes the popup. OnEnable resets the sprites and starts a looping
 * hand hint that alternates two hand sprites until the pimple is pressed. Which pimple is removed
 * comes from the static Item05.PimpleID. Three private flags remember removals, and only when all
 * three are set does closing save completion and raise isAllPimplesRemoved.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RemovePimplePopup : MonoBehaviour {

	public Sprite[] HandsImages;
	public Sprite[] PimpleImages;

	public GameObject MainCharacterPimples;
	public GameObject Particles;

	private bool isPimplePressed;
	/// <summary>
	/// Instance fields that OnEnable does not reset, so each removal lasts across reopenings of
	/// this popup.
	/// </summary>
	private bool isPimple01Removed;
	private bool isPimple02Removed;
	private bool isPimple03Removed;

	public static bool isAllPimplesRemoved;

	// Use this for initialization
	void Start () {
		
	}

	void OnEnable () {
		isPimplePressed = false;
		isAllPimplesRemoved = false;
		ResetAllImages ();
		StartCoroutine (RunHandsAnimation ());
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void ResetAllImages () {
		gameObject.transform.Find ("HandsAnim").gameObject.transform.GetComponent<Image> ().sprite = HandsImages [1];
		gameObject.transform.Find ("PimpleAnim").gameObject.transform.GetComponent<Image> ().sprite = PimpleImages [0];
	}

	/// <summary>
	/// Each pass waits 0.8 s, shows HandsImages[0] for 0.35 s, then restarts itself. Once
	/// isPimplePressed is true, the next pass exits and the loop ends.
	/// </summary>
	IEnumerator RunHandsAnimation () {
		if (!isPimplePressed) {
			yield return new WaitForSeconds (0.8f);
			gameObject.transform.Find ("HandsAnim").gameObject.transform.GetComponent<Image> ().sprite = HandsImages [0];
			yield return new WaitForSeconds (0.35f);
			gameObject.transform.Find ("HandsAnim").gameObject.transform.GetComponent<Image> ().sprite = HandsImages [1];
			StopCoroutine (RunHandsAnimation ());
			StartCoroutine (RunHandsAnimation ());
		}
	}

	public void PimplePressed () {
		isPimplePressed = true;
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.GirlOoch[0]);
		StartCoroutine (RunPimpleAnimations ());
	}

	IEnumerator RunPimpleAnimations () {
		string pimple = "Pimple01";
		yield return new WaitForSeconds (0.2f);
		// Steps through PimpleImages 0 to 4 at 0.35 s intervals, so the array needs at least five
		// sprites.
		for (int i = 0; i < 5; i++) {
			yield return new WaitForSeconds (0.35f);
			gameObject.transform.Find ("PimpleAnim").gameObject.transform.GetComponent<Image> ().sprite = PimpleImages [i];
		}

		yield return new WaitForSeconds (1f);

		// A PimpleID outside 1 to 3 sets no flag but still hides Pimple01, the default name.
		if (Item05.PimpleID == 1) {
			pimple = "Pimple01";
			isPimple01Removed = true;
			StartCoroutine (ShowParticles ());
			TutorialManager05.StopTutorial (10);
		} else if (Item05.PimpleID == 2) {
			pimple = "Pimple02";
			isPimple02Removed = true;
			StartCoroutine (ShowParticles ());
			TutorialManager05.StopTutorial (11);
		} else if (Item05.PimpleID == 3) {
			pimple = "Pimple03";
			isPimple03Removed = true;
			StartCoroutine (ShowParticles ());
			TutorialManager05.StopTutorial (12);
		}
		MainCharacterPimples.gameObject.transform.Find (pimple).gameObject.SetActive (false);

		yield return new WaitForSeconds (1f);

		HideMagnifierPopup ();
	}

	public void HideMagnifierPopup () {
		if (isPimple01Removed && isPimple02Removed && isPimple03Removed) {
			PlayerPrefs.SetString (SharedPreferences.isLevel05Item05Completed, "true");
			isAllPimplesRemoved = true;
		}	
		gameObject.SetActive (false);
	}

	IEnumerator ShowParticles () {
		Particles.SetActive (true);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Particles[0]);
		yield return new WaitForSeconds (1f);
		Particles.SetActive (false);
	}
}
