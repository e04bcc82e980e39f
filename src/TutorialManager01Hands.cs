/*
 * Gives static access to a set of pointer-hand objects by 1-based tutorial ID, so other scripts
 * can show or hide a hand without a reference to this component. OnEnable copies the inspector
 * array into the static field, and that must happen before any static call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialManager01Hands : MonoBehaviour
{

    public GameObject[] PointerHands;
    public static GameObject[] PointerHandsStatic;
    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        PointerHandsStatic = PointerHands;
    }

    void Update()
    {

    }

    public static void StartTutorial(int id)
    {
        // IDs are 1-based: tutorial 5 shows PointerHands[4].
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
        yield return new WaitForSeconds(0.8f);
        StartTutorial(id);
    }

    /// <summary>
    /// Hides hands 8–11, flashes the deo hand for one second if its flag is set, then the bread
    /// hand if that flag is set, and restarts itself. An unset flag ends the sequence.
    /// </summary>
    IEnumerator StartReadyItemsTutorial()
    {
        yield return new WaitForSeconds(0.1f);

        for (int i = 8; i <= 11; i++)
        {
            StopTutorial(i);
        }

        int id = 0;

        if (PlayerPrefs.GetString(SharedPreferences.isDeoFull) == "true")
        {
            // iPhone layouts use hands 9 and 8; other devices use 11 and 10.
            if (MainMenuController.CheckDeviceType() == "iphone")
            {
                id = 9; //Deo
            }
            else
            {
                id = 11; //Deo
            }
            yield return new WaitForSeconds(2f);
            StartTutorial(id);
            yield return new WaitForSeconds(1f);
            StopTutorial(id);
        }
        else
        {
            yield break;
        }

        if (PlayerPrefs.GetString(SharedPreferences.isBreakFastReady) == "true")
        {
            if (MainMenuController.CheckDeviceType() == "iphone")
            {
                id = 8; //bread
            }
            else
            {
                id = 10; //bread
            }
            yield return new WaitForSeconds(2f);
            StartTutorial(id);
            yield return new WaitForSeconds(1f);
            StopTutorial(id);
        }
        else
        {
            yield break;
        }

        StopCoroutine(StartReadyItemsTutorial());
        StartCoroutine(StartReadyItemsTutorial());
    }
}
