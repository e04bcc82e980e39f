/*
 * Loops a hand hint for the first Level 4 item whose PlayerPrefs flag is not "true". OnEnable
 * publishes the hands to a static array and starts RunTutorial, which restarts itself after every
 * pass for as long as the object stays enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialManagerMain04 : MonoBehaviour
{
    public GameObject[] PointerHands;
    public static GameObject[] PointerHandsStatic;
    
	void Start ()
    {
        // Start runs after the first OnEnable and resets delay to 1; while delay is 10, each pass
        // skips the hints but the loop keeps restarting.
        delay = 1;
	}

    private void OnEnable()
    {
        PointerHandsStatic = PointerHands;
        StartCoroutine(RunTutorial());
    }

    void Update ()
    {
		
	}

    public static void StartTutorial(int id)
    {
        int temp = id - 1;
        PointerHandsStatic[temp].SetActive(true);
    }

    public static void StopTutorial(int id)
    {
        int temp = id - 1;
        PointerHandsStatic[temp].SetActive(false);
    }

    public static int delay = 1;
    private IEnumerator RunTutorial()
    {
        yield return new WaitForSeconds(0.1f);

        if (delay != 10)
        {

            // All five hands are hidden first, so PointerHands needs at least five elements.
            for (int i = 1; i <= 5; i++)
            {
                StopTutorial(i);
            }

            #region Level 4
            #region Item 01 Tutorial
            // A missing key reads as an empty string and so counts as not completed. Only the
            // first incomplete item, checked from 1 to 5, gets a hint; for example, with items 1
            // and 2 done, hand 3 appears after 1.5 s and stays for 2.5 s.
            if (PlayerPrefs.GetString(SharedPreferences.isLevel04Item01Completed) != "true")
            {
                yield return new WaitForSeconds(1.3f);
                StartTutorial(1);
                yield return new WaitForSeconds(1f);
                StopTutorial(1);
            }
            #endregion

            #region Item 02 Tutorial
            else if (PlayerPrefs.GetString(SharedPreferences.isLevel04Item02Completed) != "true")
            {
                yield return new WaitForSeconds(1f);
                StartTutorial(2);
                yield return new WaitForSeconds(0.8f);
                StopTutorial(2);
            }
            #endregion

            #region Item 03 Tutorial
            else if (PlayerPrefs.GetString(SharedPreferences.isLevel04Item03Completed) != "true")
            {
                yield return new WaitForSeconds(1.5f);
                StartTutorial(3);
                yield return new WaitForSeconds(2.5f);
                StopTutorial(3);
            }
            #endregion

            #region Item 04 Tutorial
            else if (PlayerPrefs.GetString(SharedPreferences.isLevel04Item04Completed) != "true")
            {
                yield return new WaitForSeconds(1f);
                StartTutorial(4);
                yield return new WaitForSeconds(0.8f);
                StopTutorial(4);
            }
            #endregion

            #region Item 05 Tutorial
            else if (PlayerPrefs.GetString(SharedPreferences.isLevel04Item05Completed) != "true")
            {
                yield return new WaitForSeconds(1.5f);
                StartTutorial(5);
                yield return new WaitForSeconds(1f);
                StopTutorial(5);
            }
            #endregion
            #endregion
        }

        // StopCoroutine is given a fresh enumerator rather than the running one. The new
        // RunTutorial then repeats the check after 0.1 s, plus the time of any hint it shows.
        StopCoroutine(RunTutorial());
        StartCoroutine(RunTutorial());
    }
}
