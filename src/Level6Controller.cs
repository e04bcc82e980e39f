/*
 * Runs level 6, in which the player repairs a car by dragging tools from a side panel onto it:
 * clearing seven dust patches, fixing the battery, the headlight and the wires, and refuelling.
 * Completion of the five tasks is stored as "true"/"false" strings in PlayerPrefs. Several
 * coroutines poll those strings, plus static flags set by other classes (Item06, DragsHandler06,
 * BatteryPopup, WiresPopup, BulbPopupController), and react by opening popups, hiding car parts,
 * playing sounds and restarting the tutorial. Some polling coroutines are started once in OnEnable
 * and restart themselves after each pass; others are started from Update on every frame. When all
 * five flags are true, the level is recorded as won and a thank-you popup leads to the game-over
 * canvas.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Level6Controller : MonoBehaviour
{
	public Canvas Level6Canvas;
	public Canvas GameOverCanvas;
	public GameObject[] MainSidePanelItems;
	public GameObject[] TargetBookTicks;
	public GameObject[] Particles;
	public GameObject Car, MainSidePanel, CarDusts, FillingBar;
	/// <summary>
	/// Static so that other classes can read them. The seven dust flags collect the dust patches
	/// removed in the current round and are cleared together once all seven are set. isBonetClosed
	/// blocks the battery, fuel and wires interactions after the bonnet closes.
	/// </summary>
	public static bool isDust01Removed, isDust02Removed, isDust03Removed, isDust04Removed, isDust05Removed, isDust06Removed, isDust07Removed, isBonetClosed;
	/// <summary>
	/// Pointer position in viewport coordinates, from 0 to 1 across the screen. It is refreshed
	/// every frame in Update and read by RemoveDustFromCar for hit-testing.
	/// </summary>
	public static Vector3 mousePos;
	
	/// <summary>
	/// Holds whichever of the two tutorial objects OnEnable picked for the device type, so the
	/// static StopMainTutorials can hide it without an instance.
	/// </summary>
	public static GameObject TutManagerMainStatic;
	public GameObject TutManagerMain, TutManagerMainiPad;

	/// <summary>
	/// OnEnable runs before Start. The coroutines it starts wait 0.1–0.5 s before their first
	/// check, so by then this method has already reset the saved item flags to "false".
	/// </summary>
	void Start()	
	{
		Debug.LogError("Level06 is Activated.");
		ResetAllItemsAtStart();
		Level6Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
		MusicBase.Instance.GetComponent<AudioSource>().loop = true;
		MusicBase.Instance.GetComponent<AudioSource>().clip = MusicBase.Instance.Background[2];
		MusicBase.Instance.GetComponent<AudioSource>().Play();
		HideLevel06Story();
		FacebookManager.Instance.FBAnalyticsLevel06("Title", "Description");		
	}
	
	void OnEnable()
	{
		// The canvas's fill bar starts empty, because FillLoadingbar adds to the current
		// fillAmount rather than setting it.
		PlayerPrefs.SetInt(SharedPreferences.CurrentLevelNo, 6);
		FillingBar.GetComponent<Image>().fillAmount = 0;
		if(MainMenuController.CheckDeviceType() == "iphone")
		{
			TutManagerMainStatic = TutManagerMain;
		}
		else
		{
			TutManagerMainStatic = TutManagerMainiPad;
		}
		// These six coroutines are started once here. Each waits, checks its condition, and then
		// starts a fresh copy of itself, except RefillTheFuelTank, which stops after its single
		// pass.
		StartCoroutine(RunSmokeAnimation());
		StartCoroutine(RunSparkingAnimation());
		StartCoroutine(RemoveDustFromCar());
		StartCoroutine(RemoveSmokeAfterBatteryFixed());
		StartCoroutine(ChangeHeadLightAfterCompletion());
		StartCoroutine(ShowSpinWheelAfterLevelCompletion());
	}

	void Update()	
	{
		// Converts pixel coordinates to 0–1 viewport coordinates. For example, the middle of any
		// screen becomes (0.5, 0.5), so the dust regions do not depend on resolution.
		mousePos = Camera.main.ScreenToViewportPoint(Input.mousePosition);
		
		if(Input.GetKeyDown(KeyCode.Mouse0))
		{
			
		}
		// The calls below run every frame. The popup openers clear their Item06 trigger flag
		// before waiting, so coroutine copies started on later frames find the flag already false
		// and do nothing.
		StartTutorialFromPopups();
		StartCoroutine(StartDustClearParticles());
		StartCoroutine(OpenBatteryPopup());
		StartCoroutine(RefillTheFuelTank());
		OpenWiresPopup();
		StartCoroutine(RemoveSparkingAfterCompletion());
		OpenHeadLightPopup();
		StartCoroutine(CloseTheBonetAfterFixed());
	}
	
	IEnumerator EnableStoryCloseButton()
	{
		yield return new WaitForSeconds(5.0f);
		Level6Canvas.gameObject.transform.Find("Story").gameObject.transform.Find("Close").GetComponent<Button>().interactable = true;
	}
	
	public void HideLevel06Story()
	{
		MainSidePanel.SetActive(true);
		Level6Canvas.gameObject.transform.Find("TopBar").gameObject.SetActive(true);
		Level6Canvas.gameObject.transform.Find("TargetButton").gameObject.SetActive(true);
		// Panel-and-car reveal and the start tutorial run in parallel. The tutorial appears after
		// 2.3 s, while the panel items are still appearing.
		StartCoroutine(ShowSidePanelAndCar());
		StartCoroutine(MainTutorialAtStart());
	}

	/// <summary>
	/// Timeline: the panel background shows after 0.5 s, the five items follow 0.25 s apart, the
	/// car appears 1 s later, and the shout plays 0.75 s after that. Only then are the item
	/// positions saved, after every draggable item has become active.
	/// </summary>
	IEnumerator ShowSidePanelAndCar()
	{
		MainSidePanel.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		MainSidePanel.gameObject.transform.Find("BG").gameObject.SetActive(true);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		// Assumes MainSidePanelItems holds at least five entries. The same fixed count of 5 is
		// used for TargetBookTicks and in the fuel-filling loops.
		for(int a = 0; a < 5; a++)
		{
			yield return new WaitForSeconds(0.25f);
			MainSidePanelItems[a].SetActive(true);
		}
		yield return new WaitForSeconds(1f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.carDriving);
		Car.SetActive(true);
		yield return new WaitForSeconds(0.75f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.BoyShout);
		SaveAllPositions();
	}

	/// <summary>
	/// An id of 1 goes home: it stores "LevelScreenScene" as the scene to load and then opens
	/// "SpecialScene". Every other id opens the store popup.
	/// </summary>
	public void onTopBarButtons(int id)
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		if(id == 1)
		{
			Debug.Log("Level6: HomeButton Pressed.");
			PlayerPrefs.SetString(SharedPreferences.LoadedScene, "LevelScreenScene");
			Application.LoadLevel("SpecialScene");
		}
		else
		{
			Debug.Log("Level6: StoreButton Pressed.");
			Level6Canvas.gameObject.transform.Find("StorePopup").gameObject.SetActive(true);
		}
	}
	public void showTargetBook()
	{
		Debug.Log("Level6: TargetBook Opened.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		StartCoroutine(OpenTargetBook());
	}
	
	/// <summary>
	/// Ticks each completed task in order, pausing 0.2 s before each tick. So a book with three
	/// tasks done finishes ticking about 1.1 s after the button press (0.5 s + 3 × 0.2 s).
	/// Particles[1] celebrates only when all five are done.
	/// </summary>
	IEnumerator OpenTargetBook()
	{
		yield return new WaitForSeconds(0.5f);
		Level6Canvas.gameObject.transform.Find("TargetBook").gameObject.SetActive(true);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		if (PlayerPrefs.GetString(SharedPreferences.isLevel06Item01Completed) == "true")
		{
			yield return new WaitForSeconds(0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
			TargetBookTicks[0].SetActive(true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel06Item02Completed) == "true")
		{
			yield return new WaitForSeconds(0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
			TargetBookTicks[1].SetActive(true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel06Item03Completed) == "true")
		{
			yield return new WaitForSeconds(0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
			TargetBookTicks[2].SetActive(true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel06Item04Completed) == "true")
		{
			yield return new WaitForSeconds(0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
			TargetBookTicks[3].SetActive(true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel06Item05Completed) == "true")
		{
			yield return new WaitForSeconds(0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
			TargetBookTicks[4].SetActive(true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel06Item01Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel06Item02Completed) == "true" &&
		    PlayerPrefs.GetString(SharedPreferences.isLevel06Item03Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel06Item04Completed) == "true" && 
		    PlayerPrefs.GetString(SharedPreferences.isLevel06Item05Completed) == "true")
		{
			yield return new WaitForSeconds(0.5f);
			Particles[1].SetActive(true);
		}
	}
	
	/// <summary>
	/// Hides every tick so that the next opening replays the tick animation from scratch.
	/// </summary>
	public void HideTargetBook()
	{
		Debug.Log("Level06: TargetBook Closed.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		for(int a = 0; a < 5; a++)
		{
			TargetBookTicks[a].SetActive(false);
		}
		Level6Canvas.gameObject.transform.Find("TargetBook").gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Cycles the smoke sprite through four frames, one every 0.2 s, then starts a new copy of
	/// itself to loop. The loop keeps running after the smoke object is hidden.
	/// </summary>
	IEnumerator RunSmokeAnimation()
	{
		yield return new WaitForSeconds(0.2f);
		for(int a = 0; a < 4; a++)
		{
			yield return new WaitForSeconds(0.2f);
			Car.gameObject.transform.Find("Smoke").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData6.SmokeImage[a]);
		}
		StopCoroutine(RunSmokeAnimation());
		StartCoroutine(RunSmokeAnimation());
	}
	
	/// <summary>
	/// Same four-frame loop as the smoke, but at 0.15 s per frame for the spark image.
	/// </summary>
	IEnumerator RunSparkingAnimation()
	{
		yield return new WaitForSeconds(0.15f);
		for(int a = 0; a < 4; a++)
		{
			yield return new WaitForSeconds(0.15f);
			Car.gameObject.transform.Find("Sparking").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData6.SparkImage[a]);
		}
		StopCoroutine(RunSparkingAnimation());
		StartCoroutine(RunSparkingAnimation());
	}

	/// <summary>
	/// Polls every 0.1 s. While the polishing tool is dragged, the pointer is tested against seven
	/// rectangles in viewport space, one per dust patch.
	/// </summary>
	IEnumerator RemoveDustFromCar()
	{
		yield return new WaitForSeconds(0.1f);
		if(DragsHandler06.isPolishToolDragging)
		{

			// The else-if chain takes only the first match, so shared edges go to the earlier
			// patch. For example, (0.5, 0.25) lies in both the Dust01 and Dust02 ranges and
			// removes Dust01. After a match the patch is removed 0.5 s later, without checking the
			// pointer again.
			if(mousePos.x >= 0.5f && mousePos.x <= 0.7f && mousePos.y >= 0.2f && mousePos.y <= 0.3f)
			{
				yield return new WaitForSeconds(0.5f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
				isDust01Removed = true;
				TutorialManager06.StopTutorial(1);
				CarDusts.gameObject.transform.Find("Dust01").gameObject.SetActive(false);
			}
			else if(mousePos.x >= 0.3f && mousePos.x <= 0.5f && mousePos.y >= 0.2f && mousePos.y <= 0.3f)
			{
				yield return new WaitForSeconds(0.5f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
				isDust02Removed = true;
				TutorialManager06.StopTutorial(2);
				CarDusts.gameObject.transform.Find("Dust02").gameObject.SetActive(false);
			}
			else if(mousePos.x >= 0.3f && mousePos.x <= 0.4f && mousePos.y >= 0.3f && mousePos.y <= 0.4f)
			{
				yield return new WaitForSeconds(0.5f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
				isDust03Removed = true;
				TutorialManager06.StopTutorial(3);
				CarDusts.gameObject.transform.Find("Dust03").gameObject.SetActive(false);
			}
			else if(mousePos.x >= 0.3f && mousePos.x <= 0.4f && mousePos.y >= 0.4f && mousePos.y <= 0.5f)
			{
				yield return new WaitForSeconds(0.5f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
				isDust04Removed = true;
				TutorialManager06.StopTutorial(4);
				CarDusts.gameObject.transform.Find("Dust04").gameObject.SetActive(false);
			}
			else if(mousePos.x >= 0.7f && mousePos.x <= 0.9f && mousePos.y >= 0.5f && mousePos.y <= 0.6f)
			{
				yield return new WaitForSeconds(0.5f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
				isDust05Removed = true;
				TutorialManager06.StopTutorial(5);
				CarDusts.gameObject.transform.Find("Dust05").gameObject.SetActive(false);
			}
			else if(mousePos.x >= 0.7f && mousePos.x <= 0.9f && mousePos.y >= 0.4f && mousePos.y <= 0.5f)
			{
				yield return new WaitForSeconds(0.5f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
				isDust06Removed = true;
				TutorialManager06.StopTutorial(6);
				CarDusts.gameObject.transform.Find("Dust06").gameObject.SetActive(false);
			}
			else if(mousePos.x >= 0.7f && mousePos.x <= 0.9f && mousePos.y >= 0.3f && mousePos.y <= 0.4f)
			{
				yield return new WaitForSeconds(0.5f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
				isDust07Removed = true;
				TutorialManager06.StopTutorial(7);
				CarDusts.gameObject.transform.Find("Dust07").gameObject.SetActive(false);
			}
		}
		
		// Item 1 (dust) completes when all seven flags are set. The flags are cleared right away
		// so this block does not run again on the next poll.
		if(isDust01Removed && isDust02Removed && isDust03Removed && isDust04Removed && isDust05Removed && isDust06Removed && isDust07Removed)
		{
			// Hides the dragged polishing tool now that there is no dust left to clear.
			MainSidePanelItems[0].gameObject.transform.Find("Item1aDragging").gameObject.SetActive(false);
			yield return new WaitForSeconds(0.1f);
			Particles[0].SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
			PlayerPrefs.SetString(SharedPreferences.isLevel06Item01Completed, "true");
			StartCoroutine(StartTargetButtonAnim());
			StartCoroutine(StartMainTutorial());
			isDust07Removed = isDust06Removed = isDust05Removed = isDust04Removed = isDust03Removed = isDust02Removed = isDust01Removed = false;
			yield return new WaitForSeconds(1.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.BoyVoice[8]);
			Particles[0].SetActive(false);
		}
		StopCoroutine(RemoveDustFromCar());
		StartCoroutine(RemoveDustFromCar());
	}
	
	/// <summary>
	/// Started every frame from Update. Particles[2] appears 2 s after the dust task is complete
	/// and is hidden at once while it is not.
	/// </summary>
	IEnumerator StartDustClearParticles()
	{
		if (PlayerPrefs.GetString(SharedPreferences.isLevel06Item01Completed) == "true")
		{
			yield return new WaitForSeconds(2f);
			Particles[2].SetActive(true);
		}
		else
		{
			Particles[2].SetActive(false);
		}
	}

	/// <summary>
	/// Opens the battery popup only if Item06 reported the battery as reached, the bonnet is still
	/// open and item 2 is not yet complete. The trigger flag is consumed even when the popup is not
	/// shown.
	/// </summary>
	IEnumerator OpenBatteryPopup()
	{
		if(Item06.isBatteryReached && !isBonetClosed)
		{			
			Item06.isBatteryReached = false;			
			yield return new WaitForSeconds(0.15f);
			if(PlayerPrefs.GetString(SharedPreferences.isLevel06Item02Completed) != "true")
			{
				Level6Canvas.gameObject.transform.Find("BatteryPopup").gameObject.SetActive(true);
			}
		}		
	}

	/// <summary>
	/// Polls every 0.5 s for four or more fuses placed in the battery popup. The fuse count is
	/// reset to 0 after the 2 s delay, which makes the completion (hide smoke, mark item 2, voice,
	/// target animation, tutorial) happen once.
	/// </summary>
	IEnumerator RemoveSmokeAfterBatteryFixed()
	{
		yield return new WaitForSeconds(0.5f);
		if(BatteryPopup.NoofReachedFuses >= 4)
		{
			yield return new WaitForSeconds(2.0f);
			BatteryPopup.NoofReachedFuses = 0;
			Car.gameObject.transform.Find("Smoke").gameObject.SetActive(false);
			PlayerPrefs.SetString(SharedPreferences.isLevel06Item02Completed, "true");
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlVoice[13]);
			StartCoroutine(StartTargetButtonAnim());
			StartCoroutine(StartMainTutorial());
		}
		StopCoroutine(RemoveSmokeAfterBatteryFixed());
		StartCoroutine(RemoveSmokeAfterBatteryFixed());
	}
	
	/// <summary>
	/// A single-pass check on each Update call. It waits 0.5 s, then starts refuelling if the fuel
	/// tank was reached while the bonnet is open.
	/// </summary>
	IEnumerator RefillTheFuelTank()
	{
		yield return new WaitForSeconds(0.5f);
		if(Item06.isFuelTankReached && !isBonetClosed)
		{			
			for(int a = 0; a < 5; a++)
			{
				// Disables dragging of all five panel items while the tank fills. FillLoadingbar
				// turns dragging back on when the bar is full.
				MainSidePanelItems[a].GetComponent<DragsHandler06>().enabled = false;
			}			
			Item06.isFuelTankReached = false;			
			Level6Canvas.gameObject.transform.Find("FuelTankAnim").gameObject.SetActive(true);
			Level6Canvas.gameObject.transform.Find("FuelFillingBar").gameObject.SetActive(true);
			SoundManager.Instance.PlaySoundInLoop(SoundManager.Instance.Fueling);
			// Switches the fuel cap to its open sprite (index 1). FillLoadingbar restores index 0
			// afterwards.
			Car.gameObject.transform.Find("FuelCap").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData6.FuelCapImage[1]);
			StartCoroutine(FillLoadingbar());
		}
	}
	
	public void OpenWiresPopup()
	{
		if(Item06.isWiresReached && !isBonetClosed)
		{
			Debug.Log("Level06: Wires Popup Opened.");
			Item06.isWiresReached = false;
			// The wires trigger is consumed even when item 4 is already complete, in which case no
			// popup opens.
			if(PlayerPrefs.GetString(SharedPreferences.isLevel06Item04Completed) != "true")
			{
				Level6Canvas.gameObject.transform.Find("WiresPopup").gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Once item 4 is true, hides the sparking image each time it runs. The voice and target
	/// animation play only once, because WiresPopup.isWiresCompleted is cleared here.
	/// </summary>
	IEnumerator RemoveSparkingAfterCompletion()
	{
		yield return new WaitForSeconds(0.5f);
		if(PlayerPrefs.GetString(SharedPreferences.isLevel06Item04Completed) == "true")
		{
			yield return new WaitForSeconds(1f);
			Car.gameObject.transform.Find("Sparking").gameObject.SetActive(false);
			if(WiresPopup.isWiresCompleted)
			{
				WiresPopup.isWiresCompleted = false;
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlVoice[10]);
				StartCoroutine(StartTargetButtonAnim());
			}
		}
	}

	public void OpenHeadLightPopup()
	{
		// Unlike the battery, fuel and wires popups, this one is not blocked by a closed bonnet.
		// It is gated only on item 3 being incomplete, and the trigger is cleared only when the
		// popup opens.
		if(Item06.isHeadLightReached && (PlayerPrefs.GetString(SharedPreferences.isLevel06Item03Completed) != "true"))
		{
			Debug.Log("Level06: HeadLight Popup Opened.");
			Item06.isHeadLightReached = false;
			Level6Canvas.gameObject.transform.Find("BulbPopup").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Polls every 0.5 s. The target animation fires once per completed bulb because the bulb flag
	/// is cleared, and the broken-light image is hidden on every poll after item 3 is done.
	/// </summary>
	IEnumerator ChangeHeadLightAfterCompletion()
	{
		yield return new WaitForSeconds(0.5f);
		if(PlayerPrefs.GetString(SharedPreferences.isLevel06Item03Completed) == "true")
		{
			yield return new WaitForSeconds(1f);
			if(BulbPopupController.isBulbCompleted)
			{
				BulbPopupController.isBulbCompleted = false;
				StartCoroutine(StartTargetButtonAnim());
			}
			Car.gameObject.transform.Find("BrokenLight").gameObject.SetActive(false);
		}
		StopCoroutine(ChangeHeadLightAfterCompletion());
		StartCoroutine(ChangeHeadLightAfterCompletion());
	}
	
	/// <summary>
	/// Closes the bonnet once battery, wires and fuel (items 2, 4 and 5) are done. Dust and
	/// headlight are not required. isBonetClosed is set before the 1 s wait, so copies started from
	/// Update in the meantime skip this block.
	/// </summary>
	IEnumerator CloseTheBonetAfterFixed()
	{
		yield return new WaitForSeconds(0.5f);
		if(!isBonetClosed && PlayerPrefs.GetString(SharedPreferences.isLevel06Item02Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel06Item04Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel06Item05Completed) == "true")
		{
			isBonetClosed = true;
			yield return new WaitForSeconds(1.0f);
			Car.gameObject.transform.Find("OpenBonnet").gameObject.SetActive(false);
			// Hides the open-bonnet and fuel-cap images; the ShowPopupParticles burst follows.
			Car.gameObject.transform.Find("FuelCap").gameObject.SetActive(false);
			StartCoroutine(ShowPopupParticles());
		}
	}
	
	/// <summary>
	/// Polls every 0.3 s for all five tasks being complete. The flags are set back to "false"
	/// before anything else, so the next poll does not repeat the win.
	/// </summary>
	IEnumerator ShowSpinWheelAfterLevelCompletion()
	{
		yield return new WaitForSeconds(0.3f);
		if (PlayerPrefs.GetString(SharedPreferences.isLevel06Item01Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel06Item02Completed) == "true" &&
	    	PlayerPrefs.GetString(SharedPreferences.isLevel06Item03Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel06Item04Completed) == "true" && 
	    	PlayerPrefs.GetString(SharedPreferences.isLevel06Item05Completed) == "true") 
		{
			PlayerPrefs.SetString(SharedPreferences.isLevel06Item01Completed, "false");
			PlayerPrefs.SetString(SharedPreferences.isLevel06Item02Completed, "false");
			PlayerPrefs.SetString(SharedPreferences.isLevel06Item03Completed, "false");
			PlayerPrefs.SetString(SharedPreferences.isLevel06Item04Completed, "false");
			PlayerPrefs.SetString(SharedPreferences.isLevel06Item05Completed, "false");
			// Records six levels won, unlocks the entry at index 6 of LockRemoved and marks level
			// 6 as won. The thank-you popup and particles follow 5 s later.
			PlayerPrefs.SetInt(SharedPreferences.LevelsWon, 6);
			PlayerPrefs.SetString(SharedPreferences.LockRemoved [6], "true");
			PlayerPrefs.SetString(SharedPreferences.isLevel06Won, "true");
			yield return new WaitForSeconds(5f);
			Level6Canvas.gameObject.transform.Find("ThankUPopup").gameObject.SetActive(true);
			Particles[1].SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[1]);
		}
		StopCoroutine(ShowSpinWheelAfterLevelCompletion());
		StartCoroutine(ShowSpinWheelAfterLevelCompletion());
	}

	/// <summary>
	/// Called when the thank-you popup is dismissed. It hides the popup and hands over to the
	/// game-over canvas.
	/// </summary>
	public void OnThankUPopup()
	{
		Level6Canvas.gameObject.transform.Find("ThankUPopup").gameObject.SetActive(false);
		ShowGameOver();
	}

	public void ShowGameOver()
	{
		// Switches the level canvas to overlay mode, then hides it and shows the game-over canvas
		// in its place.
		Level6Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
		Level6Canvas.gameObject.SetActive(false);
		GameOverCanvas.gameObject.SetActive(true);
	}

	/// <summary>
	/// Starting from an empty bar, it adds 0.01 every 0.04 s, so the bar fills in about 100 steps,
	/// or roughly 4 s. When the bar is full, the fuel animation and bar are hidden and the sound
	/// stops.
	/// </summary>
	IEnumerator FillLoadingbar()
	{
		float loadingAmount = 0;
		float division = 1f;
		while (loadingAmount <= division)
		{
			yield return new WaitForSeconds(0.04f);
			// Adds to the current fillAmount instead of using loadingAmount, so the result depends
			// on the bar being 0 when filling starts. OnEnable and the completion block below both
			// set it to 0.
			FillingBar.GetComponent<Image>().fillAmount = FillingBar.GetComponent<Image>().fillAmount + 0.01f;
			loadingAmount += 0.01f;
			if(FillingBar.GetComponent<Image>().fillAmount >= 1)
			{
				yield return new WaitForSeconds(0.5f);
				Level6Canvas.gameObject.transform.Find("FuelTankAnim").gameObject.SetActive(false);
				Level6Canvas.gameObject.transform.Find("FuelFillingBar").gameObject.SetActive(false);
				SoundManager.Instance.StopSound(SoundManager.Instance.Fueling);
				SoundManager.Instance.PlayGirlRandomSounds();
				Car.gameObject.transform.Find("FuelCap").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData6.FuelCapImage[0]);
				for(int a = 0; a < 5; a++)
				{
					MainSidePanelItems[a].GetComponent<DragsHandler06>().enabled = true;
				}
				// Empties the bar here so that a later refuel starts from zero again.
				FillingBar.GetComponent<Image>().fillAmount = 0;
				StartCoroutine(ShowPopupParticles());
				// Marks item 5 (fuel) as complete, which CloseTheBonetAfterFixed and the
				// level-completion check both read.
				PlayerPrefs.SetString(SharedPreferences.isLevel06Item05Completed, "true");
				StartCoroutine(StartTargetButtonAnim());
				StartCoroutine(StartMainTutorial());
			}
		}
	}
	
	/// <summary>
	/// A one-second burst of Particles[0] with a sound. It is used after refuelling and when the
	/// bonnet closes.
	/// </summary>
	IEnumerator ShowPopupParticles()
	{
		Particles[0].SetActive(true);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
		yield return new WaitForSeconds(1f);
		Particles[0].SetActive(false);
	}
	
	/// <summary>
	/// Waits 1.2 s, then enables the TargetButtonAnim component on the target button for 3.5 s to
	/// draw attention to newly finished work.
	/// </summary>
	IEnumerator StartTargetButtonAnim()
	{
		yield return new WaitForSeconds(1.2f);
		Level6Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled = true;
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[1]);
		yield return new WaitForSeconds(3.5f);
		Level6Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled = false;
	}

	/// <summary>
	/// Hides only the tutorial object OnEnable chose, so it depends on OnEnable having run first.
	/// </summary>
	public static void StopMainTutorials()
	{
		TutManagerMainStatic.SetActive(false);
	}

	/// <summary>
	/// Shows the main tutorial again 1 s after a task finishes or a repair popup closes, choosing
	/// the object by device type.
	/// </summary>
	IEnumerator StartMainTutorial()
	{
		yield return new WaitForSeconds(1.0f);

		if(MainMenuController.CheckDeviceType() == "iphone")
		{
			TutManagerMain.SetActive(true);
		}
		else
		{
			TutManagerMainiPad.SetActive(true);
		}
	}
	/// <summary>
	/// Same choice as StartMainTutorial, but with a 2.3 s delay, while the side panel and car are
	/// still appearing.
	/// </summary>
	IEnumerator MainTutorialAtStart()
	{
		yield return new WaitForSeconds(2.3f);

		if(MainMenuController.CheckDeviceType() == "iphone")
		{
			TutManagerMain.SetActive(true);
		}
		else
		{
			TutManagerMainiPad.SetActive(true);
		}
	}

	/// <summary>
	/// Any one of the three popup-closed flags triggers a restart, and all three are cleared
	/// together so one close produces one restart.
	/// </summary>
	public void StartTutorialFromPopups()
	{
		if(BulbPopupController.isPopupClosed || WiresPopup.isPopupClosed || BatteryPopup.isPopupClosed)
		{
			BulbPopupController.isPopupClosed = WiresPopup.isPopupClosed = BatteryPopup.isPopupClosed = false;
			StartCoroutine(StartMainTutorial());
		}
	}

	/// <summary>
	/// Saves the world position of each of the five draggable tool objects as text under its own
	/// key. The child path PanelDrag/MainBarItemN/ItemNa/ItemNaDragging must exist for each N from
	/// 1 to 5.
	/// </summary>
	public void SaveAllPositions()
	{
		PlayerPrefs.SetString(SharedPreferences.Level06MainBarItem01Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem1").gameObject.transform.Find("Item1a").gameObject.transform.Find("Item1aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.Level06MainBarItem02Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem2").gameObject.transform.Find("Item2a").gameObject.transform.Find("Item2aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.Level06MainBarItem03Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem3").gameObject.transform.Find("Item3a").gameObject.transform.Find("Item3aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.Level06MainBarItem04Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem4").gameObject.transform.Find("Item4a").gameObject.transform.Find("Item4aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.Level06MainBarItem05Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem5").gameObject.transform.Find("Item5a").gameObject.transform.Find("Item5aDragging").position.ToString());
	}

	/// <summary>
	/// Clears progress from any earlier visit: all five task strings, the bonnet and dust flags,
	/// the popup flags and the completion flags that other classes set. It also hides the thank-you
	/// popup and the game-over canvas.
	/// </summary>
	public void ResetAllItemsAtStart()
	{
		PlayerPrefs.SetString(SharedPreferences.isLevel06Item01Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel06Item02Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel06Item03Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel06Item04Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel06Item05Completed, "false");
		Level6Canvas.gameObject.transform.Find("ThankUPopup").gameObject.SetActive(false);
		isBonetClosed = false;
		isDust07Removed = isDust06Removed = isDust05Removed = isDust04Removed = isDust03Removed = isDust02Removed = isDust01Removed = false;

		GameOverCanvas.gameObject.SetActive(false);
		BulbPopupController.isPopupClosed = WiresPopup.isPopupClosed = BatteryPopup.isPopupClosed = false;
		BulbPopupController.isBulbCompleted = WiresPopup.isWiresCompleted = false;
	}
}

//----#################-> End of Class Script <-#################----\\
