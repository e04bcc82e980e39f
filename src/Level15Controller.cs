/*
 * Runs one level of a grooming game in Unity. The player drags nine tools from a side panel onto a
 * character, in a fixed order: scissor, trimmer, soap, shower, foam, razor, rash cream, lotion and
 * bands. Update turns the pointer into viewport coordinates and stores them in mousePos. Most
 * steps are a coroutine that restarts itself each pass, reads static drag flags from
 * DragsHandler15 or Item15, and changes child objects of MainCharacter when the pointer is inside
 * a step's rectangles. Finishing a step writes a PlayerPrefs key and unlocks the next tool.
 * LevelCompleted watches all nine keys and ends the level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;

/// <summary>
/// Progress lives in nine SharedPreferences keys, isLevel15Item01Completed to
/// isLevel15Item09Completed, stored as the strings "true" or "false". Each step coroutine writes
/// "true" when its step ends, ResetAllItemsAtStart writes "false" to all of them, and
/// OpenTargetBook and LevelCompleted read them. The per-region bool arrays only track how far the
/// current step has got.
/// </summary>
public class Level15Controller : MonoBehaviour {

	public Canvas Level15Canvas;
	public Canvas GameOverCanvas;
	public GameObject MainSidePanel;
	public GameObject MainCharacter;
	/// <summary>
	/// One tick per step, indexed 0 to 8 in step order; OpenTargetBook and HideTargetBook both
	/// assume nine entries.
	/// </summary>
	public GameObject[] TargetBookTicks;
	/// <summary>
	/// Index 0 is the short burst in ShowPopUpParticles and index 1 is the longer celebration used
	/// by the target book and LevelCompleted.
	/// </summary>
	public GameObject[] Particles;
	/// <summary>
	/// Entry i is the tool for step i+1, and at least nine entries are read. Finishing step i+1
	/// enables entry i+1 and hides the "ItemNaDragging" child of entry i.
	/// </summary>
	public GameObject[] MainSidePanelItems;
	/// <summary>
	/// Static copy of Particles, assigned in OnEnable so code without a reference to this instance
	/// can reach the same particle objects.
	/// </summary>
	public static GameObject[] ParticlesStatic;
	/// <summary>
	/// Sprite sets swapped onto MainCharacter children. For LipsImages, index 0 is the resting
	/// mouth, 1 is shown by ChangeCharacterMood and 2 by ChangeCharacterMoodDusingShaving.
	/// RashImages runs from 0 at reset through 1 and 2 while the cream wears off.
	/// </summary>
	public Sprite[] EyesImages;
	public Sprite[] ScissorImages;
	public Sprite[] LipsImages;
	public Sprite[] WaterImages;
	public Sprite[] RashImages;
	/// <summary>
	/// Pointer position in viewport space: x and y run from 0 to 1, with the origin at the
	/// bottom-left of the main camera's view. Every region test below compares against this value,
	/// which Update refreshes each frame.
	/// </summary>
	private Vector3 mousePos;
	/// <summary>
	/// One flag per face region for each step. The sizes (7, 8, 12, 12, 2 and 4) are set in
	/// OnEnable and must match the index ranges used in the coroutines and in ResetAllItemsAtStart.
	/// </summary>
	private bool[] isFullBeardRemoved;
	private bool[] isBeardRemoved;
	private bool[] isFoamApplied;
	private bool[] isFoamRemoved;
	private bool[] isRashCreamApplied;
	private bool[] isShaveLotionApplied;
	/// <summary>
	/// Becomes true once the fifth soap frame is shown. It stops further soap frames and is the
	/// only thing that lets the shower step run. RemoveSoapWithShower clears it again.
	/// </summary>
	private bool isSoapActive;
	/// <summary>
	/// Set when the last shower pass hides the soap, and consumed on the same pass, which clears
	/// both soap flags.
	/// </summary>
	private bool isSoapRemoved;

	/// <summary>
	/// Unity calls OnEnable before Start, so the flag arrays exist before ResetAllItemsAtStart
	/// clears them here. If this reset ran before OnEnable, the array loops would throw.
	/// </summary>
	void Start () {

		Debug.LogError ("Level15 is Activated.");

		// Start puts the canvas into camera space, and ShowGameOver puts it back to overlay before
		// hiding it.
		Level15Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
		// Loops the third background clip on the shared music source for as long as this level
		// runs.
		MusicBase.Instance.GetComponent<AudioSource> ().loop = true;
		MusicBase.Instance.GetComponent<AudioSource> ().clip = MusicBase.Instance.Background [2];
		MusicBase.Instance.GetComponent<AudioSource> ().Play ();
		ResetAllItemsAtStart ();
	}

	/// <summary>
	/// Marks level 15 as current, builds the region flag arrays, shows the device-specific
	/// tutorial, and starts every polling coroutine. From here on, game progress comes from those
	/// coroutines rather than from Update.
	/// </summary>
	void OnEnable () {

		PlayerPrefs.SetInt (SharedPreferences.CurrentLevelNo, 15);
		ParticlesStatic = Particles;
		HideLevel15Story ();
		isFullBeardRemoved = new bool[7];
		isBeardRemoved = new bool[8];
		isFoamApplied = new bool[12];
		isFoamRemoved = new bool[12];
		isRashCreamApplied = new bool[2];
		isShaveLotionApplied = new bool[4];

		// Only the exact string "iphone" picks the iPhone tutorial. Any other value from
		// CheckDeviceType falls through to the iPad one.
		if (MainMenuController.CheckDeviceType () == "iphone") {
			Level15Canvas.gameObject.transform.Find ("MainTutorial").gameObject.transform.Find ("iPhone").gameObject.SetActive (true);
		} else {
			Level15Canvas.gameObject.transform.Find ("MainTutorial").gameObject.transform.Find ("iPad").gameObject.SetActive (true);
		}

		// Fourteen coroutines start here, each polling on its own timer. They share state only
		// through fields, static drag flags and PlayerPrefs, so they can run in any order against
		// each other.
		StartCoroutine (RunEyesAnimation ());
		StartCoroutine (ShowHelpImages ());
		StartCoroutine (RunScissorAnim ());
		StartCoroutine (RemoveFullBeardWithScissor ());
		StartCoroutine (RemoveBeardWithTrimmer ());
		StartCoroutine (ShowSoapOnFace ());
		StartCoroutine (ShowWaterOnShower ());
		StartCoroutine (RemoveSoapWithShower ());
		StartCoroutine (ApplyShavingFoamOnFace ());
		StartCoroutine (RemoveShavingFoamOnFace ());
		StartCoroutine (ApplyRashCreamOnFace ());
		StartCoroutine (ApplyShaveLotionOnFace ());
		StartCoroutine (ApplyBandAid ());
		StartCoroutine (LevelCompleted ());
	}

	/// <summary>
	/// Copies the pointer's viewport position onto this object's transform and into mousePos. The
	/// coroutines sample it after their waits, so a region test sees where the pointer is at that
	/// moment, not where it was when the pass began.
	/// </summary>
	void Update () {

		transform.position = Camera.main.ScreenToViewportPoint (Input.mousePosition);
		mousePos = transform.position;

		if (Input.GetKeyDown(KeyCode.Mouse0))
		{
		}
	}

	/// <summary>
	/// Blinks every 5 seconds. Each pass shows EyesImages[1] for 0.25 s, restores [0], then starts
	/// a fresh copy of itself to schedule the next blink.
	/// </summary>
	IEnumerator RunEyesAnimation () {

		yield return new WaitForSeconds (5f);
		MainCharacter.gameObject.transform.Find ("Eyes").gameObject.transform.GetComponent<Image> ().sprite = EyesImages [1];
		yield return new WaitForSeconds (0.25f);
		MainCharacter.gameObject.transform.Find ("Eyes").gameObject.transform.GetComponent<Image> ().sprite = EyesImages [0];
		StopCoroutine (RunEyesAnimation ());
		StartCoroutine (RunEyesAnimation ());
	}

	/// <summary>
	/// Turns on the panel, top bar and target button, then lets ShowSidePanelAndCharacter reveal
	/// the panel items one by one.
	/// </summary>
	public void HideLevel15Story () {
		
		MainSidePanel.SetActive (true);
		Level15Canvas.gameObject.transform.Find ("TopBar").gameObject.SetActive (true);
		Level15Canvas.gameObject.transform.Find ("TargetButton").gameObject.SetActive (true);
		StartCoroutine (ShowSidePanelAndCharacter ());
	}

	/// <summary>
	/// An id of 1 stores "LevelScreenScene" as the scene to load next and moves to "SpecialScene".
	/// Any other id opens the store popup in place.
	/// </summary>
	public void onTopBarButtons (int id) {

		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
		if (id == 1) {
			Debug.Log ("Level15: HomeButton Pressed.");
			PlayerPrefs.SetString (SharedPreferences.LoadedScene, "LevelScreenScene");
			Application.LoadLevel ("SpecialScene");
		} else {
			Debug.Log ("Level15: StoreButton Pressed.");
			Level15Canvas.gameObject.transform.Find ("StorePopup").gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// The click sound plays right away. The book itself opens 0.5 s later through OpenTargetBook.
	/// </summary>
	public void showTargetBook () {

		Debug.Log ("Level15: TargetBook Opened.");
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
		StartCoroutine (OpenTargetBook ());
	}

	/// <summary>
	/// Ticks appear one at a time, 0.2 s apart, but only for finished steps. With steps 1, 2 and 5
	/// done, ticks 0, 1 and 4 show at about 0.7, 0.9 and 1.1 s after opening.
	/// </summary>
	IEnumerator OpenTargetBook () {

		yield return new WaitForSeconds (0.5f);
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);
		Level15Canvas.gameObject.transform.Find ("TargetBook").gameObject.SetActive (true);

		if (PlayerPrefs.GetString(SharedPreferences.isLevel15Item01Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			TargetBookTicks [0].SetActive (true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel15Item02Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			TargetBookTicks [1].SetActive (true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel15Item03Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			TargetBookTicks [2].SetActive (true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel15Item04Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			TargetBookTicks [3].SetActive (true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel15Item05Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			TargetBookTicks [4].SetActive (true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel15Item06Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			TargetBookTicks [5].SetActive (true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel15Item07Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			TargetBookTicks [6].SetActive (true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel15Item08Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			TargetBookTicks [7].SetActive (true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel15Item09Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			TargetBookTicks [8].SetActive (true);
		}

		// When all nine steps are done, the celebration particles and sound also fire, 0.5 s after
		// the last tick.
		if (PlayerPrefs.GetString(SharedPreferences.isLevel15Item01Completed) == "true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel15Item02Completed) == "true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel15Item03Completed) == "true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel15Item04Completed) == "true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel15Item05Completed) == "true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel15Item06Completed) == "true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel15Item07Completed) == "true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel15Item08Completed) == "true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel15Item09Completed) == "true") 
		{
			yield return new WaitForSeconds (0.5f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [1]);
			Particles[1].SetActive (true);
		}
	}

	/// <summary>
	/// Clears every tick so the next OpenTargetBook call replays the staggered reveal from an empty
	/// book.
	/// </summary>
	public void HideTargetBook () {

		Debug.Log ("Level15: TargetBook Closed.");
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
		for (int i = 0; i < 9; i++) {
			TargetBookTicks [i].SetActive (false);
		}
		Level15Canvas.gameObject.transform.Find ("TargetBook").gameObject.SetActive (false);
	}

	/// <summary>
	/// Reveal timing: BG after 0.5 s, then the nine items at 0.25 s steps (2.25 s), then the
	/// character after 1 s more, so tutorial 1 starts about 3.75 s in.
	/// </summary>
	IEnumerator ShowSidePanelAndCharacter () {
		
		MainSidePanel.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		MainSidePanel.gameObject.transform.Find ("BG").gameObject.SetActive (true);
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);
		for (int i = 0; i < 9; i++) {
			yield return new WaitForSeconds (0.25f);
			MainSidePanelItems [i].SetActive (true);
		}
		yield return new WaitForSeconds (1f);
		MainCharacter.SetActive (true);
		TutorialManagerMain15.Instance.StartTutorial (1);
	}

	/// <summary>
	/// Every 0.1 s, chooses the help picture for the tool being dragged, or hides the help image
	/// when nothing is dragged. If more than one drag flag were true, the last matching check below
	/// would set the sprite.
	/// </summary>
	IEnumerator ShowHelpImages () {

		yield return new WaitForSeconds (0.1f);
		if (DragsHandler15.isScissorDragging || 
			DragsHandler15.isTrimmerDragging ||
			DragsHandler15.isSoapDragging ||
			DragsHandler15.isShowerDragging ||
			DragsHandler15.isFoamDragging ||
			DragsHandler15.isRazorDragging ||
			DragsHandler15.isRashCreamDragging ||
			DragsHandler15.isShaveLotionDragging ||
			DragsHandler15.isBandDragging) 
		{
			if (DragsHandler15.isScissorDragging) {
				// Each pass loads the sprite again with Resources.Load, from the
				// GamePlayScene/Level15/Help folder, named help_1 to help_9 in step order.
				Level15Canvas.gameObject.transform.Find ("Help").GetComponent<Image> ().sprite = Resources.Load <Sprite>("GamePlayScene/Level15/Help/help_1");
			}
			if (DragsHandler15.isTrimmerDragging) {
				Level15Canvas.gameObject.transform.Find ("Help").GetComponent<Image> ().sprite = Resources.Load <Sprite>("GamePlayScene/Level15/Help/help_2");
			}
			if (DragsHandler15.isSoapDragging) {
				Level15Canvas.gameObject.transform.Find ("Help").GetComponent<Image> ().sprite = Resources.Load <Sprite>("GamePlayScene/Level15/Help/help_3");
			}
			if (DragsHandler15.isShowerDragging) {
				Level15Canvas.gameObject.transform.Find ("Help").GetComponent<Image> ().sprite = Resources.Load <Sprite>("GamePlayScene/Level15/Help/help_4");
			}
			if (DragsHandler15.isFoamDragging) {
				Level15Canvas.gameObject.transform.Find ("Help").GetComponent<Image> ().sprite = Resources.Load <Sprite>("GamePlayScene/Level15/Help/help_5");
			}
			if (DragsHandler15.isRazorDragging) {
				Level15Canvas.gameObject.transform.Find ("Help").GetComponent<Image> ().sprite = Resources.Load <Sprite>("GamePlayScene/Level15/Help/help_6");
			}
			if (DragsHandler15.isRashCreamDragging) {
				Level15Canvas.gameObject.transform.Find ("Help").GetComponent<Image> ().sprite = Resources.Load <Sprite>("GamePlayScene/Level15/Help/help_7");
			}
			if (DragsHandler15.isShaveLotionDragging) {
				Level15Canvas.gameObject.transform.Find ("Help").GetComponent<Image> ().sprite = Resources.Load <Sprite>("GamePlayScene/Level15/Help/help_8");
			}
			if (DragsHandler15.isBandDragging) {
				Level15Canvas.gameObject.transform.Find ("Help").GetComponent<Image> ().sprite = Resources.Load <Sprite>("GamePlayScene/Level15/Help/help_9");
			}
			Level15Canvas.gameObject.transform.Find ("Help").gameObject.SetActive (true);
		} else {
			Level15Canvas.gameObject.transform.Find ("Help").gameObject.SetActive (false);
		}
		// Starting a fresh copy of this coroutine at the end of each pass is the looping pattern
		// used by all the polling coroutines in this class.
		StopCoroutine (ShowHelpImages ());
		StartCoroutine (ShowHelpImages ());
	}

	/// <summary>
	/// Step 1. While the scissor is dragged and the step is open, each of the seven checks waits
	/// 0.5 s and hides one FullBeard piece if the pointer is moving inside that piece's rectangle.
	/// The flag indexes don't match the child names: flags 0 to 6 cover children "6", "1", "2",
	/// "3", "4", "7" and "5".
	/// </summary>
	IEnumerator RemoveFullBeardWithScissor () {

		yield return new WaitForSeconds (0.1f);
		if (DragsHandler15.isScissorDragging && PlayerPrefs.GetString (SharedPreferences.isLevel15Item01Completed) != "true") {
			// Example: a pointer held moving at (0.35, 0.2) meets the first three rectangles, so
			// pieces "6", "1" and "2" vanish about 0.5, 1.0 and 1.5 s into the pass. Pieces on the
			// right need x of at least 0.4 or 0.6.
			if (DragsHandler15.isScissorMoving && mousePos.x >= 0.2f && mousePos.x <= 0.6f && mousePos.y <= 0.3f) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("FullBeard").gameObject.transform.Find ("6").gameObject.SetActive (false);
				isFullBeardRemoved [0] = true;
			}
			if (DragsHandler15.isScissorMoving && mousePos.x >= 0.3f && mousePos.x <= 0.7f && mousePos.y <= 0.3f) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("FullBeard").gameObject.transform.Find ("1").gameObject.SetActive (false);
				isFullBeardRemoved [1] = true;
			}
			if (DragsHandler15.isScissorMoving && mousePos.x >= 0.3f && mousePos.x <= 0.7f && mousePos.y <= 0.3f) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("FullBeard").gameObject.transform.Find ("2").gameObject.SetActive (false);
				isFullBeardRemoved [2] = true;
			}
			if (DragsHandler15.isScissorMoving && mousePos.x >= 0.4f && mousePos.x <= 0.9f && mousePos.y <= 0.2f) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("FullBeard").gameObject.transform.Find ("3").gameObject.SetActive (false);
				isFullBeardRemoved [3] = true;
			}
			if (DragsHandler15.isScissorMoving && mousePos.x >= 0.6f && mousePos.x <= 1f && mousePos.y <= 0.3f) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("FullBeard").gameObject.transform.Find ("4").gameObject.SetActive (false);
				isFullBeardRemoved [4] = true;
			}
			if (DragsHandler15.isScissorMoving && mousePos.x >= 0.6f && mousePos.x <= 1f && mousePos.y <= 0.3f) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("FullBeard").gameObject.transform.Find ("7").gameObject.SetActive (false);
				isFullBeardRemoved [5] = true;
			}
			if (DragsHandler15.isScissorMoving && mousePos.x >= 0.6f && mousePos.x <= 1f && mousePos.y <= 0.4f) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("FullBeard").gameObject.transform.Find ("5").gameObject.SetActive (false);
				isFullBeardRemoved [6] = true;
			}
		}

		// This check runs on every pass, even when the scissor isn't dragged. The flags are
		// cleared first so the completion block can't fire again, and the step key then blocks
		// further cutting.
		if (isFullBeardRemoved [0] == true && isFullBeardRemoved [1] == true && isFullBeardRemoved [2] == true &&
		    isFullBeardRemoved [3] == true && isFullBeardRemoved [4] == true && isFullBeardRemoved [5] == true && isFullBeardRemoved [6] == true) {
			for (int i = 0; i < 7; i++) {
				isFullBeardRemoved [i] = false;
			}
			PlayRandomBoyVoices ();
			PlayerPrefs.SetString (SharedPreferences.isLevel15Item01Completed, "true");
			// Unlocks tool index 1, the trimmer. Its drag handler and button start disabled in
			// ResetAllItemsAtStart.
			MainSidePanelItems [1].GetComponent<DragsHandler15> ().enabled = true;
			MainSidePanelItems [1].GetComponent<Button> ().interactable = true;
			yield return new WaitForSeconds (0.2f);
			MainSidePanelItems [0].gameObject.transform.Find ("Item1aDragging").gameObject.SetActive (false);
            StartCoroutine(ChangeCharacterMood());
            StartCoroutine (StartTargetButtonAnim ());
			StopAllMainTutorials ();
			TutorialManagerMain15.Instance.StartTutorial (2);
		}
		StopCoroutine (RemoveFullBeardWithScissor ());
		StartCoroutine (RemoveFullBeardWithScissor ());
	}

	/// <summary>
	/// While the scissor is held, it alternates between ScissorImages[1] and [0], with a different
	/// snip sound on each change. With the 0.1 s poll, one cycle takes about 0.7 s.
	/// </summary>
	IEnumerator RunScissorAnim () {

		yield return new WaitForSeconds (0.1f);
		if (DragsHandler15.isScissorDragging) {
			yield return new WaitForSeconds (0.35f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Scissor [0]);
			MainSidePanelItems [0].gameObject.transform.Find ("Item1aDragging").GetComponent<Image> ().sprite = ScissorImages [1];
			yield return new WaitForSeconds (0.25f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Scissor [1]);
			MainSidePanelItems [0].gameObject.transform.Find ("Item1aDragging").GetComponent<Image> ().sprite = ScissorImages [0];
		}
		StopCoroutine (RunScissorAnim ());
		StartCoroutine (RunScissorAnim ());
	}

	/// <summary>
	/// Step 2 works like step 1 over eight Beard pieces. Flags 6 and 7 map to children "8" and "7".
	/// The trimmer sound is played again on every pass while the tool is dragged.
	/// </summary>
	IEnumerator RemoveBeardWithTrimmer () {

		yield return new WaitForSeconds (0.1f);
		if (DragsHandler15.isTrimmerDragging && PlayerPrefs.GetString (SharedPreferences.isLevel15Item02Completed) != "true") {
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.BeardTrimmer);
			if (DragsHandler15.isTrimmerMoving && mousePos.x >= 0.2f && mousePos.x <= 0.6f && mousePos.y <= 0.4f) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("Beard").gameObject.transform.Find ("1").gameObject.SetActive (false);
				isBeardRemoved [0] = true;
			}
			if (DragsHandler15.isTrimmerMoving && mousePos.x >= 0.3f && mousePos.x <= 0.7f && mousePos.y <= 0.4f) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("Beard").gameObject.transform.Find ("2").gameObject.SetActive (false);
				isBeardRemoved [1] = true;
			}
			if (DragsHandler15.isTrimmerMoving && mousePos.x >= 0.3f && mousePos.x <= 0.7f && mousePos.y <= 0.4f) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("Beard").gameObject.transform.Find ("3").gameObject.SetActive (false);
				isBeardRemoved [2] = true;
			}
			if (DragsHandler15.isTrimmerMoving && mousePos.x >= 0.4f && mousePos.x <= 0.9f && mousePos.y <= 0.3f) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("Beard").gameObject.transform.Find ("4").gameObject.SetActive (false);
				isBeardRemoved [3] = true;
			}
			if (DragsHandler15.isTrimmerMoving && mousePos.x >= 0.6f && mousePos.x <= 1f && mousePos.y <= 0.4f) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("Beard").gameObject.transform.Find ("5").gameObject.SetActive (false);
				isBeardRemoved [4] = true;
			}
			if (DragsHandler15.isTrimmerMoving && mousePos.x >= 0.6f && mousePos.x <= 1f && mousePos.y <= 0.4f) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("Beard").gameObject.transform.Find ("6").gameObject.SetActive (false);
				isBeardRemoved [5] = true;
			}
			if (DragsHandler15.isTrimmerMoving && mousePos.x >= 0.6f && mousePos.x <= 1f && mousePos.y <= 0.5f) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("Beard").gameObject.transform.Find ("8").gameObject.SetActive (false);
				isBeardRemoved [6] = true;
			}
			if (DragsHandler15.isTrimmerMoving && mousePos.x >= 0.6f && mousePos.x <= 1f && mousePos.y <= 0.5f) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("Beard").gameObject.transform.Find ("7").gameObject.SetActive (false);
				isBeardRemoved [7] = true;
			}
		}

		// On completion the looping trimmer sound is stopped through SoundManager before the usual
		// voice, progress key, unlock of tool index 2 and tutorial 3.
		if (isBeardRemoved [0] == true && isBeardRemoved [1] == true && isBeardRemoved [2] == true &&
		    isBeardRemoved [3] == true && isBeardRemoved [4] == true && isBeardRemoved [5] == true &&
		    isBeardRemoved [6] == true && isBeardRemoved [7] == true) {
			for (int i = 0; i < 8; i++) {
				isBeardRemoved [i] = false;
			}
			SoundManager.Instance.StopSound(SoundManager.Instance.BeardTrimmer);
			PlayRandomBoyVoices ();
			PlayerPrefs.SetString (SharedPreferences.isLevel15Item02Completed, "true");
			MainSidePanelItems [2].GetComponent<DragsHandler15> ().enabled = true;
			MainSidePanelItems [2].GetComponent<Button> ().interactable = true;
			yield return new WaitForSeconds (0.2f);
			MainSidePanelItems [1].gameObject.transform.Find ("Item2aDragging").gameObject.SetActive (false);
            StartCoroutine(ChangeCharacterMood());
            StartCoroutine (StartTargetButtonAnim ());
			StopAllMainTutorials ();
			TutorialManagerMain15.Instance.StartTutorial (3);
		}
		StopCoroutine (RemoveBeardWithTrimmer ());
		StartCoroutine (RemoveBeardWithTrimmer ());
	}

	/// <summary>
	/// Step 3 counts soap frames in the PlayerPrefs int "soaponface" instead of a field, on a 0.5 s
	/// poll. Each pass with the soap moving inside x 0.3–0.9 and y 0.1–0.4 shows the next frame.
	/// </summary>
	IEnumerator ShowSoapOnFace () {

		yield return new WaitForSeconds (0.5f);
		if (DragsHandler15.isSoapDragging && isSoapActive == false && PlayerPrefs.GetString (SharedPreferences.isLevel15Item03Completed) != "true") {
			if (DragsHandler15.isSoapMoving && mousePos.x >= 0.3f && mousePos.x <= 0.9f && mousePos.y >= 0.1f && mousePos.y <= 0.4f) {
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Dragging);
				yield return new WaitForSeconds (0.25f);
				MainCharacter.gameObject.transform.Find ("Soap").gameObject.SetActive (true);
				int loopPos = PlayerPrefs.GetInt ("soaponface", 0);
				yield return new WaitForSeconds (0.6f);
				// The frame number is one above the stored count. Five passes from 0 load Soap/1
				// through Soap/5, and when the count reaches 5 the soap becomes active and tool
				// index 3 unlocks.
				int imgNum = loopPos + 1;
				MainCharacter.gameObject.transform.Find ("Soap").GetComponent<Image> ().sprite = Resources.Load <Sprite>("GamePlayScene/Level15/Character/Soap/"+imgNum);
				loopPos = loopPos + 1;
				PlayerPrefs.SetInt ("soaponface", loopPos);
				if (loopPos == 5) {
					isSoapActive = true;
					MainSidePanelItems [3].GetComponent<DragsHandler15> ().enabled = true;
					MainSidePanelItems [3].GetComponent<Button> ().interactable = true;
				}
			}
		}
		// This block runs on every pass while the soap stays active, until the shower step clears
		// isSoapActive. It keeps rewriting the step key and resetting the counter to 0, so a later
		// soap round starts again from frame 1.
		if (isSoapActive == true) {
			PlayerPrefs.SetString (SharedPreferences.isLevel15Item03Completed, "true");
			yield return new WaitForSeconds (0.2f);
			MainSidePanelItems [2].gameObject.transform.Find ("Item3aDragging").gameObject.SetActive (false);

			// The "tutorial" key makes tutorial 4 start only once per level run.
			// ResetAllItemsAtStart sets it back to "false".
			if (PlayerPrefs.GetString ("tutorial") != "true") {
				PlayerPrefs.SetString ("tutorial", "true");
				StopAllMainTutorials ();
				TutorialManagerMain15.Instance.StartTutorial (4);
			}
			PlayerPrefs.SetInt ("soaponface", 0);
		}
		StopCoroutine (ShowSoapOnFace ());
		StartCoroutine (ShowSoapOnFace ());
	}

	/// <summary>
	/// Step 4 walks the soap frames backwards using the PlayerPrefs int "showeronface", which
	/// defaults to 4. A pass counts only while the soap is active and the shower is moving inside x
	/// 0.2–0.9, y 0.05–0.5.
	/// </summary>
	IEnumerator RemoveSoapWithShower () {

		yield return new WaitForSeconds (0.5f);
		if (DragsHandler15.isShowerDragging && isSoapActive == true) {
			if (DragsHandler15.isShowerMoving && mousePos.x >= 0.2f && mousePos.x <= 0.9f && mousePos.y >= 0.05f && mousePos.y <= 0.5f) {
				yield return new WaitForSeconds (0.5f);
				int loopPos = PlayerPrefs.GetInt ("showeronface", 4);
				yield return new WaitForSeconds (1f);
				// Trace from 4: the passes load frames 5, 4, 3, 2 and 1, leaving counts 3, 2, 1, 0
				// and -1. On the fifth pass the count drops below zero, so the soap is hidden.
				// Spots are hidden on the first qualifying pass.
				int imgNum = loopPos + 1;
				MainCharacter.gameObject.transform.Find ("Soap").GetComponent<Image> ().sprite = Resources.Load <Sprite>("GamePlayScene/Level15/Character/Soap/"+imgNum);
				loopPos = loopPos - 1;
				PlayerPrefs.SetInt ("showeronface", loopPos);
				MainCharacter.gameObject.transform.Find ("Spots").gameObject.SetActive (false);
				if (loopPos < 0) {
					MainCharacter.gameObject.transform.Find ("Soap").gameObject.SetActive (false);
					isSoapRemoved = true;
				}
			}
		}

		// Clearing isSoapActive here also stops the repeating block in ShowSoapOnFace. The counter
		// goes back to 4 for any later shower round.
		if (isSoapRemoved == true) {
			isSoapRemoved = false;
			isSoapActive = false;
			PlayRandomBoyVoices ();
			PlayerPrefs.SetString (SharedPreferences.isLevel15Item04Completed, "true");
			// Tool index 4 becomes draggable only when pro tool 15A is unlocked, but its button
			// becomes interactable either way.
			if (PlayerPrefs.GetString (SharedPreferences.isProTool15AUnlocked) == "true") {
				MainSidePanelItems [4].GetComponent<DragsHandler15> ().enabled = true;
			}
			MainSidePanelItems [4].GetComponent<Button> ().interactable = true;
			yield return new WaitForSeconds (0.2f);
			MainSidePanelItems [3].gameObject.transform.Find ("Item4aDragging").gameObject.SetActive (false);
            StartCoroutine(ChangeCharacterMood());
            StartCoroutine (StartTargetButtonAnim ());
			StopAllMainTutorials ();
			TutorialManagerMain15.Instance.StartTutorial (5);
			PlayerPrefs.SetInt ("showeronface", 4);
		}
		StopCoroutine (RemoveSoapWithShower ());
		StartCoroutine (RemoveSoapWithShower ());
	}

	IEnumerator ShowWaterOnShower () {

		yield return new WaitForSeconds (0.5f);
		// The three water frames show 0.15 s apart on each pass while the shower is dragged; the
		// restart below begins the next pass.
		if (DragsHandler15.isShowerDragging) {
			for (int i = 0; i < 3; i++) {
				yield return new WaitForSeconds (0.15f);
				MainSidePanelItems [3].gameObject.transform.Find ("Item4aDragging").gameObject.transform.Find ("Water").GetComponent<Image> ().sprite = WaterImages [i];
			}
		}
		StopCoroutine (ShowWaterOnShower ());
		StartCoroutine (ShowWaterOnShower ());
	}

	/// <summary>
	/// Step 5. Twelve foam patches, named "0" to "11" under ShaveFoam, each with its own rectangle,
	/// at most 0.25 s apart. The false check on each flag means a patch is shown only once per
	/// round.
	/// </summary>
	IEnumerator ApplyShavingFoamOnFace () {

		yield return new WaitForSeconds (0.1f);
		if (DragsHandler15.isFoamDragging && PlayerPrefs.GetString (SharedPreferences.isLevel15Item05Completed) != "true") {
			if (DragsHandler15.isFoamMoving && mousePos.x >= 0.5f && mousePos.x <= 0.8f && mousePos.y >= 0.1f && mousePos.y <= 0.3f && isFoamApplied [0] == false) {
				yield return new WaitForSeconds (0.25f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("0").gameObject.SetActive (true);
				isFoamApplied [0] = true;
			}
			if (DragsHandler15.isFoamMoving && mousePos.x >= 0.4f && mousePos.x <= 0.7f && mousePos.y >= 0.1f && mousePos.y <= 0.3f && isFoamApplied [1] == false) {
				yield return new WaitForSeconds (0.25f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("1").gameObject.SetActive (true);
				isFoamApplied [1] = true;
			}
			if (DragsHandler15.isFoamMoving && mousePos.x >= 0.4f && mousePos.x <= 0.7f && mousePos.y >= 0.2f && mousePos.y <= 0.3f && isFoamApplied [2] == false) {
				yield return new WaitForSeconds (0.25f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("2").gameObject.SetActive (true);
				isFoamApplied [2] = true;
			}
			if (DragsHandler15.isFoamMoving && mousePos.x >= 0.5f && mousePos.x <= 0.8f && mousePos.y >= 0.1f && mousePos.y <= 0.3f && isFoamApplied [3] == false) {
				yield return new WaitForSeconds (0.25f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("3").gameObject.SetActive (true);
				isFoamApplied [3] = true;
			}
			if (DragsHandler15.isFoamMoving && mousePos.x >= 0.5f && mousePos.x <= 0.9f && mousePos.y >= 0.2f && mousePos.y <= 0.4f && isFoamApplied [4] == false) {
				yield return new WaitForSeconds (0.25f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("4").gameObject.SetActive (true);
				isFoamApplied [4] = true;
			}
			if (DragsHandler15.isFoamMoving && mousePos.x >= 0.4f && mousePos.x <= 0.6f && mousePos.y >= 0.2f && mousePos.y <= 0.4f && isFoamApplied [5] == false) {
				yield return new WaitForSeconds (0.25f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("5").gameObject.SetActive (true);
				isFoamApplied [5] = true;
			}
			if (DragsHandler15.isFoamMoving && mousePos.x >= 0.7f && mousePos.x <= 1f && mousePos.y >= 0.2f && mousePos.y <= 0.4f && isFoamApplied [6] == false) {
				yield return new WaitForSeconds (0.25f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("6").gameObject.SetActive (true);
				isFoamApplied [6] = true;
			}
			if (DragsHandler15.isFoamMoving && mousePos.x >= 0.6f && mousePos.x <= 0.9f && mousePos.y >= 0.1f && mousePos.y <= 0.3f && isFoamApplied [7] == false) {
				yield return new WaitForSeconds (0.25f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("7").gameObject.SetActive (true);
				isFoamApplied [7] = true;
			}
			if (DragsHandler15.isFoamMoving && mousePos.x >= 0.6f && mousePos.x <= 0.8f && mousePos.y >= 0.1f && mousePos.y <= 0.3f && isFoamApplied [8] == false) {
				yield return new WaitForSeconds (0.25f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("8").gameObject.SetActive (true);
				isFoamApplied [8] = true;
			}
			if (DragsHandler15.isFoamMoving && mousePos.x >= 0.5f && mousePos.x <= 0.7f && mousePos.y >= 0.2f && mousePos.y <= 0.3f && isFoamApplied [9] == false) {
				yield return new WaitForSeconds (0.25f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("9").gameObject.SetActive (true);
				isFoamApplied [9] = true;
			}
			if (DragsHandler15.isFoamMoving && mousePos.x >= 0.4f && mousePos.x <= 0.7f && mousePos.y >= 0.2f && mousePos.y <= 0.3f && isFoamApplied [10] == false) {
				yield return new WaitForSeconds (0.25f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("10").gameObject.SetActive (true);
				isFoamApplied [10] = true;
			}
			if (DragsHandler15.isFoamMoving && mousePos.x >= 0.6f && mousePos.x <= 0.9f && mousePos.y >= 0.2f && mousePos.y <= 0.4f && isFoamApplied [11] == false) {
				yield return new WaitForSeconds (0.25f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("11").gameObject.SetActive (true);
				isFoamApplied [11] = true;
			}
		}

		// When all twelve patches are on, "Shave" is hidden and "Rash" is shown, so the rash shows
		// up for the cream step. Tool index 5 unlocks and tutorial 6 starts.
		if (isFoamApplied [0] == true && isFoamApplied [1] == true && isFoamApplied [2] == true && isFoamApplied [3] == true &&
			isFoamApplied [4] == true && isFoamApplied [5] == true && isFoamApplied [6] == true && isFoamApplied [7] == true &&
			isFoamApplied [8] == true && isFoamApplied [9] == true && isFoamApplied [10] == true && isFoamApplied [11] == true) {
			for (int i = 0; i < 12; i++) {
				isFoamApplied [i] = false;
			}
			PlayRandomBoyVoices ();
			PlayerPrefs.SetString (SharedPreferences.isLevel15Item05Completed, "true");
			MainSidePanelItems [5].GetComponent<DragsHandler15> ().enabled = true;
			MainSidePanelItems [5].GetComponent<Button> ().interactable = true;
			yield return new WaitForSeconds (0.2f);
			MainSidePanelItems [4].gameObject.transform.Find ("Item5aDragging").gameObject.SetActive (false);
			MainCharacter.gameObject.transform.Find ("Shave").gameObject.SetActive (false);
			MainCharacter.gameObject.transform.Find ("Rash").gameObject.SetActive (true);
			StopAllMainTutorials ();
			TutorialManagerMain15.Instance.StartTutorial (6);
		}
		StopCoroutine (ApplyShavingFoamOnFace ());
		StartCoroutine (ApplyShavingFoamOnFace ());
	}

	/// <summary>
	/// Step 6 reuses the foam rectangles and hides the same twelve patches with the razor, 0.3 s
	/// apart. Patches 2, 5, 9 and 11 also flash the wincing mouth.
	/// </summary>
	IEnumerator RemoveShavingFoamOnFace () {

		yield return new WaitForSeconds (0.1f);
		if (DragsHandler15.isRazorDragging && PlayerPrefs.GetString (SharedPreferences.isLevel15Item06Completed) != "true") {
			if (DragsHandler15.isRazorMoving && mousePos.x >= 0.5f && mousePos.x <= 0.8f && mousePos.y >= 0.1f && mousePos.y <= 0.3f && isFoamRemoved [0] == false) {
				yield return new WaitForSeconds (0.3f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("0").gameObject.SetActive (false);
				isFoamRemoved [0] = true;
			}
			if (DragsHandler15.isRazorMoving && mousePos.x >= 0.4f && mousePos.x <= 0.7f && mousePos.y >= 0.1f && mousePos.y <= 0.3f && isFoamRemoved [1] == false) {
				yield return new WaitForSeconds (0.3f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("1").gameObject.SetActive (false);
				isFoamRemoved [1] = true;
			}
			if (DragsHandler15.isRazorMoving && mousePos.x >= 0.4f && mousePos.x <= 0.7f && mousePos.y >= 0.2f && mousePos.y <= 0.3f && isFoamRemoved [2] == false) {
				yield return new WaitForSeconds (0.3f);
                // The mouth change runs as its own coroutine so the removal pass doesn't wait for
                // it.
                StartCoroutine(ChangeCharacterMoodDusingShaving());
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("2").gameObject.SetActive (false);
				isFoamRemoved [2] = true;
			}
			if (DragsHandler15.isRazorMoving && mousePos.x >= 0.5f && mousePos.x <= 0.8f && mousePos.y >= 0.1f && mousePos.y <= 0.3f && isFoamRemoved [3] == false) {
				yield return new WaitForSeconds (0.3f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("3").gameObject.SetActive (false);
				isFoamRemoved [3] = true;
			}
			if (DragsHandler15.isRazorMoving && mousePos.x >= 0.5f && mousePos.x <= 0.9f && mousePos.y >= 0.2f && mousePos.y <= 0.4f && isFoamRemoved [4] == false) {
				yield return new WaitForSeconds (0.3f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("4").gameObject.SetActive (false);
				isFoamRemoved [4] = true;
			}
			if (DragsHandler15.isRazorMoving && mousePos.x >= 0.4f && mousePos.x <= 0.6f && mousePos.y >= 0.2f && mousePos.y <= 0.4f && isFoamRemoved [5] == false) {
				yield return new WaitForSeconds (0.3f);
                StartCoroutine(ChangeCharacterMoodDusingShaving());
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("5").gameObject.SetActive (false);
				isFoamRemoved [5] = true;
			}
			if (DragsHandler15.isRazorMoving && mousePos.x >= 0.7f && mousePos.x <= 1f && mousePos.y >= 0.2f && mousePos.y <= 0.4f && isFoamRemoved [6] == false) {
				yield return new WaitForSeconds (0.3f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("6").gameObject.SetActive (false);
				isFoamRemoved [6] = true;
			}
			if (DragsHandler15.isRazorMoving && mousePos.x >= 0.6f && mousePos.x <= 0.9f && mousePos.y >= 0.1f && mousePos.y <= 0.3f && isFoamRemoved [7] == false) {
				yield return new WaitForSeconds (0.3f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("7").gameObject.SetActive (false);
				isFoamRemoved [7] = true;
			}
			if (DragsHandler15.isRazorMoving && mousePos.x >= 0.6f && mousePos.x <= 0.8f && mousePos.y >= 0.1f && mousePos.y <= 0.3f && isFoamRemoved [8] == false) {
				yield return new WaitForSeconds (0.3f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("8").gameObject.SetActive (false);
				isFoamRemoved [8] = true;
			}
			if (DragsHandler15.isRazorMoving && mousePos.x >= 0.5f && mousePos.x <= 0.7f && mousePos.y >= 0.2f && mousePos.y <= 0.3f && isFoamRemoved [9] == false) {
				yield return new WaitForSeconds (0.3f);
                StartCoroutine(ChangeCharacterMoodDusingShaving());
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("9").gameObject.SetActive (false);
				isFoamRemoved [9] = true;
			}
			if (DragsHandler15.isRazorMoving && mousePos.x >= 0.4f && mousePos.x <= 0.7f && mousePos.y >= 0.2f && mousePos.y <= 0.3f && isFoamRemoved [10] == false) {
				yield return new WaitForSeconds (0.3f);
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("10").gameObject.SetActive (false);
				isFoamRemoved [10] = true;
			}
			if (DragsHandler15.isRazorMoving && mousePos.x >= 0.6f && mousePos.x <= 0.9f && mousePos.y >= 0.2f && mousePos.y <= 0.4f && isFoamRemoved [11] == false) {
				yield return new WaitForSeconds (0.3f);
                StartCoroutine(ChangeCharacterMoodDusingShaving());
				MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find ("11").gameObject.SetActive (false);
				isFoamRemoved [11] = true;
			}
		}

		if (isFoamRemoved [0] == true && isFoamRemoved [1] == true && isFoamRemoved [2] == true && isFoamRemoved [3] == true &&
			isFoamRemoved [4] == true && isFoamRemoved [5] == true && isFoamRemoved [6] == true && isFoamRemoved [7] == true &&
			isFoamRemoved [8] == true && isFoamRemoved [9] == true && isFoamRemoved [10] == true && isFoamRemoved [11] == true) {
			for (int i = 0; i < 12; i++) {
				isFoamRemoved [i] = false;
			}
			PlayRandomBoyVoices ();
			PlayerPrefs.SetString (SharedPreferences.isLevel15Item06Completed, "true");
			// The same pro-tool check as the shower step, here using the 15B key for tool index 6.
			if (PlayerPrefs.GetString (SharedPreferences.isProTool15BUnlocked) == "true") {
				MainSidePanelItems [6].GetComponent<DragsHandler15> ().enabled = true;
			}
			MainSidePanelItems [6].GetComponent<Button> ().interactable = true;
			yield return new WaitForSeconds (0.2f);
			MainSidePanelItems [5].gameObject.transform.Find ("Item6aDragging").gameObject.SetActive (false);
            StartCoroutine(ChangeCharacterMood());
            StartCoroutine (StartTargetButtonAnim ());
			StopAllMainTutorials ();
			TutorialManagerMain15.Instance.StartTutorial (7);
		}
		StopCoroutine (RemoveShavingFoamOnFace ());
		StartCoroutine (RemoveShavingFoamOnFace ());
	}

	/// <summary>
	/// Step 7. Each of the two cream blobs appears when the tool moves over its rectangle. Once
	/// both are on, the flags are cleared and the timed RemoveRashCreamFromFace sequence finishes
	/// the step.
	/// </summary>
	IEnumerator ApplyRashCreamOnFace () {

		yield return new WaitForSeconds (0.1f);
		if (DragsHandler15.isRashCreamDragging && PlayerPrefs.GetString (SharedPreferences.isLevel15Item07Completed) != "true") {
			if (DragsHandler15.isRashCreamMoving && mousePos.x >= 0.4f && mousePos.x <= 0.7f && mousePos.y >= 0.2f && mousePos.y <= 0.4f) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("RashCream").gameObject.transform.Find ("C1").gameObject.SetActive (true);
				isRashCreamApplied [0] = true;
			}
			if (DragsHandler15.isRashCreamMoving && mousePos.x >= 0.7f && mousePos.x <= 0.9f && mousePos.y >= 0.2f && mousePos.y <= 0.4f) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("RashCream").gameObject.transform.Find ("C2").gameObject.SetActive (true);
				isRashCreamApplied [1] = true;
			}
		}
		// The flags are cleared before the 0.5 s wait so later passes don't start
		// RemoveRashCreamFromFace again.
		if (isRashCreamApplied [0] == true && isRashCreamApplied [1] == true) {
			isRashCreamApplied [0] = false;
			isRashCreamApplied [1] = false;
			yield return new WaitForSeconds (0.5f);
			MainSidePanelItems [6].gameObject.transform.Find ("Item7aDragging").gameObject.SetActive (false);
			StartCoroutine (RemoveRashCreamFromFace ());
		}
		StopCoroutine (ApplyRashCreamOnFace ());
		StartCoroutine (ApplyRashCreamOnFace ());
	}

	/// <summary>
	/// Runs once per start, with no restart. After 1.5 s, C1 goes and the rash changes to
	/// RashImages[1]. After 1 s more, C2 goes, the step is recorded and tool index 7 unlocks. After
	/// 0.2 s, the rash shows RashImages[2].
	/// </summary>
	IEnumerator RemoveRashCreamFromFace () {

		yield return new WaitForSeconds (1.50f);
		MainCharacter.gameObject.transform.Find ("RashCream").gameObject.transform.Find ("C1").gameObject.SetActive (false);
		MainCharacter.gameObject.transform.Find ("Rash").GetComponent<Image> ().sprite = RashImages [1];
		yield return new WaitForSeconds (1f);
		MainCharacter.gameObject.transform.Find ("RashCream").gameObject.transform.Find ("C2").gameObject.SetActive (false);
		PlayRandomBoyVoices ();
		PlayerPrefs.SetString (SharedPreferences.isLevel15Item07Completed, "true");
		MainSidePanelItems [7].GetComponent<DragsHandler15> ().enabled = true;
		MainSidePanelItems [7].GetComponent<Button> ().interactable = true;
		yield return new WaitForSeconds (0.2f);
		MainCharacter.gameObject.transform.Find ("Rash").GetComponent<Image> ().sprite = RashImages [2];
        StartCoroutine(ChangeCharacterMood());
        StartCoroutine (StartTargetButtonAnim ());
		StopAllMainTutorials ();
		TutorialManagerMain15.Instance.StartTutorial (8);
	}

	/// <summary>
	/// Step 8. All four checks use the same rectangle, so one pass with the lotion kept moving
	/// there can show L1, L2, L3 and L4 in turn, 0.5 s apart. Each sprite is loaded from Resources
	/// when it is shown.
	/// </summary>
	IEnumerator ApplyShaveLotionOnFace () {

		yield return new WaitForSeconds (0.1f);
		if (DragsHandler15.isShaveLotionDragging && PlayerPrefs.GetString (SharedPreferences.isLevel15Item08Completed) != "true") {
			if (DragsHandler15.isShaveLotionMoving && mousePos.x >= 0.5f && mousePos.x <= 0.8f && mousePos.y >= 0.1f && mousePos.y <= 0.3f && isShaveLotionApplied [0] == false) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("ShaveLotion").GetComponent<Image> ().sprite = Resources.Load <Sprite>("GamePlayScene/Level15/Character/ShavingLotion/L1");
				MainCharacter.gameObject.transform.Find ("ShaveLotion").gameObject.SetActive (true);
				isShaveLotionApplied [0] = true;
			}
			if (DragsHandler15.isShaveLotionMoving && mousePos.x >= 0.5f && mousePos.x <= 0.8f && mousePos.y >= 0.1f && mousePos.y <= 0.3f && isShaveLotionApplied [1] == false) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("ShaveLotion").GetComponent<Image> ().sprite = Resources.Load <Sprite>("GamePlayScene/Level15/Character/ShavingLotion/L2");
				MainCharacter.gameObject.transform.Find ("ShaveLotion").gameObject.SetActive (true);
				isShaveLotionApplied [1] = true;
			}
			if (DragsHandler15.isShaveLotionMoving && mousePos.x >= 0.5f && mousePos.x <= 0.8f && mousePos.y >= 0.1f && mousePos.y <= 0.3f && isShaveLotionApplied [2] == false) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("ShaveLotion").GetComponent<Image> ().sprite = Resources.Load <Sprite>("GamePlayScene/Level15/Character/ShavingLotion/L3");
				MainCharacter.gameObject.transform.Find ("ShaveLotion").gameObject.SetActive (true);
				isShaveLotionApplied [2] = true;
			}
			if (DragsHandler15.isShaveLotionMoving && mousePos.x >= 0.5f && mousePos.x <= 0.8f && mousePos.y >= 0.1f && mousePos.y <= 0.3f && isShaveLotionApplied [3] == false) {
				yield return new WaitForSeconds (0.5f);
				MainCharacter.gameObject.transform.Find ("ShaveLotion").GetComponent<Image> ().sprite = Resources.Load <Sprite>("GamePlayScene/Level15/Character/ShavingLotion/L4");
				MainCharacter.gameObject.transform.Find ("ShaveLotion").gameObject.SetActive (true);
				isShaveLotionApplied [3] = true;
			}
		}

		// About 2 s after the fourth layer, the rash and lotion are swapped for "Cuts", ready for
		// the band step. A fixed voice clip, BoyVoice[13], plays here in place of
		// PlayRandomBoyVoices.
		if (isShaveLotionApplied [0] == true && isShaveLotionApplied [1] == true && isShaveLotionApplied [2] == true && isShaveLotionApplied [3] == true) {
			for (int i = 0; i < 4; i++) {
				isShaveLotionApplied [i] = false;
			}
			yield return new WaitForSeconds (0.5f);
			MainSidePanelItems [7].gameObject.transform.Find ("Item8aDragging").gameObject.SetActive (false);
			yield return new WaitForSeconds (1.5f);
			MainCharacter.gameObject.transform.Find ("Cuts").gameObject.SetActive (true);
			MainCharacter.gameObject.transform.Find ("Rash").gameObject.SetActive (false);
			MainCharacter.gameObject.transform.Find ("ShaveLotion").gameObject.SetActive (false);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.BoyVoice [13]);
			PlayerPrefs.SetString (SharedPreferences.isLevel15Item08Completed, "true");
			MainSidePanelItems [8].GetComponent<DragsHandler15> ().enabled = true;
			MainSidePanelItems [8].GetComponent<Button> ().interactable = true;
            StartCoroutine(ChangeCharacterMood());
            StartCoroutine (StartTargetButtonAnim ());
			StopAllMainTutorials ();
			TutorialManagerMain15.Instance.StartTutorial (9);
		}
		StopCoroutine (ApplyShaveLotionOnFace ());
		StartCoroutine (ApplyShaveLotionOnFace ());
	}

	/// <summary>
	/// Step 9 doesn't test pointer regions itself. It mirrors the static Item15 flags set by other
	/// code, showing each band as its flag turns true, and finishes when all three are true.
	/// </summary>
	IEnumerator ApplyBandAid () {

		yield return new WaitForSeconds (0.1f);
		if (PlayerPrefs.GetString (SharedPreferences.isLevel15Item09Completed) != "true") {
			if (Item15.isBand1Reached == true) {
				MainCharacter.gameObject.transform.Find ("Bands").gameObject.transform.Find ("Band1").gameObject.SetActive (true);
			}
			if (Item15.isBand2Reached == true) {
				MainCharacter.gameObject.transform.Find ("Bands").gameObject.transform.Find ("Band2").gameObject.SetActive (true);
			}
			if (Item15.isBand3Reached == true) {
				MainCharacter.gameObject.transform.Find ("Bands").gameObject.transform.Find ("Band3").gameObject.SetActive (true);
			}
		}

		// Clearing the shared static flags keeps the completion from firing again on the next 0.1
		// s pass. ResetAllItemsAtStart clears them too.
		if (Item15.isBand1Reached == true && Item15.isBand2Reached == true && Item15.isBand3Reached == true) {
			Item15.isBand1Reached = false;
			Item15.isBand2Reached = false; 
			Item15.isBand3Reached = false;
			PlayRandomBoyVoices ();
			PlayerPrefs.SetString (SharedPreferences.isLevel15Item09Completed, "true");
            StartCoroutine(ChangeCharacterMood());
            StartCoroutine (StartTargetButtonAnim());
		}
		StopCoroutine (ApplyBandAid ());
		StartCoroutine (ApplyBandAid ());
	}

	/// <summary>
	/// A short reaction after a step: after 0.3 s it plays voice 31 and shows LipsImages[1] for 1 s
	/// before going back to the resting mouth.
	/// </summary>
	IEnumerator ChangeCharacterMood () {

		yield return new WaitForSeconds (0.3f);
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.BoyVoice [31]);
		MainCharacter.gameObject.transform.Find ("Lips").GetComponent<Image> ().sprite = LipsImages [1];
		yield return new WaitForSeconds (1f);
		MainCharacter.gameObject.transform.Find ("Lips").GetComponent<Image> ().sprite = LipsImages [0];
	}

    /// <summary>
    /// Shows the wincing mouth for 0.3 s. It has no starting delay, so the change is seen right
    /// away during a razor pass.
    /// </summary>
    IEnumerator ChangeCharacterMoodDusingShaving () {

        MainCharacter.gameObject.transform.Find ("Lips").GetComponent<Image> ().sprite = LipsImages [2];
        yield return new WaitForSeconds (0.3f);
        MainCharacter.gameObject.transform.Find ("Lips").GetComponent<Image> ().sprite = LipsImages [0];
    }

	/// <summary>
	/// This checks the static flag once, with no restart loop. If the flag is already true, it
	/// clears the flag and starts the target button animation.
	/// </summary>
	IEnumerator ShowParticlesAndMainTutorialAfterAllPimplesRemoved () {

		if (RemovePimplePopup.isAllPimplesRemoved == true) {
			yield return new WaitForSeconds (0.1f);
			RemovePimplePopup.isAllPimplesRemoved = false;
			StartCoroutine (StartTargetButtonAnim ());
		}
	}

	/// <summary>
	/// Polls every 0.1 s for all nine steps being done. Setting step 9 back to "false" at once
	/// makes the condition fail on later passes, so the ending runs once per completion.
	/// </summary>
	IEnumerator LevelCompleted () {

		yield return new WaitForSeconds (0.1f);
		if (PlayerPrefs.GetString (SharedPreferences.isLevel15Item01Completed) == "true" &&
		    PlayerPrefs.GetString (SharedPreferences.isLevel15Item02Completed) == "true" &&
		    PlayerPrefs.GetString (SharedPreferences.isLevel15Item03Completed) == "true" &&
		    PlayerPrefs.GetString (SharedPreferences.isLevel15Item04Completed) == "true" &&
		    PlayerPrefs.GetString (SharedPreferences.isLevel15Item05Completed) == "true" &&
		    PlayerPrefs.GetString (SharedPreferences.isLevel15Item06Completed) == "true" &&
		    PlayerPrefs.GetString (SharedPreferences.isLevel15Item07Completed) == "true" &&
		    PlayerPrefs.GetString (SharedPreferences.isLevel15Item08Completed) == "true" &&
		    PlayerPrefs.GetString (SharedPreferences.isLevel15Item09Completed) == "true") {

			PlayerPrefs.SetString (SharedPreferences.isLevel15Item09Completed, "false");
			yield return new WaitForSeconds (5f);
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);
			Level15Canvas.gameObject.transform.Find ("ThankUPopup").gameObject.SetActive (true);
			Particles[1].SetActive (true);
			// After the 5 s pause, the level's result is written to PlayerPrefs: LevelsWon is set
			// to 15, level 1 is marked unlocked and LockRemoved[1] is set. The celebration
			// particles then stay on for 7 s.
			PlayerPrefs.SetInt (SharedPreferences.LevelsWon, 15);
			PlayerPrefs.SetString (SharedPreferences.isLevel01Unlocked, "true");
			PlayerPrefs.SetString (SharedPreferences.LockRemoved [1], "true");
			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [1]);
			yield return new WaitForSeconds (7f);
			Particles[1].SetActive (false);
		}
		StopCoroutine (LevelCompleted ());
		StartCoroutine (LevelCompleted ());
	}

	/// <summary>
	/// Closes the thank-you popup and goes straight to the game-over canvas.
	/// </summary>
	public void OnThankUPopupBtn () {
		
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
		Level15Canvas.gameObject.transform.Find ("ThankUPopup").gameObject.SetActive (false);
		ShowGameOver ();
	}

	/// <summary>
	/// The render mode is switched back to overlay before the level canvas is hidden, which undoes
	/// what Start set.
	/// </summary>
	public void ShowGameOver () {
		
		Level15Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
		Level15Canvas.gameObject.SetActive (false);
		GameOverCanvas.gameObject.SetActive (true);
	}

	/// <summary>
	/// Plays the short particle burst (index 0) with its sound and turns it off after 1 s.
	/// </summary>
	IEnumerator ShowPopUpParticles () {

		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [0]);
		Particles[0].SetActive (true);
		yield return new WaitForSeconds (1f);
		Particles[0].SetActive (false);
	}

	/// <summary>
	/// Highlights the target button after each step: 0.75 s after the call, TargetButtonAnim is
	/// enabled for 3.5 s and then disabled again.
	/// </summary>
	IEnumerator StartTargetButtonAnim () {

		yield return new WaitForSeconds (0.75f);
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [1]);
		Level15Canvas.gameObject.transform.Find ("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim> ().enabled = true;
		yield return new WaitForSeconds (3.5f);
		Level15Canvas.gameObject.transform.Find ("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim> ().enabled = false;
	}

	/// <summary>
	/// Stops tutorial ids 1 to 9 inclusive, the same ids passed to StartTutorial, so only the
	/// tutorial started next stays active.
	/// </summary>
	public void StopAllMainTutorials () {
		for (int i = 1; i <= 9; i++) {
			TutorialManagerMain15.Instance.StopTutorial (i);
		}
	}

	public void StartMatch3Game () {
	}

	/// <summary>
	/// Only every second call plays a voice. The count is kept in the PlayerPrefs int "boycount",
	/// so the alternation carries across levels and runs. If the stored count is 0, the first call
	/// makes it 1 and stays silent, and the second makes it 2 and plays.
	/// </summary>
	public void PlayRandomBoyVoices () {

		// With int arguments, Random.Range excludes the upper bound, so num is 1, 2, 3 or 4.
		int num = Random.Range (1, 5);

		int m = PlayerPrefs.GetInt ("boycount",0);
		m++;
		PlayerPrefs.SetInt ("boycount", m);


		if (m % 2 == 0)
		{
			switch (num) {
			case 1:
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.BoyVoice [6]);
				break;
			case 2:
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.BoyVoice [27]);
				break;
			case 3:
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.BoyVoice [18]);
				break;
			case 4:
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.BoyVoice [21]);
				break;
			case 5:
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.BoyVoice [28]);
				break;
			default:
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.BoyVoice [20]);
				break;
			}
		}
	}

	/// <summary>
	/// Puts the level into its starting state: all nine step keys set to "false", every visual
	/// layer on the character hidden or reset, every region flag cleared, and every tool except the
	/// first locked. It needs the arrays that OnEnable creates.
	/// </summary>
	public void ResetAllItemsAtStart () {

		PlayerPrefs.SetString (SharedPreferences.isLevel15Item01Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel15Item02Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel15Item03Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel15Item04Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel15Item05Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel15Item06Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel15Item07Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel15Item08Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel15Item09Completed, "false");

		GameOverCanvas.gameObject.SetActive (false);
		StopAllMainTutorials ();
		PlayerPrefs.SetString ("tutorial", "false");
		Level15Canvas.gameObject.transform.Find ("Help").gameObject.SetActive (false);
		MainCharacter.gameObject.transform.Find ("Lips").GetComponent<Image> ().sprite = LipsImages [0];

		for (int i = 0; i < 9; i++) {
			TargetBookTicks [i].SetActive (false);
		}

		for (int i = 0; i < 7; i++) {
			isFullBeardRemoved [i] = false;
		}

		for (int i = 0; i < 8; i++) {
			isBeardRemoved [i] = false;
		}

		// The foam patch children are found by the loop index, so ShaveFoam must have children
		// named "0" to "11".
		for (int i = 0; i < 12; i++) {
			isFoamApplied [i] = false;
			isFoamRemoved [i] = false;
			MainCharacter.gameObject.transform.Find ("ShaveFoam").gameObject.transform.Find (i.ToString ()).gameObject.SetActive (false);
		}

		MainCharacter.gameObject.transform.Find ("Soap").gameObject.SetActive (false);
		isSoapActive = false;
		isSoapRemoved = false;
		// The rash sprite goes back to RashImages[0] before the object is hidden, so step 5 shows
		// the starting rash when it turns Rash on.
		MainCharacter.gameObject.transform.Find ("Rash").GetComponent<Image> ().sprite = RashImages [0];
		MainCharacter.gameObject.transform.Find ("Rash").gameObject.SetActive (false);
		MainCharacter.gameObject.transform.Find ("RashCream").gameObject.transform.Find ("C1").gameObject.SetActive (false);
		MainCharacter.gameObject.transform.Find ("RashCream").gameObject.transform.Find ("C2").gameObject.SetActive (false);
		isRashCreamApplied [0] = false;
		isRashCreamApplied [1] = false;

		Level15Canvas.gameObject.transform.Find ("ThankUPopup").gameObject.SetActive (false);
		for (int i = 0; i < 4; i++) {
			isShaveLotionApplied [i] = false;
		}

		MainCharacter.gameObject.transform.Find ("ShaveLotion").GetComponent<Image> ().sprite = Resources.Load <Sprite>("GamePlayScene/Level15/Character/ShavingLotion/L1");
		MainCharacter.gameObject.transform.Find ("ShaveLotion").gameObject.SetActive (false);
		MainCharacter.gameObject.transform.Find ("Cuts").gameObject.SetActive (false);
		MainCharacter.gameObject.transform.Find ("Bands").gameObject.transform.Find ("Band1").gameObject.SetActive (false);
		MainCharacter.gameObject.transform.Find ("Bands").gameObject.transform.Find ("Band2").gameObject.SetActive (false);
		MainCharacter.gameObject.transform.Find ("Bands").gameObject.transform.Find ("Band3").gameObject.SetActive (false);
		Item15.isBand1Reached = false;
		Item15.isBand2Reached = false;
		Item15.isBand3Reached = false;

		// The loop starts at 1, so tool index 0 (the scissor) stays usable as the only tool open
		// at the start. Indexes 1 to 8 are locked until their earlier step finishes.
		for (int i = 1; i < 9; i++) {
			MainSidePanelItems [i].GetComponent<DragsHandler15> ().enabled = false;
			MainSidePanelItems [i].GetComponent<Button> ().interactable = false;
		}
	}

}
