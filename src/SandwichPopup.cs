/*
 * Runs the sandwich-making popup as a polled state machine: every frame Update launches
 * UpdateItemsWithDrag, which waits half a second and then reads the drop flags on Item07, clearing
 * each one before acting on it. The steps go from the plain knife to the cheese knife, then two
 * cheese-knife drops onto the bread, then a tomato drop and a salad drop counted in NoOfSalads.
 * When that count reaches two, the sandwich is finished and CloseSandwichPopup unlocks the
 * side-bar sandwich item for dragging. OnEnable resets every child through ResetAllObjectsAtStart,
 * so the popup starts clean each time it is opened.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SandwichPopup : MonoBehaviour
{

    /// <summary>
    /// Parent of the draggable items; its children Knife01 (with Item03 and Knife03Dragging below
    /// it), Salad01 and Salad02 are looked up by name, so renaming them in the scene breaks those
    /// Find calls.
    /// </summary>
    public GameObject PanelDrag;
    /// <summary>
    /// Shown for 1 second after each salad drop and for 1.5 seconds when the sandwich is finished.
    /// </summary>
    public GameObject Particles;
    public Canvas MyCanvas;


    public Sprite CheeseKnife;
    public Sprite SimpleKnife;
    public Sprite ReadySandwich;
    public Sprite EmptyBread;
    public Sprite ReadySandwichIcon;
    /// <summary>
    /// Index 0 is the cheese first placed on the bread and index 1 its look after the second
    /// cheese-knife drop, so at least two entries are needed.
    /// </summary>
    public Sprite[] CheeseImages;

    public static bool isSandwichReady;
    /// <summary>
    /// Set true only on a completed close; TutorialManagerMain07 reads it to skip its item 5 hint,
    /// and nothing in this class sets it back to false.
    /// </summary>
    public static bool canStartTutorial;
    public static bool isPopupClosed;

    /// <summary>
    /// isCheeseKnifeActive turns on once the knife has become the cheese knife; isCheeseActive
    /// turns on after the first cheese drop, so the next drop counts as the second.
    /// </summary>
    bool isCheeseKnifeActive;
    bool isCheeseActive;
    int NoOfSalads;
    // Start is called before the first frame update
    void Start()
    {
        // Start runs only on the first enable, so this open sound plays once even if the popup is
        // reopened.
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
    }

    private void OnEnable()
    {
        ResetAllObjectsAtStart();
        // Hint 6 maps to hand index 1 in TutorialManager07Popups and appears 0.8 seconds later.
        StartCoroutine(TutorialManager07Popups.StartTutorialAfterDelay(6));
    }

    // Update is called once per frame
    void Update()
    {
        // A new run starts every frame, so several runs are waiting at once and each acts about
        // half a second after the frame that started it.
        StartCoroutine(UpdateItemsWithDrag());
    }

    IEnumerator UpdateItemsWithDrag()
    {
        yield return new WaitForSeconds(0.5f);
        if (DragsHandler07.isKnifeDragging)
        {
            PanelDrag.gameObject.transform.Find("Knife01").gameObject.transform.Find("Item03").GetComponent<Image>().enabled = false;
        }
        else
        {
            PanelDrag.gameObject.transform.Find("Knife01").gameObject.transform.Find("Item03").GetComponent<Image>().enabled = true;
        }

        if (Item07.isEmptyKnifeReached)
        {
            // The flag is cleared before acting so that a later run does not handle the same drop
            // again.
            Item07.isEmptyKnifeReached = false;
            // Knife01 stays hidden while CheeseKnifeAnim plays for 0.8 seconds, then comes back
            // with the cheese knife sprites.
            PanelDrag.gameObject.transform.Find("Knife01").gameObject.SetActive(false);
            PanelDrag.gameObject.transform.Find("Knife01").gameObject.transform.Find("Item03").GetComponent<Image>().sprite = CheeseKnife;
            PanelDrag.gameObject.transform.Find("Knife01").gameObject.transform.Find("Item03").gameObject.transform.Find("Knife03Dragging").GetComponent<Image>().sprite = CheeseKnife;

            gameObject.transform.Find("CheeseKnifeAnim").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.8f);
            gameObject.transform.Find("CheeseKnifeAnim").gameObject.SetActive(false);
            PanelDrag.gameObject.transform.Find("Knife01").gameObject.SetActive(true);
            isCheeseKnifeActive = true;
            TutorialManager07Popups.StartTutorial(7);
        }

        // First cheese-knife drop puts cheese on the bread; because it clears the flag, the
        // second-drop check below cannot fire in the same pass.
        if (Item07.isCheeseKnifeReached && isCheeseKnifeActive && !isCheeseActive)
        {
            Item07.isCheeseKnifeReached = false;
            isCheeseActive = true;
            gameObject.transform.Find("CheeseOnBread").gameObject.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.WantMore);
            StartCoroutine(TutorialManager07Popups.StartTutorialAfterDelay(7));
        }

        // Second drop changes the cheese sprite, clears both stage flags, removes the knife and
        // plate, then brings in the salad layers and the two salad drag items half a second apart.
        if (Item07.isCheeseKnifeReached && isCheeseKnifeActive && isCheeseActive)
        {
            Item07.isCheeseKnifeReached = false;
            isCheeseKnifeActive = false;
            isCheeseActive = false;

            gameObject.transform.Find("CheeseOnBread").GetComponent<Image>().sprite = CheeseImages[1];
            yield return new WaitForSeconds(1f);
            PanelDrag.gameObject.transform.Find("Knife01").gameObject.SetActive(false);
            gameObject.transform.Find("CheesePlate").gameObject.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            gameObject.transform.Find("Salad01Layer").gameObject.SetActive(true);
            gameObject.transform.Find("Salad02Layer").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            PanelDrag.gameObject.transform.Find("Salad01").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            PanelDrag.gameObject.transform.Find("Salad02").gameObject.SetActive(true);

            StartCoroutine(TutorialManager07Popups.StartTutorialAfterDelay(7));
        }

        if (Item07.isTomatoReached)
        {
            Item07.isTomatoReached = false;
            StartCoroutine(ShowPopupParticles());
            gameObject.transform.Find("Salad01Filled").gameObject.SetActive(true);
            gameObject.transform.Find("Completed01").gameObject.SetActive(true);
            
            // The tomato drop and the salad drop each add one, so NoOfSalads reaches 2 only after
            // both have landed.
            NoOfSalads += 1;
        }

        if (Item07.isSaladReached)
        {
            Item07.isSaladReached = false;
          
            StartCoroutine(ShowPopupParticles());
            gameObject.transform.Find("Salad02Filled").gameObject.SetActive(true);
            gameObject.transform.Find("Completed02").gameObject.SetActive(true);
            
            NoOfSalads += 1;
        }

        // Hides the intermediate layers, shows the finished sandwich, plays the particles for 1.5
        // seconds and then closes the popup.
        if (NoOfSalads == 2)
        {
            yield return new WaitForSeconds(1);
            gameObject.transform.Find("Salad01Filled").gameObject.SetActive(false);
            gameObject.transform.Find("Salad02Filled").gameObject.SetActive(false);
            gameObject.transform.Find("Salad01Layer").gameObject.SetActive(false);
            gameObject.transform.Find("Salad02Layer").gameObject.SetActive(false);
            gameObject.transform.Find("CheeseOnBread").gameObject.SetActive(false);
            gameObject.transform.Find("body").GetComponent<Image>().sprite = ReadySandwich;

            isSandwichReady = true;
            Particles.SetActive(true);
            yield return new WaitForSeconds(1.5f);
            Particles.SetActive(false);
            CloseSandwichPopup();
        }
    }

    public void CloseSandwichPopup()
    {
        TutorialManager07Popups.StopTutorial(6);
        TutorialManager07Popups.StopTutorial(7);
        isPopupClosed = true;

        // On success, side-bar item 5 gets the ready icon, becomes draggable through
        // DragsHandler07 and stops acting as a button, and isPopupClosed goes back to false;
        // closing before both salads only plays a click and leaves isPopupClosed true.
        if (NoOfSalads == 2)
        {
            MyCanvas.gameObject.transform.Find("SidePanel").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem5").gameObject.transform.Find("Item5a").GetComponent<Image>().sprite = ReadySandwichIcon;
            MyCanvas.gameObject.transform.Find("SidePanel").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem5").gameObject.transform.Find("Item5a").GetComponent<DragsHandler07>().enabled = true;
            MyCanvas.gameObject.transform.Find("SidePanel").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem5").gameObject.transform.Find("Item5a").GetComponent<Button>().enabled = false;
            canStartTutorial = true;
            isPopupClosed = false;
        }
        else
        {
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
        }

        Debug.Log("Level07: Sandwich Popup Closed.");
        // Deactivating the object stops the coroutines started on it, including any pending runs
        // of UpdateItemsWithDrag.
        gameObject.SetActive(false);

    }

    /// <summary>
    /// Started alongside each salad drop and not awaited, so the calling run continues at once.
    /// </summary>
    IEnumerator ShowPopupParticles()
    {
        Particles.SetActive(true);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
        yield return new WaitForSeconds(1f);
        Particles.SetActive(false);
    }


    /// <summary>
    /// Restores the starting layout: plain knife sprites, the cheese plate visible, every salad,
    /// layer and completed mark hidden, and empty bread; canStartTutorial is not reset here.
    /// </summary>
    public void ResetAllObjectsAtStart()
    {
        NoOfSalads = 0;
        isCheeseKnifeActive = false;
        isSandwichReady = false;
        isCheeseActive = false;
        isPopupClosed = false;
        gameObject.transform.Find("CheeseKnifeAnim").gameObject.SetActive(false);
        PanelDrag.gameObject.transform.Find("Knife01").gameObject.transform.Find("Item03").GetComponent<Image>().sprite = SimpleKnife;
        PanelDrag.gameObject.transform.Find("Knife01").gameObject.transform.Find("Item03").gameObject.transform.Find("Knife03Dragging").GetComponent<Image>().sprite = SimpleKnife;
        PanelDrag.gameObject.transform.Find("Knife01").gameObject.SetActive(true);
        gameObject.transform.Find("CheeseOnBread").gameObject.SetActive(false);
        gameObject.transform.Find("CheesePlate").gameObject.SetActive(true);
        PanelDrag.gameObject.transform.Find("Salad01").gameObject.SetActive(false);
        PanelDrag.gameObject.transform.Find("Salad02").gameObject.SetActive(false);
        gameObject.transform.Find("Salad01Filled").gameObject.SetActive(false);
        gameObject.transform.Find("Salad02Filled").gameObject.SetActive(false);
        gameObject.transform.Find("Salad01Layer").gameObject.SetActive(false);
        gameObject.transform.Find("Salad02Layer").gameObject.SetActive(false);
        gameObject.transform.Find("Completed01").gameObject.SetActive(false);
        gameObject.transform.Find("Completed02").gameObject.SetActive(false);
        gameObject.transform.Find("CheeseOnBread").gameObject.SetActive(false);
        gameObject.transform.Find("body").GetComponent<Image>().sprite = EmptyBread;
        gameObject.transform.Find("CheeseOnBread").GetComponent<Image>().sprite = CheeseImages[0];


    }
}
