/*
 * Loops a pointer-hand hint over the level's items. Each pass hides all five hands, briefly shows
 * the hand for the first item whose PlayerPrefs completion flag is not "true", and then restarts.
 * The hands are shared through a static array that OnEnable copies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialManagerMain05 : MonoBehaviour {

	public GameObject[] PointerHands;
	public static GameObject[] PointerHandsStatic;

	/// <summary>
	/// While delay equals 10, the loop keeps running but shows nothing; Start sets it back to 1.
	/// </summary>
	public static int delay = 1;

	// Use this for initialization
	void Start () {
		delay = 1;
	}

	void OnEnable () {
		PointerHandsStatic = PointerHands;
		StartCoroutine (RunTutorial ());
	}

	// Update is called once per frame
	void Update () {

	}

	public static void StartTutorial (int id) {
		int index = id - 1;
		PointerHandsStatic [index].SetActive (true);
	}

	public static void StopTutorial (int id) {
		int index = id - 1;
		PointerHandsStatic [index].SetActive (false);
	}

	IEnumerator RunTutorial () {
		yield return new WaitForSeconds (0.1f);
		if (delay != 10) {
			for (int i = 1; i <= 5; i++) {
				StopTutorial (i);
			}
			// A missing key reads as an empty string, so an item that was never saved counts as
			// not completed.
			if (PlayerPrefs.GetString (SharedPreferences.isLevel05Item01Completed) != "true") {
				// Only the first incomplete item is shown, each with its own wait and display
				// time; for example, item 3 waits 1.5 s and then shows for 2.5 s.
				yield return new WaitForSeconds (1.3f);
				StartTutorial (1);
				yield return new WaitForSeconds (1f);
				StopTutorial (1);
			} else if (PlayerPrefs.GetString (SharedPreferences.isLevel05Item02Completed) != "true") {
				yield return new WaitForSeconds (1f);
				StartTutorial (2);
				yield return new WaitForSeconds (0.8f);
				StopTutorial (2);
			} else if (PlayerPrefs.GetString (SharedPreferences.isLevel05Item03Completed) != "true") {
				yield return new WaitForSeconds (1.5f);
				StartTutorial (3);
				yield return new WaitForSeconds (2.5f);
				StopTutorial (3);
			} else if (PlayerPrefs.GetString (SharedPreferences.isLevel05Item04Completed) != "true") {
				yield return new WaitForSeconds (1f);
				StartTutorial (4);
				yield return new WaitForSeconds (0.8f);
				StopTutorial (4);
			} else if (PlayerPrefs.GetString (SharedPreferences.isLevel05Item05Completed) != "true") {
				yield return new WaitForSeconds (1.5f);
				StartTutorial (5);
				yield return new WaitForSeconds (1f);
				StopTutorial (5);
			}
		}
		// When all five items are complete, each pass only waits 0.1 s before restarting.
		StopCoroutine (RunTutorial ());
		StartCoroutine (RunTutorial ());
	}
}
