/*
 * Loops a hint that points at the first unfinished item of a five-item sequence. OnEnable
 * publishes the inspector hands to a static array and starts RunTutorial. RunTutorial hides every
 * hand, checks the saved completion flags in order, and briefly shows the hand for the first item
 * not marked "true". It then starts itself again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialManagerMain06 : MonoBehaviour
{
    public GameObject[] PointerHands;
    public static GameObject[] PointerHandsStatic;

    /// <summary>
    /// The cycle runs only while this is not 10; Start resets it to 1.
    /// </summary>
    public static int delay = 1;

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
        // Ids are 1-based, so id 1 uses index 0 and ids 1 to 5 need five hands.
        int CurrentID = id - 1;
        PointerHandsStatic[CurrentID].SetActive(true);
    }

    public static void StopTutorial(int id)
    {
        int CurrentID = id - 1;
        PointerHandsStatic[CurrentID].SetActive(false);
    }

    IEnumerator RunTutorial()
    {
        yield return new WaitForSeconds(0.1f);
        if (delay != 10) // stop tutorial check
        {
            //----------------------------------------------------------------------------------Stopping all the tutorial

            for (int i = 1; i <= 5; i++)
            {
                // Hides hands 1 to 5 so that at most one is visible per cycle.
                StopTutorial(i);
            }

            //----------------------------------------------------------------------------------Start tutorial One by one           
            
            if(PlayerPrefs.GetString(SharedPreferences.isLevel06Item01Completed) != "true")
            {
                // Only the first item whose PlayerPrefs value is not "true" is pointed at; with
                // items 01 and 02 done, a cycle waits 0.1 + 1.5 s, shows hand 3 for 1.2 s and
                // restarts.
                yield return new WaitForSeconds(1.3f);    // first tutorial start time
                StartTutorial(1);
                yield return new WaitForSeconds(1.2f);   // last tutorial stop time
                StopTutorial(1);
            }
            else if(PlayerPrefs.GetString(SharedPreferences.isLevel06Item02Completed) != "true")
            {
                yield return new WaitForSeconds(1f);    // second tutorial start time
                StartTutorial(2);
                yield return new WaitForSeconds(1.2f);   // last tutorial stop time
                StopTutorial(2);
            }
            else if(PlayerPrefs.GetString(SharedPreferences.isLevel06Item03Completed) != "true")
            {
                yield return new WaitForSeconds(1.5f);    // third tutorial start time
                StartTutorial(3);
                yield return new WaitForSeconds(1.2f);   // last tutorial stop time
                StopTutorial(3);
            }
            else if(PlayerPrefs.GetString(SharedPreferences.isLevel06Item04Completed) != "true")
            {
                yield return new WaitForSeconds(1.2f);    // fourth tutorial start time
                StartTutorial(4);
                yield return new WaitForSeconds(1.2f);   // last tutorial stop time
                StopTutorial(4);
            }
            else if(PlayerPrefs.GetString(SharedPreferences.isLevel06Item05Completed) != "true")
            {
                yield return new WaitForSeconds(1.5f);    // fifth tutorial start time
                StartTutorial(5);
                yield return new WaitForSeconds(1.3f);   // last tutorial stop time
                StopTutorial(5);
            }

            //-----------------------------------------------------------------------------------End of the tutorial

        }
        StopCoroutine(RunTutorial());
        // Begins a fresh run, so the check repeats while the object is active; once all five flags
        // read "true", each cycle only hides the hands after 0.1 s.
        StartCoroutine(RunTutorial());
    }
}
