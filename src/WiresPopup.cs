/*
 * Runs a wire-connecting popup in which six dragged wire ends, two per colour, light up matching
 * fuses. Drag results arrive as Item06 flags, which Update polls each frame. Each flag is consumed
 * once; it reveals its full wire, disables the dragged piece and bumps that colour's count. A
 * looping coroutine turns each fuse on when its count reaches 2. Once all three colours are done,
 * it saves item 04 as completed and closes the popup after a particle effect. OnEnable resets
 * everything first, so reopening starts from zero counts and unlit fuses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class WiresPopup : MonoBehaviour
{
    public GameObject Fuses;
    public GameObject WirePanel;
    public GameObject FullWires;
    public GameObject Particles;

    /// <summary>
    /// Per-colour counts of wire ends placed; each colour has two ends, so 2 means that colour is
    /// done. They are static, so they are shared across instances and are reset on every enable.
    /// </summary>
    public static int NoOfBlueWiresReached;
    public static int NoOfGreenWiresReached;
    public static int NoOfRedWiresReached;

    /// <summary>
    /// isPopupClosed is set when the popup closes, by button or on completion; isWiresCompleted is
    /// set only on completion. Both are cleared in ResetAllObjects.
    /// </summary>
    public static bool isPopupClosed;
    public static bool isWiresCompleted;

    void Start()
    {

    }

    void OnEnable()
    {
        // The reset must run before the fuse coroutine starts, so that the coroutine reads zeroed
        // counts rather than values from a previous opening.
        ResetAllObjects();
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
        // Id 20 maps to pointer hand index 8 in TutorialManager06Popup; the coroutine runs on this
        // object, so closing within the 1 s delay cancels it.
        StartCoroutine(TutorialManager06Popup.StartTutorialAfterDelay(20));
        StartCoroutine(ChangeTheFusesAfterCompletion());
    }

    void Update()
    {
        // Placement is read from static flags on Item06, so they are polled each frame.
        CheckWiresReached();
    }

    //*****ALL THE FUNCTIONS GO HERE*****

    #region functions

    public void CloseWiresPopup()
    {
        Debug.Log("Level06: Wires Popup Closed.");
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
        // Hides the popup's pointer hand; deactivating the object also stops this object's running
        // coroutines.
        TutorialManager06Popup.StopTutorial(20);
        isPopupClosed = true;
        gameObject.SetActive(false);
    }

    public void CheckWiresReached()
    {
        //-------------------------------------BlueRight Wire Reached--------------------------------

        if (Item06.isWireRightBlueReached == true)
        {
            // Clearing the flag first makes each placement count once; without it, the count would
            // grow every frame. Each block then shows the full wire and turns off the drag handler
            // and image of the placed piece, so that piece cannot be dragged again.
            Item06.isWireRightBlueReached = false;
            FullWires.SetActive(true);
            FullWires.gameObject.transform.Find("BlueRight").gameObject.SetActive(true);
            WirePanel.gameObject.transform.Find("Wire01").gameObject.transform.Find("Item01").GetComponent<DragsHandler06>().enabled = false;
            WirePanel.gameObject.transform.Find("Wire01").gameObject.transform.Find("Item01").GetComponent<Image>().enabled = false;
            // Blue ends are Wire01 and Wire02, green ends are Wire03 and Wire04, and red ends are
            // Wire05 and Wire06.
            NoOfBlueWiresReached += 1;
        }

        //-------------------------------------BlueLeft Wire Reached--------------------------------

        if (Item06.isWireLeftBlueReached == true)
        {
            Item06.isWireLeftBlueReached = false;
            FullWires.SetActive(true);
            FullWires.gameObject.transform.Find("BlueLeft").gameObject.SetActive(true);
            WirePanel.gameObject.transform.Find("Wire02").gameObject.transform.Find("Item02").GetComponent<DragsHandler06>().enabled = false;
            WirePanel.gameObject.transform.Find("Wire02").gameObject.transform.Find("Item02").GetComponent<Image>().enabled = false;
            NoOfBlueWiresReached += 1;
        }

        //-------------------------------------GreenRight Wire Reached--------------------------------

        if (Item06.isWireRightGreenReached == true)
        {
            Item06.isWireRightGreenReached = false;
            FullWires.SetActive(true);
            FullWires.gameObject.transform.Find("GreenRight").gameObject.SetActive(true);
            WirePanel.gameObject.transform.Find("Wire03").gameObject.transform.Find("Item03").GetComponent<DragsHandler06>().enabled = false;
            WirePanel.gameObject.transform.Find("Wire03").gameObject.transform.Find("Item03").GetComponent<Image>().enabled = false;
            NoOfGreenWiresReached += 1;
        }

        //-------------------------------------GreenLeft Wire Reached--------------------------------

        if (Item06.isWireLeftGreenReached == true)
        {
            Item06.isWireLeftGreenReached = false;
            FullWires.SetActive(true);
            FullWires.gameObject.transform.Find("GreenLeft").gameObject.SetActive(true);
            WirePanel.gameObject.transform.Find("Wire04").gameObject.transform.Find("Item04").GetComponent<DragsHandler06>().enabled = false;
            WirePanel.gameObject.transform.Find("Wire04").gameObject.transform.Find("Item04").GetComponent<Image>().enabled = false;
            NoOfGreenWiresReached += 1;
        }

        //-------------------------------------RedRight Wire Reached--------------------------------

        if (Item06.isWireRightRedReached == true)
        {
            Item06.isWireRightRedReached = false;
            FullWires.SetActive(true);
            FullWires.gameObject.transform.Find("RedRight").gameObject.SetActive(true);
            WirePanel.gameObject.transform.Find("Wire05").gameObject.transform.Find("Item05").GetComponent<DragsHandler06>().enabled = false;
            WirePanel.gameObject.transform.Find("Wire05").gameObject.transform.Find("Item05").GetComponent<Image>().enabled = false;
            NoOfRedWiresReached += 1;
        }

        //-------------------------------------RedLeft Wire Reached--------------------------------

        if (Item06.isWireLeftRedReached == true)
        {
            Item06.isWireLeftRedReached = false;
            FullWires.SetActive(true);
            FullWires.gameObject.transform.Find("RedLeft").gameObject.SetActive(true);
            WirePanel.gameObject.transform.Find("Wire06").gameObject.transform.Find("Item06").GetComponent<DragsHandler06>().enabled = false;
            WirePanel.gameObject.transform.Find("Wire06").gameObject.transform.Find("Item06").GetComponent<Image>().enabled = false;
            NoOfRedWiresReached += 1;
        }

    }

    IEnumerator ChangeTheFusesAfterCompletion()
    {
        // Polls every 0.5 s. A colour at exactly 2 gets its on sprite after a further 1 s, and
        // this repeats on each pass; fuse sprite indices 0, 1 and 2 are blue, green and red.
        yield return new WaitForSeconds(0.5f);

        if (NoOfBlueWiresReached == 2)
        {
            yield return new WaitForSeconds(1f);
            Fuses.gameObject.transform.Find("Blue").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData6.FuseSwitchOn[0]);
        }

        if (NoOfGreenWiresReached == 2)
        {
            yield return new WaitForSeconds(1f);
            Fuses.gameObject.transform.Find("Green").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData6.FuseSwitchOn[1]);
        }

        if (NoOfRedWiresReached == 2)
        {
            yield return new WaitForSeconds(1f);
            Fuses.gameObject.transform.Find("Red").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData6.FuseSwitchOn[2]);
        }

        // Completion needs all three counts at exactly 2. With all three done, one pass takes 0.5
        // + 3 × 1 = 3.5 s to reach this point.
        if (NoOfBlueWiresReached == 2 && NoOfGreenWiresReached == 2 && NoOfRedWiresReached == 2)
        {
            // Marks item 04 complete, which TutorialManagerMain06 reads to move its hint on to
            // item 05.
            PlayerPrefs.SetString(SharedPreferences.isLevel06Item04Completed, "true");
            StartCoroutine(CloseWiresPopupAfterCompletion());
        }

        StopCoroutine(ChangeTheFusesAfterCompletion());
        // Starts the next pass; the popup closes 2 s after completion, and that deactivation ends
        // the loop before the new pass, at 3.5 s, can reach completion again.
        StartCoroutine(ChangeTheFusesAfterCompletion());

    }

    IEnumerator CloseWiresPopupAfterCompletion()
    {
        // Plays the particle effect for 2 s, then hides the hand, sets both flags and deactivates
        // the popup.
        Particles.SetActive(true);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
        yield return new WaitForSeconds(2f);
        TutorialManager06Popup.StopTutorial(20);
        Particles.SetActive(false);
        isPopupClosed = true;
        isWiresCompleted = true;
        gameObject.SetActive(false);
    }

    public void ResetAllObjects()
    {
        // Zeroes the counts and flags, shows all three fuses off, hides every full wire, and
        // re-enables each draggable piece and its image, undoing what CheckWiresReached and the
        // fuse loop changed.
        NoOfBlueWiresReached = NoOfGreenWiresReached = NoOfRedWiresReached = 0;
        isPopupClosed = false;
        isWiresCompleted = false;

        // FullWires is switched back on by the first placement.
        FullWires.SetActive(false);

        Fuses.gameObject.transform.Find("Blue").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData6.FuseSwitchOff[0]);
        Fuses.gameObject.transform.Find("Green").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData6.FuseSwitchOff[1]);
        Fuses.gameObject.transform.Find("Red").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData6.FuseSwitchOff[2]);

        FullWires.gameObject.transform.Find("BlueRight").gameObject.SetActive(false);
        WirePanel.gameObject.transform.Find("Wire01").gameObject.transform.Find("Item01").GetComponent<DragsHandler06>().enabled = true;
        WirePanel.gameObject.transform.Find("Wire01").gameObject.transform.Find("Item01").GetComponent<Image>().enabled = true;

        FullWires.gameObject.transform.Find("BlueLeft").gameObject.SetActive(false);
        WirePanel.gameObject.transform.Find("Wire02").gameObject.transform.Find("Item02").GetComponent<DragsHandler06>().enabled = true;
        WirePanel.gameObject.transform.Find("Wire02").gameObject.transform.Find("Item02").GetComponent<Image>().enabled = true;

        FullWires.gameObject.transform.Find("GreenRight").gameObject.SetActive(false);
        WirePanel.gameObject.transform.Find("Wire03").gameObject.transform.Find("Item03").GetComponent<DragsHandler06>().enabled = true;
        WirePanel.gameObject.transform.Find("Wire03").gameObject.transform.Find("Item03").GetComponent<Image>().enabled = true;

        FullWires.gameObject.transform.Find("GreenLeft").gameObject.SetActive(false);
        WirePanel.gameObject.transform.Find("Wire04").gameObject.transform.Find("Item04").GetComponent<DragsHandler06>().enabled = true;
        WirePanel.gameObject.transform.Find("Wire04").gameObject.transform.Find("Item04").GetComponent<Image>().enabled = true;

        FullWires.gameObject.transform.Find("RedRight").gameObject.SetActive(false);
        WirePanel.gameObject.transform.Find("Wire05").gameObject.transform.Find("Item05").GetComponent<DragsHandler06>().enabled = true;
        WirePanel.gameObject.transform.Find("Wire05").gameObject.transform.Find("Item05").GetComponent<Image>().enabled = true;

        FullWires.gameObject.transform.Find("RedLeft").gameObject.SetActive(false);
        WirePanel.gameObject.transform.Find("Wire06").gameObject.transform.Find("Item06").GetComponent<DragsHandler06>().enabled = true;
        WirePanel.gameObject.transform.Find("Wire06").gameObject.transform.Find("Item06").GetComponent<Image>().enabled = true;
    }

    #endregion

}
