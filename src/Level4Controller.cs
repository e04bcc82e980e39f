using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Drives level four. It resets the five item-completion flags, shows the side panel and character,
/// then polls static flags set by popup and drag scripts (Item04, BeardPopup02, MoustachePopup02,
/// PerfumePopup, DragsHandler04). Polling happens both from Update and from coroutines that restart
/// themselves. Each signal swaps character sprites, plays sounds and particles, may mark an item
/// complete in PlayerPrefs, and brings the tutorial hint back. Once all five completion strings
/// read "true", the dressing screen replaces the level UI.
/// </summary>
public class Level4Controller : MonoBehaviour 
{
	// Required References
	public Canvas Level4Canvas;
	public Canvas GameOverCanvas;
	public GameObject MainCharacter;
	public GameObject MainSidePanel;
	public GameObject PerfumeToolIcon;
	public GameObject SprayedPerfumeBottle;
	/// <summary>
	/// Indexed 0..4 by item number minus one; OpenTargetBook and HideTargetBook reach index 4, so
	/// at least five entries are required.
	/// </summary>
	public GameObject[] TargetBookTicks;
	/// <summary>
	/// Copied into ParticlesStatic in OnEnable so the static StartTheParticlesAnim can reach it;
	/// index 0 is the only one this class uses.
	/// </summary>
	public GameObject[] Particles;
	/// <summary>
	/// The show and hide loops touch indexes 0..4. Index 4 is the ear trimmer, whose
	/// "Item5aDragging" child gets a different sprite while it is being dragged.
	/// </summary>
	public GameObject[] MainSidePanelItems;

	/// <summary>
	/// Static so static methods can reach the particles; it refers to the array of whichever
	/// instance was enabled last.
	/// </summary>
	public static GameObject[] ParticlesStatic;

	/// <summary>
	/// Each is set once the pointer trims that ear; item five completes only when both are true,
	/// and then both are cleared.
	/// </summary>
	private bool RightEarHairsRemoved, LeftEarHairsRemoved;
	/// <summary>
	/// Four frames of the chosen hairstyle, filled by InitializeImagesFromAssetBundle and shown in
	/// order by UpdateHairStyle; the array is allocated in OnEnable.
	/// </summary>
	private Sprite[] currentHairStyle;
	/// <summary>
	/// Pointer position in viewport coordinates (0..1 on each axis), refreshed every frame in
	/// Update and read by the ear-hair hit tests.
	/// </summary>
	public static Vector3 mousePos;
	/// <summary>
	/// Set in OnEnable; TutManagerMainStatic holds the tutorial object for the current device type
	/// so the static StopMainTutorials can hide it.
	/// </summary>
	public static GameObject TutManagerMainStatic, ReadyPerfumeStatic;
	public GameObject TutManagerMain, TutManagerMainiPad, ReadyPerfume;


	private void Start ()
	{
		UnityEngine.Debug.LogError ("Level04 is Activated.");

		// ResetAllItemsAtStart deactivates ReadyPerfumeStatic, which is already assigned because
		// Unity calls OnEnable before Start.
		ResetAllItemsAtStart ();

		Level4Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;

		MusicBase.Instance.GetComponent<AudioSource> ().loop = true;
		// Background clip 2 loops as this level's music.
		MusicBase.Instance.GetComponent<AudioSource> ().clip = MusicBase.Instance.Background [2];
		MusicBase.Instance.GetComponent<AudioSource> ().Play ();

		HideLevel04Story ();

		FacebookManager.Instance.FBAnalyticsLevel04 ("Title", "Description");
	}

	private void OnEnable ()
	{
		// Records level 4 as the current level in PlayerPrefs on every enable.
		PlayerPrefs.SetInt (SharedPreferences.CurrentLevelNo, 4);

		if (MainMenuController.CheckDeviceType () == "iphone") {
			TutManagerMainStatic = TutManagerMain;
		} else {
			TutManagerMainStatic = TutManagerMainiPad;
		}
		ReadyPerfumeStatic = ReadyPerfume;
		RightEarHairsRemoved = LeftEarHairsRemoved = false;
		ParticlesStatic = Particles;
		// Cleared so UpdateHairStyle does not replay a hair change from a value left stored
		// earlier.
		PlayerPrefs.SetString (SharedPreferences.HairStyleSecondPopupClosed, "false");
		// These two loops, and the ear-trimming loop below, restart themselves at their end, so
		// starting them once here keeps each polling about every 0.1 seconds.
		StartCoroutine (ChangeBeardStyleAfterTrimming ());
		StartCoroutine (ChangeMoustacheAfterTrimming ());

		// The perfume icon cannot be dragged until ChangePerfumeIconWhenReady enables this handler
		// after a perfume is made.
		PerfumeToolIcon.GetComponent<DragsHandler04> ().enabled = false;

		StartCoroutine (RemoveEarHairsWithTrimming ());

		currentHairStyle = new Sprite[4];
	}

