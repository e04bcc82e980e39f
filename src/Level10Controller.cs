/*
 * Drives level 10: a story popup, a side panel of draggable items, and five tasks acted out on the
 * Girl object (hair pin, cake, flower, ring, kiss), each shown with sprite changes and particles,
 * four of which write a completion flag here. Drag results arrive through static flags on Item10
 * and the DraggingFlowerPopup classes. Coroutines started from Update and OnEnable poll those
 * flags every half second and clear them when they act. Completion is kept in PlayerPrefs as the
 * strings "true"/"false"; the target book reads them to draw ticks, and a self-restarting
 * coroutine switches to the game-over canvas once all five are "true". Locked choices go to
 * Decorations10's video ads instead of being applied.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Inspector-wired references; child objects of Girl, Level10Canvas and MainSidePanel are looked up
/// by name with transform.Find, so renaming a child in the scene breaks that lookup at run time.
/// </summary>
public class Level10Controller : MonoBehaviour {
	
	public Canvas Level10Canvas;
	public Canvas GameOverCanvas;
	public GameObject MainSidePanel;
	public GameObject Girl;
	/// <summary>
	/// Five tick marks, index 0 to 4 matching items 01 to 05; OpenTargetBook and HideTargetBook
	/// index all five, so the array needs at least five entries.
	/// </summary>
	public GameObject[] TargetBookTicks;
	/// <summary>
	/// Index 0 is the short burst played after each finished task; index 1 is the level-complete
	/// effect used by the target book and by ShowSpinWheelAfterLevelCompletion.
	/// </summary>
	public GameObject[] Particles;
	/// <summary>
	/// Shown one by one by ShowSidePanelAndCharacter, which reads indices 0 to 4.
	/// </summary>
	public GameObject[] MainSidePanelItems;
	/// <summary>
	/// Index 1 is shown for 0.3 s in each blink and index 0 is restored after it.
	/// </summary>
	public Sprite[] EyesImages;
	/// <summary>
	/// Indexed by pin id minus one in CloseHairPinPopup, so pin 1 uses index 0.
	/// </summary>
	public Sprite[] HairPinImages;
	/// <summary>
	/// Indexed by flower id minus one in ChangeFlowerAfterPopupClosed, so flower 1 uses index 0 and
	/// flower 4 index 3.
	/// </summary>
	public Sprite[] FlowerImages;
	/// <summary>
	/// Indexed by ring id minus one in ChangeRingInGirlHand.
	/// </summary>
	public Sprite[] RingImages;
	/// <summary>
	/// Mouth sprites: indices 0 and 1 alternate while chewing, 1 also serves as the laughing mouth,
	/// and 2 is the resting mouth set at reset and after each reaction.
	/// </summary>
	public Sprite[] EatingMouthImages;
	/// <summary>
	/// Cycled through indices 0 to 5 by HaveAkissPlease, so at least six sprites are needed.
	/// </summary>
	public Sprite[] HeartsImages;
		
	/// <summary>
	/// Flower id chosen in ShowDraggingFlowerPopup and read by ChangeFlowerAfterPopupClosed to
	/// decide which dragging popup's counter to watch; at its default of 0 no switch case matches.
	/// This class never resets it.
	/// </summary>
	public static int selectedFlower_id;
    /// <summary>
    /// Set in OnEnable to whichever tutorial object matches the device type, so the static
    /// StopMainTutorials can hide it without an instance; that relies on OnEnable having run first.
    /// </summary>
    public static GameObject TutManagerMainStatic;
    /// <summary>
    /// Tutorial object used when CheckDeviceType returns "iphone"; TutManagerMainiPad is used for
    /// every other value.
    /// </summary>
    public GameObject TutManagerMain;
    public GameObject TutManagerMainiPad;

	// Use this for initialization
    void Start()
    {
        Debug.LogError("Level10 is Activated.");

        // Clears the five completion flags and the dragging-popup closed flags. Unity calls
        // OnEnable before Start, so the coroutines started there are already waiting; their first
        // checks come 0.5 s later, after these resets.
        ResetAllItemsAtStart();

        //------------------- Adding Canvas camera to the canvas at Run Time(Becuase of Screen Scaling due to Rotation) -----------------------
        Level10Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;

        //--------------- Will Play the BackGround Music -----------------
        MusicBase.Instance.GetComponent<AudioSource>().loop = true;
        // MusicBase and SoundManager are shared singletons, so the loop flag and clip set here
        // stay on that AudioSource until other code changes them.
        MusicBase.Instance.GetComponent<AudioSource>().clip = MusicBase.Instance.Background[2];
        MusicBase.Instance.GetComponent<AudioSource>().Play();

        //----------------Play Level 10 Story Sound------------------
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Story_10);

        //-------------- Level 10 Story Starts --------------
        Level10Canvas.gameObject.transform.Find("Story").gameObject.SetActive(true);
        // The close button starts disabled; EnableStoryCloseButton, started in OnEnable, makes it
        // interactable after 8 s, so the story cannot be dismissed earlier.
        Level10Canvas.gameObject.transform.Find("Story").gameObject.transform.Find("Close").GetComponent<Button>().interactable = false;


        //-------------------- Sending Event to Facebook - Level 10 ------------------------
        FacebookManager.Instance.FBAnalyticsLevel10("Title","Description");
    }

    /// <summary>
    /// Runs before Start when the object is enabled and again on each re-enable. It records level
    /// 10 as current, picks the tutorial object for the device, resets Girl's overlays and launches
    /// the blink, flower and completion watchers plus the one-off story-button timer.
    /// </summary>
    void OnEnable()
    {
        //-------------------- Update the Current Level Number --------------------
        PlayerPrefs.SetInt(SharedPreferences.CurrentLevelNo, 10);

        //-------- Get the device Type for Showing the Tutorial Manager ---------
        if (MainMenuController.CheckDeviceType() == "iphone")
        {
            TutManagerMainStatic = TutManagerMain;
        }
        else
        {
            TutManagerMainStatic = TutManagerMainiPad;
        }

        ResetAllObjectsAtStart();

        // RunEyesAnimation, ChangeFlowerAfterPopupClosed and ShowSpinWheelAfterLevelCompletion
        // each start a new instance of themselves at their end, so one start here keeps each
        // running while this behaviour is active.
        StartCoroutine(RunEyesAnimation());
        StartCoroutine(EnableStoryCloseButton());
        StartCoroutine(ChangeFlowerAfterPopupClosed());
        StartCoroutine(ShowSpinWheelAfterLevelCompletion());
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame starts a fresh instance of the five polling coroutines; each waits 0.5 s and
        // then checks its Item10 flag. The first instance to see a flag set clears it, so only
        // that one runs the task and instances started in later frames find it false.
        StartMainTutorialAfterPopups();
        StartCoroutine(ShowHairPinPopup());
        StartCoroutine(EatCake());
        StartCoroutine(ShowFlowerSelectionPopup());
        StartCoroutine(ShowRingSelectionPopup());
        StartCoroutine(HaveAkissPlease());
    }

    /// <summary>
    /// Blink loop: after 2.5 s swaps to EyesImages[1] for 0.3 s, restores [0], then starts a new
    /// instance of itself, giving one blink about every 2.8 s.
    /// </summary>
    IEnumerator RunEyesAnimation()
    {
        yield return new WaitForSeconds(2.5f);

        Girl.gameObject.transform.Find("Eyes").GetComponent<Image>().sprite = EyesImages[1];

        yield return new WaitForSeconds(0.3f);

        Girl.gameObject.transform.Find("Eyes").GetComponent<Image>().sprite = EyesImages[0];

        StopCoroutine(RunEyesAnimation());

        StartCoroutine(RunEyesAnimation());
    }

    /// <summary>
    /// One-off timer from OnEnable that unlocks the story's close button 8 s after the level is
    /// enabled.
    /// </summary>
    IEnumerator EnableStoryCloseButton()
    {
        yield return new WaitForSeconds(8f);

        //-------------------- Enabling the STory's Close Button --------------------
        Level10Canvas.gameObject.transform.Find("Story").gameObject.transform.Find("Close").GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Close-button handler for the story: hides it, reveals the top bar and target button, then
    /// starts the side-panel reveal and, after 1 s, the main tutorial.
    /// </summary>
    public void HideLevel10Story()
    {
        Debug.Log("Level10: Story Closed.");
        //----------------- Playing Story Close Sound -----------------
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);

        //-------------------- Hiding the Story --------------------
        Level10Canvas.gameObject.transform.Find("Story").gameObject.SetActive(false);

        //-------------------- Showing the Top Bar --------------------
        Level10Canvas.gameObject.transform.Find("TopBar").gameObject.SetActive(true);

        //-------------------- Showing the Target Button --------------------
        Level10Canvas.gameObject.transform.Find("TargetButton").gameObject.SetActive(true);

        StartCoroutine(ShowSidePanelAndCharacter());
        StartCoroutine(MainTutorialAtStart());
    }

    /// <summary>
    /// Top bar handler: id 1 is Home, any other id opens the store popup.
    /// </summary>
    public void onTopBarButtons(int id)
    {
        //----------------- Playing Button Click Sound -----------------
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);

        if (id == 1)
        {
            Debug.Log("Level10: HomeButton Pressed.");
            //--------------- Will load the LevelScreen Scene -----------------
            PlayerPrefs.SetString(SharedPreferences.LoadedScene, "LevelScreenScene");
            // Home does not load the level screen itself: it saves "LevelScreenScene" under the
            // LoadedScene key and then loads SpecialScene.
            Application.LoadLevel("SpecialScene");
        }
        else
        {
            Debug.Log("Level10: StoreButton Pressed.");
            //-------------------- Setting the Active State of Store Popup --------------------
            Level10Canvas.gameObject.transform.Find("StorePopup").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Target button handler; the book itself opens after the 0.5 s delay in OpenTargetBook.
    /// </summary>
    public void showTargetBook()
    {
        Debug.Log("Level10: TargetBook Opened.");

        //----------------- Playing Click Sound -----------------
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);

        StartCoroutine(OpenTargetBook());
    }

    /// <summary>
    /// Opens the book and replays a tick for each item whose flag is done, 0.2 s apart in item
    /// order; e.g. with items 01 and 04 done, ticks 0 and 3 appear 0.2 s and 0.4 s after the book.
    /// When all five are done, the level-complete particles also play after another 0.5 s.
    /// </summary>
    IEnumerator OpenTargetBook()
    {
        //-------------------------- Opening TargetBook -------------------------
        yield return new WaitForSeconds(0.5f);
        Level10Canvas.gameObject.transform.Find("TargetBook").gameObject.SetActive(true);

        //-------------------- Playing Popup open sound -------------------------
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);

        // The stored string is compared with "true"; any other stored text counts as not done.
        if (PlayerPrefs.GetString(SharedPreferences.isLevel10Item01Completed) == "true")
        {
            yield return new WaitForSeconds(0.2f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
            TargetBookTicks[0].SetActive(true);
        }
        if (PlayerPrefs.GetString(SharedPreferences.isLevel10Item02Completed) == "true")
        {
            yield return new WaitForSeconds(0.2f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
            TargetBookTicks[1].SetActive(true);
        }
        if (PlayerPrefs.GetString(SharedPreferences.isLevel10Item03Completed) == "true")
        {
            yield return new WaitForSeconds(0.2f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
            TargetBookTicks[2].SetActive(true);
        }
        if (PlayerPrefs.GetString(SharedPreferences.isLevel10Item04Completed) == "true")
        {
            yield return new WaitForSeconds(0.2f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
            TargetBookTicks[3].SetActive(true);
        }
        if (PlayerPrefs.GetString(SharedPreferences.isLevel10Item05Completed) == "true")
        {
            yield return new WaitForSeconds(0.2f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
            TargetBookTicks[4].SetActive(true);
        }
        // Checks the same five keys again; the particles play only when every one reads "true".
        if ((PlayerPrefs.GetString(SharedPreferences.isLevel10Item01Completed) == "true") && (PlayerPrefs.GetString(SharedPreferences.isLevel10Item02Completed) == "true") 
            && (PlayerPrefs.GetString(SharedPreferences.isLevel10Item03Completed) == "true") && (PlayerPrefs.GetString(SharedPreferences.isLevel10Item04Completed) == "true")
            && (PlayerPrefs.GetString(SharedPreferences.isLevel10Item05Completed) == "true"))
        {
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[2]);
            Particles[1].SetActive(true);
        }
    }

    /// <summary>
    /// Turns all five ticks off before hiding the book so the next OpenTargetBook replays them from
    /// empty.
    /// </summary>
    public void HideTargetBook()
    {
        Debug.Log("Level10: TargetBook Closed.");
        //----------------- Playing Click Sound -----------------
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);

        //-------------------------- Close TargetBook -------------------------
        for (int i = 0; i < 5; i++)
        {
            TargetBookTicks[i].SetActive(false);
        }

        Level10Canvas.gameObject.transform.Find("TargetBook").gameObject.SetActive(false);
    }

    /// <summary>
    /// Reveals the side panel: panel first, background after 0.5 s, then items 0 to 4 at 0.25 s
    /// intervals, about 1.75 s in all. SaveAllPositions runs at the end, once all five items are
    /// shown.
    /// </summary>
    IEnumerator ShowSidePanelAndCharacter()
    {
        //-------------------- Enabling the Side Panel --------------------
        MainSidePanel.SetActive(true);

        //----------------- Enabling the Panel Background --------------------
        yield return new WaitForSeconds(0.5f);
        MainSidePanel.gameObject.transform.Find("BG").gameObject.SetActive(true);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);

        //----------------- Enabling the Panel Items one by one --------------------
        for (int i = 0; i < 5; i++)
        {
            yield return new WaitForSeconds(0.25f);
            MainSidePanelItems[i].SetActive(true);
        }

        SaveAllPositions();
    }

    /// <summary>
    /// Opens the hair pin choice when a drag has set Item10.isHairPinReached, hiding the main
    /// tutorial while the popup is up.
    /// </summary>
    IEnumerator ShowHairPinPopup()
    {
        yield return new WaitForSeconds(0.5f);
        if (Item10.isHairPinReached)
        {
            Item10.isHairPinReached = false;
            StopMainTutorials();
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            Level10Canvas.gameObject.transform.Find("HairpinSelectionPopup").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Dismisses the hair pin popup without a choice and brings the main tutorial back 0.5 s later.
    /// </summary>
    public void HideHairPinPopup()
    {
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);

        Level10Canvas.gameObject.transform.Find("HairpinSelectionPopup").gameObject.SetActive(false);
        StartCoroutine(StartMainTutorial());
    }

    /// <summary>
    /// Pin 1 is always applied; higher ids are checked against Decorations10.Level10Deco at pinID -
    /// 2, so pin 2 uses index 0 and pin 3 index 1. A locked pin calls Decorations10.ShowVideoAds
    /// with that same index and leaves the popup open.
    /// </summary>
    public void CloseHairPinPopupAfterCompletion(int pinID)
    {
        if (pinID > 1)
        {
            if (Decorations10.Level10Deco[pinID - 2] == true)
            {
                SoundManager.Instance.PlayGirlRandomSounds();
                StartCoroutine(CloseHairPinPopup(pinID));
            }
            else
            {
                GameObject.Find("Decorations").GetComponent<Decorations10>().ShowVideoAds(pinID - 2);
            }
        }
        else
        {
            SoundManager.Instance.PlayGirlRandomSounds();
            StartCoroutine(CloseHairPinPopup(pinID));
        }
    }

    /// <summary>
    /// Applies the chosen pin: the popup closes after 0.2 s, the pin sprite appears 0.8 s later
    /// with particles, the mouth laughs for 1.5 s, then item 01 is marked "true" and the tutorial
    /// returns; about 3 s in all.
    /// </summary>
    IEnumerator CloseHairPinPopup(int id)
    {
        yield return new WaitForSeconds(0.2f);

        Level10Canvas.gameObject.transform.Find("HairpinSelectionPopup").gameObject.SetActive(false);

        yield return new WaitForSeconds(0.8f);

        Girl.gameObject.transform.Find("HairPin").gameObject.SetActive(true);

        // Pin 1 uses HairPinImages[0]; the HairPin child is activated first so the new sprite
        // shows.
        Girl.gameObject.transform.Find("HairPin").GetComponent<Image>().sprite = HairPinImages[id - 1];

        Particles[0].SetActive(true);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);

        // Runs in parallel: the target button animation starts 0.3 s later and stops 3.5 s after
        // that.
        StartCoroutine(StartTargetButtonAnim());

        yield return new WaitForSeconds(0.5f);

        Girl.gameObject.transform.Find("Mouth").GetComponent<Image>().sprite = EatingMouthImages[1];
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlLaugh[1]);

        yield return new WaitForSeconds(1.5f);

        Girl.gameObject.transform.Find("Mouth").GetComponent<Image>().sprite = EatingMouthImages[2];

        // The flag is written only after the reaction finishes, so the target book and completion
        // watcher see item 01 about 3 s after the choice.
        PlayerPrefs.SetString(SharedPreferences.isLevel10Item01Completed, "true");

        Particles[0].SetActive(false);

        StartCoroutine(StartMainTutorial());
    }

    /// <summary>
    /// Feeding sequence: shows the spoon, alternates mouth sprites 0 and 1 every 0.3 s for three
    /// rounds (six swaps, 1.8 s), stops the Eating sound, hides the spoon, and after 1 s more
    /// laughs and marks item 02.
    /// </summary>
    IEnumerator EatCake()
    {
        yield return new WaitForSeconds(0.5f);
        if (Item10.isCakeSPoonReached)
        {
            Item10.isCakeSPoonReached = false;

            Girl.gameObject.transform.Find("Spoon").gameObject.SetActive(true);

            for (int j = 0; j < 3; j++)
            {
                for (int i = 0; i < 2; i++)
                {
                    yield return new WaitForSeconds(0.3f);
                    Girl.gameObject.transform.Find("Mouth").GetComponent<Image>().sprite = EatingMouthImages[i];
                }
            }

            SoundManager.Instance.StopSound(SoundManager.Instance.Eating);

            Particles[0].SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);

            StartCoroutine(StartTargetButtonAnim());

            Girl.gameObject.transform.Find("Spoon").gameObject.SetActive(false);

            Girl.gameObject.transform.Find("Mouth").GetComponent<Image>().sprite = EatingMouthImages[2];

            yield return new WaitForSeconds(1f);

            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlLaugh[1]);

            PlayerPrefs.SetString(SharedPreferences.isLevel10Item02Completed, "true");

            Particles[0].SetActive(false);

            StartCoroutine(StartMainTutorial());
        }
    }

    /// <summary>
    /// Opens the ring choice when Item10.isRingReached is set, hiding the main tutorial first.
    /// </summary>
    IEnumerator ShowRingSelectionPopup()
    {
        yield return new WaitForSeconds(0.5f);
        if (Item10.isRingReached)
        {
            Item10.isRingReached = false;
            StopMainTutorials();

            Level10Canvas.gameObject.transform.Find("RingSelectionPopup").gameObject.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
        }
    }

    /// <summary>
    /// Ring 1 is always applied; higher ids use Level10Deco index RingId + 4, so ring 2 checks
    /// index 6 and ring 3 index 7. Locked rings go to ShowVideoAds with the same index and the
    /// popup stays open.
    /// </summary>
    public void CloseRingSelectionPopup(int RingId)
    {
        if (RingId > 1)
        {
            if (Decorations10.Level10Deco[RingId + 4] == true)
            {
                StartCoroutine(ChangeRingInGirlHand(RingId));
            }
            else
            {
                GameObject.Find("Decorations").GetComponent<Decorations10>().ShowVideoAds(RingId + 4);
            }
        }
        else
        {
            StartCoroutine(ChangeRingInGirlHand(RingId));
        }
    }

    /// <summary>
    /// Same timing as CloseHairPinPopup (0.2 s, 0.8 s, 0.5 s, 1.5 s) but sets the Ring child to
    /// RingImages[id - 1] and marks item 04.
    /// </summary>
    IEnumerator ChangeRingInGirlHand(int id)
    {
        SoundManager.Instance.PlayGirlRandomSounds();

        yield return new WaitForSeconds(0.2f);

        Level10Canvas.gameObject.transform.Find("RingSelectionPopup").gameObject.SetActive(false);

        yield return new WaitForSeconds(0.8f);

        Girl.gameObject.transform.Find("Ring").gameObject.SetActive(true);

        Girl.gameObject.transform.Find("Ring").GetComponent<Image>().sprite = RingImages[id - 1];

        Particles[0].SetActive(true);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);

        StartCoroutine(StartTargetButtonAnim());

        yield return new WaitForSeconds(0.5f);

        Girl.gameObject.transform.Find("Mouth").GetComponent<Image>().sprite = EatingMouthImages[1];
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlLaugh[1]);

        yield return new WaitForSeconds(1.5f);

        Girl.gameObject.transform.Find("Mouth").GetComponent<Image>().sprite = EatingMouthImages[2];

        PlayerPrefs.SetString(SharedPreferences.isLevel10Item04Completed, "true");

        Particles[0].SetActive(false);

        StartCoroutine(StartMainTutorial());
    }

    /// <summary>
    /// Parameterless overload: dismisses the ring popup without applying a ring, then restarts the
    /// tutorial.
    /// </summary>
    public void CloseRingSelectionPopup()
    {
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
        Level10Canvas.gameObject.transform.Find("RingSelectionPopup").gameObject.SetActive(false);

        StartCoroutine(StartMainTutorial());
    }

    /// <summary>
    /// Opens the flower choice when Item10.isFlowerReached is set; unlike the hair pin and ring
    /// checks it also calls TutorialManager10.StopTutorial(3) before hiding the main tutorial.
    /// </summary>
    IEnumerator ShowFlowerSelectionPopup()
    {
        yield return new WaitForSeconds(0.5f);
        if (Item10.isFlowerReached)
        {
            Item10.isFlowerReached = false;
            TutorialManager10.StopTutorial(3);
            StopMainTutorials();
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            Level10Canvas.gameObject.transform.Find("FlowerSelectionPopup").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Dismisses the flower popup without choosing a flower and restarts the tutorial after 0.5 s.
    /// </summary>
    public void CloseFlowerSelectionPopup()
    {
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
        Level10Canvas.gameObject.transform.Find("FlowerSelectionPopup").gameObject.SetActive(false);

        StartCoroutine(StartMainTutorial());
    }

    /// <summary>
    /// Flower 1 is always allowed; higher ids check Level10Deco at flowerID + 1, so flower 2 uses
    /// index 3 and flower 4 index 5. An allowed choice records selectedFlower_id, closes the choice
    /// popup and opens that flower's dragging popup 0.8 s later.
    /// </summary>
    public void ShowDraggingFlowerPopup(int flowerID)
    {
        if (flowerID > 1)
        {
            if (Decorations10.Level10Deco[flowerID + 1] == true)
            {
                SoundManager.Instance.PlayGirlRandomSounds();
                selectedFlower_id = flowerID;
                Level10Canvas.gameObject.transform.Find("FlowerSelectionPopup").gameObject.SetActive(false);
                StartCoroutine(OpenDraggingFlowerPopup(flowerID));
            }
            else
            {
                GameObject.Find("Decorations").GetComponent<Decorations10>().ShowVideoAds(flowerID + 1);
            }
        }
        else
        {
            SoundManager.Instance.PlayGirlRandomSounds();
            selectedFlower_id = flowerID;
            Level10Canvas.gameObject.transform.Find("FlowerSelectionPopup").gameObject.SetActive(false);
            StartCoroutine(OpenDraggingFlowerPopup(flowerID));
        }
    }

    /// <summary>
    /// Maps ids 1 to 4 to DraggingFlowerPopup01 to 04 after 0.8 s; any other id opens nothing.
    /// </summary>
    IEnumerator OpenDraggingFlowerPopup(int id)
    {
        yield return new WaitForSeconds(0.8f);
        switch (id)
        {
            case 1:
                Level10Canvas.gameObject.transform.Find("DraggingFlowerPopup01").gameObject.SetActive(true);
                break;
            case 2:
                Level10Canvas.gameObject.transform.Find("DraggingFlowerPopup02").gameObject.SetActive(true);
                break;
            case 3:
                Level10Canvas.gameObject.transform.Find("DraggingFlowerPopup03").gameObject.SetActive(true);
                break;
            case 4:
                Level10Canvas.gameObject.transform.Find("DraggingFlowerPopup04").gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Flower watcher: every 0.5 s it checks the counter of the dragging popup for
    /// selectedFlower_id. Once that counter is 5 or more it waits 1.8 s, zeroes the counter so the
    /// flower is applied once, shows FlowerImages[id - 1] with its sound and a laugh, then resumes
    /// polling; while a sequence runs, about 3.8 s, no check happens.
    /// </summary>
    IEnumerator ChangeFlowerAfterPopupClosed()
    {
        yield return new WaitForSeconds(0.5f);

        switch (selectedFlower_id)
        {
            case 1:
                if (DraggingFlowerPopup01.NoofReachedFlowerParts >= 5)
                {
                    yield return new WaitForSeconds(1.8f);

                    DraggingFlowerPopup01.NoofReachedFlowerParts = 0;
                    Girl.gameObject.transform.Find("Flower").gameObject.SetActive(true);

                    SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.EnhancingFlowers);

                    Girl.gameObject.transform.Find("Flower").GetComponent<Image>().sprite = FlowerImages[0];

                    StartCoroutine(StartTargetButtonAnim());

                    yield return new WaitForSeconds(0.5f);

                    Girl.gameObject.transform.Find("Mouth").GetComponent<Image>().sprite = EatingMouthImages[1];
                    SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlLaugh[1]);

                    yield return new WaitForSeconds(1.5f);

                    Girl.gameObject.transform.Find("Mouth").GetComponent<Image>().sprite = EatingMouthImages[2];
                }
                break;
            case 2:
                if (DraggingFlowerPopup02.NoofReachedFlowerParts >= 5)
                {
                    yield return new WaitForSeconds(1.8f);

                    DraggingFlowerPopup02.NoofReachedFlowerParts = 0;
                    Girl.gameObject.transform.Find("Flower").gameObject.SetActive(true);

                    SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.EnhancingFlowers);

                    Girl.gameObject.transform.Find("Flower").GetComponent<Image>().sprite = FlowerImages[1];

                    StartCoroutine(StartTargetButtonAnim());

                    yield return new WaitForSeconds(0.5f);

                    Girl.gameObject.transform.Find("Mouth").GetComponent<Image>().sprite = EatingMouthImages[1];
                    SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlLaugh[1]);

                    yield return new WaitForSeconds(1.5f);

                    Girl.gameObject.transform.Find("Mouth").GetComponent<Image>().sprite = EatingMouthImages[2];
                }
                break;
            case 3:
                if (DraggingFlowerPopup03.NoofReachedFlowerParts >= 5)
                {
                    yield return new WaitForSeconds(1.8f);

                    DraggingFlowerPopup03.NoofReachedFlowerParts = 0;
                    Girl.gameObject.transform.Find("Flower").gameObject.SetActive(true);

                    SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.EnhancingFlowers);

                    Girl.gameObject.transform.Find("Flower").GetComponent<Image>().sprite = FlowerImages[2];

                    StartCoroutine(StartTargetButtonAnim());

                    yield return new WaitForSeconds(0.5f);

                    Girl.gameObject.transform.Find("Mouth").GetComponent<Image>().sprite = EatingMouthImages[1];
                    SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlLaugh[1]);

                    yield return new WaitForSeconds(1.5f);

                    Girl.gameObject.transform.Find("Mouth").GetComponent<Image>().sprite = EatingMouthImages[2];
                }
                break;
            case 4:
                if (DraggingFlowerPopup04.NoofReachedFlowerParts >= 5)
                {
                    yield return new WaitForSeconds(1.8f);

                    DraggingFlowerPopup04.NoofReachedFlowerParts = 0;
                    Girl.gameObject.transform.Find("Flower").gameObject.SetActive(true);

                    SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.EnhancingFlowers);

                    Girl.gameObject.transform.Find("Flower").GetComponent<Image>().sprite = FlowerImages[3];

                    StartCoroutine(StartTargetButtonAnim());

                    yield return new WaitForSeconds(0.5f);

                    Girl.gameObject.transform.Find("Mouth").GetComponent<Image>().sprite = EatingMouthImages[1];
                    SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlLaugh[1]);

                    yield return new WaitForSeconds(1.5f);

                    Girl.gameObject.transform.Find("Mouth").GetComponent<Image>().sprite = EatingMouthImages[2];
                }
                break;
        }

        StopCoroutine(ChangeFlowerAfterPopupClosed());
        StartCoroutine(ChangeFlowerAfterPopupClosed());
    }

    /// <summary>
    /// Kiss sequence: particles start, the Hearts child cycles HeartsImages 0 to 5 twice at 0.3 s
    /// per frame (12 frames, 3.6 s), then after 0.1 s the target button pulses, the girl laughs for
    /// 1.5 s and item 05 is marked. Hearts stays active on its last frame; in this class only
    /// ResetAllObjectsAtStart hides it.
    /// </summary>
    IEnumerator HaveAkissPlease()
    {
        yield return new WaitForSeconds(0.5f);
        if (Item10.isKissReached)
        {
            Item10.isKissReached = false;

            Particles[0].SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);

            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < 6; i++)
                {
                    yield return new WaitForSeconds(0.3f);
                    Girl.gameObject.transform.Find("Hearts").gameObject.SetActive(true);
                    Girl.gameObject.transform.Find("Hearts").GetComponent<Image>().sprite = HeartsImages[i];
                }
            }

            yield return new WaitForSeconds(0.1f);

            StartCoroutine(StartTargetButtonAnim());

            Girl.gameObject.transform.Find("Mouth").GetComponent<Image>().sprite = EatingMouthImages[1];
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlLaugh[1]);

            yield return new WaitForSeconds(1.5f);

            Girl.gameObject.transform.Find("Mouth").GetComponent<Image>().sprite = EatingMouthImages[2];
             
            PlayerPrefs.SetString(SharedPreferences.isLevel10Item05Completed, "true");

            Particles[0].SetActive(false);

            StartCoroutine(StartMainTutorial());
        }
    }

    /// <summary>
    /// Turns TargetButtonAnim on for 3.5 s, starting 0.3 s after the call; if two calls overlap,
    /// the earlier one's disable ends the animation for both.
    /// </summary>
    IEnumerator StartTargetButtonAnim()
    {
        yield return new WaitForSeconds(0.3f);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[1]);
        Level10Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled = true;
        
        yield return new WaitForSeconds(3.5f);
        Level10Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled = false;
    }

    /// <summary>
    /// Hides whichever tutorial object OnEnable chose; static so other classes can call it without
    /// a reference to this controller.
    /// </summary>
    public static void StopMainTutorials()
    {
        TutManagerMainStatic.SetActive(false);
    }

    /// <summary>
    /// Re-shows the tutorial 0.5 s after a popup or task ends, choosing the object by device type
    /// again rather than through TutManagerMainStatic.
    /// </summary>
    IEnumerator StartMainTutorial()
    {
        yield return new WaitForSeconds(0.5f);

        if (MainMenuController.CheckDeviceType() == "iphone")
        {
            TutManagerMain.SetActive(true);
        }
        else
        {
            TutManagerMainiPad.SetActive(true);
        }
    }

    /// <summary>
    /// Same as StartMainTutorial with a 1 s delay; started once when the story closes.
    /// </summary>
    IEnumerator MainTutorialAtStart()
    {
        yield return new WaitForSeconds(1f);

        if (MainMenuController.CheckDeviceType() == "iphone")
        {
            TutManagerMain.SetActive(true);
        }
        else
        {
            TutManagerMainiPad.SetActive(true);
        }
    }

    /// <summary>
    /// Called every frame from Update: if any of the four dragging flower popups has reported
    /// closing, all four flags are cleared together and the tutorial restarts once, so several
    /// closings in the same frame give one restart.
    /// </summary>
    public void StartMainTutorialAfterPopups()
    {
        if (DraggingFlowerPopup01.isPopupClosed || DraggingFlowerPopup02.isPopupClosed || DraggingFlowerPopup03.isPopupClosed || DraggingFlowerPopup04.isPopupClosed)
        {
            DraggingFlowerPopup01.isPopupClosed = false;
            DraggingFlowerPopup02.isPopupClosed = false;
            DraggingFlowerPopup03.isPopupClosed = false;
            DraggingFlowerPopup04.isPopupClosed = false;

            StartCoroutine(StartMainTutorial());
        }
    }

    /// <summary>
    /// Completion watcher, checked every 0.5 s. When all five flags read "true" it writes them back
    /// to "false" at once, so later checks and the target book no longer see a finished level, then
    /// records LevelsWon, shows the level-complete particles after 1.2 s and the game-over canvas 4
    /// s later. It restarts itself at the end of each check.
    /// </summary>
    IEnumerator ShowSpinWheelAfterLevelCompletion()
    {
        yield return new WaitForSeconds(0.5f);

        if ((PlayerPrefs.GetString(SharedPreferences.isLevel10Item01Completed) == "true") && (PlayerPrefs.GetString(SharedPreferences.isLevel10Item02Completed) == "true")
            && (PlayerPrefs.GetString(SharedPreferences.isLevel10Item03Completed) == "true") && (PlayerPrefs.GetString(SharedPreferences.isLevel10Item04Completed) == "true")
            && (PlayerPrefs.GetString(SharedPreferences.isLevel10Item05Completed) == "true"))
        {
            PlayerPrefs.SetString(SharedPreferences.isLevel10Item01Completed, "false");
            PlayerPrefs.SetString(SharedPreferences.isLevel10Item02Completed, "false");
            PlayerPrefs.SetString(SharedPreferences.isLevel10Item03Completed, "false");
            PlayerPrefs.SetString(SharedPreferences.isLevel10Item04Completed, "false");
            PlayerPrefs.SetString(SharedPreferences.isLevel10Item05Completed, "false");

            // Writes 10 directly rather than raising the stored value.
            PlayerPrefs.SetInt(SharedPreferences.LevelsWon, 10);

            yield return new WaitForSeconds(1.2f);

            //-------------------- Enabling Particle Effect --------------------
            Particles[1].SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[2]);

            //------------------ Show the GameOver Screen ------------------
            yield return new WaitForSeconds(4f);

            ShowGameOver();
        }

        StopCoroutine(ShowSpinWheelAfterLevelCompletion());
        StartCoroutine(ShowSpinWheelAfterLevelCompletion());

    }

    /// <summary>
    /// Puts the canvas back to ScreenSpaceOverlay, undoing the ScreenSpaceCamera mode set in Start,
    /// then swaps Level10Canvas for GameOverCanvas.
    /// </summary>
    public void ShowGameOver()
    {
        //------------------ Remove the Camera Component And Disable Level10Canvas and Enable otherCanvas------------------
        Level10Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
        Level10Canvas.gameObject.SetActive(false);
        GameOverCanvas.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the spoon, flower, ring, hair pin and hearts on Girl and sets the resting mouth, so
    /// each enable starts from a bare character.
    /// </summary>
    public void ResetAllObjectsAtStart()
    {
        Girl.gameObject.transform.Find("Spoon").gameObject.SetActive(false);

        Girl.gameObject.transform.Find("Mouth").GetComponent<Image>().sprite = EatingMouthImages[2];

        Girl.gameObject.transform.Find("Flower").gameObject.SetActive(false);

        Girl.gameObject.transform.Find("Ring").gameObject.SetActive(false);

        Girl.gameObject.transform.Find("HairPin").gameObject.SetActive(false);

        Girl.gameObject.transform.Find("Hearts").gameObject.SetActive(false);
    }

    /// <summary>
    /// Stores the world position of each of the five side-panel dragging items in PlayerPrefs as
    /// the text form of its Vector3, found along PanelDrag, MainBarItemN, ItemNa, ItemNaDragging
    /// under MainSidePanel.
    /// </summary>
    public void SaveAllPositions()
    {
        // Save Item01 Position
        PlayerPrefs.SetString(SharedPreferences.Level10MainBarItem01Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem1").gameObject.transform.Find("Item1a").gameObject.transform.Find("Item1aDragging").position.ToString());

        // Save Item02 Position
        PlayerPrefs.SetString(SharedPreferences.Level10MainBarItem02Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem2").gameObject.transform.Find("Item2a").gameObject.transform.Find("Item2aDragging").position.ToString());

        // Save Item03 Position
        PlayerPrefs.SetString(SharedPreferences.Level10MainBarItem03Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem3").gameObject.transform.Find("Item3a").gameObject.transform.Find("Item3aDragging").position.ToString());

        // Save Item04 Position
        PlayerPrefs.SetString(SharedPreferences.Level10MainBarItem04Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem4").gameObject.transform.Find("Item4a").gameObject.transform.Find("Item4aDragging").position.ToString());

        // Save Item05 Position
        PlayerPrefs.SetString(SharedPreferences.Level10MainBarItem05Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem5").gameObject.transform.Find("Item5a").gameObject.transform.Find("Item5aDragging").position.ToString());
    }

    /// <summary>
    /// Called from Start: marks all five items not done, hides the game-over canvas and clears the
    /// four dragging popups' closed flags so a stale value does not restart the tutorial on the
    /// first frame.
    /// </summary>
    public void ResetAllItemsAtStart()
    {
        PlayerPrefs.SetString(SharedPreferences.isLevel10Item01Completed, "false");
        PlayerPrefs.SetString(SharedPreferences.isLevel10Item02Completed, "false");
        PlayerPrefs.SetString(SharedPreferences.isLevel10Item03Completed, "false");
        PlayerPrefs.SetString(SharedPreferences.isLevel10Item04Completed, "false");
        PlayerPrefs.SetString(SharedPreferences.isLevel10Item05Completed, "false");

        GameOverCanvas.gameObject.SetActive(false);

        DraggingFlowerPopup01.isPopupClosed = false;
        DraggingFlowerPopup02.isPopupClosed = false;
        DraggingFlowerPopup03.isPopupClosed = false;
        DraggingFlowerPopup04.isPopupClosed = false;
    }
}
