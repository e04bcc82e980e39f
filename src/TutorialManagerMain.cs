/*
 * Repeatedly flashes a pointer hand at the first level-one item, checked in order from one to
 * five, whose completed flag is not "true". OnEnable publishes the hand array as a static field
 * and starts RunTutorial. RunTutorial waits 0.1 seconds, hides all five hands, flashes one hand,
 * then starts itself again. Setting the static delay to 10 suppresses the flashing while the loop
 * keeps cycling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialManagerMain : MonoBehaviour
{
    public GameObject[] PointerHands;
    public static GameObject[] PointerHandsStatic;
    /// <summary>
    /// Acts as a switch: the value 10 turns hints off in RunTutorial and StartTutorialAfterDelay;
    /// Start resets it to 1.
    /// </summary>
    public static int delay = 1;
    // Use this for initialization
    void Start()
    {
        delay = 1;
    }

    void OnEnable()
    {
        PointerHandsStatic = PointerHands;
        StartCoroutine(RunTutorial());
    }

    void Update()
    {

    }

    public static void StartTutorial(int id)
    {
        int pointerID = id - 1;
        PointerHandsStatic[pointerID].SetActive(true);
    }

    public static void StopTutorial(int id)
    {
        int pointerID = id - 1;
        PointerHandsStatic[pointerID].SetActive(false);
    }

    public static IEnumerator StartTutorialAfterDelay(int id)
    {
        // Converts the 1-based ID; after a one-second wait the hand shows for one second.
        int pointerID = id - 1;
        if (delay != 10)
        {
            yield return new WaitForSeconds(1f);

            PointerHandsStatic[pointerID].SetActive(true);
            yield return new WaitForSeconds(1f);
            PointerHandsStatic[pointerID].SetActive(false);
        } 
    }

    IEnumerator RunTutorial()
    {
        yield return new WaitForSeconds(0.1f);
        if (delay != 10)
        {

            StopTutorial(1);
            StopTutorial(2);
            StopTutorial(3);
            StopTutorial(4);
            StopTutorial(5);

            // Each branch has its own lead-in and display time; for example, item 3 waits 1.5 s
            // and shows for 3 s. Once all five items are complete no hand appears and the loop
            // just repeats every 0.1 s.
            if (PlayerPrefs.GetString(SharedPreferences.isLevel01Item01Completed) != "true")
            {
                yield return new WaitForSeconds(1.3f);
                StartTutorial(1);
                yield return new WaitForSeconds(1f);
                StopTutorial(1);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.isLevel01Item02Completed) != "true")
            {
                yield return new WaitForSeconds(1f);
                StartTutorial(2);
                yield return new WaitForSeconds(0.8f);
                StopTutorial(2);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.isLevel01Item03Completed) != "true")
            {
                yield return new WaitForSeconds(1.5f);
                StartTutorial(3);
                yield return new WaitForSeconds(3f);
                StopTutorial(3);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.isLevel01Item04Completed) != "true")
            {
                yield return new WaitForSeconds(1f);
                StartTutorial(4);
                yield return new WaitForSeconds(0.8f);
                StopTutorial(4);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.isLevel01Item05Completed) != "true")
            {
                yield return new WaitForSeconds(1.5f);
                StartTutorial(5);
                yield return new WaitForSeconds(3f);
                StopTutorial(5);
            }
        }

        StopCoroutine(RunTutorial());
        // A fresh copy continues the loop until the object is disabled.
        StartCoroutine(RunTutorial());
    }
}
