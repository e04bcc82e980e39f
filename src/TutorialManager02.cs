/*
 * Shows and hides the level 2 tutorial hint objects through static methods, so other scripts can
 * call them without an instance reference. On enable, each public array gives one element, picked
 * by device type, to a matching static field. StartTutorial and StopTutorial then switch hints on
 * or off by an id from 1 to 6. The mud, dent and crack hints also hide those children whose
 * Level2Controller removal flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutorialManager02 : MonoBehaviour
{
    public GameObject[] RingSelectionBtn;
    public GameObject[] Muds;
    public GameObject[] Dents;
    public GameObject[] Cracks;
    public GameObject[] Thumbs;
    public GameObject[] Spray;

    /// <summary>
    /// These hold the choices of the last enabled instance and stay null until OnEnable runs, so
    /// the static methods depend on it having run.
    /// </summary>
    public static GameObject RingSelectionBtnStatic;
    public static GameObject MudsStatic;
    public static GameObject DentsStatic;
    public static GameObject CrackStatic;
    public static GameObject ThumbsStatic;
    public static GameObject SprayStatic;


    private string deviceType;
    private int index;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        deviceType = MainMenuController.CheckDeviceType();
        // Index 0 is used for "iphone" and 1 for any other result, so every array needs at least
        // two elements.
        if (deviceType == "iphone")
        {
            index = 0;
        }
        else
        {
            index = 1;
        }

        RingSelectionBtnStatic = RingSelectionBtn[index];
        MudsStatic = Muds[index];
        DentsStatic = Dents[index];
        CrackStatic = Cracks[index];
        ThumbsStatic = Thumbs[index];
        SprayStatic = Spray[index];
    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void StartTutorial(int id)
    {
        // Ids outside 1 to 6 match no case and do nothing.
        switch (id)
        {
            case 1:
                RingSelectionBtnStatic.SetActive(true);
                break;
            case 2:
                // Unlike the other ids, the mud hint checks the first item's completion flag and
                // stays hidden once that item is done.
                if (PlayerPrefs.GetString(SharedPreferences.isLevel02Item01Completed) != "true")
                {
                    MudsStatic.SetActive(true);
                }
                else
                {
                    MudsStatic.SetActive(false);
                }
                // Children are found by name, so the hint object must keep children named Mud01 to
                // Mud04; a mud already removed keeps its hint hidden.
                if (Level2Controller.Mud01Removed) MudsStatic.gameObject.transform.Find("Mud01").gameObject.SetActive(false);
                if (Level2Controller.Mud02Removed) MudsStatic.gameObject.transform.Find("Mud02").gameObject.SetActive(false);
                if (Level2Controller.Mud03Removed) MudsStatic.gameObject.transform.Find("Mud03").gameObject.SetActive(false);
                if (Level2Controller.Mud04Removed) MudsStatic.gameObject.transform.Find("Mud04").gameObject.SetActive(false);
                break;
            case 3:
                DentsStatic.SetActive(true);
                if (Level2Controller.Dent01Removed) DentsStatic.gameObject.transform.Find("Dent01").gameObject.SetActive(false);
                if (Level2Controller.Dent02Removed) DentsStatic.gameObject.transform.Find("Dent02").gameObject.SetActive(false);
                if (Level2Controller.Dent03Removed) DentsStatic.gameObject.transform.Find("Dent03").gameObject.SetActive(false);
                break;
            case 4:
                CrackStatic.SetActive(true);
                if (Level2Controller.Crack01Removed) CrackStatic.gameObject.transform.Find("Crack01").gameObject.SetActive(false);
                if (Level2Controller.Crack02Removed) CrackStatic.gameObject.transform.Find("Crack02").gameObject.SetActive(false);
                if (Level2Controller.Crack03Removed) CrackStatic.gameObject.transform.Find("Crack03").gameObject.SetActive(false);
                if (Level2Controller.Crack04Removed) CrackStatic.gameObject.transform.Find("Crack04").gameObject.SetActive(false);
                break;
            case 5:
                ThumbsStatic.SetActive(true);
                break;
            case 6:
                SprayStatic.SetActive(true);
                break;
        }
    }

    public static void StopTutorial(int id)
    {
        switch (id)
        {
            case 1:
                RingSelectionBtnStatic.SetActive(false);
                break;
            case 2:
                MudsStatic.SetActive(false);
                break;
            case 3:
                DentsStatic.SetActive(false);
                break;
            case 4:
                CrackStatic.SetActive(false);
                break;
            case 5:
                ThumbsStatic.SetActive(false);
                break;
            case 6:
                SprayStatic.SetActive(false);
                break;
        }
    }

    public static IEnumerator startTutorialAfterDelay(int id)
    {
        // As a static iterator this must be started through some MonoBehaviour's StartCoroutine;
        // it waits 0.1 seconds before showing the hint.
        yield return new WaitForSeconds(0.1f);
        StartTutorial(id);
    }

}
