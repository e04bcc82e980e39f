/*
 * Keeps pointing the player at the first unfinished item of the level. RunTutorial starts on
 * enable and restarts itself at its end, so it loops while the object is active. Each pass hides
 * all five hands, then checks the completion strings stored in PlayerPrefs in order and briefly
 * shows the hand for the first item not marked "true".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialManagerMain07 : MonoBehaviour
{
    public GameObject[] PointerHands;


    public static GameObject[] PointerHandsStatic;

    /// <summary>
    /// Setting delay to 10 pauses the hints without ending the loop; Start sets it back to 1.
    /// </summary>
    public static int delay = 1;
    // Start is called before the first frame update
    void Start()
    {
        delay = 1;

    }

    private void OnEnable()
    {
        PointerHandsStatic = PointerHands;
        StartCoroutine(RunTutorial());
    }

    // Update is called once per frame
    void Update()
    {

    }


    public static void StartTutorial(int id)
    {
        // Ids 1 to 5 map to PointerHandsStatic[0] through [4].
        int j = id - 1;
        PointerHandsStatic[j].SetActive(true);
    }

    public static void StopTutorial(int id)
    {
        int j = id - 1;
        PointerHandsStatic[j].SetActive(false);
    }


    IEnumerator RunTutorial()
    {
        yield return new WaitForSeconds(0.1f);
        if (delay != 10)
        {
            for (int i = 1; i <= 5; i++)
            {
                StopTutorial(i);
            }
            if (PlayerPrefs.GetString(SharedPreferences.isLevel07Item01Completed) != "true")
            {
                yield return new WaitForSeconds(1.3f);
                StartTutorial(1);
                yield return new WaitForSeconds(1.2f);
                StopTutorial(1);
            }

            else if (PlayerPrefs.GetString(SharedPreferences.isLevel07Item02Completed) != "true")
            {
                // Items 2, 4 and 5 skip their hint while the matching popup's canStartTutorial is
                // true; later items are not checked on that pass, and the loop keeps polling.
                if (!JuicePopup.canStartTutorial)
                {
                    yield return new WaitForSeconds(1.2f);
                    StartTutorial(2);
                    yield return new WaitForSeconds(2.2f);
                    StopTutorial(2);
                }
            }

            else if (PlayerPrefs.GetString(SharedPreferences.isLevel07Item03Completed) != "true")
            {
                yield return new WaitForSeconds(1.5f);
                StartTutorial(3);
                yield return new WaitForSeconds(1.2f);
                StopTutorial(3);
            }

            else if (PlayerPrefs.GetString(SharedPreferences.isLevel07Item04Completed) != "true")
            {
                if (!DeoDorandPopup07.canStartTutorial)
                {
                    yield return new WaitForSeconds(1.2f);
                    StartTutorial(4);
                    yield return new WaitForSeconds(2.2f);
                    StopTutorial(4);
                }
            }

            else if (PlayerPrefs.GetString(SharedPreferences.isLevel07Item05Completed) != "true")
            {
                if (!SandwichPopup.canStartTutorial)
                {
                    yield return new WaitForSeconds(1.5f);
                    StartTutorial(5);
                    yield return new WaitForSeconds(2.3f);
                    StopTutorial(5);
                }
            }
        }
        // Each pass takes 0.1 seconds plus the hint time; for item 1 that is 0.1 + 1.3 + 1.2 = 2.6
        // seconds before the next pass.
        StopCoroutine(RunTutorial());
        StartCoroutine(RunTutorial());
    }
}