	private void Update ()
	{
		// The controller's own transform is moved to the viewport point, and its position then
		// serves as the value stored in mousePos.
		transform.position = Camera.main.ScreenToViewportPoint (Input.mousePosition); 
		mousePos = transform.position;

		StartMainTutorialFromPopups ();
		// A new instance of each coroutine starts every frame. Every one that acts clears its
		// triggering flag before its next yield, so one signal produces one reaction.
		StartCoroutine (ShowHairStyleSelectionPopup ());
		StartCoroutine (UpdateHairStyle ());
		StartCoroutine (ShowBeardStyleSelectionPopup ());
		StartCoroutine (ShowMoustachePopupMain ());
		StartCoroutine (ShowBottomBarDressingTools ());
		StartCoroutine (ChangePerfumeIconWhenReady ());
		StartCoroutine (ChangePerfumeBottleWhenUsing ());
	}

	/// <summary>
	/// After six seconds makes the story's Close button clickable.
	/// </summary>
	private IEnumerator EnableStoryCloseButton ()
	{
		yield return new WaitForSeconds (6.0f);
		Level4Canvas.gameObject.transform.Find ("Story").gameObject.transform.Find ("Close").GetComponent<Button> ().interactable = true;
	}

	public void HideLevel04Story ()
	{
		// Reveals the level UI, then starts the staged side-panel reveal and the start-of-level
		// tutorial (2.3 s later).
		MainSidePanel.SetActive (true); 
		Level4Canvas.gameObject.transform.Find ("TopBar").gameObject.SetActive (true); 
		Level4Canvas.gameObject.transform.Find ("TargetButton").gameObject.SetActive (true); 

		StartCoroutine (ShowSidePanelAndCharacter ());
		StartCoroutine (MainTutorialAtStart ());
	}

	public void onTopBarButtons (int id)
	{
		// Id 1 stores "LevelScreenScene" under LoadedScene, then loads "SpecialScene"; any other
		// id opens the store popup instead.
		if (id == 1) {
			UnityEngine.Debug.Log ("Level4: HomeButton Pressed.");
			PlayerPrefs.SetString (SharedPreferences.LoadedScene, "LevelScreenScene");
			Application.LoadLevel ("SpecialScene");
		} else {
			UnityEngine.Debug.Log ("Level4: StoreButton Pressed.");
			Level4Canvas.gameObject.transform.Find ("StorePopup").gameObject.SetActive (true);
		}
	}

	public void showTargetBook ()
	{
		UnityEngine.Debug.Log ("Level4: TargetBook Opened.");
		StartCoroutine (OpenTargetBook ());
	}

	/// <summary>
	/// Opens the book after 0.5 s, then ticks only the completed items, 0.2 s apart. For example,
	/// with items 1 and 3 done, ticks appear at 0.7 s and 0.9 s. When all five are done, particle 0
	/// plays 0.5 s after the last tick.
	/// </summary>
	private IEnumerator OpenTargetBook ()
	{
		yield return new WaitForSeconds (0.5f);
		Level4Canvas.gameObject.transform.Find ("TargetBook").gameObject.SetActive (true);

		if (PlayerPrefs.GetString (SharedPreferences.isLevel04Item01Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Tick);
			TargetBookTicks [0].SetActive (true);
		}
		if (PlayerPrefs.GetString (SharedPreferences.isLevel04Item02Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Tick);
			TargetBookTicks [1].SetActive (true);
		}
		if (PlayerPrefs.GetString (SharedPreferences.isLevel04Item03Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Tick);
			TargetBookTicks [2].SetActive (true);
		}
		if (PlayerPrefs.GetString (SharedPreferences.isLevel04Item04Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Tick);
			TargetBookTicks [3].SetActive (true);
		}
		if (PlayerPrefs.GetString (SharedPreferences.isLevel04Item05Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Tick);
			TargetBookTicks [4].SetActive (true);
		}

		if(PlayerPrefs.GetString (SharedPreferences.isLevel04Item01Completed) == "true"
			&& PlayerPrefs.GetString (SharedPreferences.isLevel04Item02Completed) == "true"
			&& PlayerPrefs.GetString (SharedPreferences.isLevel04Item03Completed) == "true"
			&& PlayerPrefs.GetString (SharedPreferences.isLevel04Item04Completed) == "true"
			&& PlayerPrefs.GetString (SharedPreferences.isLevel04Item05Completed) == "true") {
			
			yield return new WaitForSeconds (0.5f);
			Particles [0].SetActive (true);
		}
	}

