/*
 * Shows and hides the popup hint hands through static methods, using an array made static in
 * OnEnable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialManager07Popups : MonoBehaviour
{
    //ToolTip Level
    public GameObject[] PointerHands;

    public static GameObject[] PointerHandsStatic;

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnEnable()
    {
        PointerHandsStatic = PointerHands;
    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Ids start at 5, so id 7 shows PointerHandsStatic[2], and SandwichPopup's ids 6 and 7 need at
    /// least three hands.
    /// </summary>
    public static void StartTutorial(int id)
    {
        int j = id - 5;
        PointerHandsStatic[j].SetActive(true);
    }

    public static void StopTutorial(int id)
    {
        int j = id - 5;
        PointerHandsStatic[j].SetActive(false);
    }

    public static IEnumerator StartTutorialAfterDelay(int id)
    {
        yield return new WaitForSeconds(0.8f);
        StartTutorial(id);
    }
}
