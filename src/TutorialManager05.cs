/*
 * Shows or hides tutorial pointers by 1-based id through static calls. It uses arrays that
 * OnEnable copies into statics, so calls made before OnEnable find them null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager05 : MonoBehaviour {

	public GameObject[] PointerArrows;
	public static GameObject[] PointerArrowsStatic;

	public GameObject Hand;
	public static GameObject HandStatic;

	// Use this for initialization
	void Start () {

	}

	void OnEnable () {
		PointerArrowsStatic = PointerArrows;
		HandStatic = Hand;
	}

	// Update is called once per frame
	void Update () {

	}

	public static void StartTutorial (int id) {
		int index = id - 1;
		// Id 13 uses the hand instead of an arrow; other ids map to index id − 1, e.g. id 10 →
		// PointerArrows[9].
		if (id == 13) {
			HandStatic.SetActive (true);
		} else {
			PointerArrowsStatic [index].SetActive (true);
		}
	}

	public static void StopTutorial (int id) {
		int index = id - 1;
		if (id == 13) {
			HandStatic.SetActive (false);
		} else {
			PointerArrowsStatic [index].SetActive (false);
		}
	}

	public static IEnumerator StartTutorialAfterDelay (int id) {
		yield return new WaitForSeconds (1f);
		StartTutorial (id);
	}
}
