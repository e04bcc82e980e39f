/*
 * Runs a drag-and-place puzzle in which seven cutlery pieces are moved from a bottom bar onto a
 * cutlery image, and closes itself once all seven are placed. Each activation resets the popup,
 * loads the sprite set for Level9Controller.SelectedCutlery_ID, writes the dragging pieces'
 * positions to PlayerPrefs and shows a tutorial arrow after a delay. Every frame, Update polls
 * seven static flags on Item09. Each raised flag is cleared and counted once in
 * NoofReachedCutleryItems; it also reveals the matching placed piece and advances the loading bar.
 * When the count reaches seven, a completion coroutine records the result in PlayerPrefs and
 * deactivates the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CutleryPopup03 : MonoBehaviour
{
    /// <summary>
    /// Seven draggable pieces, indexed 0 to 6 to match the children "1" to "7" of OffCutlery; every
    /// loop here assumes at least seven entries.
    /// </summary>
    public GameObject[] BottomBarDragging;
    /// <summary>
    /// Bottom-bar images paired by index with BottomBarDragging; each pair gets the same sprite,
    /// and both are hidden once that piece is placed.
    /// </summary>
    public GameObject[] BottomBarMainItems;
    /// <summary>
    /// Static so Level9Controller reads the same count; it zeroes it only after its wait, by which
    /// time this popup has seen the full set and closed. It is also zeroed in both Start and
    /// OnEnable so a reopened popup starts again from zero.
    /// </summary>
    public static int NoofReachedCutleryItems;
    /// <summary>
    /// Cutlery image whose children named "1" to "7" are the placed pieces; they stay inactive
    /// until their piece is reached.
    /// </summary>
    public GameObject OffCutlery;

    /// <summary>
    /// Image whose fillAmount grows by about 0.15 per placed piece.
    /// </summary>
    public GameObject LoadingBar;

    public GameObject Particles;
    /// <summary>
    /// Set when the popup hides itself and cleared on every activation, so other scripts can read
    /// whether it has closed.
    /// </summary>
    public static bool isPopupClosed;
    /// <summary>
    /// Keeps Update from starting HideAfterCompletion more than once per activation.
    /// </summary>
    private bool isHideStarted;

    // Start is called before the first frame update
    void Start()
    {
        // Start runs once, after the first OnEnable, so the open sound plays only the first time
        // the popup appears, not on reopening.
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
        LoadingBar.GetComponent<Image>().fillAmount = 0f;
        NoofReachedCutleryItems = 0;
    }

    private void OnEnable()
    {
        // Reset runs first so the count, the closed flag and the placed pieces are cleared before
        // the first Update of this activation polls Item09.
        ResetAllObjectsAtStart();
        SetTheRequiredCutleryImages();
        SaveAllPositions();
        StartCoroutine(StartTutorial());
    }

    // Update is called once per frame
    void Update()
    {
        // Polling runs before the completion test, so a piece reached this frame already counts
        // toward seven in the same frame.
        CheckCutleryItemsReached();
        // The completion coroutine starts only once, when all seven are placed, and checks the
        // count half a second later.
        if (NoofReachedCutleryItems >= 7 && !isHideStarted)
        {
            isHideStarted = true;
            StartCoroutine(HideAfterCompletion());
        }
        if(NoofReachedCutleryItems >= 5)
        {          
        }        
    }
    IEnumerator StartTutorial()
    {
        // The arrow, a direct child named TutorialArrow, appears 0.8 s after activation; placing
        // any piece hides it.
        yield return new WaitForSeconds(0.8f);
        base.gameObject.transform.Find("TutorialArrow").gameObject.SetActive(true);        
    }

    public void CheckCutleryItemsReached()
    {
        // Each block consumes one Item09 flag by clearing it, so a single reach is counted once
        // even though this runs every frame. For piece n (1 to 7) it reveals child "n" of
        // OffCutlery and hides index n-1 in both bottom-bar arrays. It then adds one to the count
        // and starts a particle burst and a loading-bar fill, which may overlap with those of
        // earlier pieces.
        if (Item09.isCutleryPopup02Item01Reached)
        {
            Item09.isCutleryPopup02Item01Reached = false;
            base.gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);
            OffCutlery.gameObject.transform.Find("1").gameObject.SetActive(true);            
            BottomBarDragging[0].SetActive(false);
            BottomBarMainItems[0].SetActive(false);
            NoofReachedCutleryItems++;
            StartCoroutine(ShowPopupParticles());
            StartCoroutine(FillLoadingbar());
        }
        if (Item09.isCutleryPopup02Item02Reached)
        {
            Item09.isCutleryPopup02Item02Reached = false;
            base.gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);
            OffCutlery.gameObject.transform.Find("2").gameObject.SetActive(true);
            BottomBarDragging[1].SetActive(false);
            BottomBarMainItems[1].SetActive(false);
            NoofReachedCutleryItems++;
            StartCoroutine(ShowPopupParticles());
            StartCoroutine(FillLoadingbar());
        }
        if (Item09.isCutleryPopup02Item03Reached)
        {
            Item09.isCutleryPopup02Item03Reached = false;
            base.gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);
            OffCutlery.gameObject.transform.Find("3").gameObject.SetActive(true);
            BottomBarDragging[2].SetActive(false);
            BottomBarMainItems[2].SetActive(false);
            NoofReachedCutleryItems++;
            StartCoroutine(ShowPopupParticles());
            StartCoroutine(FillLoadingbar());
        }
        if (Item09.isCutleryPopup02Item04Reached)
        {
            Item09.isCutleryPopup02Item04Reached = false;
            base.gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);
            OffCutlery.gameObject.transform.Find("4").gameObject.SetActive(true);
            BottomBarDragging[3].SetActive(false);
            BottomBarMainItems[3].SetActive(false);
            NoofReachedCutleryItems++;
            StartCoroutine(ShowPopupParticles());
            StartCoroutine(FillLoadingbar());
        }
        if (Item09.isCutleryPopup02Item05Reached)
        {
            Item09.isCutleryPopup02Item05Reached = false;
            base.gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);
            OffCutlery.gameObject.transform.Find("5").gameObject.SetActive(true);
            BottomBarDragging[4].SetActive(false);
            BottomBarMainItems[4].SetActive(false);
            NoofReachedCutleryItems++;
            StartCoroutine(ShowPopupParticles());
            StartCoroutine(FillLoadingbar());
        }
        if (Item09.isCutleryPopup02Item06Reached)
        {
            Item09.isCutleryPopup02Item06Reached = false;
            base.gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);
            OffCutlery.gameObject.transform.Find("6").gameObject.SetActive(true);
            BottomBarDragging[5].SetActive(false);
            BottomBarMainItems[5].SetActive(false);
            NoofReachedCutleryItems++;
            StartCoroutine(ShowPopupParticles());
            StartCoroutine(FillLoadingbar());
        }
        if (Item09.isCutleryPopup02Item07Reached)
        {
            Item09.isCutleryPopup02Item07Reached = false;
            base.gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);
            OffCutlery.gameObject.transform.Find("7").gameObject.SetActive(true);
            BottomBarDragging[6].SetActive(false);
            BottomBarMainItems[6].SetActive(false);
            NoofReachedCutleryItems++;
            StartCoroutine(ShowPopupParticles());
            StartCoroutine(FillLoadingbar());
        }
    }

    public void SetTheRequiredCutleryImages()
    {
        Sprite[] CutleryPopupImages = new Sprite[7];
        // Chooses one of three seven-sprite sets and the matching OffCutlery background: ID 2 uses
        // set 01 with background 0, ID 3 uses set 02 with background 1, and ID 4 uses set 03 with
        // background 2. Any other ID leaves every entry of CutleryPopupImages null and
        // OffCutlery's sprite unchanged.
        switch (Level9Controller.SelectedCutlery_ID)
        {
            case 2:
                for (int i = 0; i < 7; i++)
                {
                    CutleryPopupImages[i] = AssetBundleManager.LoadRequiredImage(AssetBundleData9.CutleryPopupImages01[i]);
                }
                OffCutlery.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.OffCutleryImages[0]);
                break;
            case 3:
                for (int i = 0; i < 7; i++)
                {
                    CutleryPopupImages[i] = AssetBundleManager.LoadRequiredImage(AssetBundleData9.CutleryPopupImages02[i]);
                }
                OffCutlery.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.OffCutleryImages[1]);
                break;
            case 4:
                for (int i = 0; i < 7; i++)
                {
                    CutleryPopupImages[i] = AssetBundleManager.LoadRequiredImage(AssetBundleData9.CutleryPopupImages03[i]);
                }
                OffCutlery.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.OffCutleryImages[2]);
                break;
        }
        // The dragging piece, the reference image and the placed child at the same index all
        // receive one sprite, so a piece shows the same picture once placed.
        for (int i = 0; i < 7; i++)
        {
            BottomBarDragging[i].GetComponent<Image>().sprite = CutleryPopupImages[i];
            BottomBarMainItems[i].GetComponent<Image>().sprite = CutleryPopupImages[i];
            // Activating all the reference images at start.
            BottomBarMainItems[i].SetActive(true);
        }       
        OffCutlery.gameObject.transform.Find("1").GetComponent<Image>().sprite = CutleryPopupImages[0];
        OffCutlery.gameObject.transform.Find("2").GetComponent<Image>().sprite = CutleryPopupImages[1];
        OffCutlery.gameObject.transform.Find("3").GetComponent<Image>().sprite = CutleryPopupImages[2];
        OffCutlery.gameObject.transform.Find("4").GetComponent<Image>().sprite = CutleryPopupImages[3];
        OffCutlery.gameObject.transform.Find("5").GetComponent<Image>().sprite = CutleryPopupImages[4];
        OffCutlery.gameObject.transform.Find("6").GetComponent<Image>().sprite = CutleryPopupImages[5];
        OffCutlery.gameObject.transform.Find("7").GetComponent<Image>().sprite = CutleryPopupImages[6];
    }
   
    IEnumerator HideAfterCompletion()
    {
        // The count is checked again after 0.5 s. If it has dropped below seven by then, nothing
        // happens and isHideStarted stays true until the next OnEnable.
        yield return new WaitForSeconds(0.5f);
        if(NoofReachedCutleryItems >= 7)
        {           
            Particles.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
            // Completion is stored as the string "true" under the SharedPreferences key.
            PlayerPrefs.SetString(SharedPreferences.isLevel09Item03Completed, "true");
            yield return new WaitForSeconds(1f);
            Particles.SetActive(false);            
            // After a further 1 s of particles, the popup closes.
            HideCutleryPopup02();
        }
    }
    public void HideCutleryPopup02()
    {        
        Debug.Log("Level09: Cutlery Popup03 Closed.");
        isPopupClosed = true;
        base.gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);
        // Deactivation stops every coroutine on this component, including fills and particle
        // timers still in progress.
        base.gameObject.SetActive(false);
    }
    IEnumerator FillLoadingbar()
    {
        // Adds 0.01 to the bar every 0.02 s while loadingAmount is at most 1/7 ≈ 0.1429. Steps run
        // at 0, 0.01, … 0.14, fifteen in all, so each piece adds about 0.15 over roughly 0.3 s.
        // Seven pieces add about 1.05, and Image keeps fillAmount within 0 to 1, so the bar ends
        // full. Because each step reads the current fillAmount, overlapping fills from quick
        // placements add up rather than overwrite each other.
        float loadingAmount = 0f;
        int NoOfStepsToComplete = 7;
        float division = 1f / (NoOfStepsToComplete);
        while (loadingAmount <= division)
        {
            yield return new WaitForSeconds(0.02f);
            LoadingBar.GetComponent<Image>().fillAmount = LoadingBar.GetComponent<Image>().fillAmount + 0.01f;
            loadingAmount += 0.01f;
        }
    }
    public void ResetAllObjectsAtStart()
    {
        // Clears all per-activation state, re-shows the seven reference images and hides the seven
        // placed children.
        isPopupClosed = false;
        isHideStarted = false;
        NoofReachedCutleryItems = 0;
        LoadingBar.GetComponent<Image>().fillAmount = 0f;
        for (int i = 0; i < 7; i++)
        {
            BottomBarMainItems[i].SetActive(true);
        }
        OffCutlery.gameObject.transform.Find("1").gameObject.SetActive(false);
        OffCutlery.gameObject.transform.Find("2").gameObject.SetActive(false);
        OffCutlery.gameObject.transform.Find("3").gameObject.SetActive(false);
        OffCutlery.gameObject.transform.Find("4").gameObject.SetActive(false);
        OffCutlery.gameObject.transform.Find("5").gameObject.SetActive(false);
        OffCutlery.gameObject.transform.Find("6").gameObject.SetActive(false);
        OffCutlery.gameObject.transform.Find("7").gameObject.SetActive(false);
    }

    public void SaveAllPositions()
    {
        // Stores each dragging piece's current world position as the text form of its Vector3, one
        // SharedPreferences key per index 0 to 6.
        PlayerPrefs.SetString(SharedPreferences.CutleryPopup02Item01Position, BottomBarDragging[0].transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.CutleryPopup02Item02Position, BottomBarDragging[1].transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.CutleryPopup02Item03Position, BottomBarDragging[2].transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.CutleryPopup02Item04Position, BottomBarDragging[3].transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.CutleryPopup02Item05Position, BottomBarDragging[4].transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.CutleryPopup02Item06Position, BottomBarDragging[5].transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.CutleryPopup02Item07Position, BottomBarDragging[6].transform.position.ToString());

    }

    IEnumerator ShowPopupParticles()
    {
        // Turns the shared Particles object on for 1 s with a sound; bursts started close together
        // share this object, so the first one to finish switches it off.
        Particles.SetActive(true);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
        yield return new WaitForSeconds(1f);
        Particles.SetActive(false);      
    }
}
