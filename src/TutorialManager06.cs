/*
 * Shows and hides tutorial pointer arrows by 1-based id through static methods, using the array
 * that OnEnable copies from the inspector field into a static one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialManager06 : MonoBehaviour
{
    public GameObject[] PointerArrows;
    public static GameObject[] PointerArrowsStatic;

    void Start()
    {

    }
    void OnEnable()
    {
        PointerArrowsStatic = PointerArrows;
    }
    void Update()
    {

    }

    public static void StartTutorial(int id)
    {
        // Ids start at 1, so id 3 lights the arrow at index 2.
        int CurrentID = id - 1;
        PointerArrowsStatic[CurrentID].SetActive(true);
    }

    public static void StopTutorial(int id)
    {
        int CurrentID = id - 1;
        PointerArrowsStatic[CurrentID].SetActive(false);
    }

    public static IEnumerator StartTutorialAfterDelay(int id)
    {
        yield return new WaitForSeconds(1f);
        StartTutorial(id);
    }

}