	public void HideTargetBook ()
	{
		UnityEngine.Debug.Log ("Level04: TargetBook Closed.");
		// Ticks are cleared on close so the next OpenTargetBook replays them with their sounds.
		for (int i = 0; i < 5; i++) {
			TargetBookTicks [i].SetActive (false);
		}
		Level4Canvas.gameObject.transform.Find ("TargetBook").gameObject.SetActive (false);
	}

	/// <summary>
	/// Staged reveal: panel at 0 s, character at 0.2 s, background at 0.7 s, then items at 0.95,
	/// 1.2, 1.45, 1.7 and 1.95 s. Positions are saved only after every item is active.
	/// </summary>
	private IEnumerator ShowSidePanelAndCharacter ()
	{
		MainSidePanel.SetActive (true);

		yield return new WaitForSeconds (0.2f);

		MainCharacter.SetActive (true);

		yield return new WaitForSeconds (0.5f);

		MainSidePanel.gameObject.transform.Find ("BG").gameObject.SetActive (true);

		for (int i = 0; i < 5; i++) {
			yield return new WaitForSeconds (0.25f);

			MainSidePanelItems [i].SetActive (true);
		}

		SaveAllPositions ();
	}

	/// <summary>
	/// Hides the five items 0.1 s apart, then deactivates the panel 0.2 s after the last one.
	/// </summary>
	private IEnumerator HideSidePanelMain ()
	{
		for (int i = 0; i < 5; i++) {
			yield return new WaitForSeconds (0.1f);

			MainSidePanelItems [i].SetActive (false);
		}

		yield return new WaitForSeconds (0.2f);

		MainSidePanel.gameObject.transform.Find ("BG").gameObject.SetActive (true);

		MainSidePanel.SetActive (false);
	}

