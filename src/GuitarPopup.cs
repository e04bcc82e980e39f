/*
 * Runs a guitar repair puzzle of six wires, each clicked through stages 0, 1 and 2 with matching
 * button and wire sprites, and closes itself once all six reach stage 2. Tutorial pointers lead
 * the player through the wires in a fixed order: right top, middle, bottom, then left top, middle,
 * bottom. A click hides every pointer, and StartTutorial re-shows the current one after 0.25 s.
 * Once a wire is finished, Update hides its pointer while RunGuitaarTutorial shows the next. A
 * polling coroutine started in OnEnable checks for completion every 0.5 s, sets isGuitarRepaired
 * and isPopupClosed, and deactivates the popup.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GuitarPopup : MonoBehaviour
{
    public GameObject Wires;
    public GameObject Buttons;

    public GameObject Particles;

    /// <summary>
    /// Stage of each wire, 0 to 2, which is also the index into the sprite arrays; TutorialPointers
    /// 0 to 5 follow the order listed here.
    /// </summary>
    int RightTopIndex, RightMiddleIndex, RightBottomIndex, LeftTopIndex, LeftMiddleIndex, LeftBottomIndex;
    /// <summary>
    /// Static flags reset on each activation; isGuitarRepaired turns true only when all six wires
    /// are at stage 2.
    /// </summary>
    public static bool isGuitarRepaired;
    public static bool isPopupClosed;

    public GameObject[] TutorialPointers;

    // Start is called before the first frame update
    void Start()
    {
        // Start runs once, so the open sound plays only on the first showing, not on reopening.
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
    }

    private void OnEnable()
    {
        ResetAllObjectsAtStart();
        // The reset runs first so the completion poll starts with every index at 0.
        StartCoroutine(CloseGuitarPopupAfterCompletion());
    }

    // Update is called once per frame
    void Update()
    {
        // Starts a new RunGuitaarTutorial every frame, each acting 0.25 s later, so the pointer
        // display trails the indices by that delay. The checks below hide each finished wire's
        // pointer.
        StartCoroutine(RunGuitaarTutorial());
        if (RightTopIndex >= 2)
        {
            TutorialPointers[0].SetActive(false);
        }
        if (RightMiddleIndex >= 2)
        {
            TutorialPointers[1].SetActive(false);
        }
        if (RightBottomIndex >= 2)
        {
            TutorialPointers[2].SetActive(false);
        }
        if (LeftTopIndex >= 2)
        {
            TutorialPointers[3].SetActive(false);
        }
        if (LeftMiddleIndex >= 2)
        {
            TutorialPointers[4].SetActive(false);
        }
        if (LeftBottomIndex >= 2)
        {
            TutorialPointers[5].SetActive(false);
        }
    }

    public void OnClickWireButtons(int Btn_ID)
    {
        // Every click first hides all six pointers. Only a wire moved to stage 1 brings its own
        // pointer back, and the next wire's pointer comes from RunGuitaarTutorial.
        for (int i = 0; i < 6; i++)
        {
            TutorialPointers[i].SetActive(false);    
        }
        switch (Btn_ID)
        {
            case 1:
                // A wire stops at stage 2, after which further clicks only hide the pointers.
                // Example: the first click sets RightTopIndex to 1, loads WireRightButtons[1] and
                // WiresRightTop[1], and re-shows pointer 0 after 0.25 s. The second click sets it
                // to 2, and Update then hides pointer 0.
                if (RightTopIndex < 2)
                {
                    PlayRandomGuitarBtnSounds();
                    RightTopIndex++;
                    Buttons.gameObject.transform.Find("RightTop").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WireRightButtons[RightTopIndex]);
                    Wires.gameObject.transform.Find("RightTop").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresRightTop[RightTopIndex]);
                    if (RightTopIndex == 1)
                    {
                        StartCoroutine(StartTutorial(0));
                    }
                }
                break;
            case 2:
                if (RightMiddleIndex < 2)
                {
                    PlayRandomGuitarBtnSounds();
                    RightMiddleIndex++;
                    Buttons.gameObject.transform.Find("RightMiddle").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WireRightButtons[RightMiddleIndex]);
                    Wires.gameObject.transform.Find("RightMiddle").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresRightMiddle[RightMiddleIndex]);
                    if (RightMiddleIndex == 1)
                    {
                        StartCoroutine(StartTutorial(1));
                    }
                }
                break;
            case 3:
                if (RightBottomIndex < 2)
                {
                    PlayRandomGuitarBtnSounds();
                    RightBottomIndex++;
                    Buttons.gameObject.transform.Find("RightBottom").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WireRightButtons[RightBottomIndex]);
                    Wires.gameObject.transform.Find("RightBottom").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresRightBottom[RightBottomIndex]);
                    if (RightBottomIndex == 1)
                    {
                        StartCoroutine(StartTutorial(2));
                    }
                }
                break;
            case 4:
                if (LeftTopIndex < 2)
                {
                    PlayRandomGuitarBtnSounds();
                    LeftTopIndex++;
                    // The left wires share the WiresLeftButtons sprites, as the right ones share
                    // WireRightButtons.
                    Buttons.gameObject.transform.Find("LeftTop").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresLeftButtons[LeftTopIndex]);
                    Wires.gameObject.transform.Find("LeftTop").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresLeftTop[LeftTopIndex]);
                    if (LeftTopIndex == 1)
                    {
                        StartCoroutine(StartTutorial(3));
                    }
                }
                break;
            case 5:
                if (LeftMiddleIndex < 2)
                {
                    PlayRandomGuitarBtnSounds();
                    LeftMiddleIndex++;
                    Buttons.gameObject.transform.Find("LeftMiddle").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresLeftButtons[LeftMiddleIndex]);
                    Wires.gameObject.transform.Find("LeftMiddle").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresLeftMiddle[LeftMiddleIndex]);
                    if (LeftMiddleIndex == 1)
                    {
                        StartCoroutine(StartTutorial(4));
                    }
                }
                break;
            case 6:
                if (LeftBottomIndex < 2)
                {
                    PlayRandomGuitarBtnSounds();
                    LeftBottomIndex++;
                    Buttons.gameObject.transform.Find("LeftBottom").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresLeftButtons[LeftBottomIndex]);
                    Wires.gameObject.transform.Find("LeftBottom").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresLeftBottom[LeftBottomIndex]);
                    if (LeftBottomIndex == 1)
                    {
                        StartCoroutine(StartTutorial(5));
                    }
                }
                break;
        }
    }

    IEnumerator RunGuitaarTutorial()
    {
        yield return new WaitForSeconds(0.25f);
        // Each pointer after the first appears when the wire before it is finished and its own is
        // not; for example, RightTopIndex 2 with RightMiddleIndex 0 or 1 shows pointer 1. Pointer
        // 0 is shown only by the reset and by StartTutorial(0).
        if (RightTopIndex >= 2 && RightMiddleIndex < 2)
        {
            TutorialPointers[1].SetActive(true);
        }
        if (RightMiddleIndex >= 2 && RightBottomIndex < 2)
        {
            TutorialPointers[2].SetActive(true);
        }
        if (RightBottomIndex >= 2 && LeftTopIndex < 2)
        {
            TutorialPointers[3].SetActive(true);
        }
        if (LeftTopIndex >= 2 && LeftMiddleIndex < 2)
        {
            TutorialPointers[4].SetActive(true);
        }
        if (LeftMiddleIndex >= 2 && LeftBottomIndex < 2)
        {
            TutorialPointers[5].SetActive(true);
        }
    }

    IEnumerator StartTutorial(int id)
    {
        yield return new WaitForSeconds(0.25f);
        TutorialPointers[id].SetActive(true);
    }
    IEnumerator CloseGuitarPopupAfterCompletion()
    {
        yield return new WaitForSeconds(0.5f);
        // Completion needs every wire at exactly stage 2, which clicks cannot exceed.
        if (RightTopIndex == 2 && RightMiddleIndex == 2 && RightBottomIndex == 2 &&
           LeftTopIndex == 2 && LeftMiddleIndex == 2 && LeftBottomIndex == 2)
        {
            isGuitarRepaired = true;
            Particles.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
            yield return new WaitForSeconds(0.8f);
            Particles.SetActive(false);
            OnCloseGuitarPopup();
        }
        base.StopCoroutine(CloseGuitarPopupAfterCompletion());
        // Starting a fresh copy keeps the check repeating every 0.5 s while the popup is active;
        // OnEnable starts the loop again on each activation.
        base.StartCoroutine(CloseGuitarPopupAfterCompletion());
    }
    public void OnCloseGuitarPopup()
    {
        isPopupClosed = true;
        for (int i = 0; i < 6; i++)
        {
            TutorialPointers[i].SetActive(false);
        }
        // Deactivating the object stops its coroutines, including the completion poll.
        base.gameObject.SetActive(false);
    }

    public void ResetAllObjectsAtStart()
    {
        isGuitarRepaired = false;
        isPopupClosed = false;
        // Sets every wire back to stage 0 and reloads the stage-0 sprites for all wires and
        // buttons, then shows only the first pointer.
        RightTopIndex = RightMiddleIndex = RightBottomIndex = LeftTopIndex = LeftMiddleIndex = LeftBottomIndex = 0;
        Wires.gameObject.transform.Find("RightTop").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresRightTop[RightTopIndex]);
        Wires.gameObject.transform.Find("RightMiddle").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresRightMiddle[RightMiddleIndex]);
        Wires.gameObject.transform.Find("RightBottom").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresRightBottom[RightBottomIndex]);
        Wires.gameObject.transform.Find("LeftTop").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresLeftTop[LeftTopIndex]);
        Wires.gameObject.transform.Find("LeftMiddle").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresLeftMiddle[LeftMiddleIndex]);
        Wires.gameObject.transform.Find("LeftBottom").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresLeftBottom[LeftBottomIndex]);

        Buttons.gameObject.transform.Find("RightTop").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WireRightButtons[RightTopIndex]);
        Buttons.gameObject.transform.Find("RightMiddle").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WireRightButtons[RightMiddleIndex]);
        Buttons.gameObject.transform.Find("RightBottom").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WireRightButtons[RightBottomIndex]);
        Buttons.gameObject.transform.Find("LeftTop").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresLeftButtons[LeftTopIndex]);
        Buttons.gameObject.transform.Find("LeftMiddle").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresLeftButtons[LeftMiddleIndex]);
        Buttons.gameObject.transform.Find("LeftBottom").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.WiresLeftButtons[LeftBottomIndex]);

        TutorialPointers[0].SetActive(true);
    }
    public void PlayRandomGuitarBtnSounds()
    {
        // Integer Random.Range excludes its upper bound, so randnum is 1 or 2 and either
        // GuitarBtn[0] or GuitarBtn[1] plays.
        int randnum = Random.Range(1, 3);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GuitarBtn[randnum - 1]);
    }
}
