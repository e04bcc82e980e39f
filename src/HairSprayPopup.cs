/*
 * Runs the hair spray mixing popup. A player drags one of eight jars to the bowl, its liquid is
 * poured with timed sprite and sound changes, a spoon stirs it into a bottle, and the popup
 * closes. Other scripts raise static flags on Item08 and SpoonAnim, and Update starts
 * CheckWhichJarReachedBowl every frame to clear whichever flag it finds and play the matching
 * sequence. The chosen jar's index picks sprites from parallel arrays and is reused when the
 * bottle is filled. Each opening saves drag positions and resets the scene, and completion sets
 * isHairSprayReady and hides the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HairSprayPopup : MonoBehaviour
{
    /// <summary>
    /// The six sprite arrays are indexed by the same zero-based jar slot, 0 to 7, so each needs an
    /// entry for every jar that can reach the bowl; the two bottle arrays are read with whichever
    /// slot the last poured jar left in index.
    /// </summary>
    public Sprite[] FinalJarFlavourImages;
    public Sprite[] PouringJarImages;
    public Sprite[] PouringLiqiudImages;
    public Sprite[] SpoonLiquidImages;
    public Sprite[] FinalBottleNoCapImages;
    public Sprite[] FinalBottleCapImages;

    /// <summary>
    /// PouringJar is visible only while a pour plays. Spoon appears once the pour ends. FinalJar's
    /// "Flavour" child carries the result sprite and is hidden again on each reset.
    /// </summary>
    public GameObject PouringJar;
    public GameObject PouringLiquid;
    public GameObject Spoon;
    public GameObject FinalJar;
    public GameObject FinalBottle;
    /// <summary>
    /// HairSprayIcon switches from Button to DragsHandler08 when the mix completes; Particles is
    /// shown only during that completion sequence.
    /// </summary>
    public GameObject HairSprayIcon;
    public GameObject Particles;
    public GameObject[] DraggingJars;
    /// <summary>
    /// Must hold at least six entries, because Update and ResetAllObjects toggle components on
    /// Jars[0] to Jars[5].
    /// </summary>
    public GameObject[] Jars;
    /// <summary>
    /// Restores FinalBottle's sprite on every reset.
    /// </summary>
    public Sprite EmptyBottle;

    [HideInInspector]
    int index;

    [HideInInspector]
    public static int FlavourID = 0;

    /// <summary>
    /// isSpoon02Active is raised when the spoon drop shows Spoon02. isHairSprayReady is raised at
    /// the end of the completion sequence. isPopupClosed is cleared on each reset and set when the
    /// popup hides.
    /// </summary>
    public static bool isSpoon02Active;
    public static bool isHairSprayReady;
    public static bool isPopupClosed;

    // Start is called before the first frame update
    void Start()
    {
        // Start runs only once per component, so this sound plays only on the first activation;
        // later openings go through OnEnable alone.
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
    }

    private void OnEnable()
    {
        // Runs on every activation. Positions are recorded before the reset, capturing where the
        // dragging children sit as the popup opens.
        SaveAllPositions();
        ResetAllObjects();
        // The coroutine runs on this component, so pointer 7 appears after HairSprayTutorial's
        // one-second wait, and the pending start is dropped if the popup is deactivated first.
        StartCoroutine(HairSprayTutorial.StartTutorialAfterDelay(7));
    }

    // Update is called once per frame
    void Update()
    {
        // A new coroutine is started each frame. Each branch clears its flag before its first
        // yield, so only the instance that saw the flag plays that sequence; instances started on
        // later frames find it false.
        StartCoroutine(CheckWhichJarReachedBowl());

        // Jars whose Level8Deco entry, 16 to 21, is true become draggable instead of clickable;
        // for example, Level8Deco[18] true switches Jars[2]. ResetAllObjects undoes this on each
        // opening, and this loop reapplies it on the next frame.
        for(int i = 0 ; i < 6; i++)
        {
            if(Decorations08.Level8Deco[i + 16] == true)
            {
                Jars[i].GetComponent<DragsHandler08>().enabled = true;
                Jars[i].GetComponent<Button>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Checks the static flags in a fixed order: the eight jar flags, then the spoon-drop flag,
    /// then the spoon-animation flag. A call that enters a jar branch waits inside it, so flags set
    /// meanwhile are normally picked up by coroutines started on later frames. The eight jar
    /// branches differ only in slot, FlavourID and child names.
    /// </summary>
    IEnumerator CheckWhichJarReachedBowl()
    {
        if (Item08.PerfumeJar01Reached)
        {
            // Jar 1 maps to slot 0 and FlavourID 1. The branches below follow the same pattern, up
            // to slot 7 and FlavourID 8.
            index = 0;
            FlavourID = 1;
            // Cleared before yielding so the coroutines started on the following frames skip this
            // branch.
            Item08.PerfumeJar01Reached = false;
            // Sprites are set while PouringJar is still hidden, so it first appears already
            // showing this jar. Spoon02's Flavour sprite is prepared now for the later spoon
            // stage.
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = SpoonLiquidImages[index];
            PouringJar.GetComponent<Image>().sprite = PouringJarImages[index];
            PouringLiquid.GetComponent<Image>().sprite = PouringLiqiudImages[index];
            // Timeline from the drop: the pour shows at 0.1 s, two pour sounds play 1 s apart, the
            // result sprite appears at 1.6 s, the pour hides at 2.1 s and the spoon shows at 2.6
            // s, with its pointer about 1 s later.
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(0.5f);
            // The sprite is assigned before the Flavour child is activated, so it never shows a
            // previous jar's colour.
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = FinalJarFlavourImages[index];
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            // Once the pour is finished, turns the Image on this jar's Item1a child in the drag
            // panel back on.
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar01").gameObject.transform.Find("Item1a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            // Pointer 8, which is PointersHandsStatic[1], guides the spoon step.
            StartCoroutine(HairSprayTutorial.StartTutorialAfterDelay(8));
        }
        if (Item08.PerfumeJar02Reached)
        {
            // Same sequence for jar 2, using slot 1 and the Jar02/Item2a children.
            index = 1;
            FlavourID = 2;
            Item08.PerfumeJar02Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = SpoonLiquidImages[index];
            PouringJar.GetComponent<Image>().sprite = PouringJarImages[index];
            PouringLiquid.GetComponent<Image>().sprite = PouringLiqiudImages[index];
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(0.5f);
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = FinalJarFlavourImages[index];
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar02").gameObject.transform.Find("Item2a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(HairSprayTutorial.StartTutorialAfterDelay(8));
        }
        if(Item08.PerfumeJar03Reached)
        {
            index = 2;
            FlavourID = 3;
            Item08.PerfumeJar03Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = SpoonLiquidImages[index];
            PouringJar.GetComponent<Image>().sprite = PouringJarImages[index];
            PouringLiquid.GetComponent<Image>().sprite = PouringLiqiudImages[index];
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(0.5f);
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = FinalJarFlavourImages[index];
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar03").gameObject.transform.Find("Item3a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(HairSprayTutorial.StartTutorialAfterDelay(8));
        }
        if (Item08.PerfumeJar04Reached)
        {
            index = 3;
            FlavourID = 4;
            Item08.PerfumeJar04Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = SpoonLiquidImages[index];
            PouringJar.GetComponent<Image>().sprite = PouringJarImages[index];
            PouringLiquid.GetComponent<Image>().sprite = PouringLiqiudImages[index];
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(0.5f);
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = FinalJarFlavourImages[index];
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar04").gameObject.transform.Find("Item4a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(HairSprayTutorial.StartTutorialAfterDelay(8));
        }
        if (Item08.PerfumeJar05Reached)
        {
            index = 4;
            FlavourID = 5;
            Item08.PerfumeJar05Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = SpoonLiquidImages[index];
            PouringJar.GetComponent<Image>().sprite = PouringJarImages[index];
            PouringLiquid.GetComponent<Image>().sprite = PouringLiqiudImages[index];
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(0.5f);
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = FinalJarFlavourImages[index];
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar05").gameObject.transform.Find("Item5a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(HairSprayTutorial.StartTutorialAfterDelay(8));
        }
        if (Item08.PerfumeJar06Reached)
        {
            index = 5;
            FlavourID = 6;
            Item08.PerfumeJar06Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = SpoonLiquidImages[index];
            PouringJar.GetComponent<Image>().sprite = PouringJarImages[index];
            PouringLiquid.GetComponent<Image>().sprite = PouringLiqiudImages[index];
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(0.5f);
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = FinalJarFlavourImages[index];
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar06").gameObject.transform.Find("Item6a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(HairSprayTutorial.StartTutorialAfterDelay(8));
        }
        if (Item08.PerfumeJar07Reached)
        {
            index = 6;
            FlavourID = 7;
            Item08.PerfumeJar07Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = SpoonLiquidImages[index];
            PouringJar.GetComponent<Image>().sprite = PouringJarImages[index];
            PouringLiquid.GetComponent<Image>().sprite = PouringLiqiudImages[index];
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(0.5f);
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = FinalJarFlavourImages[index];
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar07").gameObject.transform.Find("Item7a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(HairSprayTutorial.StartTutorialAfterDelay(8));
        }
        if (Item08.PerfumeJar08Reached)
        {
            index = 7;
            FlavourID = 8;
            Item08.PerfumeJar08Reached = false;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = SpoonLiquidImages[index];
            PouringJar.GetComponent<Image>().sprite = PouringJarImages[index];
            PouringLiquid.GetComponent<Image>().sprite = PouringLiqiudImages[index];
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(0.5f);
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = FinalJarFlavourImages[index];
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar08").gameObject.transform.Find("Item8a").GetComponent<Image>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            StartCoroutine(HairSprayTutorial.StartTutorialAfterDelay(8));
        }
        // Spoon drop: after 0.1 s it shows Spoon02, whose Flavour sprite the last jar branch set,
        // and raises isSpoon02Active for other scripts.
        if (Item08.PerfumeSpoonReached)
        {
            Item08.PerfumeSpoonReached = false;
            yield return new WaitForSeconds(0.1f);
            gameObject.transform.Find("Spoon02").gameObject.SetActive(true);
            isSpoon02Active = true;
        }
        // Raised once the Spoon02 animation ends. The bottle shows the uncapped sprite, then the
        // capped one 1 s later, both chosen by index. If no jar was poured since the last reset,
        // index is still 0 and slot 0's sprites are used.
        if (SpoonAnim.isSpoon02AnimCompleted)
        {
            SpoonAnim.isSpoon02AnimCompleted = false;
            FinalBottle.GetComponent<Image>().sprite = FinalBottleNoCapImages[index];
            yield return new WaitForSeconds(1);
            FinalBottle.GetComponent<Image>().sprite = FinalBottleCapImages[index];
            gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Spoon").gameObject.transform.Find("Spoon").GetComponent<Image>().enabled = true;
            // Reaches the same spoon Image again through the Level8/Canvas/HairSprayPopup path
            // from the scene root; Transform.Find returns null for any missing name, and the
            // chained access then throws.
            GameObject.Find("Level8").gameObject.transform.Find("Canvas").gameObject.transform.Find("HairSprayPopup").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Spoon").gameObject.transform.Find("Spoon").GetComponent<Image>().enabled = true;
            // Starts the close sequence on this component, so deactivating the popup at its end
            // also ends it.
            StartCoroutine(ClosePerfumePopupAfterCompletion());
        }
    }

    public void ShowVideoAds(int JarID)
    {
        // Forwards to Decorations08 with the jar ID offset by 13; for example, JarID 3 becomes 16.
        // The Decorations object is looked up by name on each call.
        GameObject.Find("Decorations").GetComponent<Decorations08>().ShowVideoAds(JarID + 13);
    }

    /// <summary>
    /// Called from OnEnable on every opening. It clears the chosen flavour and hides the pour,
    /// spoon and result objects so that each opening starts from an empty bottle.
    /// </summary>
    public void ResetAllObjects()
    {
        index = 0;
        FlavourID = 0;
        isPopupClosed = false;
        Spoon.SetActive(false);
        PouringJar.SetActive(false);
        FinalBottle.GetComponent<Image>().sprite = EmptyBottle;
        FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(false);
        // Hidden here and shown again only by the spoon-drop branch.
        gameObject.transform.Find("Spoon02").gameObject.SetActive(false);

        // Puts Jars[0] to Jars[5] back into button mode; on the next frame Update re-enables
        // dragging for jars whose Level8Deco entry is set.
        for (int i = 0; i < 6; i++)
        {
            Jars[i].GetComponent<DragsHandler08>().enabled = false;
            Jars[i].GetComponent<Button>().enabled = true;
        }
    }

    /// <summary>
    /// Stops both pointers, indices 0 and 1, before deactivation. Deactivating the GameObject also
    /// halts every coroutine still running on this component, including pending tutorial starts.
    /// </summary>
    public void HideHairSprayPopup()
    {
        HairSprayTutorial.StopTutorial(7);
        HairSprayTutorial.StopTutorial(8);
        isPopupClosed = true;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Completion sequence lasting about 1.5 s: particles and a sound start at once, the girl voice
    /// plays at 0.5 s, and at 1.5 s the hair spray icon turns from a button into a draggable item
    /// and the popup hides.
    /// </summary>
    IEnumerator ClosePerfumePopupAfterCompletion()
    {
        Particles.SetActive(true);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
        yield return new WaitForSeconds(0.5f);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlVoice[3]);
        yield return new WaitForSeconds(1);
        isHairSprayReady = true;
        HairSprayIcon.GetComponent<DragsHandler08>().enabled = true;
        HairSprayIcon.GetComponent<Button>().enabled = false;
        Particles.SetActive(false);
        // Called last, because deactivating the popup ends this coroutine.
        HideHairSprayPopup();
    }

    public void ResetAllObjectsAtStart()
    {
    }

    /// <summary>
    /// Writes the world position of each jar's dragging child, and of the spoon's dragging child,
    /// to PlayerPrefs as Vector3.ToString text under the SharedPreferences keys. A missing child
    /// along any path makes Transform.Find return null, and the chained access throws.
    /// </summary>
    public void SaveAllPositions()
    {
        PlayerPrefs.SetString(SharedPreferences.PerfumeJar01Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar01").gameObject.transform.Find("Item1a").gameObject.transform.Find("Item1aDragging").transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.PerfumeJar02Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar02").gameObject.transform.Find("Item2a").gameObject.transform.Find("Item2aDragging").transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.PerfumeJar03Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar03").gameObject.transform.Find("Item3a").gameObject.transform.Find("Item3aDragging").transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.PerfumeJar04Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar04").gameObject.transform.Find("Item4a").gameObject.transform.Find("Item4aDragging").transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.PerfumeJar05Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar05").gameObject.transform.Find("Item5a").gameObject.transform.Find("Item5aDragging").transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.PerfumeJar06Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar06").gameObject.transform.Find("Item6a").gameObject.transform.Find("Item6aDragging").transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.PerfumeJar07Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar07").gameObject.transform.Find("Item7a").gameObject.transform.Find("Item7aDragging").transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.PerfumeJar08Position, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Jar08").gameObject.transform.Find("Item8a").gameObject.transform.Find("Item8aDragging").transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.PerfumeSpoonPosition, gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Spoon").gameObject.transform.Find("Spoon").gameObject.transform.Find("SpoonDragging").transform.position.ToString());
    }
}
