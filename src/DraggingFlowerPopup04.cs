/*
 * Runs a popup where five flower parts are dragged onto a flower; Item10 raises a static flag for
 * each part that arrives, and Update polls those flags every frame. When a flag is set, the popup
 * clears it, shows that part on OffFlower, hides the matching bottom-bar items, plays sound and
 * particles and adds a fifth to the loading bar. Once five parts are counted, completion is stored
 * in PlayerPrefs and the popup hides itself after a delay. Each time the object is enabled, its
 * state is reset and the starting positions of the draggable parts are stored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class DraggingFlowerPopup04 : MonoBehaviour
{
    public GameObject[] BottomBarDragging;
    public GameObject[] BottomBarMainItems;

    /// <summary>
    /// Static, so the count is shared by every instance; it is compared with 5 to detect completion
    /// and is zeroed in Start and in ResetAllObjectsAtStart.
    /// </summary>
    public static int NoofReachedFlowerParts = 0;
    public GameObject OffFlower;
    public GameObject LoadingBar;
    public GameObject PopUpParticles;

    //positions of all flower parts
    public static string FlowerPart01Position;
    public static string FlowerPart02Position;
    public static string FlowerPart03Position;
    public static string FlowerPart04Position;
    public static string FlowerPart05Position;


    /// <summary>
    /// False while the popup is open, true after HideDraggingFlowerPopup.
    /// </summary>
    public static bool isPopupClosed = false;


    /// <summary>
    /// Unity calls OnEnable before Start, so on the first open this repeats the zeroing already
    /// done by ResetAllObjectsAtStart.
    /// </summary>
    void Start()
    {
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
        
        LoadingBar.GetComponent<Image>().fillAmount = 0f;

        NoofReachedFlowerParts = 0;
    }

    void OnEnable()
    {
      

        // Clears the counter, fill and shown parts so a reopened popup starts again from zero.
        ResetAllObjectsAtStart();
        SaveAllPositions();
      

        StartCoroutine(StartTutorial());
    }


    void Update()
    {
        CheckFlowerPartsReached();

        // Starts a new delayed completion check every frame; each check waits 0.5 s before reading
        // the counter, and all of them stop once the object is deactivated.
        StartCoroutine(HideAfterCompletion());
    }



    IEnumerator StartTutorial()
    {
        yield return new WaitForSeconds(0.8f);
        // Finds a direct child by the exact name "TutorialArrow"; the arrow appears 0.8 s after
        // opening.
        gameObject.transform.Find("TutorialArrow").gameObject.SetActive(true);
    }





    //Checking when parts collied, COLLISION CANNOT BE ON THE CONTROL DRAGGING UI OBJECT!
    public void CheckFlowerPartsReached()
    {

        //TWEEN 01
        if (Item10.isFlowerPart01Reached == true)
        {
            // Clearing the flag first means one drop is handled once; otherwise the same part
            // would be counted again on every frame.
            Item10.isFlowerPart01Reached = false;

            gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);


            StartCoroutine(ShowPopupParticles());


            // OffFlower children are named "1" to "5", and array index 0 pairs with part 01, so
            // index = child name minus one.
            OffFlower.gameObject.transform.Find("1").gameObject.SetActive(true);

            SoundManager.Instance.PlayGirlRandomSounds();

            BottomBarDragging[0].SetActive(false);
            BottomBarMainItems[0].SetActive(false);


            NoofReachedFlowerParts++;
            StartCoroutine(FillLoadingbar());
        }

        //TWEEN 02
        if (Item10.isFlowerPart02Reached == true)
        {
            Item10.isFlowerPart02Reached = false;

            gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);

            StartCoroutine(ShowPopupParticles());

            OffFlower.gameObject.transform.Find("2").gameObject.SetActive(true);

            SoundManager.Instance.PlayGirlRandomSounds();

            BottomBarDragging[1].SetActive(false);
            BottomBarMainItems[1].SetActive(false);

            NoofReachedFlowerParts++;
            StartCoroutine(FillLoadingbar());
        }


        //TWEEN 03
        if (Item10.isFlowerPart03Reached == true)
        {
            Item10.isFlowerPart03Reached = false;

            gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);

            StartCoroutine(ShowPopupParticles());

            OffFlower.gameObject.transform.Find("3").gameObject.SetActive(true);

            SoundManager.Instance.PlayGirlRandomSounds();

            BottomBarDragging[2].SetActive(false);
            BottomBarMainItems[2].SetActive(false);

            NoofReachedFlowerParts++;
            StartCoroutine(FillLoadingbar());
        }


        //TWEEN 04
        if (Item10.isFlowerPart04Reached == true)
        {
            Item10.isFlowerPart04Reached = false;

            gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);

            StartCoroutine(ShowPopupParticles());

            OffFlower.gameObject.transform.Find("4").gameObject.SetActive(true);

            SoundManager.Instance.PlayGirlRandomSounds();

            BottomBarDragging[3].SetActive(false);
            BottomBarMainItems[3].SetActive(false);

            NoofReachedFlowerParts++;
            StartCoroutine(FillLoadingbar());
        }


        //TWEEN 05
        if (Item10.isFlowerPart05Reached == true)
        {
            Item10.isFlowerPart05Reached = false;

            gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);

            StartCoroutine(ShowPopupParticles());

            OffFlower.gameObject.transform.Find("5").gameObject.SetActive(true);

            SoundManager.Instance.PlayGirlRandomSounds();

            BottomBarDragging[4].SetActive(false);
            BottomBarMainItems[4].SetActive(false);

            NoofReachedFlowerParts++;
            StartCoroutine(FillLoadingbar());
        }





        // Because this runs every frame, the particles are switched back on after
        // ShowPopupParticles turns them off, and stay visible once all five parts are in.
        if (NoofReachedFlowerParts >= 5)
        {
            PopUpParticles.SetActive(true);
        }
    }





    IEnumerator HideAfterCompletion()
    {
        yield return new WaitForSeconds(0.5f);

        if (NoofReachedFlowerParts >= 5)
        {

            //Save as finished
            PlayerPrefs.SetString(SharedPreferences.isLevel10Item03Completed, "true");


            // The popup closes about 1.5 s after the check that saw five parts.
            yield return new WaitForSeconds(1f);
            HideDraggingFlowerPopup();
        }
    }



    public void HideDraggingFlowerPopup()
    {
        Debug.Log("Level10: Dragging Flower Popup Closed.");
        // Deactivating the object also stops its running coroutines.
        isPopupClosed = true;
        PopUpParticles.SetActive(false);
        gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Each call adds roughly one fifth to the bar, so five reached parts fill it to about 1.
    /// </summary>
    IEnumerator FillLoadingbar()
    {
        float loadingAmount = 0;

        int NoOfStepsToComplete = 5;

        // 1 / 5 = 0.2. The loop below adds 0.01 every 0.02 s, so it takes about 20 steps (about
        // 0.4 s). The loop test is <= on a summed float, so rounding decides the exact step count.
        float division = 1f / NoOfStepsToComplete;

        while (loadingAmount <= division)
        {
            yield return new WaitForSeconds(0.02f);
            LoadingBar.GetComponent<Image>().fillAmount = LoadingBar.GetComponent<Image>().fillAmount + 0.01f;
            loadingAmount = loadingAmount + 0.01f;
        }
    }




   



    IEnumerator ShowPopupParticles()
    {
        // Particles are shown for 1 s together with the first clip in SoundManager.Particles.
        PopUpParticles.SetActive(true);

        //Sound
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);

        yield return new WaitForSeconds(1f);

        PopUpParticles.SetActive(false);
    }






    public void ResetAllObjectsAtStart()
    {
        isPopupClosed = false;
        NoofReachedFlowerParts = 0;
        LoadingBar.GetComponent<Image>().fillAmount = 0f;

        // Expects at least five entries; only the main items are re-enabled here, and the dragging
        // items are left unchanged.
        for (int a = 0; a < 5; a++)
        {
            BottomBarMainItems[a].SetActive(true);
        }

        OffFlower.gameObject.transform.Find("1").gameObject.SetActive(false);
        OffFlower.gameObject.transform.Find("2").gameObject.SetActive(false);
        OffFlower.gameObject.transform.Find("3").gameObject.SetActive(false);
        OffFlower.gameObject.transform.Find("4").gameObject.SetActive(false);
        OffFlower.gameObject.transform.Find("5").gameObject.SetActive(false);
    }






    /// Saving positions of all flower parts in PlayerPrefs.
    public void SaveAllPositions()
    {
        // Each position is stored as the text form of its Vector3, such as "(x, y, z)", under the
        // matching SharedPreferences key.
        PlayerPrefs.SetString(SharedPreferences.FlowerPart01Position, BottomBarDragging[0].transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.FlowerPart02Position, BottomBarDragging[1].transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.FlowerPart03Position, BottomBarDragging[2].transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.FlowerPart04Position, BottomBarDragging[3].transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.FlowerPart05Position, BottomBarDragging[4].transform.position.ToString());
    }






}
