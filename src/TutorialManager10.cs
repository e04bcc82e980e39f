/*
 * Shows and hides tutorial pointer arrows by id, picking the iPhone or iPad set from
 * MainMenuController.CheckDeviceType(). OnEnable copies the inspector arrays into static fields,
 * so the static methods work only after an instance has been enabled.
 */
using UnityEngine;
using System.Collections;

public class TutorialManager10 : MonoBehaviour
{

    public GameObject[] PointerArrows;
    public GameObject[] PointerArrowsIpad;

    public static GameObject[] PointerArrowsStatic;
    public static GameObject[] PointerArrowsStaticIpad;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        PointerArrowsStatic = PointerArrows;
        PointerArrowsStaticIpad = PointerArrowsIpad;

    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void StartTutorial(int id)
    {
        // Ids are 1-based: id 1 maps to index 0, and id 0 or an id past the array length throws.
        int number = id - 1;
        if (MainMenuController.CheckDeviceType() == "iphone")
        {
            PointerArrowsStatic[number].SetActive(true);
        }
        else
        {
            PointerArrowsStaticIpad[number].SetActive(true);
        }
    }

    public static void StopTutorial(int id)
    {
        int number = id - 1;
        if (MainMenuController.CheckDeviceType() == "iphone")
        {
            PointerArrowsStatic[number].SetActive(false);
        }
        else
        {
            PointerArrowsStaticIpad[number].SetActive(false);
        }
    }

    public static IEnumerator StartTutorialAfterDelay(int id)
    {
        // The method is static, so a caller must run it through StartCoroutine on some
        // MonoBehaviour.
        yield return new WaitForSeconds(0.4f);//wait time in seconds
        
        StartTutorial(id);
    }

}
