/*
 * Runs a spa-treatment level with a story screen, a side panel of five tool items, and a bottom
 * panel for each tool. OnEnable starts a set of polling coroutines. Each one waits 0.5s, reads the
 * static drag flags of the DragsHandler11A–D classes and the pointer position that Update stores,
 * then moves a particle or sprite sequence one step forward or back, and finally starts itself
 * again. Coroutines pass progress to each other through PlayerPrefs string flags holding "true" or
 * "false". An applying coroutine sets a "ready" flag, and that flag lets the matching shower
 * coroutine start removing. The per-item completion flags are later read by OpenTargetBook to show
 * ticks. Start clears every flag, and HideBottomPanels discards unfinished panel progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Level11Controller : MonoBehaviour
{

	public Canvas Level11Canvas;
	public Canvas Match3Canvas;
	public Canvas GameOverCanvas;
	public GameObject MainSidePanel;
	public GameObject MainCharacter;
	/// <summary>
	/// One tick per item completion flag, at indices 0–4. HideTargetBook walks exactly five
	/// elements, so the array needs at least five.
	/// </summary>
	public GameObject[] TargetBookTicks;
	/// <summary>
	/// Index 0 is the short pop-up burst used after a step finishes. Index 1 is the all-items or
	/// level-complete effect.
	/// </summary>
	public GameObject[] Particles;
	public GameObject[] MainSidePanelItems;
	public GameObject[] BottomPanels;
	public GameObject[] ShampooParticles;
	public GameObject ShampooBottomPanel;
	public GameObject FaceSoap;
	/// <summary>
	/// Stepped forward by the sponge coroutine through indices 0–3, then backward by the shower
	/// coroutine, so at least four sprites are needed.
	/// </summary>
	public Sprite[] FaceSoapImages;
	public GameObject[] StreamParticles;
	/// <summary>
	/// The first four are hidden once all twelve stream particles are on the face.
	/// </summary>
	public GameObject[] draggingStreamer;
	public GameObject Cucumber01;
	public GameObject Cucumber02;
	/// <summary>
	/// Twelve slots, filled one per poll by ShowFaceMask and emptied in reverse by
	/// RemoveMaskWithShower.
	/// </summary>
	public GameObject[] MaskParticles;
	public Sprite[] MaskImages;
	/// <summary>
	/// Points at the same array as Particles, assigned in OnEnable, and reached through the type
	/// rather than an instance.
	/// </summary>
	public static GameObject[] ParticlesStatic;

	/// <summary>
	/// Pointer position in viewport space, where both axes run 0–1 from the bottom-left corner. It
	/// is written every frame, and every region check in the coroutines compares against it.
	/// </summary>
	private Vector3 mousePos;
	/// <summary>
	/// Current FaceSoapImages step. It counts up to 4 and is clamped to 3 while sponging, then
	/// counts down to -1 and is reset to 0 while showering.
	/// </summary>
	private int index;
	/// <summary>
	/// Next StreamParticles slot to show, or the last one to hide once the stream is ready.
	/// </summary>
	private int streamIndex;
	/// <summary>
	/// Next MaskParticles slot, with the same up-then-down use as streamIndex.
	/// </summary>
	private int MaskIndex;

	/// <summary>
	/// Unity runs OnEnable before Start on first activation, so these resets happen after the
	/// coroutines start. Every coroutine waits at least 0.5s before reading a flag, so each sees
	/// the reset values.
	/// </summary>
	void Start()
	{
		Debug.LogError("Level11 is Activated.");
		// ShowGameOver switches the canvas back to overlay mode before hiding it.
		Level11Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
		ResetAllItemsAtStart();
	}

	void OnEnable()
	{
		PlayerPrefs.SetInt(SharedPreferences.CurrentLevelNo, 11);
		ParticlesStatic = Particles;
		// The story is shown first, and the rest of the UI appears only after HideLevel11Story.
		Level11Canvas.gameObject.transform.Find("Story").gameObject.SetActive(true);
		StartCoroutine(RunEyesAnimation());

		index = 0;

		// Coroutines stop when this GameObject is deactivated, and re-enabling it runs OnEnable
		// again, which restarts every loop. The four coroutines starting here drive the shampoo
		// and face-soap panel.
		StartCoroutine(RemoveShampooWithShower());
		StartCoroutine(ShowFaceSoapWhileDraggingSponge());
		StartCoroutine(RemoveSoapWithShower());
		StartCoroutine(CheckIfShampooBarCompleted());

		// Stream and cucumber panel loops.
		StartCoroutine(ShowStreamParticlesOnFaceWhileDraggingStreamer());
		StartCoroutine(RemoveStreamParticlesWithShower());
		StartCoroutine(RemoveCucumberWithShower());
		StartCoroutine(CheckIfEyesPanelsCompleted());

		// Face-mask panel loops.
		StartCoroutine(ShowFaceMask());
		StartCoroutine(RemoveMaskWithShower());
	}

	void Update()
	{
		// Converts pixels to the 0–1 range. For example, a pointer at (540, 960) on a 1080×1920
		// screen gives (0.5, 0.5). The value is stored in this object's transform and read back
		// into mousePos.
		transform.position = Camera.main.ScreenToViewportPoint(Input.mousePosition);
		mousePos = transform.position;

		if (Input.GetKeyDown(KeyCode.Mouse0))
		{
			Debug.LogError("Mouse Pos: " + Input.mousePosition);
			Debug.LogError("Transform Pos: " + mousePos);
		}
        
        // Each launch checks the shampoo drag condition once and, if it holds, shows the nine
        // particles 0.2s apart.
        StartCoroutine(ShowShampooParticlesWhileDragging());
	}

	/// <summary>
	/// Blink loop: eyes stay open 5s, close for 0.35s, then the cycle repeats every 5.35s.
	/// </summary>
	IEnumerator RunEyesAnimation()
	{
		yield return new WaitForSeconds(5f);
		MainCharacter.gameObject.transform.Find("ClosedEyes").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.35f);
		MainCharacter.gameObject.transform.Find("ClosedEyes").gameObject.SetActive(false);
		StopCoroutine(RunEyesAnimation());
		StartCoroutine(RunEyesAnimation());
	}

	/// <summary>
	/// Reveals the top bar, target button and side panel, then staggers the side panel items in.
	/// </summary>
	public void HideLevel11Story()
	{
		Debug.Log("Level11: Story Closed.");
		Level11Canvas.gameObject.transform.Find("Story").gameObject.SetActive(false);
        MainSidePanel.SetActive(true);
		Level11Canvas.gameObject.transform.Find("TopBar").gameObject.SetActive(true);
		Level11Canvas.gameObject.transform.Find("TargetButton").gameObject.SetActive(true);
		StartCoroutine(ShowSidePanelAndCharacter());
		StartCoroutine(MainTutorialAtStart());
	}

	/// <summary>
	/// An id of 1 goes home, and any other id opens the store popup. The home path stores the scene
	/// name under the LoadedScene key before loading SpecialScene.
	/// </summary>
	public void onTopBarButtons(int id)
	{
		if (id == 1)
		{
			Debug.Log("Level11: HomeButton Pressed.");
			PlayerPrefs.SetString(SharedPreferences.LoadedScene, "LevelScreenScene");
            Application.LoadLevel("SpecialScene");
		}
		else
		{
			Debug.Log("Level11: StoreButton Pressed.");
            Level11Canvas.gameObject.transform.Find("StorePopup").gameObject.SetActive(true);
		}
	}

	public void showTargetBook()
	{
		Debug.Log("Level11: TargetBook Opened.");
		StartCoroutine(OpenTargetBook());
	}

	/// <summary>
	/// Ticks appear one by one, 0.2s apart, after a 0.5s delay. For example, with only items 1 and
	/// 3 complete, the ticks appear at 0.7s and 0.9s. The completion effect needs all five flags.
	/// </summary>
	private IEnumerator OpenTargetBook()
	{
		yield return new WaitForSeconds(0.5f);
		Level11Canvas.gameObject.transform.Find("TargetBook").gameObject.SetActive(true);
		if (PlayerPrefs.GetString(SharedPreferences.isLevel11Item01Completed) == "true")
		{
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[0].SetActive(true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel11Item02Completed) == "true")
		{
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[1].SetActive(true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel11Item03Completed) == "true")
		{
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[2].SetActive(true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel11Item04Completed) == "true")
		{
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[3].SetActive(true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel11Item05Completed) == "true")
		{
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[4].SetActive(true);
		}

		if (PlayerPrefs.GetString(SharedPreferences.isLevel11Item01Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel11Item02Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel11Item03Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel11Item04Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel11Item05Completed) == "true")
		{
			yield return new WaitForSeconds(0.5f);
			Particles[1].SetActive(true);
		}
	}

	/// <summary>
	/// Clears the ticks so the next opening replays them from empty.
	/// </summary>
	public void HideTargetBook()
	{
		Debug.Log("Level11: TargetBook Closed.");
		for (int i = 0; i < 5; i++)
		{
			TargetBookTicks[i].SetActive(false);
		}
		Level11Canvas.gameObject.transform.Find("TargetBook").gameObject.SetActive(false);
	}

	/// <summary>
	/// Staggered reveal: the background appears at 0.5s, the five items at 0.75, 1.0, 1.25, 1.5 and
	/// 1.75s, and the character at 2.75s.
	/// </summary>
	private IEnumerator ShowSidePanelAndCharacter()
	{
		MainSidePanel.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		MainSidePanel.gameObject.transform.Find("BG").gameObject.SetActive(true);
		for (int i = 0; i < 5; i++)
		{
			yield return new WaitForSeconds(0.25f);
			MainSidePanelItems[i].SetActive(true);
		}
		yield return new WaitForSeconds(1f);
		MainCharacter.SetActive(true);
	}

	/// <summary>
	/// Records 11 as LevelsWon and sets the LockRemoved[11] flag before the celebration sequence
	/// starts.
	/// </summary>
	public void LevelCompleteButtonPressed()
	{
        Particles[1].SetActive(true);
        PlayerPrefs.SetInt(SharedPreferences.LevelsWon, 11);
        PlayerPrefs.SetString(SharedPreferences.LockRemoved[11], "true");
		StartCoroutine(ShowGameOverAfterLevelCompletion());
	}

	/// <summary>
	/// The completion effect plays for 7s, then the game-over canvas appears 0.5s after it is
	/// hidden, 7.5s after the press.
	/// </summary>
	private IEnumerator ShowGameOverAfterLevelCompletion()
	{
		yield return new WaitForSeconds(7f);
		Particles[1].SetActive(false);
		yield return new WaitForSeconds(0.5f);
		ShowGameOver();
	}

	public void ShowGameOver()
	{
		// Restores overlay mode so the canvas is back in its default mode while inactive.
		Level11Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
		Level11Canvas.gameObject.SetActive(false);
		GameOverCanvas.gameObject.SetActive(true);
	}

	private IEnumerator ShowPopUpParticles()
	{
		Particles[0].SetActive(true);
		yield return new WaitForSeconds(1f);
		Particles[0].SetActive(false);
	}

	/// <summary>
	/// Same burst as ShowPopUpParticles, but delayed 1s.
	/// </summary>
	private IEnumerator ShowPopUpParticlesOnBottomBar()
	{
		yield return new WaitForSeconds(1f);
		Particles[0].SetActive(true);
		yield return new WaitForSeconds(1f);
		Particles[0].SetActive(false);
	}

    /// <summary>
    /// Enables the TargetButtonAnim component from 1.2s to 4.7s after the call, drawing attention
    /// to the target book after an item finishes.
    /// </summary>
    IEnumerator StartTargetButtonAnim()
    {
		yield return new WaitForSeconds(1.2f);
		Level11Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled = true;
        yield return new WaitForSeconds(3.5f);
        Level11Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled = false;
    }

	public static void StopMainTutorials()
	{

	}

	private IEnumerator StartMainTutorial()
	{
		yield return new WaitForSeconds(1f);
	}

	private IEnumerator MainTutorialAtStart()
	{
		yield return new WaitForSeconds(1f+0.65f+0.65f);
	}

	/// <summary>
	/// Hides this level's canvas and store, and opens the match-3 canvas showing only the
	/// level-select popup.
	/// </summary>
	public void StartMatch3Game()
	{
		Match3Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        Level11Canvas.gameObject.transform.Find("ProToolStore").gameObject.SetActive(false);
		Level11Canvas.gameObject.SetActive(false);
		Match3Canvas.gameObject.SetActive(true);
		Match3Canvas.gameObject.transform.Find("LastWinPopup").gameObject.SetActive(false);
		Match3Canvas.gameObject.transform.Find("WinPopup").gameObject.SetActive(false);
		Match3Canvas.gameObject.transform.Find("LosePopup").gameObject.SetActive(false);
		Match3Canvas.gameObject.transform.Find("LevelSelectedPopup").gameObject.SetActive(true);
	}

	/// <summary>
	/// Swaps the top UI for the bottom bar and opens the panel whose index matches the button. A
	/// name outside Item1a–Item5a shows the bottom bar with no panel.
	/// </summary>
	public void OnMainSidePanelButtons(string BtnName)
	{
		Level11Canvas.gameObject.transform.Find("TopBar").gameObject.SetActive(false);
		Level11Canvas.gameObject.transform.Find("TargetButton").gameObject.SetActive(false);
		MainSidePanel.SetActive(false);
		Level11Canvas.gameObject.transform.Find("BottomBar").gameObject.SetActive(true);
		switch (BtnName)
		{
			case "Item1a":
				{
					BottomPanels[0].SetActive(true);
					break;
				}
			case "Item2a":
				{
					BottomPanels[1].SetActive(true);
					break;
				}
			case "Item3a":
				{
					BottomPanels[2].SetActive(true);
					break;
				}
			case "Item4a":
				{
					BottomPanels[3].SetActive(true);
					break;
				}
			case "Item5a":
				{
					BottomPanels[4].SetActive(true);
					break;
				}
		}
	}

	/// <summary>
	/// Discards unfinished shampoo, soap, stream and mask progress. Item completion flags and
	/// cucumber state are left as they are, so finished items stay ticked.
	/// </summary>
	public void HideBottomPanels()
	{
		for (int i = 0; i < 9; i++)
		{
			ShampooParticles[i].SetActive(false);
		}
		// Puts the soap sequence back at its first sprite for the next sponge pass.
		index = 0;
		PlayerPrefs.SetString(SharedPreferences.isShampooCompleted, "false");
        PlayerPrefs.SetString(SharedPreferences.isShampooReady, "false");
        PlayerPrefs.SetString(SharedPreferences.isFaceSoapReady, "false");
		PlayerPrefs.SetString(SharedPreferences.isFaceSoapCompleted, "false");
		Level11Canvas.gameObject.transform.Find("BottomBar").gameObject.transform.Find("1_Shampoo").gameObject.transform.Find("FaceSoap").gameObject.SetActive(false);

		for (int i = 0; i < StreamParticles.Length; i++)
		{
			StreamParticles[i].SetActive(false);
		}
		streamIndex = 0;
		PlayerPrefs.SetString(SharedPreferences.isStreamReady, "false");

		MaskIndex = 0;
		PlayerPrefs.SetString(SharedPreferences.isMaskApplied, "false");
		for (int i = 0; i < MaskParticles.Length; i++)
		{
			MaskParticles[i].SetActive(false);
		}

		for (int i = 0; i < BottomPanels.Length; i++)
		{
			BottomPanels[i].SetActive(false);
		}

		Level11Canvas.gameObject.transform.Find("BottomBar").gameObject.SetActive(false);
		MainSidePanel.SetActive(true);
		Level11Canvas.gameObject.transform.Find("TopBar").gameObject.SetActive(true);
		Level11Canvas.gameObject.transform.Find("TargetButton").gameObject.SetActive(true);
		StartCoroutine(ShowSidePanelAndCharacter());
	}

	/// <summary>
	/// The face region is x 0.2–0.8 and y 0.3–0.9. Showing the ninth particle (i == 8) marks the
	/// shampoo ready for the shower.
	/// </summary>
	private IEnumerator ShowShampooParticlesWhileDragging()
	{
		if (DragsHandler11A.isShampooDragging && mousePos.x >= 0.2f && mousePos.x <= 0.8f && mousePos.y >= 0.3f && mousePos.y <= 0.9f)
		{
			for (int i = 0; i < 9; i++)
			{
				yield return new WaitForSeconds(0.2f);
				ShampooParticles[i].SetActive(true);
				if (i == 8)
					PlayerPrefs.SetString(SharedPreferences.isShampooReady, "true");
			}
		}
	}

	/// <summary>
	/// The shower region is lower than the face region, at y 0.1–0.5.
	/// </summary>
	private IEnumerator RemoveShampooWithShower()
	{
		yield return new WaitForSeconds(0.5f);
		if (DragsHandler11A.isShowerDragging && PlayerPrefs.GetString(SharedPreferences.isShampooReady) == "true" && mousePos.x >= 0.2f && mousePos.x <= 0.95f && mousePos.y >= 0.1f && mousePos.y <= 0.5f)
		{
			// Clears the ready flag before the long removal, so polls made during it do not start
			// a second removal. Nine particles take 2 + 9 × 0.25 = 4.25s to clear.
			PlayerPrefs.SetString(SharedPreferences.isShampooReady, "false");
			yield return new WaitForSeconds(2f);
			for (int i = 0; i < ShampooParticles.Length; i++)
			{
				yield return new WaitForSeconds(0.25f);
				ShampooParticles[i].SetActive(false);
			}
			// One of the two flags CheckIfShampooBarCompleted needs for item 1.
			PlayerPrefs.SetString(SharedPreferences.isShampooCompleted, "true");
            StartCoroutine(ShowPopUpParticles());
			MainCharacter.gameObject.transform.Find("HairMud").gameObject.SetActive(false);
		}
		StopCoroutine(RemoveShampooWithShower());
		StartCoroutine(RemoveShampooWithShower());
	}

	/// <summary>
	/// Each poll spent in the face region moves one sprite forward, about 1s per step (0.5s +
	/// 0.5s).
	/// </summary>
	private IEnumerator ShowFaceSoapWhileDraggingSponge()
	{
		yield return new WaitForSeconds(0.5f);
		if (DragsHandler11A.isSpoungeDragging && mousePos.x >= 0.2f && mousePos.x <= 0.8f && mousePos.y >= 0.3f && mousePos.y <= 0.9f)
		{
			Level11Canvas.gameObject.transform.Find("BottomBar").gameObject.transform.Find("1_Shampoo").gameObject.transform.Find("FaceSoap").gameObject.SetActive(true);
			if (PlayerPrefs.GetString(SharedPreferences.isFaceSoapReady) != "true")
			{
				yield return new WaitForSeconds(0.5f);
				// Uses the sprite at index before incrementing, so sprites 0–3 are shown in order.
				FaceSoap.GetComponent<Image>().sprite = FaceSoapImages[index];
				index++;
				// Reaching 4 clamps back to 3, so the shower starts from the last sprite. It also
				// hides the Item2aDragging object.
				if (index == 4)
				{
					index = 3;
					PlayerPrefs.SetString(SharedPreferences.isFaceSoapReady, "true");
					ShampooBottomPanel.gameObject.transform.Find("Item2").gameObject.transform.Find("Item2a").gameObject.transform.Find("Item2aDragging").gameObject.SetActive(false);
				}
			}
		}
		StopCoroutine(ShowFaceSoapWhileDraggingSponge());
		StartCoroutine(ShowFaceSoapWhileDraggingSponge());
	}

	/// <summary>
	/// Each shower poll shows the sprite at index and then decrements it. Starting from 3, the
	/// sprites shown are 3, 2, 1 and 0, and index ends at -1.
	/// </summary>
	private IEnumerator RemoveSoapWithShower()
	{
		yield return new WaitForSeconds(0.5f);
		if (DragsHandler11A.isShowerDragging && PlayerPrefs.GetString(SharedPreferences.isFaceSoapReady) == "true"  && mousePos.x >= 0.2f && mousePos.x <= 0.95f && mousePos.y >= 0.1f && mousePos.y <= 0.4f)
		{
			yield return new WaitForSeconds(1f);
			if (index >= 0)
			{
				yield return new WaitForSeconds(0.5f);
				FaceSoap.GetComponent<Image>().sprite = FaceSoapImages[index];
				index--;
			}
			// Reaching -1 means every sprite has been rinsed. The soap is hidden, index is reset
			// to 0 for later use, and the soap is marked completed.
			if (index < 0)
			{
				index = 0;
				PlayerPrefs.SetString(SharedPreferences.isFaceSoapReady, "false");
				Level11Canvas.gameObject.transform.Find("BottomBar").gameObject.transform.Find("1_Shampoo").gameObject.transform.Find("FaceSoap").gameObject.SetActive(false);
				PlayerPrefs.SetString(SharedPreferences.isFaceSoapCompleted, "true");
                StartCoroutine(ShowPopUpParticles());
				MainCharacter.gameObject.transform.Find("FaceMud").gameObject.SetActive(false);
			}
		}
		StopCoroutine(RemoveSoapWithShower());
		StartCoroutine(RemoveSoapWithShower());
	}

	/// <summary>
	/// Item 1 counts as done only when both the shampoo and the face soap are completed, 1s after
	/// that is seen.
	/// </summary>
	private IEnumerator CheckIfShampooBarCompleted()
	{
		yield return new WaitForSeconds(0.5f);
		if (PlayerPrefs.GetString(SharedPreferences.isShampooCompleted) == "true" && PlayerPrefs.GetString(SharedPreferences.isFaceSoapCompleted) == "true")
		{
			yield return new WaitForSeconds(1f);
            PlayerPrefs.SetString(SharedPreferences.isLevel11Item01Completed, "true");
            StartCoroutine(StartTargetButtonAnim());
        }

		StopCoroutine(CheckIfShampooBarCompleted());
		StartCoroutine(CheckIfShampooBarCompleted());
	}

	/// <summary>
	/// Adds one of the twelve particles per poll, at least 0.7s apart. The ready check stops
	/// further additions once the stream is complete.
	/// </summary>
	private IEnumerator ShowStreamParticlesOnFaceWhileDraggingStreamer()
	{
		yield return new WaitForSeconds(0.5f);
		if (DragsHandler11B.isStreamerDragging && PlayerPrefs.GetString(SharedPreferences.isStreamReady) != "true" && mousePos.x >= 0.2f && mousePos.x <= 0.8f && mousePos.y >= 0.3f && mousePos.y <= 0.9f)
		{
			yield return new WaitForSeconds(0.2f);
			StreamParticles[streamIndex].SetActive(true);
			streamIndex++;
			// Reaching 12 clamps to 11, the last filled slot, so removal starts there.
			if (streamIndex == 12)
			{
				streamIndex = 11;
				PlayerPrefs.SetString(SharedPreferences.isStreamReady, "true");
				for (int i = 0; i < 4; i++)
				{
					draggingStreamer[i].SetActive(false);
				}
                StartCoroutine(ShowPopUpParticles());
			}
		}
		StopCoroutine(ShowStreamParticlesOnFaceWhileDraggingStreamer());
		StartCoroutine(ShowStreamParticlesOnFaceWhileDraggingStreamer());
	}

	/// <summary>
	/// Hides one particle per poll, from slot 11 down. Once slot 0 is hidden, streamIndex reaches
	/// -1, which completes item 2 and removes the zits.
	/// </summary>
	private IEnumerator RemoveStreamParticlesWithShower()
	{
		yield return new WaitForSeconds(0.5f);
		if (DragsHandler11B.isShowerDragging && PlayerPrefs.GetString(SharedPreferences.isStreamReady) == "true" && mousePos.x >= 0.2f && mousePos.x <= 0.8f && mousePos.y >= 0.1f && mousePos.y <= 0.4f)
		{
			yield return new WaitForSeconds(0.1f);
			StreamParticles[streamIndex].SetActive(false);
			streamIndex--;
			if (streamIndex < 0)
			{
				streamIndex = 0;
                PlayerPrefs.SetString(SharedPreferences.isLevel11Item02Completed, "true");
                MainCharacter.gameObject.transform.Find("Zits").gameObject.SetActive(false);
                StartCoroutine(StartTargetButtonAnim());
            }
		}
		StopCoroutine(RemoveStreamParticlesWithShower());
		StartCoroutine(RemoveStreamParticlesWithShower());
	}

	/// <summary>
	/// Each filled cucumber is cleared 1.2s apart. Both can be cleared in one pass, taking 2.4s,
	/// and each removes its eye circle and sets its own flag.
	/// </summary>
	private IEnumerator RemoveCucumberWithShower()
	{
		yield return new WaitForSeconds(0.5f);
		if (DragsHandler11C.isShowerDragging  && mousePos.x >= 0.2f && mousePos.x <= 0.85f && mousePos.y >= 0.1f && mousePos.y <= 0.4f)
		{
			if (Item11C.isCucumber01Filled == true)
			{
				yield return new WaitForSeconds(1.2f);
				Item11C.isCucumber01Filled = false;
				Cucumber01.GetComponent<Image>().enabled = false;
				MainCharacter.gameObject.transform.Find("EyeCircleRight").gameObject.SetActive(false);
				PlayerPrefs.SetString(SharedPreferences.isEyeCircle01Removed, "true");
			}
			if (Item11C.isCucumber02Filled == true)
			{
				yield return new WaitForSeconds(1.2f);
				Item11C.isCucumber02Filled = false;
				Cucumber02.GetComponent<Image>().enabled = false;
				MainCharacter.gameObject.transform.Find("EyeCircleLeft").gameObject.SetActive(false);
				PlayerPrefs.SetString(SharedPreferences.isEyeCircle02Removed, "true");
			}
		}
		StopCoroutine(RemoveCucumberWithShower());
		StartCoroutine(RemoveCucumberWithShower());
	}

	/// <summary>
	/// Item 3 needs both eye circles removed. Both flags are cleared at once, so each pair of
	/// removals completes the item once.
	/// </summary>
	private IEnumerator CheckIfEyesPanelsCompleted()
	{
		yield return new WaitForSeconds(0.5f);
		if (PlayerPrefs.GetString(SharedPreferences.isEyeCircle01Removed) == "true" && PlayerPrefs.GetString(SharedPreferences.isEyeCircle02Removed) == "true")
		{
			PlayerPrefs.SetString(SharedPreferences.isLevel11Item03Completed, "true");
			PlayerPrefs.SetString(SharedPreferences.isEyeCircle01Removed, "false");
			PlayerPrefs.SetString(SharedPreferences.isEyeCircle02Removed, "false");
		}
		StopCoroutine(CheckIfEyesPanelsCompleted());
		StartCoroutine(CheckIfEyesPanelsCompleted());
	}

	/// <summary>
	/// One mask particle is added per poll while any mask is dragged over the face region, x
	/// 0.2–0.85 and y 0.3–0.9.
	/// </summary>
	private IEnumerator ShowFaceMask()
	{
		yield return new WaitForSeconds(0.5f);
		if (PlayerPrefs.GetString(SharedPreferences.isMaskApplied) != "true")
		{
			if (DragsHandler11D.isMask01Dragging || DragsHandler11D.isMask02Dragging || DragsHandler11D.isMask03Dragging || DragsHandler11D.isMask04Dragging)
			{
				if (mousePos.x >= 0.2f && mousePos.x <= 0.85f && mousePos.y >= 0.3f && mousePos.y <= 0.9f)
				{
					yield return new WaitForSeconds(0.1f);
					MaskParticles[MaskIndex].SetActive(true);

					// If several drag flags are set, the lowest-numbered mask decides the sprite.
					if (DragsHandler11D.isMask01Dragging)
					{
						MaskParticles[MaskIndex].GetComponent<Image>().sprite = MaskImages[0];
					}
					else if (DragsHandler11D.isMask02Dragging)
					{
						MaskParticles[MaskIndex].GetComponent<Image>().sprite = MaskImages[1];
					}
					else if (DragsHandler11D.isMask03Dragging)
					{
						MaskParticles[MaskIndex].GetComponent<Image>().sprite = MaskImages[2];
					}
					else if (DragsHandler11D.isMask04Dragging)
					{
						MaskParticles[MaskIndex].GetComponent<Image>().sprite = MaskImages[3];
					}

					MaskIndex++;
					// Reaching 12 clamps to 11 and marks the mask applied, which lets the shower
					// loop start.
					if (MaskIndex == 12)
					{
						MaskIndex = 11;
						PlayerPrefs.SetString(SharedPreferences.isMaskApplied, "true");
						StartCoroutine(ShowPopUpParticlesOnBottomBar());
					}
				}
			}
		}
		StopCoroutine(ShowFaceMask());
		StartCoroutine(ShowFaceMask());
	}

	private IEnumerator RemoveMaskWithShower()
	{
		yield return new WaitForSeconds(0.5f);
		// No extra delay is used, so one particle is removed per 0.5s poll and twelve take about
		// 6s. Removing past slot 0 completes item 4 and hides the blackheads.
		if (DragsHandler11D.isShowerDragging && PlayerPrefs.GetString(SharedPreferences.isMaskApplied) == "true" && mousePos.x >= 0.2f && mousePos.x <= 0.95f && mousePos.y >= 0.1f && mousePos.y <= 0.4f)
		{
			MaskParticles[MaskIndex].SetActive(false);
			MaskIndex--;
			if (MaskIndex < 0)
			{
				MaskIndex = 0;
				PlayerPrefs.SetString(SharedPreferences.isMaskApplied, "false");
				PlayerPrefs.SetString(SharedPreferences.isLevel11Item04Completed, "true");
				MainCharacter.gameObject.transform.Find("BlackHeads").gameObject.SetActive(false);
				StartCoroutine(ShowPopUpParticlesOnBottomBar());
			}
		}
		StopCoroutine(RemoveMaskWithShower());
		StartCoroutine(RemoveMaskWithShower());
	}

	/// <summary>
	/// Clears all five item flags and every per-panel flag and counter except index, which OnEnable
	/// sets. Unlike HideBottomPanels, it also clears the eye-circle flags.
	/// </summary>
	public void ResetAllItemsAtStart()
	{
		PlayerPrefs.SetString(SharedPreferences.isLevel11Item01Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel11Item02Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel11Item03Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel11Item04Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel11Item05Completed, "false");

		GameOverCanvas.gameObject.SetActive(false);
		Level11Canvas.gameObject.transform.Find("BottomBar").gameObject.SetActive(false);
		for (int i = 0; i < BottomPanels.Length; i++)
		{
			BottomPanels[i].SetActive(false);
		}
		for (int i = 0; i < 9; i++)
		{
			ShampooParticles[i].SetActive(false);
		}
		PlayerPrefs.SetString(SharedPreferences.isShampooCompleted, "false");
		PlayerPrefs.SetString(SharedPreferences.isShampooReady, "false");
		PlayerPrefs.SetString(SharedPreferences.isFaceSoapReady, "false");
		PlayerPrefs.SetString(SharedPreferences.isFaceSoapCompleted, "false");
		Level11Canvas.gameObject.transform.Find("BottomBar").gameObject.transform.Find("1_Shampoo").gameObject.transform.Find("FaceSoap").gameObject.SetActive(false);

		for (int i = 0; i < StreamParticles.Length; i++)
		{
			StreamParticles[i].SetActive(false);
		}
		streamIndex = 0;
		PlayerPrefs.SetString(SharedPreferences.isStreamReady, "false");
		PlayerPrefs.SetString(SharedPreferences.isEyeCircle01Removed, "false");
        PlayerPrefs.SetString(SharedPreferences.isEyeCircle02Removed, "false");

		MaskIndex = 0;
		PlayerPrefs.SetString(SharedPreferences.isMaskApplied, "false");
	}
}
