/*
 * Shows and hides pointer hands for popup tutorials through static methods, which read the array
 * that OnEnable copies into a static field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialManager06Popup : MonoBehaviour
{
    public GameObject[] PointerHands;
    public static GameObject[] PointerHandsStatic;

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
        // Ids are offset by 12, so id 20 maps to index 8 and the array needs at least nine
        // entries.
        int CurrentID = id - 12;
        PointerHandsStatic[CurrentID].SetActive(true);
    }

    public static void StopTutorial(int id)
    {
        int CurrentID = id - 12;
        PointerHandsStatic[CurrentID].SetActive(false);
    }

    public static IEnumerator StartTutorialAfterDelay(int id)
    {
        yield return new WaitForSeconds(1f);
        StartTutorial(id);
    }

}
