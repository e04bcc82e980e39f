/*
 * Shows and hides the level's hint pointers through static methods that use arrays copied into
 * static fields in OnEnable, so static calls work only after an instance has been enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialManager07 : MonoBehaviour
{

    //ToolTip Level
    public GameObject[] PointerArrows;
    public GameObject[] PointerHands;

    public static GameObject[] PointerArrowsStatic;
    public static GameObject[] PointerHandsStatic;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnEnable()
    {
        PointerArrowsStatic = PointerArrows;
        PointerHandsStatic = PointerHands;
    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Ids 1 to 4 select PointerArrowsStatic[id - 1]; larger ids select PointerHandsStatic[id - 5],
    /// so id 6 shows hand 1.
    /// </summary>
    public static void StartTutorial(int id)
    {
        int j = id - 1;
        if (id <= 4)
        {
            PointerArrowsStatic[j].SetActive(true);
        }
        else
        {
            j = id - 5;
            PointerHandsStatic[j].SetActive(true);
        }
    }

    public static void StopTutorial(int id)
    {
        int j = id - 1;
        if (id <= 4)
        {
            PointerArrowsStatic[j].SetActive(false);
        }
        else
        {
            j = id - 5;
            PointerHandsStatic[j].SetActive(false);
        }
    }

    /// <summary>
    /// This must be run through StartCoroutine; it shows the pointer after 0.5 seconds.
    /// </summary>
    public static IEnumerator StartTutorialAfterDelay(int id)
    {
        yield return new WaitForSeconds(0.5f);
        StartTutorial(id);
    }
}
