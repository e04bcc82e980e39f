/*
 * Loops a pointing-hand hint on Level 3's main screen for the first item not yet marked completed
 * in PlayerPrefs. OnEnable publishes the hands array statically and starts RunTutorial. Each pass
 * hides all five hands, waits, briefly shows the hand for the next unfinished item, hides it and
 * starts the next pass. Setting the static delay to 10 turns the hints off while the loop keeps
 * polling every 0.1 s.
 */
using UnityEngine;
using System.Collections;

public class TutorialManagerMain03 : MonoBehaviour {

	/// <summary>
	/// Indexed from zero while tutorial ids run from 1 to 5; it needs at least five entries because
	/// RunTutorial hides hands 1 through 5.
	/// </summary>
	public GameObject[] PointerHands;
	public static GameObject[] PointerHandsStatic;



	//------------------------------------------------------------------------------
	// MAIN
	//------------------------------------------------------------------------------
	public static int delay = 1;
	// Use this for initialization
	void Start () {
		// A static field keeps its value across scene loads, so this clears any 10 left from
		// earlier.
		delay = 1;
	} //  Start ()

	void OnEnable()
	{
		PointerHandsStatic = PointerHands;
		StartCoroutine(RunTutorial());
	} // OnEnable ()

	// Update is called once per frame
	void Update () {
	} // Update ()



	//------------------------------------------------------------------------------
	// START TUTORIAL
	//------------------------------------------------------------------------------
	public static void StartTutorial(int id)
	{
		// id 1 maps to PointerHands[0].
		int temp = id - 1;
		PointerHandsStatic[temp].SetActive(true);
	} // StartTutorial ()



	//------------------------------------------------------------------------------
	// STOP TUTORIAL
	//------------------------------------------------------------------------------
	public static void StopTutorial(int id)
	{
		int temp = id - 1;
		PointerHandsStatic[temp].SetActive(false);
	} // StopTutorial ()



	//------------------------------------------------------------------------------
	// RUN TUTORIAL
	//------------------------------------------------------------------------------
	IEnumerator RunTutorial()
	{
		yield return new WaitForSeconds(0.1f);
		if(delay != 10)
		{
			// Every hand is cleared before one is chosen, so at most one hand shows per pass.
			for(int i=1;i<=5;i++)
			{
				StopTutorial(i);
			}


			// 1st Hand
			if(PlayerPrefs.GetString(SharedPreferences.isLevel03Item01Completed) != "true")
			{
				// Items are checked in order from 1 to 5 and only the first unfinished one gets a
				// hand; with items 1 and 2 done, hand 3 appears after 1.5 s for 1 s.
				yield return new WaitForSeconds(1.3f);
				StartTutorial(1);
				
				yield return new WaitForSeconds(1f);
				StopTutorial(1);
			}
			else if(PlayerPrefs.GetString(SharedPreferences.isLevel03Item02Completed) != "true")
			{
				yield return new WaitForSeconds(1f);
				StartTutorial(2);
				
				yield return new WaitForSeconds(0.8f);
				StopTutorial(2);
			}
			else if(PlayerPrefs.GetString(SharedPreferences.isLevel03Item03Completed) != "true")
			{
				yield return new WaitForSeconds(1.5f);
				StartTutorial(3);
				
				yield return new WaitForSeconds(1f);
				StopTutorial(3);
			}
			else if(PlayerPrefs.GetString(SharedPreferences.isLevel03Item04Completed) != "true")
			{
				yield return new WaitForSeconds(1f);
				StartTutorial(4);
				
				yield return new WaitForSeconds(1.1f);
				StopTutorial(4);
			}
			else if(PlayerPrefs.GetString(SharedPreferences.isLevel03Item05Completed) != "true")
			{
				yield return new WaitForSeconds(1f);
				StartTutorial(5);
				
				yield return new WaitForSeconds(1.1f);
				StopTutorial(5);
			}
		}

		// Each pass starts the next, so the hint repeats until this object is disabled.
		StopCoroutine(RunTutorial());
		StartCoroutine(RunTutorial());
	} // RunTutorial ()

} // TutorialManagerMain03
