using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This script is responsible for controlling the DeoRefill tutorial popup with its 
/// functionalities.
/// </summary>
public class DeoDorandPopup07 : MonoBehaviour
{
    
    private float DeoTopPosY;               // This stores the staring endlimit of the DeoDorant Bar
    public Canvas MyCanvas;                 // Refference to the Active Canvas
    private int index;                      // Thsi is the index for animation of the refill button
    private int TimeToRemoveSmell;          // This is time required to remove the smell question
    public Sprite FullDeoImage;             // Reference to the full deodarnt image
    public GameObject LoadingBar;           // Loadding bar for deodarant
    public GameObject Particles;            // Particles to apply on deodarant top if it get repolished

    public static bool isDeoFull;           // This decides if the Deodarant is full or not
    public static bool canStartTutorial;    // This decides if the tutorial can be started after closing the popup or not
    public static bool isPopupClosed;       // This decides if the popup is closed or still active in screen


    /// <summary>
    /// Start is called before the first frame update
    /// </summary>
    void Start()
    {     
        DeoTopPosY = 40;
        index=0;
    }

    /// <summary>
    /// Called when this object is enabled.
    /// </summary>
    void OnEnable()
    {       
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
        LoadingBar.GetComponent<Image>().fillAmount = 0.0f;
        StartCoroutine(TutorialManager07Popups.StartTutorialAfterDelay(5));
        // OnEnable runs before Start on the first activation. On later activations only this call
        // resets the cap and the flags.
        ResetDeoDorant();
    }

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {
        // Nothing happens until isDeoFull is true; then the popup hides 1.5 s later.
        StartCoroutine(ClosePopupAfterDeoDorantisReady());
    }

    /// <summary>
    /// To hide the current popup and show the gameobjects and buttons after this popup gets closed.
    /// </summary>
    public void HideDeoPopup()
    {
        Debug.Log("Level7: DeoDorand Popup Hidden.");
        TutorialManager07Popups.StopTutorial(5);
        MyCanvas.gameObject.transform.Find("DeoPopup").GetComponent<DeoRefillButtonAnim>().enabled=false;
        isPopupClosed = true;

        if (isDeoFull)
        {
            // Transform.Find returns null if any name in this path no longer matches the
            // hierarchy.
            MyCanvas.gameObject.transform.Find("SidePanel").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem4").gameObject.transform.Find("Item4a").GetComponent<Image>().sprite = FullDeoImage;
            MyCanvas.gameObject.transform.Find("SidePanel").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem4").gameObject.transform.Find("Item4a").GetComponent<DragsHandler07>().enabled = true;          //To call drag functionality
            MyCanvas.gameObject.transform.Find("SidePanel").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem4").gameObject.transform.Find("Item4a").GetComponent<Button>().enabled = false;            //To stop the hint from showing

            canStartTutorial = true;
            // When the deodorant is full, isPopupClosed ends up false again. It stays true only
            // after closing with the deodorant not full.
            isPopupClosed=false;
        }
        else
        {    
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
        }          
        // Deactivating this object also stops every coroutine running on it.
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// This is called if the Deodarant refill button is pressed.
    /// If called it plays its required animation
    /// </summary>
    public void DeoRefillPressed()
    {
        // A tap counts only while this key is exactly "true"; any other value, including a missing
        // key, ignores it. It is set to "false" at once, so repeated taps during the 1.2 s
        // animation add no extra fill.
        if(PlayerPrefs.GetString(SharedPreferences.isDeoRefillSarted) == "true")
        {
            Debug.Log("Level7: DeoDorand Refill Button Pressed.");
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.DeoRefillPress);
            PlayerPrefs.SetString(SharedPreferences.isDeoRefillSarted, "false");


            TutorialManager07Popups.StopTutorial(5);
            // Set to "false" before the button animation is enabled; the coroutine sets it back to
            // "true" after 1.2 s.
            PlayerPrefs.SetString(SharedPreferences.isDeoRefillStepCompleted, "false");
            MyCanvas.gameObject.transform.Find("DeoPopup").GetComponent<DeoRefillButtonAnim>().enabled=true;
            StartCoroutine(StartRefillButtonAnimation());
        }
    }

    #region COROUTINE SECTION

    /// <summary>
    /// This coroutine starts the refill animation after pressing DeoDorant.
    /// </summary>
    private IEnumerator StartRefillButtonAnimation()
    {
        yield return new WaitForSeconds(1.2f);
        PlayerPrefs.SetString(SharedPreferences.isDeoRefillStepCompleted, "true");
        MyCanvas.gameObject.transform.Find("DeoPopup").GetComponent<DeoRefillButtonAnim>().enabled=false;

        if (!isDeoFull)
        {
            if (DeoTopPosY < 165)
            {
                // From 40, three presses give 82.3, 124.6 and 166.9. Only the third passes 165, so
                // three presses fill the deodorant.
                DeoTopPosY = DeoTopPosY + 42.3f;
                // Only Y changes; X stays fixed at the cap's column.
                MyCanvas.gameObject.transform.Find("DeoPopup").gameObject.transform.Find("Top").gameObject.transform.localPosition = new Vector3(-4.499994f, DeoTopPosY, 0f);
                StartCoroutine(FillLoadingbar());
            }

            // Checked again in the same run, so the press that crosses 165 both raises the cap and
            // starts the full sequence.
            if (DeoTopPosY > 165)
            {
                Debug.Log("Level7: DeoDorand is FULL.");
                Particles.SetActive(true);
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
                // isDeoFull is set only after the particles have played for 1.5 s. Update then
                // closes the popup another 1.5 s later.
                yield return new WaitForSeconds(1.5f);
                isDeoFull = true;
            } 
         }
        StopCoroutine(StartRefillButtonAnimation());
    }

    /// <summary>
    /// This Coroutine after the deodarand gets full.
    /// </summary>
    private IEnumerator ClosePopupAfterDeoDorantisReady()
    {
        if (isDeoFull)
        {
            yield return new WaitForSeconds(1.5f);
            HideDeoPopup();
        }
    }

    /// <summary>
    /// This coroutine fills up the loading bar on top of the deodarant
    /// </summary>
    private IEnumerator FillLoadingbar()
    {
        float loadingAmount=0;
        // Adds 0.02 every 0.05 s while the counter is at most 0.33: 17 steps, or 0.34 per press.
        // Three presses reach 1.02, which the Image clamps to 1.
        while (loadingAmount <= 0.33f)
        {
            yield return new WaitForSeconds(0.05f);
            LoadingBar.GetComponent<Image>().fillAmount = LoadingBar.GetComponent<Image>().fillAmount + 0.02f;
            loadingAmount += 0.02f; ;            
        }
    }

    #endregion

    /// <summary>
    /// To reset the deodarant
    /// </summary>
    public void ResetDeoDorant()
    {          
        isDeoFull = false;
        isPopupClosed = false;
        canStartTutorial = false;
        if (!isDeoFull)
        {          
            DeoTopPosY = 40;
            MyCanvas.gameObject.transform.Find("DeoPopup").gameObject.transform.Find("Top").gameObject.transform.localPosition = new Vector3(-4.499994f, DeoTopPosY, 0f);          
        }             
    }
}
