/*
 * Shows hint pointer hands in a loop that repeats while the object is enabled. Each cycle hides
 * all five hands, then picks the first item whose PlayerPrefs completion key is not "true". It
 * flashes that item's hand for about a second, except that items 2, 4 and 5 are skipped while
 * their popup's canStartTutorial is true.
 */
using UnityEngine;
using System.Collections;

public class TutorialManagerMain08 : MonoBehaviour
{

	public GameObject[] PointerHands;

	public static GameObject[] PointerHandsStatic;

	/// <summary>
	/// A value of 10 suppresses the hints while the loop keeps polling; Start resets it to 1.
	/// </summary>
	public static int delay = 1;

	void Start ()
	{
		delay = 1;
	}

	void OnEnable ()
	{
		PointerHandsStatic = PointerHands;
		StartCoroutine (RunTutorial ());
	}

	void Update ()
	{
	}

	public static void StartTutorial (int id)
	{
		// The id is 1-based, so an id of 0 or one above the array length throws.
		var j = id - 1;
		PointerHandsStatic [j].SetActive (true);
	}

	public static void StopTutorial (int id)
	{
		var j = id - 1;
		PointerHandsStatic [j].SetActive (false);
	}

	IEnumerator RunTutorial ()
	{
	
		yield return new WaitForSeconds (0.1f);
		
		if (delay != 10) {
		
			// Hiding all five first clears any hand left showing from an earlier cycle.
			for (int i=1; i<=5; i++) {
			
				StopTutorial (i);
			}							
		
			if (PlayerPrefs.GetString (SharedPreferences.isLevel08Item01Completed) != "true") {
			
				yield return new WaitForSeconds (1.3f);
				TutorialManagerMain08.StartTutorial (1);
				yield return new WaitForSeconds (1.2f);
				StopTutorial (1);
				
			} else if (PlayerPrefs.GetString (SharedPreferences.isLevel08Item02Completed) != "true") {
				
				if (JuicePopup.canStartTutorial == false) {
					
					yield return new WaitForSeconds (1.2f);
					TutorialManagerMain08.StartTutorial (2);
					yield return new WaitForSeconds (1.2f);
					StopTutorial (2);
				}
				
			} else if (PlayerPrefs.GetString (SharedPreferences.isLevel08Item03Completed) != "true") {
			
				yield return new WaitForSeconds (1.5f);
				TutorialManagerMain08.StartTutorial (3);
				yield return new WaitForSeconds (1.1f);
				StopTutorial (3);
				
			} else if (PlayerPrefs.GetString (SharedPreferences.isLevel08Item04Completed) != "true") {
								
				if (DeoDorandPopup07.canStartTutorial == false) {
				
					yield return new WaitForSeconds (1.2f);
					TutorialManagerMain08.StartTutorial (4);
					yield return new WaitForSeconds (0.9f);
					StopTutorial (4);
				}
				
			} else if (PlayerPrefs.GetString (SharedPreferences.isLevel08Item05Completed) != "true") {
				
				if (SandwichPopup.canStartTutorial == false) {
				
					yield return new WaitForSeconds (1.5f);
					TutorialManagerMain08.StartTutorial (5);
					yield return new WaitForSeconds (1.0f);
					StopTutorial (5);
				}
			}
		}
		
		StopCoroutine (RunTutorial ());
		// Restarting at the end repeats the check about every 0.1 s plus any hint time, so the
		// hint moves on as items are completed.
		StartCoroutine (RunTutorial ());
	}
}
