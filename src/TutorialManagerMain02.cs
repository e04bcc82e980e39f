/*
 * Loops a pointer-hand hint that points at the first unfinished item of five level 2 items.
 * OnEnable publishes the PointerHands array to a static field and starts RunTutorial. RunTutorial
 * hides all five hands, flashes the hand for the first incomplete item and then starts itself
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutorialManagerMain02 : MonoBehaviour
{
    public GameObject[] PointerHands;

    public static GameObject[] PointerHandsStatic;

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

    // Update is called once per frame
    void Update()
    {

    }

    public static void StartTutorial(int id)
    {
        // Ids are 1-based: id 1 uses element 0, so the array needs at least five entries.
        int i = id - 1;
        PointerHandsStatic[i].SetActive(true);
    }

    public static void StopTutorial(int id)
    {
        int i = id - 1;
        PointerHandsStatic[i].SetActive(false);
    }

    /// <summary>
    /// A value of 10 skips the hints while the loop keeps running; both the initializer and Start
    /// set it to 1.
    /// </summary>
    public static int delay = 1;
    private IEnumerator RunTutorial()
    {
        yield return new WaitForSeconds(0.1f);

        if (delay != 10)
        {
            for (int i = 1; i <= 5; i++)
            {
                StopTutorial(i);
            }

            // Example with the first item unfinished: a 0.1 s wait, then 1.3 s, then the hand
            // shows for 1.0 s, so each cycle lasts about 2.4 s; with all five complete only the
            // 0.1 s wait remains.
            if (PlayerPrefs.GetString(SharedPreferences.isLevel02Item01Completed) != "true")
            {
                yield return new WaitForSeconds(1.3f);
                StartTutorial(1);
                yield return new WaitForSeconds(1.0f);
                StopTutorial(1);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.isLevel02Item02Completed) != "true")
            {
                yield return new WaitForSeconds(1.0f);
                StartTutorial(2);
                yield return new WaitForSeconds(0.8f);
                StopTutorial(2);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.isLevel02Item03Completed) != "true")
            {
                yield return new WaitForSeconds(1.5f);
                StartTutorial(3);
                yield return new WaitForSeconds(1.0f);
                StopTutorial(3);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.isLevel02Item04Completed) != "true")
            {
                yield return new WaitForSeconds(1.0f);
                StartTutorial(4);
                yield return new WaitForSeconds(0.8f);
                StopTutorial(4);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.isLevel02Item05Completed) != "true")
            {
                yield return new WaitForSeconds(1.5f);
                StartTutorial(5);
                yield return new WaitForSeconds(1.0f);
                StopTutorial(5);
            }
        }

        StopCoroutine(RunTutorial());
        // Each pass rechecks the flags, so the hint moves on as items are completed.
        StartCoroutine(RunTutorial());
    }


}
