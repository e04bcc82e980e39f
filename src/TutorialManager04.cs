/*
 * Shows and hides tutorial pointers through static arrays that OnEnable copies from the Inspector,
 * so the static methods work only after an instance has been enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialManager04 : MonoBehaviour
{
    public GameObject[] PointerArrows, PointerHands;
    public static GameObject[] PointerArrowsStatic, PointerHandsStatic;

	void Start ()
    {
		
	}

    private void OnEnable()
    {
        PointerArrowsStatic = PointerArrows;
        PointerHandsStatic = PointerHands;
    }

    void Update ()
    {
		
	}

    public static void StartTutorial(int id)
    {
        int temp = id - 1;

        // Ids 1 to 8 select PointerArrowsStatic[id - 1]; ids 9 and up select PointerHandsStatic[id
        // - 9], so 9 gives hands[0] and 10 gives hands[1]. Ids below 1 fall outside the array.
        if (id <= 8)
        {
            PointerArrowsStatic[temp].SetActive(true);
        }
        else
        {
            temp = id - 9;
            PointerHandsStatic[temp].SetActive(true);
        }
    }

    public static void StopTutorial(int id)
    {
        int temp = id - 1;

        if (id <= 8)
        {
            PointerArrowsStatic[temp].SetActive(false);
        }
        else
        {
            temp = id - 9;
            PointerHandsStatic[temp].SetActive(false);
        }
    }

    public static IEnumerator StartTutorialAfterDelay(int id)
    {
        // This runs on whichever MonoBehaviour starts it, so disabling that object cancels the
        // pending hint.
        yield return new WaitForSeconds(1f);
        StartTutorial(id);
    }
}
