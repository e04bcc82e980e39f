/*
 * Loops a Level 10 hint. Each cycle hides all five pointer hands, then briefly shows the hand for
 * the first item whose PlayerPrefs completion flag is not "true". OnEnable publishes the inspector
 * array to a static field and starts the coroutine, which restarts itself at its end, so the cycle
 * repeats while the object is active.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;

public class TutorialManagerMain10 : MonoBehaviour {

	public GameObject[] PointerHands;
	public static GameObject[] PointerHandsStatic;
    /// <summary>
    /// While delay equals 10, each cycle skips the hints and only waits 0.1 seconds before
    /// restarting.
    /// </summary>
    public static int delay = 1;

    void Start ()
    {
        delay = 1;
    }

	//called after awake
	void OnEnable()
	{
		PointerHandsStatic = PointerHands;
		
		StartCoroutine(RunTutorial());
    }
	
	void Update ()
	{
		
	}

	public static void StartTutorial(int id)
	{
		// Ids are 1-based: id 5 maps to index 4, so PointerHands needs at least five entries for
		// the loop below.
		int number = id - 1;
		PointerHandsStatic[number].SetActive(true);
	}

	public static void StopTutorial(int id)
	{
		int number = id - 1;
		PointerHandsStatic[number].SetActive(false);
	}

	IEnumerator RunTutorial()
	{
        yield return new WaitForSeconds(0.1f);//wait time in seconds

        if (delay != 10)
        {
            for (int i = 1; i <= 5; i++)
            {
                StopTutorial(i);
            }

            // Only one hand shows per cycle. Once item 1 is flagged "true", the next cycle moves
            // on to item 2, and when all five are flagged nothing is shown.
            if (PlayerPrefs.GetString(SharedPreferences.isLevel10Item01Completed) != "true")
            {
                yield return new WaitForSeconds(1.3f);
                StartTutorial(1);
                yield return new WaitForSeconds(1f);
                StopTutorial(1);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.isLevel10Item02Completed) != "true")
            {
                yield return new WaitForSeconds(1.2f);
                StartTutorial(2);
                yield return new WaitForSeconds(1f);
                StopTutorial(2);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.isLevel10Item03Completed) != "true")
            {
                yield return new WaitForSeconds(1.5f);
                StartTutorial(3);
                yield return new WaitForSeconds(0.9f);
                StopTutorial(3);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.isLevel10Item04Completed) != "true")
            {
                yield return new WaitForSeconds(1.2f);
                StartTutorial(4);
                yield return new WaitForSeconds(1f);
                StopTutorial(4);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.isLevel10Item05Completed) != "true")
            {
                yield return new WaitForSeconds(1.5f);
                StartTutorial(5);
                yield return new WaitForSeconds(0.95f);
                StopTutorial(5);
            }
        }

        StopCoroutine(RunTutorial());
        // The restart repeats the cycle. For item 1 one pass takes 0.1 + 1.3 + 1 = 2.4 seconds.
        StartCoroutine(RunTutorial());
    }
}
