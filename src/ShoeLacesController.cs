/*
 * Runs a lace-tightening popup with three lace rows that must be done in order: bottom, middle,
 * then top. On enable it reads the stored shoe ID. IDs 1 and 2 use the "ShoesLacesPopup12" panel
 * with the 12 sprite sets, and IDs 3 and 4 use "ShoesLacesPopup34" with the 34 sets. Each tap on
 * the active row advances that row's sprite; after two taps the row is marked done in PlayerPrefs
 * and the next row's button is enabled. Update keeps starting ClosePopupAfterCompletion, which,
 * once all three done flags are "true", marks the shoes ready and closes the popup two seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShoeLacesController : MonoBehaviour
{

    /// <summary>
    /// Index 0–3 matches shoe IDs 1–4.
    /// </summary>
    public Sprite[] shoes;
    public Sprite[] Shoe12LacesBottom;
    public Sprite[] Shoe12LacesMid;
    public Sprite[] Shoe12LacesTop;
    public Sprite[] Shoe34LacesBottom;
    public Sprite[] Shoe34LacesMid;
    public Sprite[] Shoe34LacesTop;

    /// <summary>
    /// Point at either the 12 or the 34 sprite sets, chosen in OnEnable; each needs at least three
    /// sprites, indices 0 to 2.
    /// </summary>
    private Sprite[] LacesBottom;
    private Sprite[] LacesMid;
    private Sprite[] LacesTop;
    public GameObject BottomLaces;
    public GameObject MidLaces;
    public GameObject TopLaces;

    public Canvas myCanvas;
    public GameObject shoeImg;
    int bottomIndex, MidIndex, TopIndex;
    /// <summary>
    /// Reset to false on each enable and set true in onClosePopup, so other scripts can tell the
    /// popup was closed.
    /// </summary>
    public static bool isShoePopupClosed;

    void Start()
    {
    }

    void OnEnable()
    {
        bottomIndex = 0;
        MidIndex = 0;
        TopIndex = 0;
        isShoePopupClosed = false;
        // Only the bottom row starts tappable; the others are unlocked one by one as each row
        // finishes.
        BottomLaces.GetComponent<Button>().enabled = true;
        MidLaces.GetComponent<Button>().enabled = false;
        TopLaces.GetComponent<Button>().enabled = false;
        Level1Controller.StopParticles(5);
        Level1Controller.StopMainTutorials();
        // Beyond choosing the panel and sprites, the opening prompt differs: tutorial 5 for the 12
        // panel, 6 for the 34 panel.
        switch (PlayerPrefs.GetInt(SharedPreferences.ShoesID))
        {
            case 1:
                myCanvas.gameObject.transform.Find("ShoesLacesPopup12").gameObject.transform.Find("Shoe").GetComponent<Image>().sprite = shoes[0];
                LacesBottom = Shoe12LacesBottom;
                LacesMid = Shoe12LacesMid;
                LacesTop = Shoe12LacesTop;
                StartCoroutine(StartTutorial(5));
                break;
            case 2:
                myCanvas.gameObject.transform.Find("ShoesLacesPopup12").gameObject.transform.Find("Shoe").GetComponent<Image>().sprite = shoes[1];
                LacesBottom = Shoe12LacesBottom;
                LacesMid = Shoe12LacesMid;
                LacesTop = Shoe12LacesTop;
                StartCoroutine(StartTutorial(5));
                break;
            case 3:
                myCanvas.gameObject.transform.Find("ShoesLacesPopup34").gameObject.transform.Find("Shoe").GetComponent<Image>().sprite = shoes[2];
                LacesBottom = Shoe34LacesBottom;
                LacesMid = Shoe34LacesMid;
                LacesTop = Shoe34LacesTop;
                StartCoroutine(StartTutorial(6));
                break;
            case 4:
                myCanvas.gameObject.transform.Find("ShoesLacesPopup34").gameObject.transform.Find("Shoe").GetComponent<Image>().sprite = shoes[3];
                LacesBottom = Shoe34LacesBottom;
                LacesMid = Shoe34LacesMid;
                LacesTop = Shoe34LacesTop;
                StartCoroutine(StartTutorial(6));
                break;
        }

        // Both panels get the index-0 sprites, whichever one is showing.
        myCanvas.gameObject.transform.Find("ShoesLacesPopup12").gameObject.transform.Find("LacesBottom").GetComponent<Image>().sprite = LacesBottom[bottomIndex];
        myCanvas.gameObject.transform.Find("ShoesLacesPopup12").gameObject.transform.Find("LacesMid").GetComponent<Image>().sprite = LacesMid[MidIndex];
        myCanvas.gameObject.transform.Find("ShoesLacesPopup12").gameObject.transform.Find("LacesTop").GetComponent<Image>().sprite = LacesTop[TopIndex];

        myCanvas.gameObject.transform.Find("ShoesLacesPopup34").gameObject.transform.Find("LacesBottom").GetComponent<Image>().sprite = LacesBottom[bottomIndex];
        myCanvas.gameObject.transform.Find("ShoesLacesPopup34").gameObject.transform.Find("LacesMid").GetComponent<Image>().sprite = LacesMid[MidIndex];
        myCanvas.gameObject.transform.Find("ShoesLacesPopup34").gameObject.transform.Find("LacesTop").GetComponent<Image>().sprite = LacesTop[TopIndex];
    }

    void Update()
    {
        // A new coroutine starts each frame, but it does nothing unless all three done flags are
        // "true".
        StartCoroutine(ClosePopupAfterCompletion());
    }

    /// <summary>
    /// Example: tap one moves bottomIndex 0→1, shows sprite 1 and re-prompts the row (tutorial 12
    /// or 17). Tap two moves it 1→2 and shows sprite 2, then the block below marks the row done and
    /// points to the middle row (13 or 18).
    /// </summary>
    public void onClickBottomLaces()
    {
        Debug.Log("Bottom Index: " + bottomIndex);
        StopAllTutorials();
        bottomIndex++;
        // Keeps the index within the three sprites 0–2.
        if (bottomIndex <= 2)
        {
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.TightLaces);

            // IDs 1 and 2 use the 12 panel and tutorial IDs 12–16; higher IDs use the 34 panel and
            // IDs 17–21.
            if (PlayerPrefs.GetInt(SharedPreferences.ShoesID) <= 2)
            {
                myCanvas.gameObject.transform.Find("ShoesLacesPopup12").gameObject.transform.Find("LacesBottom").GetComponent<Image>().sprite = LacesBottom[bottomIndex];
                if (bottomIndex < 2)
                {
                    StartCoroutine(StartTutorialAfterDelay(12));
                }
            }
            else
            {
                myCanvas.gameObject.transform.Find("ShoesLacesPopup34").gameObject.transform.Find("LacesBottom").GetComponent<Image>().sprite = LacesBottom[bottomIndex];
                if (bottomIndex < 2)
                {
                    StartCoroutine(StartTutorialAfterDelay(17));
                }
            }
        }
        // Reaching 2 finishes the row: particles play, the done flag is saved, and the middle
        // button takes over.
        if (bottomIndex == 2)
        {
            StartCoroutine(Level1Controller.StartTheParticlesAnim(5, true));
            PlayerPrefs.SetString(SharedPreferences.isBottomLacesDone, "true");
            BottomLaces.GetComponent<Button>().enabled = false;
            MidLaces.GetComponent<Button>().enabled = true;
            if (PlayerPrefs.GetInt(SharedPreferences.ShoesID) <= 2)
            {
                StartCoroutine(StartTutorialAfterDelay(13));
            }
            else
            {
                StartCoroutine(StartTutorialAfterDelay(18));
            }
        }
    }

    /// <summary>
    /// Same two-tap flow as the bottom row, prompting 14 or 19 while tightening and 15 or 20 at the
    /// top row once done.
    /// </summary>
    public void onClickMidLaces()
    {
        Debug.Log("Mid Index: " + MidIndex);
        StopAllTutorials();
        MidIndex++;
        if (MidIndex <= 2)
        {
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.TightLaces);

            if (PlayerPrefs.GetInt(SharedPreferences.ShoesID) <= 2)
            {
                myCanvas.gameObject.transform.Find("ShoesLacesPopup12").gameObject.transform.Find("LacesMid").GetComponent<Image>().sprite = LacesMid[MidIndex];
                if (MidIndex < 2)
                {
                    StartCoroutine(StartTutorialAfterDelay(14));
                }
            }
            else
            {
                myCanvas.gameObject.transform.Find("ShoesLacesPopup34").gameObject.transform.Find("LacesMid").GetComponent<Image>().sprite = LacesMid[MidIndex];
                if (MidIndex < 2)
                {
                    StartCoroutine(StartTutorialAfterDelay(19));
                }
            }
        }
        if (MidIndex == 2)
        {
            StartCoroutine(Level1Controller.StartTheParticlesAnim(5, true));
            PlayerPrefs.SetString(SharedPreferences.isMiddleLacesDone, "true");
            MidLaces.GetComponent<Button>().enabled = false;
            TopLaces.GetComponent<Button>().enabled = true;
            if (PlayerPrefs.GetInt(SharedPreferences.ShoesID) <= 2)
            {
                StartCoroutine(StartTutorialAfterDelay(15));
            }
            else
            {
                StartCoroutine(StartTutorialAfterDelay(20));
            }
        }
    }

    /// <summary>
    /// Last row: it prompts 16 or 21 while tightening, and on finishing enables no further button,
    /// leaving the close to ClosePopupAfterCompletion.
    /// </summary>
    public void onClickTopLaces()
    {
        Debug.Log("Top Index: " + TopIndex);
        StopAllTutorials();
        TopIndex++;
        if (TopIndex <= 2)
        {
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.TightLaces);

            if (PlayerPrefs.GetInt(SharedPreferences.ShoesID) <= 2)
            {
                myCanvas.gameObject.transform.Find("ShoesLacesPopup12").gameObject.transform.Find("LacesTop").GetComponent<Image>().sprite = LacesTop[TopIndex];
                if (TopIndex < 2)
                {
                    StartCoroutine(StartTutorialAfterDelay(16));
                }
            }
            else
            {
                myCanvas.gameObject.transform.Find("ShoesLacesPopup34").gameObject.transform.Find("LacesTop").GetComponent<Image>().sprite = LacesTop[TopIndex];
                if (TopIndex < 2)
                {
                    StartCoroutine(StartTutorialAfterDelay(21));
                }
            }
        }
        if (TopIndex == 2)
        {
            StartCoroutine(Level1Controller.StartTheParticlesAnim(5, true));
            // With all three flags now "true", the next Update's coroutine handles completion.
            PlayerPrefs.SetString(SharedPreferences.isTopLacesDone, "true");
        }
    }

    /// <summary>
    /// Reached after completion or when the player closes early; shoes become ready here only if
    /// all three rows were done. In the completion path the flags are already false here, but the
    /// coroutine has already set isShoesReadytoUse. The done flags are reset either way, so the
    /// next opening starts from scratch.
    /// </summary>
    public void onClosePopup()
    {
        Debug.Log("Level1: ShoesLaces popup Closed.");
        StopAllTutorials();
        if (PlayerPrefs.GetString(SharedPreferences.isBottomLacesDone) == "true" && PlayerPrefs.GetString(SharedPreferences.isMiddleLacesDone) == "true" 
            && PlayerPrefs.GetString(SharedPreferences.isTopLacesDone) == "true")
        {
            PlayerPrefs.SetString(SharedPreferences.isShoesReadytoUse, "true");
        }
        PlayerPrefs.SetString(SharedPreferences.isBottomLacesDone, "false");
        PlayerPrefs.SetString(SharedPreferences.isMiddleLacesDone, "false");
        PlayerPrefs.SetString(SharedPreferences.isTopLacesDone, "false");
        Level1Controller.StopParticles(5);
        isShoePopupClosed = true;
        // Deactivating the object stops Update and any coroutines running on it.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The flags are cleared before the 2-second wait, so the coroutines Update starts on the
    /// following frames find them false and do not schedule another close.
    /// </summary>
    IEnumerator ClosePopupAfterCompletion()
    {
        if (PlayerPrefs.GetString(SharedPreferences.isBottomLacesDone) == "true" && PlayerPrefs.GetString(SharedPreferences.isMiddleLacesDone) == "true" && PlayerPrefs.GetString(SharedPreferences.isTopLacesDone) == "true")
        {
            PlayerPrefs.SetString(SharedPreferences.isShoesReadytoUse, "true");
            PlayerPrefs.SetString(SharedPreferences.isBottomLacesDone, "false");
            PlayerPrefs.SetString(SharedPreferences.isMiddleLacesDone, "false");
            PlayerPrefs.SetString(SharedPreferences.isTopLacesDone, "false");
            yield return new WaitForSeconds(2f);
            onClosePopup();
        }
    }

    /// <summary>
    /// A 1-second lead-in for the opening prompt; StartTutorialAfterDelay waits only 0.1 seconds
    /// between steps.
    /// </summary>
    IEnumerator StartTutorial(int id)
    {
        yield return new WaitForSeconds(1f);
        TutorialManager01Hands.StartTutorial(id);
    }
    IEnumerator StartTutorialAfterDelay(int id)
    {
        yield return new WaitForSeconds(0.1f);
        TutorialManager01Hands.StartTutorial(id);
    }
    /// <summary>
    /// Hides every pointer this popup uses (5, 6 and 12 through 21), so only the newly started
    /// prompt shows after a tap.
    /// </summary>
    public void StopAllTutorials()
    {
        TutorialManager01Hands.StopTutorial(5);
        TutorialManager01Hands.StopTutorial(6);
        for (int i = 12; i <= 21; i++)
        {
            TutorialManager01Hands.StopTutorial(i);
        }
    }
}
