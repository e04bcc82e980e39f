/*
 * Runs a popup in which a jar reaching the bowl plays a pour sequence, then a spoon step, and
 * finally records the chosen flavour and hides itself. Enabling it saves the drag start positions
 * to PlayerPrefs, resets the visuals, stops the level's main tutorials and queues the first hint.
 * Each frame, Update starts CheckWhichJarReachedBowl, which polls static flags on Item03 and
 * SpoonAnim, clears each flag it handles and plays the matching timed sequence. Results are
 * exposed through the static fields FlavourID, isSpoon02Active, isFlavourReady and
 * isFlavourPopupClosed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;

public class FlavourPopupManager : MonoBehaviour
{
	/// <summary>
	/// Inspector-assigned scene objects. Spoon appears after the pour, FinalJar and Bowl each have
	/// a "Flavour" child image that gets swapped, and Particles is shown only during the completion
	/// step.
	/// </summary>
	public GameObject PouringJar, PouringLiquid, Spoon, Bowl, FinalJar, Particles;
	/// <summary>
	/// Only Jars[0] to Jars[5] are touched, by the six-step loops in Update and ResetAllObjects.
	/// Only PopupTutorials[0] (jar hint) and PopupTutorials[1] (spoon hint) are used.
	/// </summary>
	public GameObject[] DraggingJars, Jars, PopupTutorials;

	/// <summary>
	/// Zero-based slot of the jar that last reached the bowl, 0 to 7. It must outlive the coroutine
	/// run that sets it, because the spoon-completion branch reads it in a later run to pick the
	/// final jar sprite.
	/// </summary>
	int index;
    /// <summary>
    /// One-based id of the chosen jar, 1 to 8 after a pour, and 0 after ResetAllObjects. It is
    /// static, so it is shared by every instance and keeps its value while the popup is inactive.
    /// </summary>
    public static int FlavourID;
    /// <summary>
    /// Static flags set by this popup's sequences. isFlavourReady and isFlavourPopupClosed become
    /// true together in ClosePopupAfterCompletion and are cleared again by ResetAllObjects.
    /// </summary>
    public static bool isSpoon02Active, isFlavourReady, isFlavourPopupClosed;

    void Start()
    {
        
    }

    /// <summary>
    /// The order is fixed: positions are saved before the reset, then the main tutorials are
    /// stopped. The jar hint appears one second later through StartTutorial(0).
    /// </summary>
    void OnEnable()
    {
        SaveAllPositions();
        ResetAllObjects();
        Level3Controller.StopMainTutorials();
        StartCoroutine(StartTutorial(0));
    }

    void Update()
    {
        // A new coroutine is started every frame. Each branch clears its trigger flag before its
        // first yield, and that part runs synchronously inside StartCoroutine, so the next frame's
        // run no longer sees the flag and a sequence starts only once per trigger.
        StartCoroutine(CheckWhichJarReachedBowl());

        // For each of the first six jars whose Decorations03.Level3Deco entry is true, the drag
        // handler is switched on and the button is switched off. ResetAllObjects reverses this,
        // but this loop turns the unlocked ones back on the next frame.
        for (int i=0; i<6; i++)
        {
            if (Decorations03.Level3Deco[i])
            {
                Jars[i].GetComponent<DragsHandler03>().enabled = true;
                Jars[i].GetComponent<Button>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Checks the trigger flags once per call, in a fixed order: eight jar flags, then
    /// SpoonReached, then SpoonAnim.isSpoon02AnimCompleted. Several flags set in the same frame run
    /// one after another within this coroutine, each waiting for the previous branch's delays.
    /// </summary>
    IEnumerator CheckWhichJarReachedBowl()
    {
        // Jar 1 sequence, with this timeline: the sprites are set, then after 0.1 s the pouring
        // jar and the pour sound play. At 1.6 s the bowl's flavour appears, and at 2.1 s the
        // pouring jar hides and the dragged jar's image returns. At 2.6 s the spoon and popup
        // sound appear, and the spoon hint follows one second later.
        if (Item03.FlavourJar01Reached)
        {
            PopupTutorials[0].SetActive(false);
            index = 0;
            FlavourID = 1;
            // Cleared before the first yield, so the next frame's coroutine does not restart this
            // branch.
            Item03.FlavourJar01Reached = false;
            // The spoon, pouring jar and pouring liquid sprites all come from
            // AssetBundleDataPerfumePopup arrays at the same slot, so the jar's colour stays
            // consistent across the animation.
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.SpoonLiquid[index]);
            PouringJar.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringJar[index]);
            PouringLiquid.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringLiqiud[index]);
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1.5f);
            Bowl.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalJarFlavour[index]);
            Bowl.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            // Shows the jar's image in PanelDrag again at the end of the pour.
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar01").gameObject.transform.Find("Item1a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            // The hint is not shown directly but after StartTutorial's one-second delay, and only
            // if the popup is still active.
            StartCoroutine(StartTutorial(1));
        }

        // Same sequence as jar 1 with index 1 and FlavourID 2, restoring Jar02/Item2a.
        if (Item03.FlavourJar02Reached)
        {
            PopupTutorials[0].SetActive(false);
            index = 1;
            FlavourID = 2;
            Item03.FlavourJar02Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.SpoonLiquid[index]);
            PouringJar.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringJar[index]);
            PouringLiquid.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringLiqiud[index]);
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1.5f);
            Bowl.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalJarFlavour[index]);
            Bowl.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar02").gameObject.transform.Find("Item2a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(StartTutorial(1));
        }

        // Same sequence with index 2 and FlavourID 3, restoring Jar03/Item3a.
        if (Item03.FlavourJar03Reached)
        {
            PopupTutorials[0].SetActive(false);
            index = 2;
            FlavourID = 3;
            Item03.FlavourJar03Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.SpoonLiquid[index]);
            PouringJar.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringJar[index]);
            PouringLiquid.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringLiqiud[index]);
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1.5f);
            Bowl.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalJarFlavour[index]);
            Bowl.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar03").gameObject.transform.Find("Item3a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(StartTutorial(1));
        }

        // Same sequence with index 3 and FlavourID 4, restoring Jar04/Item4a.
        if (Item03.FlavourJar04Reached)
        {
            PopupTutorials[0].SetActive(false);
            index = 3;
            FlavourID = 4;
            Item03.FlavourJar04Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.SpoonLiquid[index]);
            PouringJar.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringJar[index]);
            PouringLiquid.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringLiqiud[index]);
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1.5f);
            Bowl.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalJarFlavour[index]);
            Bowl.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar04").gameObject.transform.Find("Item4a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(StartTutorial(1));
        }

        // Same sequence with index 4 and FlavourID 5, restoring Jar05/Item5a.
        if (Item03.FlavourJar05Reached)
        {
            PopupTutorials[0].SetActive(false);
            index = 4;
            FlavourID = 5;
            Item03.FlavourJar05Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.SpoonLiquid[index]);
            PouringJar.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringJar[index]);
            PouringLiquid.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringLiqiud[index]);
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1.5f);
            Bowl.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalJarFlavour[index]);
            Bowl.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar05").gameObject.transform.Find("Item5a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(StartTutorial(1));
        }

        // Jar 6 sets index to 5 but loads all four sprites from slot 8 instead of 5. The
        // completion branch repeats this mapping through its index == 5 check.
        if (Item03.FlavourJar06Reached)
        {
            PopupTutorials[0].SetActive(false);
            index = 5;
            FlavourID = 6;
            Item03.FlavourJar06Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.SpoonLiquid[8]);
            PouringJar.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringJar[8]);
            PouringLiquid.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringLiqiud[8]);
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1.5f);
            Bowl.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalJarFlavour[8]);
            Bowl.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar06").gameObject.transform.Find("Item6a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(StartTutorial(1));
        }

        // Same sequence with index 6 and FlavourID 7, restoring Jar07/Item7a.
        if (Item03.FlavourJar07Reached)
        {
            PopupTutorials[0].SetActive(false);
            index = 6;
            FlavourID = 7;
            Item03.FlavourJar07Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.SpoonLiquid[index]);
            PouringJar.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringJar[index]);
            PouringLiquid.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringLiqiud[index]);
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1.5f);
            Bowl.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalJarFlavour[index]);
            Bowl.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar07").gameObject.transform.Find("Item7a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(StartTutorial(1));
        }

        // Same sequence with index 7 and FlavourID 8, restoring Jar08/Item8a.
        if (Item03.FlavourJar08Reached)
        {
            PopupTutorials[0].SetActive(false);
            index = 7;
            FlavourID = 8;
            Item03.FlavourJar08Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.SpoonLiquid[index]);
            PouringJar.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringJar[index]);
            PouringLiquid.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringLiqiud[index]);
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1.5f);
            Bowl.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalJarFlavour[index]);
            Bowl.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar08").gameObject.transform.Find("Item8a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(StartTutorial(1));
        }

        // Spoon step: hides the spoon hint at once, then after 0.1 s activates Spoon02, whose
        // Flavour sprite was already set during the pour, and raises isSpoon02Active.
        if (Item03.SpoonReached)
        {
            Item03.SpoonReached = false;
            PopupTutorials[1].SetActive(false);
            yield return new WaitForSeconds(0.1f);
            gameObject.transform.Find("Spoon02").gameObject.SetActive(true);
            isSpoon02Active = true;
        }

        // Final step: maps index to a JarFlavour slot. For example, index 2 stays 2, while index 5
        // (jar 6) becomes 8 to match the slot used for its pour sprites.
        if (SpoonAnim.isSpoon02AnimCompleted)
        {
            int i = index;

            if (index == 5)
            {
                i = 8;
            }

            // Cleared before any further work so the completion runs once.
            // ClosePopupAfterCompletion is started rather than awaited, so this run ends
            // immediately.
            SpoonAnim.isSpoon02AnimCompleted = false;
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.JarFlavour[i]);
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
            Particles.SetActive(true);
            // Shows the spoon's image in PanelDrag again, as the jar branches do for their jars.
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Spoon").gameObject.transform.Find("Spoon").GetComponent<Image>().enabled = true;
            StartCoroutine(ClosePopupAfterCompletion());
        }
    }

    /// <summary>
    /// Hides both hints right away, then after 1.5 s sets the ready and closed flags and
    /// deactivates the popup. Deactivating the GameObject also stops any coroutines still running
    /// on this component, including pending StartTutorial calls.
    /// </summary>
    IEnumerator ClosePopupAfterCompletion()
    {
        PopupTutorials[0].SetActive(false);
        PopupTutorials[1].SetActive(false);
        yield return new WaitForSeconds(1.5f);
        isFlavourReady = true;
        Particles.SetActive(false);
        isFlavourPopupClosed = true;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Forwards to the Decorations03 component on the GameObject named "Decorations", shifting the
    /// id by three. For example, JarID 3 passes 0 and JarID 8 passes 5. GameObject.Find returns
    /// null if that object is missing or inactive.
    /// </summary>
    public void ShowVideoAds(int JarID)
    {
        GameObject.Find("Decorations").GetComponent<Decorations03>().ShowVideoAds(JarID - 3);
    }


    /// <summary>
    /// Waits one second, then activates the requested hint. It does not hide other hints; the
    /// branches in CheckWhichJarReachedBowl do that when their step starts.
    /// </summary>
    IEnumerator StartTutorial(int id)
    {
        yield return new WaitForSeconds(1.0f);
        PopupTutorials[id].SetActive(true);
    }

    /// <summary>
    /// Returns the popup to its starting state on every enable. It zeroes index and FlavourID,
    /// clears the ready and closed flags, and hides the spoon, pouring jar, both Flavour overlays
    /// and Spoon02.
    /// </summary>
    public void ResetAllObjects()
    {
        index = 0;
        FlavourID = 0;
        isFlavourPopupClosed = false;
        isFlavourReady = false;
        Spoon.SetActive(false);
        PouringJar.SetActive(false);
        FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(false);
        Bowl.gameObject.transform.Find("Flavour").gameObject.SetActive(false);
        gameObject.transform.Find("Spoon02").gameObject.SetActive(false);

        // Locks all six jars back to button mode; Update unlocks those with a true Level3Deco
        // entry the next frame.
        for (int i=0; i<6; i++)
        {
            Jars[i].GetComponent<DragsHandler03>().enabled = false;
            Jars[i].GetComponent<Button>().enabled = true;
        }
    }

    /// <summary>
    /// Stores the current world position of each dragging child (eight jars plus the spoon) in
    /// PlayerPrefs under keys from SharedPreferences. Each is saved as the Vector3's default
    /// ToString text, so a reader must parse that format. Transform.Find returns null for a missing
    /// child, and the following .position would then throw.
    /// </summary>
    public void SaveAllPositions()
    {
        PlayerPrefs.SetString(SharedPreferences.FlavourJar01Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar01").gameObject.transform.Find("Item1a").gameObject.transform.Find("Item1aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.FlavourJar02Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar02").gameObject.transform.Find("Item2a").gameObject.transform.Find("Item2aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.FlavourJar03Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar03").gameObject.transform.Find("Item3a").gameObject.transform.Find("Item3aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.FlavourJar04Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar04").gameObject.transform.Find("Item4a").gameObject.transform.Find("Item4aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.FlavourJar05Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar05").gameObject.transform.Find("Item5a").gameObject.transform.Find("Item5aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.FlavourJar06Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar06").gameObject.transform.Find("Item6a").gameObject.transform.Find("Item6aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.FlavourJar07Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar07").gameObject.transform.Find("Item7a").gameObject.transform.Find("Item7aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.FlavourJar08Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar08").gameObject.transform.Find("Item8a").gameObject.transform.Find("Item8aDragging").position.ToString());
        // The spoon's path nests a second "Spoon" inside PanelDrag/Spoon before reaching
        // SpoonDragging.
        PlayerPrefs.SetString(SharedPreferences.Spoon01Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Spoon").gameObject.transform.Find("Spoon").gameObject.transform.Find("SpoonDragging").position.ToString());
    }
}
