/*
 * Runs a perfume-making popup driven by static flags that other classes raise when a dragged jar,
 * the spoon or a spoon animation finishes. Each frame Update starts a CheckWhichJarReachedBowl
 * coroutine, which finds any raised flag, clears it and plays a timed sequence of sprite swaps,
 * object toggles and sounds. A jar pour stores the chosen slot in index and FlavourID, and a later
 * spoon completion reuses index to pick the final bottle sprites. OnEnable saves drag start
 * positions and resets the scene. The final step raises isPerfumeReady and hides the popup through
 * HidePerfumePopup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerfumePopup : MonoBehaviour
{
    /// <summary>
    /// Scene objects toggled and re-skinned by the sequences; each must be assigned in the
    /// Inspector, since they are used without null checks.
    /// </summary>
    public GameObject PouringJar, PouringLiquid, Spoon, FinalJar, FinalBottle;
    /// <summary>
    /// Jars needs at least six elements because Update and ResetAllObjects index it from 0 to 5.
    /// </summary>
    public GameObject[] DraggingJars, Jars;
    /// <summary>
    /// Zero-based slot of the last jar that was poured, from 0 to 7; it selects entries in the
    /// AssetBundleDataPerfumePopup sprite arrays, which therefore need at least eight entries.
    /// </summary>
    private int index;
    /// <summary>
    /// One-based twin of index (index + 1), so jar 01 gives 1 and jar 08 gives 8; ResetAllObjects
    /// sets it to 0, meaning no jar poured yet.
    /// </summary>
    public static int FlavourID;
    public static bool isSpoon02Active;
    public static bool isPerfumeReady;
    /// <summary>
    /// Set true by HidePerfumePopup and ClosePerfumePopupAfterCompletion, and back to false by
    /// ResetAllObjects on every enable.
    /// </summary>
    public static bool isPerfumePopupClosed;

	void Start ()
    {
		
	}

    private void OnEnable()
    {
        // Positions are recorded before the reset, so they reflect where the dragging children sit
        // at the moment the popup opens.
        SaveAllPositions();
        ResetAllObjects();
        // Id 9 maps to PointerHandsStatic[0] in TutorialManager04, shown after its one-second
        // wait; the coroutine runs on this object, so disabling the popup first cancels it.
        StartCoroutine(TutorialManager04.StartTutorialAfterDelay(9));
    }

    void Update()
    {
        // A new coroutine starts every frame. Each branch clears its flag before its first yield,
        // so one raised flag is handled by exactly one of these coroutines, and later frames see
        // it as false.
        StartCoroutine(CheckWhichJarReachedBowl());

        // Slots 6 to 11 of Decorations04.Level4Deco map onto Jars[0] to Jars[5]; for example
        // Level4Deco[8] true lets Jars[2] be dragged and turns off its Button. Jars whose slot is
        // false keep the state ResetAllObjects gave them.
        for (int i = 0; i < 6; i++)
        {
            if (Decorations04.Level4Deco[i + 6] == true)
            {
                Jars[i].GetComponent<DragsHandler04>().enabled = true;
                Jars[i].GetComponent<Button>().enabled = false;
            }
        }
    }

    /// <summary>
    /// The branches are tested in order from jar 01 to jar 08, then the spoon, then the spoon
    /// animation. If several flags are raised in the same frame, the sequences play one after
    /// another and the last jar handled leaves its value in index and FlavourID.
    /// </summary>
    private IEnumerator CheckWhichJarReachedBowl()
    {
        #region Perfume Jar 01 Reached
        if (Item04.PerfumeJar01Reached == true)
        {
            // For jar 01, index 0 and FlavourID 1 select the first sprite in every
            // AssetBundleDataPerfumePopup array.
            index = 0;
            FlavourID = 1;
            // Clearing the flag here, before any yield, keeps the coroutines started on the
            // following frames from replaying this pour.
            Item04.PerfumeJar01Reached = false;
            // All three sprites are loaded before the 0.1 s wait, so the pouring jar already shows
            // the right flavour when it becomes active.
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.SpoonLiquid[index]);
            PouringJar.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringJar[index]);
            PouringLiquid.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringLiqiud[index]);
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            // After the pour starts, the timeline is 1.5 s until the final jar shows its flavour
            // layer, 0.5 s until the pouring jar hides, and 0.5 s until the spoon appears, about
            // 2.6 s in all.
            yield return new WaitForSeconds(1.5f);
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalJarFlavour[index]);
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            // Turns the Item1a image back on under PanelDrag/Jar01 in the drag panel;
            // transform.Find returns null if that path is missing, which would throw here.
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar01").gameObject.transform.Find("Item1a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            // Id 10 maps to PointerHandsStatic[1] and appears one second after the spoon does.
            StartCoroutine(TutorialManager04.StartTutorialAfterDelay(10));
        }
        #endregion

        #region Perfume Jar 02 Reached
        if (Item04.PerfumeJar02Reached == true)
        {
            // Same sequence as jar 01, with slot 1, FlavourID 2 and the Jar02/Item2a image.
            index = 1;
            FlavourID = 2;
            Item04.PerfumeJar02Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.SpoonLiquid[index]);
            PouringJar.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringJar[index]);
            PouringLiquid.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringLiqiud[index]);
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1.5f);
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalJarFlavour[index]);
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar02").gameObject.transform.Find("Item2a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(TutorialManager04.StartTutorialAfterDelay(10));
        }
        #endregion

        #region Perfume Jar 03 Reached
        if (Item04.PerfumeJar03Reached == true)
        {
            // Same sequence, with slot 2, FlavourID 3 and Jar03/Item3a.
            index = 2;
            FlavourID = 3;
            Item04.PerfumeJar03Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.SpoonLiquid[index]);
            PouringJar.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringJar[index]);
            PouringLiquid.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringLiqiud[index]);
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1.5f);
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalJarFlavour[index]);
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar03").gameObject.transform.Find("Item3a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(TutorialManager04.StartTutorialAfterDelay(10));
        }
        #endregion

        #region Perfume Jar 04 Reached
        if (Item04.PerfumeJar04Reached == true)
        {
            // Same sequence, with slot 3, FlavourID 4 and Jar04/Item4a.
            index = 3;
            FlavourID = 4;
            Item04.PerfumeJar04Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.SpoonLiquid[index]);
            PouringJar.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringJar[index]);
            PouringLiquid.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringLiqiud[index]);
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1.5f);
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalJarFlavour[index]);
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar04").gameObject.transform.Find("Item4a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(TutorialManager04.StartTutorialAfterDelay(10));
        }
        #endregion

        #region Perfume Jar 05 Reached
        if (Item04.PerfumeJar05Reached == true)
        {
            // Same sequence, with slot 4, FlavourID 5 and Jar05/Item5a.
            index = 4;
            FlavourID = 5;
            Item04.PerfumeJar05Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.SpoonLiquid[index]);
            PouringJar.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringJar[index]);
            PouringLiquid.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringLiqiud[index]);
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1.5f);
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalJarFlavour[index]);
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar05").gameObject.transform.Find("Item5a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(TutorialManager04.StartTutorialAfterDelay(10));
        }
        #endregion
        
        #region Perfume Jar 06 Reached
        if (Item04.PerfumeJar06Reached == true)
        {
            // Same sequence, with slot 5, FlavourID 6 and Jar06/Item6a.
            index = 5;
            FlavourID = 6;
            Item04.PerfumeJar06Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.SpoonLiquid[index]);
            PouringJar.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringJar[index]);
            PouringLiquid.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringLiqiud[index]);
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1.5f);
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalJarFlavour[index]);
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar06").gameObject.transform.Find("Item6a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(TutorialManager04.StartTutorialAfterDelay(10));
        }
        #endregion
        
        #region Perfume Jar 07 Reached
        if (Item04.PerfumeJar07Reached == true)
        {
            // Same sequence, with slot 6, FlavourID 7 and Jar07/Item7a.
            index = 6;
            FlavourID = 7;
            Item04.PerfumeJar07Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.SpoonLiquid[index]);
            PouringJar.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringJar[index]);
            PouringLiquid.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringLiqiud[index]);
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1.5f);
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalJarFlavour[index]);
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar07").gameObject.transform.Find("Item7a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(TutorialManager04.StartTutorialAfterDelay(10));
        }
        #endregion
        
        #region Perfume Jar 08 Reached
        if (Item04.PerfumeJar08Reached == true)
        {
            // Same sequence, with slot 7, FlavourID 8 and Jar08/Item8a. This is the highest slot,
            // so each sprite array needs at least eight entries.
            index = 7;
            FlavourID = 8;
            Item04.PerfumeJar08Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.SpoonLiquid[index]);
            PouringJar.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringJar[index]);
            PouringLiquid.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringLiqiud[index]);
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1.5f);
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalJarFlavour[index]);
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar08").gameObject.transform.Find("Item8a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(TutorialManager04.StartTutorialAfterDelay(10));
        }
        #endregion

        #region Perfume Spoon Reached
        // The spoon being dropped only reveals Spoon02, whose Flavour sprite was already set by
        // the jar branch that ran earlier.
        if (Item04.PerfumeSpoonReached == true)
        {
            Item04.PerfumeSpoonReached = false;
            yield return new WaitForSeconds(0.1f);
            gameObject.transform.Find("Spoon02").gameObject.SetActive(true);
            isSpoon02Active = true;
        }
        #endregion

        #region Spoon02 Reached
        // This branch uses index as the last jar pour left it. If no jar was poured since the last
        // reset, index is 0, so the first bottle sprites are used.
        if (SpoonAnim.isSpoon02AnimCompleted == true)
        {
            SpoonAnim.isSpoon02AnimCompleted = false;
            FinalBottle.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalBottleNoCap[index]);
            yield return new WaitForSeconds(1f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Picked);
            // The bottle is first shown without its cap, then with it one second later, together
            // with the Picked sound.
            FinalBottle.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalBottleCap[index]);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Spoon").gameObject.transform.Find("Spoon").GetComponent<Image>().enabled = true;
            // Started as a separate coroutine, so this branch finishes at once while the closing
            // delay runs on its own.
            StartCoroutine(ClosePerfumePopupAfterCompletion());
        }
        #endregion
    }
    
    public void ShowVideoAds(int JarID)
    {
        // The offset shifts the popup's jar numbering into Decorations04's numbering; for example,
        // JarID 2 is passed on as 5. This requires a GameObject named "Decorations" that has a
        // Decorations04 component.
        GameObject.Find("Decorations").GetComponent<Decorations04>().ShowVideoAds(JarID + 3);
    }

    /// <summary>
    /// Returns the popup to its start state. Every one of the six jars becomes a clickable Button
    /// with dragging disabled, and Update re-enables dragging on the next frame for jars whose
    /// Level4Deco slot is true.
    /// </summary>
    public void ResetAllObjects()
    {
        index = 0;
        FlavourID = 0;
        isPerfumePopupClosed = false;
        Spoon.SetActive(false);
        PouringJar.SetActive(false);
        // Only the first EmptyBottle entry is used, whatever flavour was made last.
        FinalBottle.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.EmptyBottle[0]);
        FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(false);
        gameObject.transform.Find("Spoon02").gameObject.SetActive(false);

        for (int i = 0; i < 6; i++)
        {
            Jars[i].GetComponent<DragsHandler04>().enabled = false;
            Jars[i].GetComponent<Button>().enabled = true;
        }
    }

    /// <summary>
    /// Both tutorial hints are hidden explicitly, because deactivating this object stops its
    /// coroutines but leaves hint objects shown that live elsewhere.
    /// </summary>
    public void HidePerfumePopup()
    {
        TutorialManager04.StopTutorial(9);
        TutorialManager04.StopTutorial(10);
        isPerfumePopupClosed = true;
        // Deactivating stops every coroutine still running on this object, including pending
        // tutorial starts. OnEnable runs the save and reset again the next time the popup opens.
        gameObject.SetActive(false);
    }

    private IEnumerator ClosePerfumePopupAfterCompletion()
    {
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlVoice[0]);
        // The 1.5 s wait lets the voice clip play before the popup closes.
        yield return new WaitForSeconds(1.5f);
        // isPerfumeReady is only ever set true here; ResetAllObjects does not clear it.
        isPerfumeReady = true;
        isPerfumePopupClosed = true;
        HidePerfumePopup();
    }

    /// <summary>
    /// For each of the eight jars and the spoon, this stores the world position of the dragging
    /// child as the text from Vector3.ToString under its SharedPreferences key. Anything reading
    /// these keys gets a formatted string, not the raw floats, and has to parse it.
    /// </summary>
    public void SaveAllPositions()
    {
        #region Positions Setting in PlayerPref
        PlayerPrefs.SetString(SharedPreferences.PerfumeJar01Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar01").gameObject.transform.Find("Item1a").gameObject.transform.Find("Item1aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.PerfumeJar02Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar02").gameObject.transform.Find("Item2a").gameObject.transform.Find("Item2aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.PerfumeJar03Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar03").gameObject.transform.Find("Item3a").gameObject.transform.Find("Item3aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.PerfumeJar04Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar04").gameObject.transform.Find("Item4a").gameObject.transform.Find("Item4aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.PerfumeJar05Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar05").gameObject.transform.Find("Item5a").gameObject.transform.Find("Item5aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.PerfumeJar06Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar06").gameObject.transform.Find("Item6a").gameObject.transform.Find("Item6aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.PerfumeJar07Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar07").gameObject.transform.Find("Item7a").gameObject.transform.Find("Item7aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.PerfumeJar08Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar08").gameObject.transform.Find("Item8a").gameObject.transform.Find("Item8aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.PerfumeSpoonPosition, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Spoon").gameObject.transform.Find("Spoon").gameObject.transform.Find("SpoonDragging").position.ToString());
        #endregion
    }
}
