/*
 * Runs a fruit-juice minigame popup. On each enable it picks a three-fruit recipe from a counter
 * saved in PlayerPrefs, shows those fruits, and resets every prop. A coroutine started every frame
 * then polls static flags on Item07, which it clears as it consumes them, to move through four
 * stages: fruits into the juicer, ice spoon, blender button, and pouring into the glass. When
 * pouring ends, CloseJuicePopup hands a ready-juice icon to the side panel and deactivates the
 * popup. The static booleans carry that outcome to other code after the popup is gone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Attach to the popup root: transform.Find looks up child names such as CurrentFruit01, IceBowl,
/// JuicerCap and Glass directly under it.
/// </summary>
public class JuicePopup : MonoBehaviour
{
	/// <summary>
	/// Recipe icons indexed by fruit ID 0 to 5, so six entries are needed.
	/// </summary>
	public Sprite[] Fruits;
	/// <summary>
	/// Indexed by how many fruits are already in the juicer (0 to 2), not by fruit type, so each
	/// frame shows a fill level.
	/// </summary>
	public Sprite[] FruitsInJuicer;
    public Sprite[] BowlImages;
    /// <summary>
    /// Frames 0 to 3 are shown in turn while pouring; index 0 is also the reset frame.
    /// </summary>
    public Sprite[] PouringJugImages;
    /// <summary>
    /// Index 0 is the empty jug and index 1 the full jug after blending.
    /// </summary>
    public Sprite[] JuicerJugImages;
    /// <summary>
    /// Entries 0 to 3 are the pouring frames and entry 4 is the reset image, so five entries are
    /// needed.
    /// </summary>
    public Sprite[] FillingGlassImages;

	/// <summary>
	/// The three recipe fruit IDs, each 0 to 5, set by SetTheFruitIDs.
	/// </summary>
	int FruitID_01;
	int FruitID_02;
	int FruitID_03;
	/// <summary>
	/// Counts matching fruits dropped in; reaching 3 moves the popup to the ice stage.
	/// </summary>
	int NoOfFruitsInJuicer;

	public GameObject Juicer;
    public GameObject DraggingJug;
    public GameObject Particles;
    /// <summary>
    /// Six draggable fruits; index k answers to Item07.isFruit0(k+1)Reached and fruit ID k.
    /// </summary>
    public GameObject[] DraggingFruits;

    /// <summary>
    /// Static, so these outcomes stay readable after the popup is deactivated.
    /// </summary>
    public static bool isJuiceReady; 
    public static bool canStartTutorial;
    public static bool isPopupClosed;

    public Canvas MyCanvas;
    public Sprite ReadyJuiceIcon;

    /// <summary>
    /// Set only once the spoon has delivered the ice; until then PressJuicerButton only stops
    /// tutorial 10.
    /// </summary>
    bool isJuicerButtonEnable;

	/// <summary>
	/// Start runs once per component, so this sound plays on the first opening only, not on each
	/// re-enable.
	/// </summary>
	void Start ()
    {
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
	}

    /// <summary>
    /// The IDs must be chosen before SetRequiredFruits reads them to pick the icons.
    /// </summary>
    void OnEnable()
    {
        SetTheFruitIDs();
        SetRequiredFruits();
        ResetAllObjectsAtStart();

        StartCoroutine(TutorialManager07Popups.StartTutorialAfterDelay(8));
    }

    /// <summary>
    /// Starts a new StartMakingJuice each frame, so many copies run overlapped. Each reacts to an
    /// event flag only once because the copy that sees a flag first clears it.
    /// </summary>
    void Update()
    {
        StartCoroutine(StartMakingJuice());
    }

    /// <summary>
    /// Shows the recipe by putting Fruits[ID] on the three slot images.
    /// </summary>
    public void SetRequiredFruits()
    {
        Debug.Log("ID1: " + FruitID_01);
        Debug.Log("ID2: " + FruitID_02);
        Debug.Log("ID3: " + FruitID_03);
        transform.Find("CurrentFruit01").GetComponent<Image>().sprite = Fruits[FruitID_01];
        transform.Find("CurrentFruit02").GetComponent<Image>().sprite = Fruits[FruitID_02];
        transform.Find("CurrentFruit03").GetComponent<Image>().sprite = Fruits[FruitID_03];
    }

    /// <summary>
    /// isPopupClosed stays true only when the popup closes before the juice is ready. On success it
    /// is set back to false, the side-panel item gets the juice icon and becomes draggable instead
    /// of clickable, and canStartTutorial is raised.
    /// </summary>
    public void CloseJuicePopup()
    {
        Debug.Log("Level07: Juice Popup Closed.");
        isPopupClosed = true;
        if (isJuiceReady)
        {
            MyCanvas.gameObject.transform.Find("SidePanel").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem2").gameObject.transform.Find("Item2a").GetComponent<Image>().sprite = ReadyJuiceIcon;
            MyCanvas.gameObject.transform.Find("SidePanel").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem2").gameObject.transform.Find("Item2a").GetComponent<DragsHandler07>().enabled = true;
            MyCanvas.gameObject.transform.Find("SidePanel").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem2").gameObject.transform.Find("Item2a").GetComponent<Button>().enabled = false;
            canStartTutorial = true;
            isPopupClosed = false;
        }
        // Stops tutorials 8, 9, 10 and 11, including the upper bound.
        for (int i = 8; i <= 11; i++)
        {
            TutorialManager07Popups.StopTutorial(i);
        }
        // Deactivating the GameObject also stops every coroutine running on this component,
        // including the one that may have called this method.
        gameObject.SetActive(false);
    }

	/// <summary>
	/// Checks the stages each run after a 0.5 s delay. The stage blocks are not exclusive, so one
	/// run can handle a fruit, the spoon and the jug flags together.
	/// </summary>
	IEnumerator StartMakingJuice()
	{
		yield return new WaitForSeconds(0.5f);
		// The else branch resets the count to 0, so the ice stage starts only once per three
		// fruits.
		if(NoOfFruitsInJuicer < 3)
		{
			// Clearing the flag first discards a fruit that is not in the recipe: it is consumed
			// with no sound and no count.
			if(Item07.isFruit01Reached)
			{
				Item07.isFruit01Reached = false;
				// Fruit 01 is ID 0; the block below repeats for IDs 1 to 5 with their own flag and
				// DraggingFruits index.
				if (FruitID_01 == 0 || FruitID_02 == 0 || FruitID_03 == 0)
				{
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.FruitReachedJug);
					Juicer.gameObject.transform.Find("Shake").gameObject.SetActive(true);
					Juicer.gameObject.transform.Find("Shake").GetComponent<Image>().sprite = FruitsInJuicer[NoOfFruitsInJuicer];
					NoOfFruitsInJuicer++;
                    DraggingFruits[0].GetComponent<DragsHandler07>().enabled = false;

					// The else-if greys out only the first slot that holds this ID.
					if (FruitID_01 == 0)
						transform.Find("CurrentFruit01").GetComponent<Button>().interactable = false;
					else if (FruitID_02 == 0)
						transform.Find("CurrentFruit02").GetComponent<Button>().interactable = false;
					else if (FruitID_03 == 0)
						transform.Find("CurrentFruit03").GetComponent<Button>().interactable = false;
				}
			}
			if(Item07.isFruit02Reached)
			{
				Item07.isFruit02Reached = false;
				if (FruitID_01 == 1 || FruitID_02 == 1 || FruitID_03 == 1)
				{
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.FruitReachedJug);
					Juicer.gameObject.transform.Find("Shake").gameObject.SetActive(true);
					Juicer.gameObject.transform.Find("Shake").GetComponent<Image>().sprite = FruitsInJuicer[NoOfFruitsInJuicer];
					NoOfFruitsInJuicer++;
                    DraggingFruits[1].GetComponent<DragsHandler07>().enabled = false;

					if(FruitID_01 == 1)
						transform.Find("CurrentFruit01").GetComponent<Button>().interactable = false;
					else if(FruitID_02 == 1)
						transform.Find("CurrentFruit02").GetComponent<Button>().interactable = false;
					else if(FruitID_03 == 1)
						transform.Find("CurrentFruit03").GetComponent<Button>().interactable = false;
				}
			}
			if(Item07.isFruit03Reached)
			{
				Item07.isFruit03Reached = false;
				if (FruitID_01 == 2 || FruitID_02 == 2 || FruitID_03 == 2)
				{
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.FruitReachedJug);
					Juicer.gameObject.transform.Find("Shake").gameObject.SetActive(true);
					Juicer.gameObject.transform.Find("Shake").GetComponent<Image>().sprite = FruitsInJuicer[NoOfFruitsInJuicer];
					NoOfFruitsInJuicer++;
					DraggingFruits[2].GetComponent<DragsHandler07>().enabled = false;

					if (FruitID_01 == 2)
						transform.Find("CurrentFruit01").GetComponent<Button>().interactable = false;
					else if (FruitID_02 == 2)
						transform.Find("CurrentFruit02").GetComponent<Button>().interactable = false;
					else if (FruitID_03 == 2)
						transform.Find("CurrentFruit03").GetComponent<Button>().interactable = false;
				}
			}
			if(Item07.isFruit04Reached)
			{
				Item07.isFruit04Reached = false;
				if (FruitID_01 == 3 || FruitID_02 == 3 || FruitID_03 == 3)
				{
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.FruitReachedJug);
					Juicer.gameObject.transform.Find("Shake").gameObject.SetActive(true);
					Juicer.gameObject.transform.Find("Shake").GetComponent<Image>().sprite = FruitsInJuicer[NoOfFruitsInJuicer];
					NoOfFruitsInJuicer++;
					DraggingFruits[3].GetComponent<DragsHandler07>().enabled = false;

					if (FruitID_01 == 3)
						transform.Find("CurrentFruit01").GetComponent<Button>().interactable = false;
					else if (FruitID_02 == 3)
						transform.Find("CurrentFruit02").GetComponent<Button>().interactable = false;
					else if (FruitID_03 == 3)
						transform.Find("CurrentFruit03").GetComponent<Button>().interactable = false;
				}
			}
			if(Item07.isFruit05Reached)
			{
				Item07.isFruit05Reached = false;
				if (FruitID_01 == 4 || FruitID_02 == 4 || FruitID_03 == 4)
				{
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.FruitReachedJug);
					Juicer.gameObject.transform.Find("Shake").gameObject.SetActive(true);
					Juicer.gameObject.transform.Find("Shake").GetComponent<Image>().sprite = FruitsInJuicer[NoOfFruitsInJuicer];
					NoOfFruitsInJuicer++;
					DraggingFruits[4].GetComponent<DragsHandler07>().enabled = false;

					if (FruitID_01 == 4)
						transform.Find("CurrentFruit01").GetComponent<Button>().interactable = false;
					else if (FruitID_02 == 4)
						transform.Find("CurrentFruit02").GetComponent<Button>().interactable = false;
					else if (FruitID_03 == 4)
						transform.Find("CurrentFruit03").GetComponent<Button>().interactable = false;
				}
			}
			if(Item07.isFruit06Reached)
			{
				Item07.isFruit06Reached = false;
				if (FruitID_01 == 5 || FruitID_02 == 5 || FruitID_03 == 5)
				{
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.FruitReachedJug);
					Juicer.gameObject.transform.Find("Shake").gameObject.SetActive(true);
					Juicer.gameObject.transform.Find("Shake").GetComponent<Image>().sprite = FruitsInJuicer[NoOfFruitsInJuicer];
					NoOfFruitsInJuicer++;
					DraggingFruits[5].GetComponent<DragsHandler07>().enabled = false;

					if (FruitID_01 == 5)
						transform.Find("CurrentFruit01").GetComponent<Button>().interactable = false;
					else if (FruitID_02 == 5)
						transform.Find("CurrentFruit02").GetComponent<Button>().interactable = false;
					else if (FruitID_03 == 5)
						transform.Find("CurrentFruit03").GetComponent<Button>().interactable = false;
				}
			}
		}
		else
		{
			// All six fruits are locked so no more fruit flags can arrive once the juicer is full.
			NoOfFruitsInJuicer = 0;
			for(int i = 0; i < 6; i++)
			DraggingFruits[i].GetComponent<DragsHandler07>().enabled = false;

            transform.Find("IceBowl").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.8f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
            transform.Find("PanelDrag").gameObject.transform.Find("Spoon08").transform.gameObject.SetActive(true);
            TutorialManager07Popups.StartTutorial(9);
        }
        // Spoon delivered: after a short pause the cap closes, the bowl and spoon hide, and the
        // placeholder ButtonImage gives way to the live Button.
        if (Item07.isSpoonReached)
        {
			Item07.isSpoonReached = false;

			yield return new WaitForSeconds(0.5f);
            StartCoroutine(ShowPopupParticles());
            transform.Find("JuicerCap").gameObject.SetActive(true);
			transform.Find("IceBowl").gameObject.SetActive(false);
            transform.Find("PanelDrag").gameObject.transform.Find("Spoon08").transform.gameObject.SetActive(false);

            isJuicerButtonEnable = true;
            transform.Find("ButtonImage").gameObject.SetActive(false);
            transform.Find("Button").gameObject.SetActive(true);

            TutorialManager07Popups.StartTutorial(10);
        }
        // Hides the jug image here while it is being dragged and shows it again when the drag
        // ends.
        if (DragsHandler07.isJugDragging)
        {
            DraggingJug.GetComponent<Image>().enabled = false;
        }
        else
        {
            DraggingJug.GetComponent<Image>().enabled = true;
        }
        // The jug is draggable only after RunJuicerMachine, so this stage follows blending.
        if (Item07.isJugReached)
        {
			Item07.isJugReached = false;
            transform.Find("PouringJug").gameObject.SetActive(true);

            // Four frames 0.5 s apart; pouring finishes 2 s after the jug lands, then the popup
            // closes 1 s later.
            for (int i=0; i<4; i++)
            {
                yield return new WaitForSeconds(0.5f);
                transform.Find("PouringJug").GetComponent<Image>().sprite = PouringJugImages[i];
                transform.Find("Glass").GetComponent<Image>().sprite = FillingGlassImages[i];
                // The last frame marks the juice ready before CloseJuicePopup, which depends on
                // isJuiceReady for the side-panel handoff.
                if(i==3)
                {
                    isJuiceReady = true;
                    SoundManager.Instance.StopSound(SoundManager.Instance.PouringMilk);
                    transform.Find("PouringJug").gameObject.SetActive(false);
                    DraggingJug.GetComponent<Image>().sprite = JuicerJugImages[0];
                    StartCoroutine(ShowPopupParticles());
                    yield return new WaitForSeconds(1f);
                    CloseJuicePopup();
                }
            }

        }
    }

    /// <summary>
    /// Tutorial 10 is stopped on any press, even while the button is not yet enabled.
    /// </summary>
    public void PressJuicerButton()
    {
        TutorialManager07Popups.StopTutorial(10);
        if (isJuicerButtonEnable)
        {
            SoundManager.Instance.PlaySoundInLoop(SoundManager.Instance.Blender);
            StartCoroutine(RunJuicerMachine());
        }
    }

    /// <summary>
    /// Rattles the juicer image up and down through the three fill frames twice. That is 12 steps
    /// of 0.2 s after 0.1 s, plus 0.5 s, so the blender sound stops 3.0 s after the press.
    /// </summary>
    IEnumerator RunJuicerMachine()
    {
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.2f);
            Juicer.gameObject.transform.Find("Shake").GetComponent<Image>().sprite = FruitsInJuicer[i];
        }
        for (int i = 2; i >= 0; i--)
        {
            yield return new WaitForSeconds(0.2f);
            Juicer.gameObject.transform.Find("Shake").GetComponent<Image>().sprite = FruitsInJuicer[i];
        }
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.2f);
            Juicer.gameObject.transform.Find("Shake").GetComponent<Image>().sprite = FruitsInJuicer[i];
        }
        for (int i = 2; i >= 0; i--)
        {
            yield return new WaitForSeconds(0.2f);
            Juicer.gameObject.transform.Find("Shake").GetComponent<Image>().sprite = FruitsInJuicer[i];
        }
        yield return new WaitForSeconds(0.5f);
        SoundManager.Instance.StopSound(SoundManager.Instance.Blender);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
        // The dragging jug and its Item7aDragging child both switch to the full-jug sprite.
        DraggingJug.GetComponent<Image>().sprite = JuicerJugImages[1];
        DraggingJug.gameObject.transform.Find("Item7aDragging").GetComponent<Image>().sprite = JuicerJugImages[1];
        transform.Find("JuicerCap").gameObject.SetActive(false);
        Juicer.gameObject.transform.Find("Shake").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
        transform.Find("Glass").gameObject.SetActive(true);
        // Enabling the jug's drag handler is what opens the pouring stage in StartMakingJuice.
        DraggingJug.GetComponent<DragsHandler07>().enabled = true;
        TutorialManager07Popups.StartTutorial(11);
    }

    /// <summary>
    /// Advances a counter kept in PlayerPrefs and picks one of six recipes. For example, a stored 2
    /// becomes 3 and gives IDs 5, 2 and 3.
    /// </summary>
    public void SetTheFruitIDs()
    {
        int juicePopupCounter = PlayerPrefs.GetInt("JuicePopupCounter", 0);
        juicePopupCounter++;
        PlayerPrefs.SetInt("JuicePopupCounter", juicePopupCounter);
        // Any value outside 1 to 6 matches no case, so the IDs keep their earlier values.
        switch (juicePopupCounter)
        {
            case 1:
                FruitID_01 = 0;
                FruitID_02 = 3;
                FruitID_03 = 5;
                break;
            case 2:
                FruitID_01 = 1;
                FruitID_02 = 3;
                FruitID_03 = 4;
                break;
            // Cases 3 and 5 give the same recipe.
            case 3:
                FruitID_01 = 5;
                FruitID_02 = 2;
                FruitID_03 = 3;
                break;
            case 4:
                FruitID_01 = 2;
                FruitID_02 = 3;
                FruitID_03 = 4;
                break;
            case 5:
                FruitID_01 = 5;
                FruitID_02 = 2;
                FruitID_03 = 3;
                break;
            // After the sixth recipe the stored counter goes back to 0, so the next opening uses
            // case 1 again.
            case 6:
                FruitID_01 = 1;
                FruitID_02 = 0;
                FruitID_03 = 4;
                juicePopupCounter = 0;
                PlayerPrefs.SetInt("JuicePopupCounter", juicePopupCounter);
                break;
        }
    }

    /// <summary>
    /// Shows the particle object with a sound for 1 s, then hides it.
    /// </summary>
    IEnumerator ShowPopupParticles()
    {
        Particles.SetActive(true);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
        yield return new WaitForSeconds(1f);
        Particles.SetActive(false);
    }

    /// <summary>
    /// Returns every stage prop to its starting state so the popup can be reopened after a
    /// completed run.
    /// </summary>
    public void ResetAllObjectsAtStart()
    {
        isJuiceReady = false;
        isPopupClosed = false;
        canStartTutorial = false;
        isJuicerButtonEnable = false;
        NoOfFruitsInJuicer = 0;
        Juicer.gameObject.transform.Find("Shake").gameObject.SetActive(false);

        // Re-enables all six fruits that earlier runs locked.
        for(int i = 0; i < 6; i++)
        DraggingFruits[i].GetComponent<DragsHandler07>().enabled = true;

        transform.Find("CurrentFruit01").GetComponent<Button>().interactable = true;
        transform.Find("CurrentFruit02").GetComponent<Button>().interactable = true;
        transform.Find("CurrentFruit03").GetComponent<Button>().interactable = true;
        
        transform.Find("IceBowl").gameObject.SetActive(false);
        transform.Find("IceBowl").GetComponent<Image>().sprite = BowlImages[0];
        transform.Find("PanelDrag").gameObject.transform.Find("Spoon08").transform.gameObject.SetActive(false);
        transform.Find("JuicerCap").gameObject.SetActive(false);
        DraggingJug.GetComponent<Image>().sprite = JuicerJugImages[0];
        DraggingJug.gameObject.transform.Find("Item7aDragging").GetComponent<Image>().sprite = JuicerJugImages[0];
        transform.Find("PouringJug").gameObject.SetActive(false);
        transform.Find("PouringJug").GetComponent<Image>().sprite = PouringJugImages[0];
        transform.Find("Glass").gameObject.SetActive(false);
        // The glass starts on entry 4, which the pouring frames 0 to 3 never use.
        transform.Find("Glass").GetComponent<Image>().sprite = FillingGlassImages[4];
        
        DraggingJug.GetComponent<Image>().enabled = true;
        // The jug stays visible but cannot be dragged until blending finishes.
        DraggingJug.GetComponent<DragsHandler07>().enabled = false;

        // The inactive-looking ButtonImage stands in for the real Button until the ice has been
        // added.
        transform.Find("ButtonImage").gameObject.SetActive(true);
        transform.Find("Button").gameObject.SetActive(false);
    }
}
