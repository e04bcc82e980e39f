/*
 * Runs the moustache trimming step. OnEnable resets the index and static flags, then starts a
 * coroutine that keeps restarting itself. Each pass checks whether the razor is being dragged
 * inside a target screen region and advances the messy sprite. After two advances it shows the
 * final sprite for MoustacheMainPopup.MousetacheID, saves completion, plays particles and closes
 * itself a second later. Other code reads the static flags to see whether trimming finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MoustachePopup02 : MonoBehaviour
{

    public GameObject BG;

    public GameObject Particles;

    private int index;

    public static bool isTrimmingCompleted;

    public static bool isMousetachePopup02Closed;

    public static bool isMoustacheReady;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        // Restarting from 0 means every reopen begins again at the first messy frame.
        index = 0;
        isTrimmingCompleted = false;
        isMousetachePopup02Closed = false;
        isMoustacheReady = false;
        StartCoroutine(RunMousetacheAnimation());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator RunMousetacheAnimation()
    {
        yield return new WaitForSeconds(0.1f);

        // mousePos is compared as a fraction of the screen: x between 0.3 and 0.7, y between 0.4
        // and 0.5. Once isTrimmingCompleted is set, no further frames advance.
        if (DragsHandler04.isRazorMoving && !isTrimmingCompleted && (Level4Controller.mousePos.x >= 0.3f && Level4Controller.mousePos.x <= 0.7f) && (Level4Controller.mousePos.y >= 0.4f && Level4Controller.mousePos.y <= 0.5f))
        {
            yield return new WaitForSeconds(0.6f);
            BG.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData4.MessyPopupMoustache[index]);
            index++;
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Spray);
            if (index >= 2)
            {
                yield return new WaitForSeconds(0.6f);
                // Subtracting 1 maps style ID 1 to FinalPopupMoustache[0], style 2 to entry 1, and
                // so on.
                BG.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData4.FinalPopupMoustache[MoustacheMainPopup.MousetacheID - 1]);
                PlayerPrefs.SetString(SharedPreferences.isLevel04Item04Completed, "true");
                StartCoroutine(ShowPopupParticles());
                isTrimmingCompleted = true;

                StartCoroutine(ClosePopupAfterCompletion());
            }
        }

        // Polling repeats by starting a fresh coroutine each pass. It stops only when the
        // GameObject is deactivated, which halts its coroutines.
        StopCoroutine(RunMousetacheAnimation());
        StartCoroutine(RunMousetacheAnimation());
    }

    IEnumerator ClosePopupAfterCompletion()
    {
        yield return new WaitForSeconds(1f);
        isMousetachePopup02Closed = true;
        isMoustacheReady = true;
        this.gameObject.SetActive(false);
    }

    public void onClosePressed()
    {
        // Closing manually marks the moustache ready but leaves isMousetachePopup02Closed
        // unchanged.
        isMoustacheReady = true;

        this.gameObject.SetActive(false);
    }

    IEnumerator ShowPopupParticles()
    {
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
        Particles.SetActive(true);
        yield return new WaitForSeconds(1f);
        Particles.SetActive(false);
    }
}
