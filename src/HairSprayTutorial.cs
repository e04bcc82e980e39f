/*
 * Shows and hides tutorial pointer hands by id: id 7 maps to PointersHandsStatic[0] and id 8 to
 * PointersHandsStatic[1]. OnEnable copies the inspector array into the static field, and the
 * static methods read that field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HairSprayTutorial : MonoBehaviour
{
    public GameObject[] PointersHands;
    public static GameObject[] PointersHandsStatic;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnEnable()
    {
        PointersHandsStatic = PointersHands;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public static void StartTutorial(int id)
    {
        int i = id - 7;
        PointersHandsStatic[i].SetActive(true);
    }

    public static void StopTutorial(int id)
    {
        int i = id - 7;
        PointersHandsStatic[i].SetActive(false);
    }

    public static IEnumerator StartTutorialAfterDelay(int id)
    {
        yield return new WaitForSeconds(1);
        StartTutorial(id);
    }
}