	private IEnumerator ShowHairStyleSelectionPopup ()
	{
		// One-shot flag: it is cleared before the wait, so only the instance started on the frame
		// it was set opens the popup.
		if (Item04.MainBarItem01Reached) {
			Item04.MainBarItem01Reached = false;

			yield return new WaitForSeconds (0.5f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);

			Level4Canvas.gameObject.transform.Find ("HairsPopupMainAnim").gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Waits 0.35 s, then reacts to the string flag set when the second hairstyle popup closes. It
	/// loads the four frames, shows them 0.2 s apart with a scissor sound on frames 0 and 2, and
	/// after 0.5 s plays a voice, particles, the target-button pulse and the tutorial.
	/// </summary>
	private IEnumerator UpdateHairStyle ()
	{
		yield return new WaitForSeconds (0.35f);

		if (PlayerPrefs.GetString (SharedPreferences.HairStyleSecondPopupClosed) == "true") {
			// Clearing the flag here, before any further yield, keeps the many per-frame instances
			// from all running the sequence.
			PlayerPrefs.SetString (SharedPreferences.HairStyleSecondPopupClosed, "false");

			InitializeImagesFromAssetBundle ();

			for (int i = 0; i < 4; i++) {
				yield return new WaitForSeconds (0.2f);
				if (i % 2 == 0) {
					SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Scissor [0]);
				}
				Level4Canvas.gameObject.transform.Find ("Character").gameObject.transform.Find ("Hairs").GetComponent<Image> ().sprite = currentHairStyle [i];
			}
			yield return new WaitForSeconds (0.5f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.GirlVoice [8]);
			StartCoroutine (StartTheParticlesAnim (0, true));
			StartCoroutine (StartTargetButtonAnim ());
			StartCoroutine (StartMainTutorial ());
		}
	}

	private void InitializeImagesFromAssetBundle ()
	{
		// HairStyleID values 1 to 4 pick the matching set. Any other value falls back to set 01,
		// including 0, which is what GetInt returns for a missing key. Each set needs at least
		// four entries.
		switch (PlayerPrefs.GetInt (SharedPreferences.HairStyleID)) {
		case 1:
			for (int i = 0; i < 4; i++) {
				currentHairStyle [i] = AssetBundleManager.LoadRequiredImage (AssetBundleData4.HairStyle01 [i]);
			}
			break;
		case 2:
			for (int i = 0; i < 4; i++) {
				currentHairStyle [i] = AssetBundleManager.LoadRequiredImage (AssetBundleData4.HairStyle02 [i]);
			}
			break;
		case 3:
			for (int i = 0; i < 4; i++) {
				currentHairStyle [i] = AssetBundleManager.LoadRequiredImage (AssetBundleData4.HairStyle03 [i]);
			}
			break;
		case 4:
			for (int i = 0; i < 4; i++) {
				currentHairStyle [i] = AssetBundleManager.LoadRequiredImage (AssetBundleData4.HairStyle04 [i]);
			}
			break;
		default:
			for (int i = 0; i < 4; i++) {
				currentHairStyle [i] = AssetBundleManager.LoadRequiredImage (AssetBundleData4.HairStyle01 [i]);
			}
			break;
		}
	}

	private IEnumerator ShowBeardStyleSelectionPopup ()
	{
		if (Item04.MainBarItem02Reached) {
			Item04.MainBarItem02Reached = false;

			yield return new WaitForSeconds (0.5f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);

			Level4Canvas.gameObject.transform.Find ("BeardPopupMainAnim").gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Polling loop, about every 0.1 s. When trimming is complete and the second beard popup has
	/// closed, the beard shows the messy frame, then the chosen final beard 0.3 s later.
	/// </summary>
	private IEnumerator ChangeBeardStyleAfterTrimming ()
	{
		yield return new WaitForSeconds (0.1f);
		if (BeardPopup02.isTrimmingCompleted && BeardPopup02.isBeardPopup02Closed) {
			yield return new WaitForSeconds (0.35f);
			MainCharacter.gameObject.transform.Find ("Beard").gameObject.GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData4.MessyBeard [1]);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.GirlVoice [11]);
			yield return new WaitForSeconds (0.3f);
			// BeardStyleID is one-based: ID 1 selects FinalBeardImage[0].
			MainCharacter.gameObject.transform.Find ("Beard").gameObject.GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData4.FinalBeardImage [BeardMainPopup.BeardStyleID - 1]);

			StartCoroutine (StartTheParticlesAnim (0, true));
			StartCoroutine (StartTargetButtonAnim ());
			StartCoroutine (StartMainTutorial ());

			// Only the closed flag is cleared; isTrimmingCompleted is left as is, so the swap
			// waits for the popup to close again.
			BeardPopup02.isBeardPopup02Closed = false;
		}
		StopCoroutine (ChangeBeardStyleAfterTrimming ());
		// Starts a fresh instance of this loop so the check repeats.
		StartCoroutine (ChangeBeardStyleAfterTrimming ());
	}

