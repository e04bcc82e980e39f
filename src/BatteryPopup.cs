/******************************************************************************
Script Summary
This script is used to open battery popup in room level 06 and drag fuse in side battery
*******************************************************************************/
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BatteryPopup : MonoBehaviour
{
    public GameObject[] BatteryFuses;//above popup fuses.
    public GameObject[] DraggingFuses;//Battery fuses.
    public GameObject[] BottomBarMainItems;//BottomBarItems
    public GameObject[] AnimatedFuses;//animated fuses above popup.
    public static int NoofReachedFuses;
    public GameObject LoadingBar;
    public GameObject Particles;
    public static bool isPopupClosed;

    void Start()
    {

    }

    /// <summary>
    /// Runs each time the popup is shown, so every opening starts from an empty bar, no placed
    /// fuses and a fresh pair of coroutines.
    /// </summary>
    void OnEnable()

    {
        //play popup opening sound//
         SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);
		// Each placed fuse adds its share to this bar, so it must start empty.
		LoadingBar.GetComponent<Image>().fillAmount=0;
        NoofReachedFuses = 0;
        // Records where the draggable fuses sit when the popup opens, before the player has moved
        // any of them.
        SaveAllPositions();
        isPopupClosed = false;
        StartCoroutine(BatteryPopupStartingAnimation());
        // Runs alongside the intro animation and keeps checking until all four fuses are placed.
        StartCoroutine(CloseBatteryPopupAfterFixed());
    }
    void Update()
    {
        // Polls every frame for a fuse drop reported through the static flags on Item06.
        CheckFusesReached();
    }

    /// <summary>
    /// Checks the fuses reached.
    /// </summary>
    public void CheckFusesReached()
    {
        // Each flag is cleared before it is handled, so one drop counts once even though this runs
        // every frame.
        if (Item06.isFuse01Reached == true)
        {
            Item06.isFuse01Reached = false;
            StartCoroutine(ShowPopupParticles());
            BatteryFuses[0].SetActive(true);
            DraggingFuses[0].SetActive(false);
            BottomBarMainItems[0].SetActive(false);
            NoofReachedFuses = NoofReachedFuses + 1;
            // Each fuse starts its own fill of about a quarter, so four placed fuses fill the bar.
            StartCoroutine(FillLoadingbar());
        }
        if (Item06.isFuse02Reached == true)
        {
            Item06.isFuse02Reached = false;
            StartCoroutine(ShowPopupParticles());
            BatteryFuses[1].SetActive(true);
            DraggingFuses[1].SetActive(false);
            BottomBarMainItems[1].SetActive(false);
            NoofReachedFuses = NoofReachedFuses + 1;
            StartCoroutine(FillLoadingbar());
        }
        if (Item06.isFuse03Reached == true)
        {
            Item06.isFuse03Reached = false;
            StartCoroutine(ShowPopupParticles());
            BatteryFuses[2].SetActive(true);
            DraggingFuses[2].SetActive(false);
            BottomBarMainItems[2].SetActive(false);
            NoofReachedFuses = NoofReachedFuses + 1;
            StartCoroutine(FillLoadingbar());
        }
        if (Item06.isFuse04Reached == true)
        {
            Item06.isFuse04Reached = false;
            StartCoroutine(ShowPopupParticles());
            BatteryFuses[3].SetActive(true);
            DraggingFuses[3].SetActive(false);
            BottomBarMainItems[3].SetActive(false);
            NoofReachedFuses = NoofReachedFuses + 1;
            StartCoroutine(FillLoadingbar());
        }
    }

    /// <summary>
    /// Shows the four fuses in the popup, then moves them one by one into the bottom bar. Each fuse
    /// takes 0.25 + 0.8 seconds, so after the first 0.5 second wait the sequence lasts about 4.7
    /// seconds before tutorial step 12 starts.
    /// </summary>
    IEnumerator BatteryPopupStartingAnimation()
    {
        // BatteryFuses, AnimatedFuses and BottomBarMainItems are all indexed 0 to 3 here, so each
        // array needs at least four entries.
        for (int i = 0; i < 4; i++) //To Inactivate the bottom bar items.
        {
            BottomBarMainItems[i].SetActive(false);
        }

        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < 4; i++)//To Activate the batter popup fuses.
        {
            BatteryFuses[i].SetActive(true);
        }

        for (int i = 0; i < 4; i++)
        {



            yield return new WaitForSeconds(0.25f);
            AnimatedFuses[i].SetActive(true);
            // The popup fuse is hidden while its animated copy plays, so the fuse does not appear
            // twice.
            BatteryFuses[i].SetActive(false);
            yield return new WaitForSeconds(0.8f);
            AnimatedFuses[i].SetActive(false);
            BottomBarMainItems[i].SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Picked);
        }

        TutorialManager06Popup.StartTutorial(12);

    }

    /// <summary>
    /// Checks every half second whether all four fuses are placed by restarting itself after each
    /// check. Once the count reaches four, it plays the electricity sound, shows the particles for
    /// two seconds and then closes the popup.
    /// </summary>
    IEnumerator CloseBatteryPopupAfterFixed()
    {
        yield return new WaitForSeconds(0.5f);

        // ">=" rather than "==" still closes the popup if the counter has gone past four.
        if (NoofReachedFuses >= 4)
        {
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.ElectricityParticles);
            yield return new WaitForSeconds(0.5f);
            Particles.SetActive(true);
            yield return new WaitForSeconds(2.0f);
            CloseBatteryPopup();
        }
        StopCoroutine(CloseBatteryPopupAfterFixed());
        StartCoroutine(CloseBatteryPopupAfterFixed());

    }

    public void CloseBatteryPopup()
    {
        for (int i = 0; i < 4; i++) //To Inactivate the batter popup fuses.
        {
            BatteryFuses[i].SetActive(false);
        }
        TutorialManager06Popup.StopTutorial(12);
        // This static flag lets other scripts see that the popup has finished, and OnEnable clears
        // it again.
        isPopupClosed = true;
        Particles.SetActive(false);
        // Deactivating the object also stops the coroutines running on it.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Fills the loadingbar fillamount.
    /// </summary>
    /// <returns>The loadingbar.</returns>
    IEnumerator FillLoadingbar()
    {
        float loadingAmount = 0;
        int NoOfStepsToComplete = 4;
        float division = 1f / NoOfStepsToComplete;
        // With steps of 0.01, the loop ends once the counter goes past 0.25. That takes about 25
        // steps of 0.02 seconds, or roughly half a second per fuse.
        while (loadingAmount <= division)
        {
            yield return new WaitForSeconds(0.02f);
            LoadingBar.GetComponent<Image>().fillAmount = LoadingBar.GetComponent<Image>().fillAmount + 0.01f;
            loadingAmount = loadingAmount + 0.01f;
        }

    }

    /// <summary>
    /// Shows the popup particles and sound.
    /// </summary>
    IEnumerator ShowPopupParticles()
    {
        Particles.SetActive(true);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
        yield return new WaitForSeconds(1.0f);
        Particles.SetActive(false);
    }

    /// <summary>
    /// Each entry stores the fuse's world position as a Vector3.ToString() text under its own
    /// SharedPreferences key.
    /// </summary>
    public void SaveAllPositions()
    {
        PlayerPrefs.SetString(SharedPreferences.BatteryFuse01Position, DraggingFuses[0].transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.BatteryFuse02Position, DraggingFuses[1].transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.BatteryFuse03Position, DraggingFuses[2].transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.BatteryFuse04Position, DraggingFuses[3].transform.position.ToString());
    }
}
