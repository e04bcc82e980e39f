/*
 * Runs one makeover level: a story popup opens it, then the player applies five treatments to a
 * character from a side panel, and the level ends once all five are marked done. Other scripts
 * report progress by setting static flags such as Item08.isLipstickReached or
 * LipstickBar.isLipstickCompleted. Update starts coroutines every frame that check those flags,
 * clear them, and play a timed sequence of panel swaps, sounds and particles. Completion of each
 * treatment is stored as a "true" string under one of five PlayerPrefs keys. A polling coroutine
 * watches those keys and switches to the game-over canvas when all five are set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Level8Controller : MonoBehaviour {
	public Canvas Level8Canvas;
	public Canvas GameOverCanvas;
	public GameObject MainSidePanel, MainCharacter, MakeUp;
	public GameObject[] TargetBookTicks, Particles, MainSidePanelItems;
	public Sprite[] EyesImages, ReadyHairSprayImages, HairSprayBottleAnim, BlushOnImages, HairDryerImages, Hairs, ReadyHairSprayIcons;
	public Sprite BlankIcon, EmptySpray, MessyLips, MessyEyes;
	/// <summary>
	/// Static copy of whichever tutorial object fits the device, so the static StopMainTutorials
	/// can reach it without an instance; OnEnable assigns it.
	/// </summary>
	public static GameObject TutManagerMainStatic;
	public GameObject TutManagerMain;
	public GameObject TutManagerMainiPad;

	/// <summary>
	/// OnEnable runs before Start, so the object reset, eye blinking and completion polling are
	/// already running when Start clears the five completion keys.
	/// </summary>
	void Start () {
		// Logged as an error rather than info, so it shows even when only errors are printed.
		Debug.LogError ("Level08 is Activated.");
		ResetAllItemsAtStart ();

		// The level runs in camera space; ShowGameOver switches back to overlay before hiding this
		// canvas.
		Level8Canvas.GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceCamera;

		MusicBase.Instance.GetComponent<AudioSource> ().loop = true;
		MusicBase.Instance.GetComponent<AudioSource> ().clip = MusicBase.Instance.Background [2];
		MusicBase.Instance.GetComponent<AudioSource> ().Play ();

		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Story_8);

		Level8Canvas.gameObject.transform.Find ("Story").gameObject.SetActive (true);
		// The story's Close button stays locked until EnableStoryCloseButton unlocks it five
		// seconds later.
		Level8Canvas.gameObject.transform.Find ("Story").gameObject.transform.Find ("Close").GetComponent<Button> ().interactable = false;

		FacebookManager.Instance.FBAnalyticsLevel08 ("Title", "Description");
	}

	/// <summary>
	/// Picks the tutorial object by device type, resets the character's look and starts the three
	/// long-running coroutines: blinking, story-close unlock and completion polling.
	/// </summary>
	void OnEnable () {
		PlayerPrefs.SetInt (SharedPreferences.CurrentLevelNo, 8);

		if (MainMenuController.CheckDeviceType () == "iphone") {
			TutManagerMainStatic = TutManagerMain;
		} else {
			TutManagerMainStatic = TutManagerMainiPad;
		}

		ResetAllObjectsAtStart ();

		StartCoroutine (RunEyesAnimation ());
		StartCoroutine (EnableStoryCloseButton ());
		StartCoroutine (ShowSpinWheelAfterLevelCompletion ());
	}

	/// <summary>
	/// Every frame starts a fresh copy of each watcher coroutine. Each copy that waits first checks
	/// its flag only after the delay, and the first copy to see a set flag clears it, so later
	/// copies find it false and do nothing. Only one sequence runs per flag raise.
	/// </summary>
	void Update () {
		ShowTargetButtonAnimFromExternalBars ();
		StartMainTutorialAfterPopups ();

		StartCoroutine (ShowLipstickBar ());
		StartCoroutine (HideLipstick ());

		StartCoroutine (UpdateHairSprayIconAfterCompletion ());
		StartCoroutine (DragHairSpray ());

		StartCoroutine (ShowBlushOnSidebar ());

		StartCoroutine (ShowEyeshadeBottomBar ());
		StartCoroutine (HideEyeshadeBottombar ());

		StartCoroutine (StartHairDryerAnim ());
	}

	/// <summary>
	/// Blinks every 5 seconds by showing EyesImages[1] for 0.35 s and then EyesImages[0]. It loops
	/// by starting a new copy of itself at the end.
	/// </summary>
	IEnumerator RunEyesAnimation () {
		yield return new WaitForSeconds (5);
		MainCharacter.gameObject.transform.Find ("Eyes").gameObject.transform.GetComponent<Image> ().sprite = EyesImages [1];

		yield return new WaitForSeconds (0.35f);
		MainCharacter.gameObject.transform.Find ("Eyes").gameObject.transform.GetComponent<Image> ().sprite = EyesImages [0];

		StopCoroutine (RunEyesAnimation ());
		StartCoroutine (RunEyesAnimation ());
	}

	IEnumerator EnableStoryCloseButton () {
		yield return new WaitForSeconds (5);
		Level8Canvas.gameObject.transform.Find ("Story").gameObject.transform.Find ("Close").GetComponent<Button> ().interactable = true;

	}

	/// <summary>
	/// Wired to the story's Close button. It reveals the side panel, top bar and target button,
	/// then starts the staggered panel reveal and, two seconds later, the main tutorial.
	/// </summary>
	public void HideLevel08Story () {
		Debug.Log ("Level8: Story Closed.");
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);

		Level8Canvas.gameObject.transform.Find ("Story").gameObject.SetActive (false);
		MainSidePanel.SetActive (true);
		Level8Canvas.gameObject.transform.Find ("TopBar").gameObject.SetActive (true);
		Level8Canvas.gameObject.transform.Find ("TargetButton").gameObject.SetActive (true);
		StartCoroutine (ShowSidePanelAndCharacter ());
		StartCoroutine (MainTutorialAtStart ());
	}

	/// <summary>
	/// An id of 1 returns home by storing the target scene name and loading "SpecialScene". Any
	/// other id opens the store popup.
	/// </summary>
	public void onTopBarButtons (int id) {
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);

		if (id == 1) {
			Debug.Log ("Level8: HomeButton Pressed.");
			PlayerPrefs.SetString (SharedPreferences.LoadedScene, "LevelScreenScene");
			Application.LoadLevel ("SpecialScene");
		} else {
			Debug.Log ("Level8: StoreButton Pressed.");
			Level8Canvas.gameObject.transform.Find ("StorePopup").gameObject.SetActive (true);
		}
	}

	public void showTargetBook () {
		Debug.Log ("Level8: TargetBook Opened.");
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
		StartCoroutine (OpenTargetBook ());
	}
	/// <summary>
	/// Opens the target book half a second after the click, then ticks each completed item in
	/// order. Each ticked item adds 0.2 s, so with items 1 and 3 done the ticks land at 0.7 s and
	/// 0.9 s. If all five are done, the celebration particles play 0.5 s after the last tick.
	/// </summary>
	IEnumerator OpenTargetBook () {
		yield return new WaitForSeconds (0.5f);
		Level8Canvas.gameObject.transform.Find ("TargetBook").gameObject.SetActive (true);
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);

		if (PlayerPrefs.GetString (SharedPreferences.isLevel08Item01Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Tick);
			TargetBookTicks [0].SetActive (true);
		}

		if (PlayerPrefs.GetString (SharedPreferences.isLevel08Item02Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Tick);
			TargetBookTicks [1].SetActive (true);
		}

		if (PlayerPrefs.GetString (SharedPreferences.isLevel08Item03Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Tick);
			TargetBookTicks [2].SetActive (true);
		}

		if (PlayerPrefs.GetString (SharedPreferences.isLevel08Item04Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Tick);
			TargetBookTicks [3].SetActive (true);
		}

		if (PlayerPrefs.GetString (SharedPreferences.isLevel08Item05Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Tick);
			TargetBookTicks [4].SetActive (true);
		}

		// Same five-key test as ShowSpinWheelAfterLevelCompletion, used here only for the visual
		// celebration.
		if (PlayerPrefs.GetString (SharedPreferences.isLevel08Item01Completed) == "true" && PlayerPrefs.GetString (SharedPreferences.isLevel08Item02Completed) == "true" && PlayerPrefs.GetString (SharedPreferences.isLevel08Item03Completed) == "true" && PlayerPrefs.GetString (SharedPreferences.isLevel08Item04Completed) == "true" && PlayerPrefs.GetString (SharedPreferences.isLevel08Item05Completed) == "true") {
			yield return new WaitForSeconds (0.5f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [2]);
			Particles [1].SetActive (true);
		}
	}

	/// <summary>
	/// Clears all five ticks so the next opening replays the tick sequence from nothing.
	/// TargetBookTicks must hold at least five entries.
	/// </summary>
	public void HideTargetBook () {
		Debug.Log ("Level08: TargetBook Closed.");
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);

		for (int i = 0; i < 5; i++) {
			TargetBookTicks [i].SetActive (false);
		}

		Level8Canvas.gameObject.transform.Find ("TargetBook").gameObject.SetActive (false);
	}

	/// <summary>
	/// Staggered reveal: the background appears at 0.5 s, the five panel items follow at 0.25 s
	/// steps (ending at 1.75 s), and the character appears at 2.75 s. Drag start positions are
	/// saved only after everything is visible.
	/// </summary>
	IEnumerator ShowSidePanelAndCharacter () {
		MainSidePanel.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		MainSidePanel.gameObject.transform.Find ("BG").gameObject.SetActive (true);
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);
		for (int i = 0; i < 5; i++) {
			yield return new WaitForSeconds (0.25f);
			MainSidePanelItems [i].SetActive (true);
		}

		yield return new WaitForSeconds (1f);
		MainCharacter.SetActive (true);
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.AnnoyingRain);
		SaveAllPositions ();
	}

	/// <summary>
	/// Checks its flag with no delay. When the lipstick item reaches the character, it hides the
	/// character, then the panel and bars, and opens the makeup view, with one-second gaps.
	/// </summary>
	IEnumerator ShowLipstickBar () {
		if (Item08.isLipstickReached) {
			Item08.isLipstickReached = false;

			yield return new WaitForSeconds (0.5f);
			MainCharacter.SetActive (false);
			yield return new WaitForSeconds (1f);
			MainSidePanel.SetActive (false);
			Level8Canvas.gameObject.transform.Find ("TopBar").gameObject.SetActive (false);
			Level8Canvas.gameObject.transform.Find ("TargetButton").gameObject.SetActive (false);
			yield return new WaitForSeconds (1f);
			MakeUp.SetActive (true);
		}
	}

	/// <summary>
	/// Runs when the lipstick bar reports completion. It marks item 1 done, closes the makeup view
	/// and restores the panel, bars and character in steps. The main tutorial then reappears a
	/// second later.
	/// </summary>
	IEnumerator HideLipstick () {
		if (LipstickBar.isLipstickCompleted) {
			PlayerPrefs.SetString (SharedPreferences.isLevel08Item01Completed, "true");
			LipstickBar.isLipstickCompleted = false;
			MakeUp.SetActive (false);
			MainSidePanel.SetActive (true);
			yield return new WaitForSeconds (1f);
			Level8Canvas.gameObject.transform.Find ("TopBar").gameObject.SetActive (true);
			Level8Canvas.gameObject.transform.Find ("TargetButton").gameObject.SetActive (true);
			yield return new WaitForSeconds (0.5f);
			MainCharacter.SetActive (true);
			StartCoroutine (StartMainTutorial ());
		}
	}

	/// <summary>
	/// Hides the main tutorial while the spray popup and its own tutorial manager are open.
	/// </summary>
	public void OpenHairSprayPopup () {
		StopMainTutorials ();
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.L8_Item2);
		Level8Canvas.gameObject.transform.Find ("HairSprayPopup").gameObject.SetActive (true);

		Level8Canvas.gameObject.transform.Find ("TutorialManagerPopup").gameObject.SetActive (true);
	}

	/// <summary>
	/// When the popup reports a ready spray, the panel icon and the dragged image change to the
	/// chosen flavour. FlavourID counts from 1, so flavour 1 uses index 0 of both sprite arrays.
	/// </summary>
	IEnumerator UpdateHairSprayIconAfterCompletion () {
		yield return new WaitForSeconds (0.8f);
		if (HairSprayPopup.isHairSprayReady) {
			HairSprayPopup.isHairSprayReady = false;
			// Tutorial step 7 is started here, after the spray is prepared.
			TutorialManager08.StartTutorial (7);
			MainSidePanelItems [1].GetComponent<Image> ().sprite = ReadyHairSprayIcons [HairSprayPopup.FlavourID - 1];
			MainSidePanelItems [1].gameObject.transform.Find ("Item2aDragging").GetComponent<Image> ().sprite = ReadyHairSprayImages [HairSprayPopup.FlavourID - 1];
			Level8Canvas.gameObject.transform.Find ("TutorialManagerPopup").gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Plays the spray animation for 2.5 s once the spray reaches the character. The flavour picks
	/// the bottle frame from HairSprayBottleAnim[FlavourID - 1].
	/// </summary>
	IEnumerator DragHairSpray () {
		yield return new WaitForSeconds (0.5f);

		if (Item08.isHairSprayReached) {
			Item08.isHairSprayReached = false;

			Level8Canvas.gameObject.transform.Find ("HairSprayAnim").gameObject.SetActive (true);
			Level8Canvas.gameObject.transform.Find ("HairSprayAnim").GetComponent<Image> ().sprite = HairSprayBottleAnim [HairSprayPopup.FlavourID - 1];

			yield return new WaitForSeconds (2.5f);
			Level8Canvas.gameObject.transform.Find ("HairSprayAnim").gameObject.SetActive (false);
			SoundManager.Instance.StopSound (SoundManager.Instance.Spray);
			StartCoroutine (ShowParticles ());
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.GirlVoice [7]);

			MainSidePanelItems [1].gameObject.transform.Find ("Item2aDragging").gameObject.transform.localPosition = MainSidePanelItems [1].gameObject.transform.position;

			// After use the slot shows an empty bottle, dragging is switched off and the button is
			// live again. Item 2 is then recorded as complete.
			MainSidePanelItems [1].GetComponent<Image> ().sprite = EmptySpray;
			MainSidePanelItems [1].GetComponent<DragsHandler08> ().enabled = false;
			MainSidePanelItems [1].GetComponent<Button> ().enabled = true;
			PlayerPrefs.SetString (SharedPreferences.isLevel08Item02Completed, "true");
			StartCoroutine (StartTargetButtonAnim ());
			StartCoroutine (StartMainTutorial ());
		}
	}

	/// <summary>
	/// After the blush item reaches the character, the blush layer is turned on and the side panel
	/// gives way to the blush colour bar. Its Close button shows 0.8 s after the bar, so the bar is
	/// seen before it can be dismissed.
	/// </summary>
	IEnumerator ShowBlushOnSidebar () {
		yield return new WaitForSeconds (1f);
		if (Item08.isBlushOnReached) {
			Item08.isBlushOnReached = false;
			MainCharacter.gameObject.transform.Find ("BlushOn").gameObject.SetActive (true);
			yield return new WaitForSeconds (0.5f);
			MainSidePanel.SetActive (false);

			yield return new WaitForSeconds (1f);
			Level8Canvas.gameObject.transform.Find ("BlushOnSideBar").gameObject.SetActive (true);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);

			yield return new WaitForSeconds (0.8f);
			Level8Canvas.gameObject.transform.Find ("BlushOnSideBar").gameObject.transform.Find ("Close").gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Ids 1 and 2 are always free. Higher ids are unlocked through Decorations08.Level8Deco at id
	/// + 19, so id 3 checks index 22 and, when unlocked, uses BlushOnImages[2]. A locked id asks
	/// Decorations08 to show a video ad for that same index.
	/// </summary>
	public void OnBlushOnButtons (int id) {
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);

		if (id > 2) {
			if (Decorations08.Level8Deco [id + 19]) {
				SoundManager.Instance.PlayGirlRandomSounds ();
				MainCharacter.gameObject.transform.Find ("BlushOn").GetComponent<Image> ().sprite = BlushOnImages [id - 1];
				StartCoroutine (ShowParticles ());
			} else {
				GameObject.Find ("Decorations").GetComponent<Decorations08> ().ShowVideoAds (id + 19);
			}
		} else {
			SoundManager.Instance.PlayGirlRandomSounds ();
			MainCharacter.gameObject.transform.Find ("BlushOn").GetComponent<Image> ().sprite = BlushOnImages [id - 1];
			StartCoroutine (ShowParticles ());
		}
	}

	/// <summary>
	/// Closing the blush bar is what marks item 3 complete, whatever colour was picked or left
	/// unchanged.
	/// </summary>
	public void HideBlushOnSidebar () {
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
		PlayerPrefs.SetString (SharedPreferences.isLevel08Item03Completed, "true");

		StartCoroutine (ShowParticles ());
		Level8Canvas.gameObject.transform.Find ("BlushOnSideBar").gameObject.transform.Find ("Close").gameObject.SetActive (false);
		Level8Canvas.gameObject.transform.Find ("BlushOnSideBar").gameObject.SetActive (false);
		MainSidePanel.SetActive (true);

		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);
		StartCoroutine (StartTargetButtonAnim ());
		StartCoroutine (StartMainTutorial ());
	}

	/// <summary>
	/// Mirrors ShowLipstickBar for the eye brush: the character, then the panel and bars, are
	/// hidden before the eyeshade bar opens.
	/// </summary>
	IEnumerator ShowEyeshadeBottomBar () {
		yield return new WaitForSeconds (0.5f);
		if (Item08.isEyeBrushReached) {
			Item08.isEyeBrushReached = false;

			yield return new WaitForSeconds (0.5f);
			MainCharacter.SetActive (false);
			yield return new WaitForSeconds (1f);
			MainSidePanel.SetActive (false);
			Level8Canvas.gameObject.transform.Find ("TopBar").gameObject.SetActive (false);
			Level8Canvas.gameObject.transform.Find ("TargetButton").gameObject.SetActive (false);
			yield return new WaitForSeconds (1f);
			Level8Canvas.gameObject.transform.Find ("EyeShadeBar").gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Mirrors HideLipstick for the eyeshade bar. It marks item 4 done, brings the scene back and
	/// also plays the target-button animation.
	/// </summary>
	IEnumerator HideEyeshadeBottombar () {
		if (EyeShadeBar.isEyeshadeCompleted) {
			EyeShadeBar.isEyeshadeCompleted = false;
			PlayerPrefs.SetString (SharedPreferences.isLevel08Item04Completed, "true");
			Level8Canvas.gameObject.transform.Find ("EyeShadeBar").gameObject.SetActive (false);
			yield return new WaitForSeconds (0.5f);
			MainSidePanel.SetActive (true);
			Level8Canvas.gameObject.transform.Find ("TopBar").gameObject.SetActive (true);
			Level8Canvas.gameObject.transform.Find ("TargetButton").gameObject.SetActive (true);
			yield return new WaitForSeconds (0.5f);
			MainCharacter.SetActive (true);
			StartCoroutine (StartTargetButtonAnim ());
			StartCoroutine (StartMainTutorial ());
		}
	}

	/// <summary>
	/// Runs the dryer frames twice, five frames 0.2 s apart each time. The hair switches to
	/// Hairs[1] between the passes and to Hairs[2] at the end. From the flag check that is about
	/// 0.5 + 2.0 s. HairDryerImages and Hairs need at least five and three entries.
	/// </summary>
	IEnumerator StartHairDryerAnim () {
		yield return new WaitForSeconds (0.5f);

		if (Item08.isHairDryerReached) {
			Item08.isHairDryerReached = false;

			Level8Canvas.gameObject.transform.Find ("HairDryerAnim").gameObject.SetActive (true);

			for (int i = 0; i < 5; i++) {
				yield return new WaitForSeconds (0.2f);
				Level8Canvas.gameObject.transform.Find ("HairDryerAnim").GetComponent<Image> ().sprite = HairDryerImages [i];
			}

			MainCharacter.gameObject.transform.Find ("Hairs").GetComponent<Image> ().sprite = Hairs [1];

			for (int i = 0; i < 5; i++) {
				yield return new WaitForSeconds (0.2f);
				Level8Canvas.gameObject.transform.Find ("HairDryerAnim").GetComponent<Image> ().sprite = HairDryerImages [i];
			}
			Level8Canvas.gameObject.transform.Find ("HairDryerAnim").gameObject.SetActive (false);
			SoundManager.Instance.StopSound (SoundManager.Instance.Fueling);

			MainCharacter.gameObject.transform.Find ("Hairs").GetComponent<Image> ().sprite = Hairs [2];
			StartCoroutine (ShowParticles ());
			PlayerPrefs.SetString (SharedPreferences.isLevel08Item05Completed, "true");
			StartCoroutine (StartTargetButtonAnim ());
			StartCoroutine (StartMainTutorial ());
		}
	}

	/// <summary>
	/// Turns the target button's TargetButtonAnim on for 3.5 s, one second after the call, to draw
	/// attention to the target book.
	/// </summary>
	IEnumerator StartTargetButtonAnim () {
		yield return new WaitForSeconds (1f);
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [1]);
		Level8Canvas.gameObject.transform.Find ("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim> ().enabled = true;
		yield return new WaitForSeconds (3.5f);
		Level8Canvas.gameObject.transform.Find ("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim> ().enabled = false;
	}

	/// <summary>
	/// Either bar closing without completion clears both flags and plays the target-button
	/// animation once.
	/// </summary>
	public void ShowTargetButtonAnimFromExternalBars () {
		if (LipstickBar.isBarClosed || EyeShadeBar.isBarClosed) {
			LipstickBar.isBarClosed = false;
			EyeShadeBar.isBarClosed = false;
			StartCoroutine (StartTargetButtonAnim ());
		}
	}

	/// <summary>
	/// Needs OnEnable to have run, since TutManagerMainStatic is only assigned there.
	/// </summary>
	public static void StopMainTutorials () {
		TutManagerMainStatic.SetActive (false);
	}

	/// <summary>
	/// Re-shows the device-appropriate tutorial one second after a treatment finishes.
	/// </summary>
	IEnumerator StartMainTutorial () {
		yield return new WaitForSeconds (1f);
		if (MainMenuController.CheckDeviceType () == "iphone")
			TutManagerMain.SetActive (true);
		else
			TutManagerMainiPad.SetActive (true);
	}

	/// <summary>
	/// Same as StartMainTutorial with a two-second delay, used once the story closes. It fires
	/// before the panel reveal finishes at 2.75 s.
	/// </summary>
	IEnumerator MainTutorialAtStart () {
		yield return new WaitForSeconds (2f);
		if (MainMenuController.CheckDeviceType () == "iphone")
			TutManagerMain.SetActive (true);
		else
			TutManagerMainiPad.SetActive (true);
	}

	/// <summary>
	/// Called every frame from Update. It only resets HairSprayPopup.isPopupClosed when it is set
	/// and starts nothing.
	/// </summary>
	public void StartMainTutorialAfterPopups () {
		if (HairSprayPopup.isPopupClosed) {
			HairSprayPopup.isPopupClosed = false;
		}
	}

	/// <summary>
	/// Polls every 0.2 s for the whole time the object is active. When all five keys read "true",
	/// they are first reset to "false" so the next poll cannot trigger again. The level is then
	/// recorded as won and LockRemoved[8] is unlocked, and the game-over canvas follows 1.2 + 4 s
	/// later.
	/// </summary>
	IEnumerator ShowSpinWheelAfterLevelCompletion () {
		yield return new WaitForSeconds (0.2f);
		if (PlayerPrefs.GetString (SharedPreferences.isLevel08Item01Completed) == "true" && PlayerPrefs.GetString (SharedPreferences.isLevel08Item02Completed) == "true" && PlayerPrefs.GetString (SharedPreferences.isLevel08Item03Completed) == "true" && PlayerPrefs.GetString (SharedPreferences.isLevel08Item04Completed) == "true" && PlayerPrefs.GetString (SharedPreferences.isLevel08Item05Completed) == "true") {
			PlayerPrefs.SetString (SharedPreferences.isLevel08Item01Completed, "false");
			PlayerPrefs.SetString (SharedPreferences.isLevel08Item02Completed, "false");
			PlayerPrefs.SetString (SharedPreferences.isLevel08Item03Completed, "false");
			PlayerPrefs.SetString (SharedPreferences.isLevel08Item04Completed, "false");
			PlayerPrefs.SetString (SharedPreferences.isLevel08Item05Completed, "false");

			PlayerPrefs.SetInt (SharedPreferences.LevelsWon, 8);
			PlayerPrefs.SetString (SharedPreferences.LockRemoved [8], "true");

			yield return new WaitForSeconds (1.2f);
			Particles [1].SetActive (true);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [2]);

			yield return new WaitForSeconds (4f);
			ShowGameOver ();
		}
		StopCoroutine (ShowSpinWheelAfterLevelCompletion ());
		StartCoroutine (ShowSpinWheelAfterLevelCompletion ());
	}

	/// <summary>
	/// The render mode goes back to overlay before this canvas is hidden and the game-over canvas
	/// is shown.
	/// </summary>
	public void ShowGameOver () {
		Level8Canvas.GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceOverlay;
		Level8Canvas.gameObject.SetActive (false);
		GameOverCanvas.gameObject.SetActive (true);
	}

	/// <summary>
	/// Puts the character back in its untreated state: messy lips and eyes, no blush, first hair
	/// sprite, and every treatment overlay closed. The spray slot starts as a button, not a drag
	/// source.
	/// </summary>
	public void ResetAllObjectsAtStart () {
		MainCharacter.gameObject.transform.Find ("Lips").gameObject.transform.Find ("Pattern").gameObject.SetActive (false);
		MainCharacter.gameObject.transform.Find ("Lips").GetComponent<Image> ().sprite = MessyLips;
		MainSidePanelItems [1].GetComponent<DragsHandler08> ().enabled = false;
		MainSidePanelItems [1].GetComponent<Button> ().enabled = true;
		MakeUp.SetActive (false);
		Level8Canvas.gameObject.transform.Find ("HairSprayAnim").gameObject.SetActive (false);

		MainCharacter.gameObject.transform.Find ("BlushOn").gameObject.SetActive (false);

		MainCharacter.gameObject.transform.Find ("MessyEyes").gameObject.transform.Find ("Pattern").gameObject.SetActive (false);
		MainCharacter.gameObject.transform.Find ("MessyEyes").GetComponent<Image> ().sprite = MessyEyes;
		Level8Canvas.gameObject.transform.Find ("EyeShadeBar").gameObject.SetActive (false);

		Level8Canvas.gameObject.transform.Find ("HairDryerAnim").gameObject.SetActive (false);
		MainCharacter.gameObject.transform.Find ("Hairs").GetComponent<Image> ().sprite = Hairs [0];
	}

	/// <summary>
	/// Shared burst effect used by most successful actions. It shows the first particle object for
	/// one second.
	/// </summary>
	IEnumerator ShowParticles () {
		Particles [0].SetActive (true);
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [0]);
		yield return new WaitForSeconds (1f);
		Particles [0].SetActive (false);
	}

	/// <summary>
	/// Stores each draggable image's world position, as Vector3.ToString text, under a per-item
	/// key. It is called only after the reveal, so the saved positions are where the panel finally
	/// lays them out.
	/// </summary>
	public void SaveAllPositions () {
		PlayerPrefs.SetString (SharedPreferences.Level08MainBarItem01Position, MainSidePanel.gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainBarItem1").gameObject.transform.Find ("Item1a").gameObject.transform.Find ("Item1aDragging").position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.Level08MainBarItem02Position, MainSidePanel.gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainBarItem2").gameObject.transform.Find ("Item2a").gameObject.transform.Find ("Item2aDragging").position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.Level08MainBarItem03Position, MainSidePanel.gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainBarItem3").gameObject.transform.Find ("Item3a").gameObject.transform.Find ("Item3aDragging").position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.Level08MainBarItem04Position, MainSidePanel.gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainBarItem4").gameObject.transform.Find ("Item4a").gameObject.transform.Find ("Item4aDragging").position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.Level08MainBarItem05Position, MainSidePanel.gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainBarItem5").gameObject.transform.Find ("Item5a").gameObject.transform.Find ("Item5aDragging").position.ToString ());
	}

	/// <summary>
	/// Start calls this to clear all five completion keys and the bar and popup closed flags left
	/// from earlier play. Without it, stale keys could make the polling coroutine end the level at
	/// once.
	/// </summary>
	public void ResetAllItemsAtStart () {
		PlayerPrefs.SetString (SharedPreferences.isLevel08Item01Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel08Item02Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel08Item03Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel08Item04Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel08Item05Completed, "false");
		GameOverCanvas.gameObject.SetActive (false);

		LipstickBar.isBarClosed = false;
		EyeShadeBar.isBarClosed = false;
		HairSprayPopup.isPopupClosed = false;
	}
}
