/*
 * Runs one beauty-treatment level. It resets five per-item completion flags, stored as
 * "true"/"false" strings in PlayerPrefs, then plays the intro story and reveals a side panel of
 * five tools and the character. Polling coroutines watch static flags on DragsHandler05, Item05
 * and RemovePimplePopup together with the pointer's viewport position. When a task finishes, they
 * set its flag, play sounds and particles, pulse the target button and re-show the main tutorial.
 * Several coroutines restart themselves and three more are started from Update every frame, so the
 * checks repeat while the object is active; once all five flags read "true" the make-up stage is
 * shown.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Level5Controller : MonoBehaviour
{
    //Canvases
    public Canvas Level5Canvas;
    /// <summary>
    /// Hidden in ResetAllItemsAtStart and shown only by ShowGameOver, which also hides
    /// Level5Canvas.
    /// </summary>
    public Canvas GameOverCanvas;

    //Panels
    public GameObject MainSidePanel;

    //Sprites
    public GameObject MainCharacter;
    /// <summary>
    /// Activated by ShowMakeUpBar once all five completion flags are "true", after the character
    /// and the tool panel have been hidden.
    /// </summary>
    public GameObject MakeUp;
    /// <summary>
    /// Index i is the tick for item i+1. HideTargetBook walks indices 0 to 4, so the array needs at
    /// least five entries.
    /// </summary>
    public GameObject[] TargetBookTicks;
    /// <summary>
    /// Particles[0] is the short burst shown after individual steps; Particles[1] is the larger
    /// burst used when every item is done and when the level-complete button is pressed.
    /// </summary>
    public GameObject[] Particles;
    /// <summary>
    /// Five tool slots revealed one by one in ShowSidePanelAndCharacter. Each must carry a
    /// DragsHandler05, because the tweezer animation disables and re-enables that component on all
    /// five.
    /// </summary>
    public GameObject[] MainSidePanelItems;
    /// <summary>
    /// Static copy of Particles set in OnEnable, so static code can reach the instance's particle
    /// objects.
    /// </summary>
    public static GameObject[] ParticlesStatic;

    //Images
    public Sprite[] EyesImages;
    /// <summary>
    /// TwizzerImages[2] is shown mid-pluck and TwizzerImages[1] is put back before the tweezer
    /// object is hidden.
    /// </summary>
    public Sprite[] TwizzerImages;
    /// <summary>
    /// Indexed by wax-strip button id minus one, so button 1 uses element 0.
    /// </summary>
    public Sprite[] WaxStripsImages;

    /// <summary>
    /// Per-wrinkle progress that survives between passes of RemoveWrinklesWithFaceCream. When all
    /// four are true, item 2 completes and all four are cleared together.
    /// </summary>
    bool isWrinkle01Removed;
    bool isWrinkle02Removed;
    bool isWrinkle03Removed;
    bool isWrinkle04Removed;

    /// <summary>
    /// Per-eyebrow progress for RemoveEyeBrowsWithTwizzer; all three true completes item 3 and
    /// clears them.
    /// </summary>
    bool isEyeBrows01Removed;
    bool isEyeBrows02Removed;
    bool isEyeBrows03Removed;

    /// <summary>
    /// Pointer position in viewport units, where (0,0) is the bottom-left and (1,1) the top-right
    /// of the screen. Refreshed every frame in Update and compared against fixed face regions by
    /// the sponge and cream coroutines.
    /// </summary>
    Vector3 mousePos;

    /// <summary>
    /// Static handle to whichever main tutorial object suits the device, chosen in OnEnable, so the
    /// static StopMainTutorials can hide it.
    /// </summary>
    public static GameObject TutManagerMainStatic;
    public GameObject TutManagerMain;
    public GameObject TutManagerMainiPad;

    //Lifecycle Methods Start
    void Start()
    {
        Debug.LogError("Level05 is Activated.");
        
        // Camera space is used while playing; ShowGameOver switches the canvas back to
        // ScreenSpaceOverlay before hiding it.
        Level5Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        // Unity calls OnEnable before Start, so the polling coroutines are already started at this
        // point. Each one waits 0.2–0.5 s before its first read, and by then this reset has run,
        // so they see the cleared flags.
        ResetAllItemsAtStart();

        //Background Audio Play
        MusicBase.Instance.GetComponent<AudioSource>().loop = true;
        MusicBase.Instance.GetComponent<AudioSource>().clip = MusicBase.Instance.Background[2];
        MusicBase.Instance.GetComponent<AudioSource>().Play();
        //Girl Stv Level05 Intro audio one-shot play
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Story_5);
        // The story is shown with its close button disabled; EnableStoryCloseButton makes it
        // clickable 3.5 s later, so the intro cannot be skipped right away.
        Level5Canvas.gameObject.transform.Find("Story").gameObject.SetActive(true);
        Level5Canvas.gameObject.transform.Find("Story").gameObject.transform.Find("Close").GetComponent<Button>().interactable = false;

        //FB Analytics Level Started
        FacebookManager.Instance.FBAnalyticsLevel05("Title", "Description");
    }

    void OnEnable()
    {
        // Records that level 5 is the current level in persistent storage.
        PlayerPrefs.SetInt(SharedPreferences.CurrentLevelNo, 5);
        // Static handles are refreshed on every enable so they point at this instance's objects.
        ParticlesStatic = Particles;
        // The device-type string picks between the phone and tablet tutorial layouts; any value
        // other than "iphone" selects the tablet one.
        if (MainMenuController.CheckDeviceType() == "iphone")
        {
            TutManagerMainStatic = TutManagerMain;
        }
        else
        {
            TutManagerMainStatic = TutManagerMainiPad;
        }

        // These coroutines run for the object's lifetime. The eye, make-up, sponge, cream and
        // tweezer coroutines restart themselves at their end, while the story-button coroutine
        // runs once.
        StartCoroutine(RunEyesAnimation());
        StartCoroutine(EnableStoryCloseButton());
        StartCoroutine(RemoveFaceDustWithSponge());
        StartCoroutine(RemoveWrinklesWithFaceCream());
        StartCoroutine(RemoveEyeBrowsWithTwizzer());
        StartCoroutine(ShowMakeUpBar());
    }
    // Update is called once per frame
    void Update()
    {
        // Moves this controller's own transform to the pointer's viewport coordinates and caches
        // the result for the region checks. For example, a pointer at screen centre gives about
        // (0.5, 0.5).
        transform.position = Camera.main.ScreenToViewportPoint(Input.mousePosition);
        mousePos = transform.position;

        // A fresh instance of each of these three starts every frame. Each checks a static flag
        // and clears it before acting, so one instance handles each event.
        StartCoroutine(ShowWaxStripSidebar());
        StartCoroutine(ShowPimplePopup());
        StartCoroutine(ShowParticlesAndMainTutorialAfterAllPimplesRemoved());
    }

    //Coroutine Starting methods

    IEnumerator RunEyesAnimation()
    {
        // One blink cycle lasts 5.35 s: 5 s with the normal eyes, then 0.35 s with the alternate
        // sprite.
        yield return new WaitForSeconds(5f);
        MainCharacter.gameObject.transform.Find("Eyes").gameObject.transform.GetComponent<Image>().sprite = EyesImages[1];
        yield return new WaitForSeconds(0.35f);
        MainCharacter.gameObject.transform.Find("Eyes").gameObject.transform.GetComponent<Image>().sprite = EyesImages[0];
        StopCoroutine(RunEyesAnimation());
        // Starting a new copy of itself is what keeps the blink repeating.
        StartCoroutine(RunEyesAnimation());
    }

    IEnumerator ShowMakeUpBar()
    {
        // Polls every 0.2 s until all five items are complete.
        yield return new WaitForSeconds(.2f);
        if (PlayerPrefs.GetString(SharedPreferences.isLevel05Item01Completed) == "true" &&
             PlayerPrefs.GetString(SharedPreferences.isLevel05Item02Completed) == "true" &&
             PlayerPrefs.GetString(SharedPreferences.isLevel05Item03Completed) == "true" &&
             PlayerPrefs.GetString(SharedPreferences.isLevel05Item04Completed) == "true" &&
             PlayerPrefs.GetString(SharedPreferences.isLevel05Item05Completed) == "true")
        {
            // Once everything is done, the character is hidden at 2.5 s, the panel, top bar and
            // target button at 3.5 s, and the make-up stage is shown at 4.5 s.
            yield return new WaitForSeconds(2.5f);
            MainCharacter.SetActive(false);
            yield return new WaitForSeconds(1f);

            MainSidePanel.SetActive(false);
            Level5Canvas.gameObject.transform.Find("TopBar").gameObject.SetActive(false);
            Level5Canvas.gameObject.transform.Find("TargetButton").gameObject.SetActive(false);
            yield return new WaitForSeconds(1f);
            MakeUp.SetActive(true);
        }
        StopCoroutine(ShowMakeUpBar());
        // Restarting continues the polling; while all five flags stay "true", the hide-and-show
        // sequence runs again on each pass.
        StartCoroutine(ShowMakeUpBar());
    }

    IEnumerator EnableStoryCloseButton()
    {
        yield return new WaitForSeconds(3.5f);
        Level5Canvas.gameObject.transform.Find("Story").gameObject.transform.Find("Close").GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Click handler for the story close button. It reveals the play UI and schedules the
    /// side-panel reveal and the first main tutorial, which appears 2.3 s later.
    /// </summary>
    public void HideLevel05Story()
    {
        Debug.Log("Level5: Story Closed.");
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
        Level5Canvas.gameObject.transform.Find("Story").gameObject.SetActive(false);

        MainSidePanel.SetActive(true);
        Level5Canvas.gameObject.transform.Find("TopBar").gameObject.SetActive(true);
        Level5Canvas.gameObject.transform.Find("TargetButton").gameObject.SetActive(true);
        StartCoroutine(ShowSidePanelAndCharacter());
        StartCoroutine(MainTutorialAtStart());
    }

    /// <summary>
    /// id 1 goes home; any other id opens the store popup.
    /// </summary>
    public void onTopBarButtons(int id)
    {
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
        if (id == 1)
        {
            Debug.Log("Level5: HomeButton Pressed.");
            // The target scene name is saved before loading "SpecialScene", so code in that scene
            // can read which scene to continue to.
            PlayerPrefs.SetString(SharedPreferences.LoadedScene, "LevelScreenScene");
            Application.LoadLevel("SpecialScene");
        }
        else
        {
            Debug.Log("Level5: StoreButton Pressed.");
            Level5Canvas.gameObject.transform.Find("StorePopup").gameObject.SetActive(true);
        }
    }

    public void showTargetBook()
    {
        Debug.Log("Level5: TargetBook Opened.");
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
        StartCoroutine(OpenTargetBook());
    }

    /// <summary>
    /// The book opens after 0.5 s, then ticks appear 0.2 s apart, but only for completed items. For
    /// example, with items 1 and 3 done, tick 0 shows at 0.7 s and tick 2 at 0.9 s, and no
    /// celebration follows because not all five are done.
    /// </summary>
    IEnumerator OpenTargetBook()
    {
        yield return new WaitForSeconds(.5f);
        Level5Canvas.gameObject.transform.Find("TargetBook").gameObject.SetActive(true);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);

        if (PlayerPrefs.GetString(SharedPreferences.isLevel05Item01Completed) == "true")
        {
            yield return new WaitForSeconds(.2f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
            TargetBookTicks[0].SetActive(true);
        }
        if (PlayerPrefs.GetString(SharedPreferences.isLevel05Item02Completed) == "true")
        {
            yield return new WaitForSeconds(.2f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
            TargetBookTicks[1].SetActive(true);
        }
        if (PlayerPrefs.GetString(SharedPreferences.isLevel05Item03Completed) == "true")
        {
            yield return new WaitForSeconds(.2f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
            TargetBookTicks[2].SetActive(true);
        }
        if (PlayerPrefs.GetString(SharedPreferences.isLevel05Item04Completed) == "true")
        {
            yield return new WaitForSeconds(.2f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
            TargetBookTicks[3].SetActive(true);
        }
        if (PlayerPrefs.GetString(SharedPreferences.isLevel05Item05Completed) == "true")
        {
            yield return new WaitForSeconds(.2f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
            TargetBookTicks[4].SetActive(true);
        }
        // When all five items are complete, the celebration particles follow 0.5 s after the last
        // tick.
        if (PlayerPrefs.GetString(SharedPreferences.isLevel05Item01Completed) == "true" &&
            PlayerPrefs.GetString(SharedPreferences.isLevel05Item02Completed) == "true" &&
            PlayerPrefs.GetString(SharedPreferences.isLevel05Item03Completed) == "true" &&
            PlayerPrefs.GetString(SharedPreferences.isLevel05Item04Completed) == "true" &&
            PlayerPrefs.GetString(SharedPreferences.isLevel05Item05Completed) == "true")
        {
            yield return new WaitForSeconds(.5f);
            Particles[1].SetActive(true);
        }
    }

    public void HideTargetBook()
    {
        Debug.Log("Level05: TargetBook Closed.");
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
        // Clearing every tick lets the next opening replay them with their sounds from scratch.
        for (int i = 0; i < 5; i++)
        {
            TargetBookTicks[i].SetActive(false);
        }
        Level5Canvas.gameObject.transform.Find("TargetBook").gameObject.SetActive(false);
    }

    /// <summary>
    /// Reveal timeline: panel at 0 s, its background at 0.5 s, tools at 0.75, 1.0, 1.25, 1.5 and
    /// 1.75 s, and the character at 2.75 s.
    /// </summary>
    IEnumerator ShowSidePanelAndCharacter()
    {
        MainSidePanel.SetActive(true);
        yield return new WaitForSeconds(.5f);
        MainSidePanel.gameObject.transform.Find("BG").gameObject.SetActive(true);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
        for (int i = 0; i < 5; i++)
        {
            yield return new WaitForSeconds(.25f);
            MainSidePanelItems[i].SetActive(true);
        }
        yield return new WaitForSeconds(1f);
        MainCharacter.SetActive(true);
        // Positions are saved only after every tool is active and laid out, so the stored values
        // are the tools' resting spots.
        SaveAllPositions();
    }

    IEnumerator RemoveFaceDustWithSponge()
    {
        // Polls every 0.5 s while the sponge is being dragged and item 1 is not yet done.
        yield return new WaitForSeconds(.5f);
        bool isDustRemoved = false;
        if (DragsHandler05.isSpongeDragging)
        {

            if (PlayerPrefs.GetString(SharedPreferences.isLevel05Item01Completed) != "true")
            {
                // The face region is x 0.3–0.7 and y 0.2–0.6 of the screen. A pointer at (0.5,
                // 0.4) qualifies, while (0.8, 0.4) does not.
                if (mousePos.x >= .3f && mousePos.x <= .7f && mousePos.y >= .2f && mousePos.y <= .6f)
                {
                    SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlLaugh[0]);
                    // Two laughs 2 s apart play first, so the dust disappears and item 1 completes
                    // 4 s after the sponge first reaches the face.
                    yield return new WaitForSeconds(2.0f);
                    SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlLaugh[1]);
                    yield return new WaitForSeconds(2.0f);
                    MainCharacter.gameObject.transform.Find("FaceDust").gameObject.SetActive(false);
                    PlayerPrefs.SetString(SharedPreferences.isLevel05Item01Completed, "true");
                    isDustRemoved = true;
                }
            }
        }
        // isDustRemoved is local and freshly false on each pass, so only the pass that removed the
        // dust runs the rewards.
        if (isDustRemoved == true)
        {
            isDustRemoved = false;
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlVoice[11]);
            // Hides the sponge's dragging copy so it cannot be used again.
            MainSidePanelItems[0].gameObject.transform.Find("Item1aDragging").gameObject.SetActive(false);
            StartCoroutine(ShowPopUpParticles());
            StartCoroutine(StartTargetButtonAnim());
            StartCoroutine(StartMainTutorial());
        }
        StopCoroutine(RemoveFaceDustWithSponge());
        StartCoroutine(RemoveFaceDustWithSponge());
    }

    IEnumerator RemoveWrinklesWithFaceCream()
    {
        yield return new WaitForSeconds(.3f);
        // Polls every 0.3 s while the cream is dragged and item 2 is not done.
        if (DragsHandler05.isFaceCreamDragging)
        {
            if (PlayerPrefs.GetString(SharedPreferences.isLevel05Item02Completed) != "true")
            {
                // Anywhere on the central face (x 0.3–0.7, y 0.3–0.6) triggers a laugh and a 1 s
                // pause before the wrinkle checks. Those checks then read the pointer position as
                // it is after the pause.
                if (mousePos.x >= .3f && mousePos.x <= .7f && mousePos.y >= .3f && mousePos.y <= .6f)
                {
                    StartCoroutine(LaughingGirl());
                    yield return new WaitForSeconds(1f);
                }
                // The wrinkle regions overlap, and the else-if order decides which one wins. For
                // example, (0.45, 0.3) lies in both the Wrinkle01 and Wrinkle02 boxes: Wrinkle01
                // is taken first, and only on a later pass, with its flag set, does the same spot
                // remove Wrinkle02. At most one wrinkle goes per pass.
                if (mousePos.x >= .4f && mousePos.x <= .6f && mousePos.y >= .2f && mousePos.y <= .4f && isWrinkle01Removed == false)
                {
                    yield return new WaitForSeconds(1f);
                    isWrinkle01Removed = true;
                    MainCharacter.gameObject.transform.Find("Wrinkles").gameObject.transform.Find("Wrinkle01").gameObject.SetActive(false);
                    // Each wrinkle stops its own tutorial hint, numbers 3 to 6.
                    TutorialManager05.StopTutorial(3);
                }
                else if (mousePos.x >= .2f && mousePos.x <= .5f && mousePos.y >= .2f && mousePos.y <= .4f && isWrinkle02Removed == false)
                {
                    yield return new WaitForSeconds(1f);
                    isWrinkle02Removed = true;
                    MainCharacter.gameObject.transform.Find("Wrinkles").gameObject.transform.Find("Wrinkle02").gameObject.SetActive(false);
                    TutorialManager05.StopTutorial(4);
                }
                else if (mousePos.x >= .5f && mousePos.x <= .7f && mousePos.y >= .2f && mousePos.y <= .4f && isWrinkle03Removed == false)
                {
                    yield return new WaitForSeconds(1f);
                    isWrinkle03Removed = true;
                    MainCharacter.gameObject.transform.Find("Wrinkles").gameObject.transform.Find("Wrinkle03").gameObject.SetActive(false);
                    TutorialManager05.StopTutorial(5);
                }
                else if (mousePos.x >= .3f && mousePos.x <= .6f && mousePos.y >= .4f && mousePos.y <= .6f && isWrinkle04Removed == false)
                {
                    yield return new WaitForSeconds(1f);
                    isWrinkle04Removed = true;
                    MainCharacter.gameObject.transform.Find("Wrinkles").gameObject.transform.Find("Wrinkle04").gameObject.SetActive(false);
                    TutorialManager05.StopTutorial(6);
                }
            }
        }
        // Reached once all four wrinkles are gone, whatever order they were removed in.
        if (isWrinkle01Removed == true && isWrinkle02Removed == true && isWrinkle03Removed == true && isWrinkle04Removed == true)
        {
            // Clearing the flags keeps this block from repeating on the next pass, and the item 2
            // flag set below stops further wrinkle checks.
            isWrinkle01Removed = isWrinkle02Removed = isWrinkle03Removed = isWrinkle04Removed = false;
            MainSidePanelItems[1].gameObject.transform.Find("Item2aDragging").gameObject.SetActive(false);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tada);
            Particles[0].SetActive(true);
            PlayerPrefs.SetString(SharedPreferences.isLevel05Item02Completed, "true");
            yield return new WaitForSeconds(1f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
            Particles[0].SetActive(false);
            StartCoroutine(StartTargetButtonAnim());
            StartCoroutine(StartMainTutorial());
        }
        StopCoroutine(RemoveWrinklesWithFaceCream());
        StartCoroutine(RemoveWrinklesWithFaceCream());
    }

    IEnumerator LaughingGirl()
    {
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlLaugh[0]);
        yield return new WaitForSeconds(1f);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlLaugh[1]);
    }

    IEnumerator RemoveEyeBrowsWithTwizzer()
    {
        yield return new WaitForSeconds(.5f);
        // Placeholder child name, replaced by the real eyebrow name before it is used.
        string eyebrow = "EyeBrowTemp";
        // The Item05 flags are raised elsewhere when the tweezer reaches an eyebrow; this pass
        // handles at most one of them because of the else-if chain.
        if (Item05.isEyeBrow01Reached == true || Item05.isEyeBrow02Reached == true || Item05.isEyeBrow03Reached == true)
        {
            if (PlayerPrefs.GetString(SharedPreferences.isLevel05Item03Completed) != "true")
            {
                //EyeBrow Left One ####################################################
                if (Item05.isEyeBrow01Reached == true)
                {
                    // The reached flag is cleared before any waiting, so the same touch is not
                    // handled again by the next pass.
                    Item05.isEyeBrow01Reached = false;
                    if (isEyeBrows01Removed == false)
                    {
                        eyebrow = "EyeBrow01";
                        // Dragging is disabled on all five tools while the pluck plays, which
                        // lasts about 1.05 s (0.5 + 0.2 + 0.35 s).
                        for (int i = 0; i < 5; i++)
                            MainSidePanelItems[i].GetComponent<DragsHandler05>().enabled = false;
                        // Stops the hint for this eyebrow; the middle and right eyebrows use hints
                        // 8 and 9.
                        TutorialManager05.StopTutorial(7);
                        Level5Canvas.gameObject.transform.Find("Twizzer02Anim").gameObject.SetActive(true);
                        Level5Canvas.gameObject.transform.Find("EyeBrowsPlate").gameObject.SetActive(true);
                        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlOoch[0]);
                        MainCharacter.gameObject.transform.Find("EyeBrows").gameObject.transform.Find(eyebrow).gameObject.SetActive(false);
                        yield return new WaitForSeconds(.5f);
                        Level5Canvas.gameObject.transform.Find("Twizzer02Anim").gameObject.transform.GetComponent<Image>().sprite = TwizzerImages[2];
                        yield return new WaitForSeconds(.2f);
                        Level5Canvas.gameObject.transform.Find("EyeBrowsPlate").gameObject.transform.Find("EyeBrowHairs").gameObject.SetActive(true);
                        Particles[0].SetActive(true);
                        yield return new WaitForSeconds(0.35f);
                        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
                        Particles[0].SetActive(false);
                        Level5Canvas.gameObject.transform.Find("Twizzer02Anim").gameObject.transform.GetComponent<Image>().sprite = TwizzerImages[1];
                        Level5Canvas.gameObject.transform.Find("Twizzer02Anim").gameObject.SetActive(false);
                        Level5Canvas.gameObject.transform.Find("EyeBrowsPlate").gameObject.transform.Find("EyeBrowHairs").gameObject.SetActive(false);
                        Level5Canvas.gameObject.transform.Find("EyeBrowsPlate").gameObject.SetActive(false);
                    }
                    // Dragging is re-enabled even when the eyebrow was already gone and no
                    // animation ran.
                    for (int i = 0; i < 5; i++)
                        MainSidePanelItems[i].GetComponent<DragsHandler05>().enabled = true;

                    isEyeBrows01Removed = true;
                }
                //EyeBrow Middle One ####################################################
                else if (Item05.isEyeBrow02Reached == true)
                {
                    Item05.isEyeBrow02Reached = false;
                    if (isEyeBrows02Removed == false)
                    {
                        eyebrow = "EyeBrow02";
                        for (int i = 0; i < 5; i++)
                            MainSidePanelItems[i].GetComponent<DragsHandler05>().enabled = false;
                        TutorialManager05.StopTutorial(8);
                        Level5Canvas.gameObject.transform.Find("Twizzer02Anim").gameObject.SetActive(true);
                        Level5Canvas.gameObject.transform.Find("EyeBrowsPlate").gameObject.SetActive(true);
                        MainCharacter.gameObject.transform.Find("EyeBrows").gameObject.transform.Find(eyebrow).gameObject.SetActive(false);
                        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlOoch[0]);
                        yield return new WaitForSeconds(.5f);
                        Level5Canvas.gameObject.transform.Find("Twizzer02Anim").gameObject.transform.GetComponent<Image>().sprite = TwizzerImages[2];
                        yield return new WaitForSeconds(.2f);
                        Level5Canvas.gameObject.transform.Find("EyeBrowsPlate").gameObject.transform.Find("EyeBrowHairs").gameObject.SetActive(true);
                        Particles[0].SetActive(true);
                        yield return new WaitForSeconds(0.35f);
                        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
                        Particles[0].SetActive(false);
                        Level5Canvas.gameObject.transform.Find("Twizzer02Anim").gameObject.transform.GetComponent<Image>().sprite = TwizzerImages[1];
                        Level5Canvas.gameObject.transform.Find("Twizzer02Anim").gameObject.SetActive(false);
                        Level5Canvas.gameObject.transform.Find("EyeBrowsPlate").gameObject.transform.Find("EyeBrowHairs").gameObject.SetActive(false);
                        Level5Canvas.gameObject.transform.Find("EyeBrowsPlate").gameObject.SetActive(false);
                    }
                    for (int i = 0; i < 5; i++)
                        MainSidePanelItems[i].GetComponent<DragsHandler05>().enabled = true;
                    isEyeBrows02Removed = true;
                }
                //EyeBrow Right One ####################################################
                else if (Item05.isEyeBrow03Reached == true)
                {
                    Item05.isEyeBrow03Reached = false;
                    if (isEyeBrows03Removed == false)
                    {
                        eyebrow = "EyeBrow03";
                        for (int i = 0; i < 5; i++)
                            MainSidePanelItems[i].GetComponent<DragsHandler05>().enabled = false;
                        TutorialManager05.StopTutorial(9);
                        Level5Canvas.gameObject.transform.Find("Twizzer02Anim").gameObject.SetActive(true);
                        Level5Canvas.gameObject.transform.Find("EyeBrowsPlate").gameObject.SetActive(true);
                        MainCharacter.gameObject.transform.Find("EyeBrows").gameObject.transform.Find(eyebrow).gameObject.SetActive(false);
                        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlOoch[0]);
                        yield return new WaitForSeconds(.5f);
                        Level5Canvas.gameObject.transform.Find("Twizzer02Anim").gameObject.transform.GetComponent<Image>().sprite = TwizzerImages[2];
                        yield return new WaitForSeconds(.2f);
                        Level5Canvas.gameObject.transform.Find("EyeBrowsPlate").gameObject.transform.Find("EyeBrowHairs").gameObject.SetActive(true);
                        Particles[0].SetActive(true);
                        yield return new WaitForSeconds(0.35f);
                        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
                        Particles[0].SetActive(false);
                        Level5Canvas.gameObject.transform.Find("Twizzer02Anim").gameObject.transform.GetComponent<Image>().sprite = TwizzerImages[1];
                        Level5Canvas.gameObject.transform.Find("Twizzer02Anim").gameObject.SetActive(false);
                        Level5Canvas.gameObject.transform.Find("EyeBrowsPlate").gameObject.transform.Find("EyeBrowHairs").gameObject.SetActive(false);
                        Level5Canvas.gameObject.transform.Find("EyeBrowsPlate").gameObject.SetActive(false);
                    }
                    for (int i = 0; i < 5; i++)
                        MainSidePanelItems[i].GetComponent<DragsHandler05>().enabled = true;
                    isEyeBrows03Removed = true;
                }
                // Finishing EyeBrow Condition *************************************
                if (isEyeBrows01Removed == true && isEyeBrows02Removed == true && isEyeBrows03Removed == true)
                {
                    isEyeBrows01Removed = isEyeBrows02Removed = isEyeBrows03Removed = false;
                    SoundManager.Instance.PlayGirlRandomSounds();
                    PlayerPrefs.SetString(SharedPreferences.isLevel05Item03Completed, "true");
                    StartCoroutine(StartTargetButtonAnim());
                    StartCoroutine(StartMainTutorial());
                }
            }
        }
        StopCoroutine(RemoveEyeBrowsWithTwizzer());
        StartCoroutine(RemoveEyeBrowsWithTwizzer());
    }

    IEnumerator ShowWaxStripSidebar()
    {
        // The flag is checked and cleared before the first yield, so among the instances Update
        // starts each frame, only one opens the bar.
        if (Item05.isWaxStripReached == true)
        {
            if (PlayerPrefs.GetString(SharedPreferences.isLevel05Item04Completed) != "true")
            {
                Item05.isWaxStripReached = false;
                MainCharacter.gameObject.transform.Find("waxStrip").gameObject.SetActive(true);
                yield return new WaitForSeconds(.5f);
                // The tool panel hides 0.5 s after the strip appears on the face, and the strip
                // chooser opens 1 s after that.
                MainSidePanel.SetActive(false);
                yield return new WaitForSeconds(1f);
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
                Level5Canvas.gameObject.transform.Find("WaxStripsSideBar").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Click handler for a strip choice. It also enables the remove button, so RemoveStripFromFace
    /// can only be reached once a strip has been picked.
    /// </summary>
    public void OnClickWaxStrips(int id)
    {
        MainCharacter.gameObject.transform.Find("RemoveStripBtn").GetComponent<Button>().enabled = true;

        // Ids 1 and 2 are always available. Higher ids are unlocked through
        // Decorations05.Level5Deco at id - 3: for example, id 4 checks Level5Deco[1] and, if it is
        // unlocked, shows WaxStripsImages[3].
        if (id > 2)
        {
            if (Decorations05.Level5Deco[id - 3] == true)
            {
                SoundManager.Instance.PlayGirlRandomSounds();
                MainCharacter.gameObject.transform.Find("waxStrip").gameObject.transform.GetComponent<Image>().sprite = WaxStripsImages[id - 1];
                TutorialManager05.StartTutorial(13);
                StartCoroutine(ShowPopUpParticles());
            }
            else
            {
                // A locked strip asks Decorations05 to show a video ad for that strip's index
                // instead of applying it.
                GameObject.Find("Decorations").GetComponent<Decorations05>().ShowVideoAds(id - 3);
            }
        }
        else
        {
            SoundManager.Instance.PlayGirlRandomSounds();
            MainCharacter.gameObject.transform.Find("waxStrip").gameObject.transform.GetComponent<Image>().sprite = WaxStripsImages[id - 1];
            TutorialManager05.StartTutorial(13);
            StartCoroutine(ShowPopUpParticles());
        }
    }

    /// <summary>
    /// Click handler for the strip removal button. The press count is kept in PlayerPrefs, so it
    /// persists until ResetAllItemsAtStart or a completed removal sets it back to 0.
    /// </summary>
    public void RemoveStripFromFace()
    {
        int pressCount = PlayerPrefs.GetInt("pressCount");
        pressCount = pressCount + 1;
        PlayerPrefs.SetInt("pressCount", pressCount);
        // The first press only raises the count to 1. The second press reaches 2, removes the
        // strip and moustache, completes item 4, resets the count and disables the button.
        if (pressCount >= 2)
        {
            MainCharacter.gameObject.transform.Find("waxStrip").gameObject.SetActive(false);
            MainCharacter.gameObject.transform.Find("Moustache").gameObject.SetActive(false);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlOoch[0]);
            PlayerPrefs.SetString(SharedPreferences.isLevel05Item04Completed, "true");
            StartCoroutine(ShowPopUpParticles());
            TutorialManager05.StopTutorial(13);
            pressCount = 0;
            PlayerPrefs.SetInt("pressCount", pressCount);
            HideWaxStripBar();
            StartCoroutine(StartTargetButtonAnim());
            StartCoroutine(StartMainTutorial());
            MainCharacter.gameObject.transform.Find("RemoveStripBtn").GetComponent<Button>().enabled = false;
        }
    }

    /// <summary>
    /// Timed removal: the strip goes after 2 s, the moustache 1 s later, and item 4 is then marked
    /// complete.
    /// </summary>
    IEnumerator RemoveStrip()
    {
        yield return new WaitForSeconds(2f);
        MainCharacter.gameObject.transform.Find("waxStrip").gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);
        MainCharacter.gameObject.transform.Find("Moustache").gameObject.SetActive(false);

        PlayerPrefs.SetString(SharedPreferences.isLevel05Item04Completed, "true");
    }

    /// <summary>
    /// Closes the strip chooser and brings back the tool panel that ShowWaxStripSidebar hid.
    /// </summary>
    public void HideWaxStripBar()
    {
        Level5Canvas.gameObject.transform.Find("WaxStripsSideBar").gameObject.SetActive(false);
        MainSidePanel.SetActive(true);
    }

    IEnumerator ShowPimplePopup()
    {
        // Waits 1 s before checking, then clears all three pimple flags together, so touching
        // several pimples opens the popup once.
        yield return new WaitForSeconds(1f);
        if (Item05.isPimple01Reached == true || Item05.isPimple02Reached == true || Item05.isPimple03Reached == true)
        {
            Item05.isPimple03Reached = Item05.isPimple02Reached = Item05.isPimple01Reached = false;
            Level5Canvas.gameObject.transform.Find("PimplePopup").gameObject.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
        }
    }
    IEnumerator ShowParticlesAndMainTutorialAfterAllPimplesRemoved()
    {
        // The flag is cleared before the wait, so only one of the per-frame instances runs the
        // rewards.
        if (RemovePimplePopup.isAllPimplesRemoved == true)
        {
            RemovePimplePopup.isAllPimplesRemoved = false;
            yield return new WaitForSeconds(.5f);
            StartCoroutine(StartTargetButtonAnim());
            StartCoroutine(StartMainTutorial());
        }
    }
    /// <summary>
    /// Click handler for finishing the level. It records level 5 as won and sets the lock flag at
    /// LockRemoved[5] to "true".
    /// </summary>
    public void LevelCompleteButtonPressed()
    {
        Particles[1].SetActive(true);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[2]);
        PlayerPrefs.SetInt(SharedPreferences.LevelsWon, 5);
        PlayerPrefs.SetString(SharedPreferences.LockRemoved[5], "true");
        StartCoroutine(ShowSpinWheelAfterLevelCompletion());
    }

    /// <summary>
    /// The game-over canvas appears 7.5 s after the button press: 7 s of particles, then a 0.5 s
    /// pause.
    /// </summary>
    IEnumerator ShowSpinWheelAfterLevelCompletion()
    {
        yield return new WaitForSeconds(7f);
        Particles[1].SetActive(false);
        yield return new WaitForSeconds(.5f);
        ShowGameOver();
    }

    public void ShowGameOver()
    {
        Level5Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
        Level5Canvas.gameObject.SetActive(false);
        GameOverCanvas.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shared short reward: the burst is shown for 1 s, then its sound plays as it is hidden.
    /// </summary>
    IEnumerator ShowPopUpParticles()
    {
        Particles[0].SetActive(true);
        yield return new WaitForSeconds(1f);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
        Particles[0].SetActive(false);
    }

    /// <summary>
    /// Pulses the target button from 1.2 s to 4.7 s after a task completes by toggling its
    /// TargetButtonAnim component.
    /// </summary>
    IEnumerator StartTargetButtonAnim()
    {
        yield return new WaitForSeconds(1.2f);
        Level5Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled = true;
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[1]);
        yield return new WaitForSeconds(3.5f);
        Level5Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled = false;
    }
    /// <summary>
    /// Static entry point that hides the tutorial chosen in OnEnable; it needs OnEnable to have run
    /// first, otherwise TutManagerMainStatic is unset.
    /// </summary>
    public static void StopMainTutorials()
    {
        TutManagerMainStatic.SetActive(false);
    }

    /// <summary>
    /// Re-shows the device-specific main tutorial 1 s after a task completes; MainTutorialAtStart
    /// does the same with a 2.3 s delay after the story closes.
    /// </summary>
    IEnumerator StartMainTutorial()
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
    IEnumerator MainTutorialAtStart()
    {
        yield return new WaitForSeconds(2.3f);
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
    /// Stores each tool's dragging-copy world position as Vector3 text under its own key. Each
    /// child path must exist under PanelDrag, or Find returns null and the call throws.
    /// </summary>
    public void SaveAllPositions()
    {
        PlayerPrefs.SetString(SharedPreferences.Level05MainBarItem01Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem1").gameObject.transform.Find("Item1a").gameObject.transform.Find("Item1aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.Level05MainBarItem02Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem2").gameObject.transform.Find("Item2a").gameObject.transform.Find("Item2aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.Level05MainBarItem03Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem3").gameObject.transform.Find("Item3a").gameObject.transform.Find("Item3aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.Level05MainBarItem04Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem4").gameObject.transform.Find("Item4a").gameObject.transform.Find("Item4aDragging").position.ToString());
        PlayerPrefs.SetString(SharedPreferences.Level05MainBarItem05Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem5").gameObject.transform.Find("Item5a").gameObject.transform.Find("Item5aDragging").position.ToString());
    }
    public void ResetAllItemsAtStart()
    {
        // The five item flags are stored as the strings "true"/"false", and every check in this
        // class compares against the exact text "true".
        PlayerPrefs.SetString(SharedPreferences.isLevel05Item01Completed, "false");
        PlayerPrefs.SetString(SharedPreferences.isLevel05Item02Completed, "false");
        PlayerPrefs.SetString(SharedPreferences.isLevel05Item03Completed, "false");
        PlayerPrefs.SetString(SharedPreferences.isLevel05Item04Completed, "false");
        PlayerPrefs.SetString(SharedPreferences.isLevel05Item05Completed, "false");

        isWrinkle01Removed = isWrinkle02Removed = isWrinkle03Removed = isWrinkle04Removed = false;
        isEyeBrows01Removed = isEyeBrows02Removed = isEyeBrows03Removed = false;

        // Clears the wax-strip press counter and the strip trigger left over from an earlier run,
        // since both live outside this object.
        PlayerPrefs.SetInt("pressCount", 0);
        Item05.isWaxStripReached = false;

        GameOverCanvas.gameObject.SetActive(false);
        RemovePimplePopup.isAllPimplesRemoved = false;
        // The removal button stays disabled until OnClickWaxStrips enables it.
        MainCharacter.gameObject.transform.Find("RemoveStripBtn").GetComponent<Button>().enabled = false;
    }
}