	/// <summary>
	/// While the ear trimmer is dragged and item five is not yet complete, the trimmer shows its
	/// active sprite and the pointer is hit-tested against two viewport boxes.
	/// </summary>
	private IEnumerator RemoveEarHairsWithTrimming ()
	{
		yield return new WaitForSeconds (0.1f);
		if (DragsHandler04.isEarTrimmerMoving && PlayerPrefs.GetString (SharedPreferences.isLevel04Item05Completed) != "true") {
			MainSidePanelItems [4].gameObject.transform.Find ("Item5aDragging").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData4.EarTrimmerImage [1]);
			// Right-ear box is x 0.2..0.5 and y 0.3..0.5. For example, a pointer at (0.35, 0.4)
			// hits it. The hair hides 1.5 s later, and that wait also delays this loop's next
			// check.
			if (mousePos.x >= 0.2f && mousePos.x <= 0.5f && mousePos.y >= 0.3f && mousePos.y <= 0.5f) {
				yield return new WaitForSeconds (1.5f);
				MainCharacter.transform.Find ("EarHairRight").gameObject.SetActive (false);
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [3]);
				if (MainMenuController.CheckDeviceType () == "iphone") {
					// Tutorial step ids differ by device: 5 and 6 on "iphone", 7 and 8 otherwise.
					TutorialManager04.StopTutorial (5);
				} else {
					TutorialManager04.StopTutorial (7);
				}
				RightEarHairsRemoved = true;
			} else if (mousePos.x >= 0.6f && mousePos.x <= 0.9f && mousePos.y >= 0.3f && mousePos.y <= 0.5f) {
				yield return new WaitForSeconds (1.5f);
				MainCharacter.transform.Find ("EarHairLeft").gameObject.SetActive (false);
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [3]);
				if (MainMenuController.CheckDeviceType () == "iphone") {
					TutorialManager04.StopTutorial (6);
				} else {
					TutorialManager04.StopTutorial (8);
				}
				LeftEarHairsRemoved = true;
			}
		} else {
			MainSidePanelItems [4].gameObject.transform.Find ("Item5aDragging").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData4.EarTrimmerImage [0]);
		}
		// Both ears done marks item five complete; the flags reset, and the completed check above
		// then keeps the trimmer from acting again.
		if (RightEarHairsRemoved && LeftEarHairsRemoved) {
			PlayerPrefs.SetString (SharedPreferences.isLevel04Item05Completed, "true");
			RightEarHairsRemoved = LeftEarHairsRemoved = false;
			StartCoroutine (StartTargetButtonAnim ());
			StartCoroutine (StartMainTutorial ());
		}
		StopCoroutine (RemoveEarHairsWithTrimming ());
		StartCoroutine (RemoveEarHairsWithTrimming ());
	}

	private IEnumerator ShowMoustachePopupMain ()
	{
		// Unlike the hair and beard popups, this waits 0.5 s before testing the flag; the flag is
		// still cleared before any later yield.
		yield return new WaitForSeconds (0.5f);
		if (Item04.MainBarItem04Reached) {
			
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);
			Item04.MainBarItem04Reached = false;
			Level4Canvas.gameObject.transform.Find ("MoustachePopupMain").gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Same polling pattern as the beard loop. MousetacheID is one-based, so ID 1 selects
	/// FinalMoustacheImage[0].
	/// </summary>
	private IEnumerator ChangeMoustacheAfterTrimming ()
	{
		yield return new WaitForSeconds (0.1f);
		if (MoustachePopup02.isTrimmingCompleted && MoustachePopup02.isMousetachePopup02Closed) {
			yield return new WaitForSeconds (0.35f);

			MainCharacter.gameObject.transform.Find ("Mustache").gameObject.GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData4.FinalMoustacheImage [MoustacheMainPopup.MousetacheID - 1]);

			StartCoroutine (StartTheParticlesAnim (0, true));
			StartCoroutine (StartTargetButtonAnim ());
			StartCoroutine (StartMainTutorial ());

			MoustachePopup02.isMousetachePopup02Closed = false;
		}
		StopCoroutine (ChangeMoustacheAfterTrimming ());
		StartCoroutine (ChangeMoustacheAfterTrimming ());
	}

	public void ShowPerfumeMakePopup ()
	{
		// Hides the tutorial hint while the perfume popup is open.
		StopMainTutorials ();
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.L4_Item3);
		Level4Canvas.gameObject.transform.Find ("PerfumePopup").gameObject.SetActive (true);
	}

	/// <summary>
	/// Once PerfumePopup reports a ready perfume, the icon and its dragging child take sprites
	/// indexed by FlavourID. The button is disabled and the drag handler enabled, so the icon is
	/// now dragged instead of clicked.
	/// </summary>
	private IEnumerator ChangePerfumeIconWhenReady ()
	{
		yield return new WaitForSeconds (0.15f);
		if (PerfumePopup.isPerfumeReady) {
			PerfumePopup.isPerfumeReady = false;
			yield return new WaitForSeconds (0.5f);

			PerfumeToolIcon.gameObject.transform.Find ("Item3aDragging").gameObject.transform.GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData13.Perfume_3 [PerfumePopup.FlavourID]);
			PerfumeToolIcon.GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData4.PerfumeIcons [PerfumePopup.FlavourID]);
			PerfumeToolIcon.GetComponent<Button> ().enabled = false;
			PerfumeToolIcon.GetComponent<DragsHandler04> ().enabled = true;
			ReadyPerfumeStatic.SetActive (true);
		}
	}

	/// <summary>
	/// Fires when the perfume reaches the character. The sprayed bottle shows for 2 s, particles
	/// play, and the icon returns to its plain sprites with button on and drag off, reversing
	/// ChangePerfumeIconWhenReady. Item three is then marked complete.
	/// </summary>
	private IEnumerator ChangePerfumeBottleWhenUsing ()
	{
		yield return new WaitForSeconds (1.0f);
		if (Item04.MainBarItem03Reached) {
			Item04.MainBarItem03Reached = false;
			PerfumeToolIcon.gameObject.transform.Find ("Item3aDragging").gameObject.SetActive (false);
			SprayedPerfumeBottle.gameObject.transform.Find ("PerfumeBottle").gameObject.transform.GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData13.Perfume_4 [PerfumePopup.FlavourID]);
			SprayedPerfumeBottle.SetActive (true);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Spray);
			yield return new WaitForSeconds (2.0f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Spray);
			SprayedPerfumeBottle.SetActive (false);

			StartCoroutine (StartTheParticlesAnim (0, true));

			PerfumeToolIcon.gameObject.transform.Find ("Item3aDragging").gameObject.transform.GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData4.PerfumeImage [1]);
			PerfumeToolIcon.GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData4.PerfumeImage [0]);
			PerfumeToolIcon.GetComponent<Button> ().enabled = true;
			PerfumeToolIcon.GetComponent<DragsHandler04> ().enabled = false;
			PlayerPrefs.SetString (SharedPreferences.isLevel04Item03Completed, "true");
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.BoyVoice [6]);
			StartCoroutine (StartTargetButtonAnim ());
			StartCoroutine (StartMainTutorial ());
		}
	}

	/// <summary>
	/// Each per-frame instance waits 1 s and then checks all five items. Once they are complete it
	/// stages the change: character hidden at 3.5 s after start, seat and side panel at 4.0 s, top
	/// bar and target button at 4.5 s, and dressings shown at 4.6 s.
	/// </summary>
	private IEnumerator ShowBottomBarDressingTools ()
	{
		yield return new WaitForSeconds (1.0f);
		if (PlayerPrefs.GetString (SharedPreferences.isLevel04Item01Completed) == "true"
			&& PlayerPrefs.GetString (SharedPreferences.isLevel04Item02Completed) == "true"
			&& PlayerPrefs.GetString (SharedPreferences.isLevel04Item03Completed) == "true"
			&& PlayerPrefs.GetString (SharedPreferences.isLevel04Item04Completed) == "true"
			&& PlayerPrefs.GetString (SharedPreferences.isLevel04Item05Completed) == "true") {
			
			yield return new WaitForSeconds (2.5f);

			Level4Canvas.gameObject.transform.Find ("Character").gameObject.SetActive (false);

			yield return new WaitForSeconds (0.5f);

			Level4Canvas.gameObject.transform.Find ("Seatback").gameObject.SetActive (false);
			Level4Canvas.gameObject.transform.Find ("SidePanel").gameObject.SetActive (false);

			yield return new WaitForSeconds (0.5f);

			Level4Canvas.gameObject.transform.Find ("TopBar").gameObject.SetActive (false);
			Level4Canvas.gameObject.transform.Find ("TargetButton").gameObject.SetActive (false);

			yield return new WaitForSeconds (0.1f);
			Level4Canvas.gameObject.transform.Find ("Dressings").gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Static so other scripts can run it through their own StartCoroutine. It needs
	/// ParticlesStatic assigned by OnEnable first. Popup particles stay active for 1 s with sound
	/// 0; others stay 7 s with sound 1.
	/// </summary>
	public static IEnumerator StartTheParticlesAnim (int id, bool isPopupParticles)
	{
		ParticlesStatic [id].SetActive (true);
		if (isPopupParticles) {
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [0]);
			yield return new WaitForSeconds (1.00f);
		} else {
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [1]);
			yield return new WaitForSeconds (7.00f);
		}

		ParticlesStatic [id].SetActive (false);
	}

	/// <summary>
	/// Enables the TargetButtonAnim component for 3.5 s to draw attention to the target book.
	/// </summary>
	private IEnumerator StartTargetButtonAnim ()
	{
		yield return new WaitForSeconds (0.5f);
		Level4Canvas.gameObject.transform.Find ("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim> ().enabled = true;
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [1]);
		yield return new WaitForSeconds (3.5f);
		Level4Canvas.gameObject.transform.Find ("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim> ().enabled = false;
	}

	public static void StopMainTutorials ()
	{
		// Hides only the tutorial object chosen for the device in OnEnable.
		TutManagerMainStatic.SetActive (false);
	}

	/// <summary>
	/// Shows the device's tutorial object after 1 s; called after each completed step.
	/// </summary>
	private IEnumerator StartMainTutorial ()
	{
		yield return new WaitForSeconds (1.0f);
		if (MainMenuController.CheckDeviceType () == "iphone") {
			TutManagerMain.SetActive (true);
		} else {
			TutManagerMainiPad.SetActive (true);
		}
	}

	private IEnumerator MainTutorialAtStart ()
	{
		// Waits 2.3 s so the hint appears after the last side-panel item (shown at 1.95 s).
		yield return new WaitForSeconds (2.3f);
		if (MainMenuController.CheckDeviceType () == "iphone") {
			TutManagerMain.SetActive (true);
		} else {
			TutManagerMainiPad.SetActive (true);
		}
	}

	public void StartMainTutorialFromPopups ()
	{
		// Any of the six popup flags triggers the tutorial. All of them are cleared first, so one
		// signal starts it once. PerfumePopup.isPerfumePopupClosed is cleared too, though it is
		// not tested here.
		if (HairStylePopup.isHairStylePopupMainClosed
			|| HairStyleSecondPopup.isHairPopup02Closed
			|| BeardMainPopup.isBeardMainPopupClosed
			|| BeardPopup02.isBeardReady
			|| MoustacheMainPopup.isMoustacheMainClosed
			|| MoustachePopup02.isMoustacheReady) {
			
			HairStylePopup.isHairStylePopupMainClosed = false;
			HairStyleSecondPopup.isHairPopup02Closed = false;
			BeardMainPopup.isBeardMainPopupClosed = false;
			BeardPopup02.isBeardReady = false;
			MoustacheMainPopup.isMoustacheMainClosed = false;
			MoustachePopup02.isMoustacheReady = false;
			PerfumePopup.isPerfumePopupClosed = false;
			StartCoroutine (StartMainTutorial ());
		}
	}

	public void SaveAllPositions ()
	{
		// Stores each dragging child's world position as Vector3.ToString text under a per-item
		// key.
		PlayerPrefs.SetString (SharedPreferences.Level04MainBarItem01Position, MainSidePanel.gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainBarItem1").gameObject.transform.Find ("Item1a").gameObject.transform.Find ("Item1aDragging").position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.Level04MainBarItem02Position, MainSidePanel.gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainBarItem2").gameObject.transform.Find ("Item2a").gameObject.transform.Find ("Item2aDragging").position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.Level04MainBarItem03Position, MainSidePanel.gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainBarItem3").gameObject.transform.Find ("Item3a").gameObject.transform.Find ("Item3aDragging").position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.Level04MainBarItem04Position, MainSidePanel.gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainBarItem4").gameObject.transform.Find ("Item4a").gameObject.transform.Find ("Item4aDragging").position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.Level04MainBarItem05Position, MainSidePanel.gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainBarItem5").gameObject.transform.Find ("Item5a").gameObject.transform.Find ("Item5aDragging").position.ToString ());
	}

	public void ResetAllItemsAtStart ()
	{
		// Completion flags are stored as the strings "true" and "false" and read back by string
		// comparison throughout this class.
		PlayerPrefs.SetString (SharedPreferences.isLevel04Item01Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel04Item02Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel04Item03Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel04Item04Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel04Item05Completed, "false");

		HairStylePopup.isHairStylePopupMainClosed = false;
		HairStyleSecondPopup.isHairPopup02Closed = false;
		BeardMainPopup.isBeardMainPopupClosed = false;
		BeardPopup02.isBeardReady = false;
		MoustacheMainPopup.isMoustacheMainClosed = false;
		MoustachePopup02.isMoustacheReady = false;

		// The game-over canvas starts hidden.
		GameOverCanvas.gameObject.SetActive (false);

		ReadyPerfumeStatic.SetActive (false);
	}
}
