/*
 * Runs one level in which the player uses five side-panel items on a character. Each item's
 * completion is saved as the string "true" under its own PlayerPrefs key, and the level is won
 * when all five keys read "true". OnEnable starts coroutines that restart themselves at their end:
 * the blink, deodorant rubbing, towel wiping and the final win check. Update polls static flags
 * owned by other classes (Item07, DragsHandler07, the popups) every frame and starts coroutines
 * that act on them. It also writes the pointer position that the drag coroutines test. Each
 * completion path sets its key, pulses the target button and shows the main tutorial again; the
 * win check then resets the keys and swaps to the game-over canvas.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Level7Controller : MonoBehaviour
{
    public Canvas Level7Canvas;
	public Canvas GameOverCanvas;
	public GameObject Character;
    public GameObject MainSidePanel;
	/// <summary>
	/// Indexed 0 to 4 by the code: index 1 is the glass, 3 the deodorant and 4 the bread. At least
	/// five entries are needed, because ShowSidePanelAndChar and SaveAllPositions index up to 4.
	/// </summary>
	public GameObject[] MainSidePanelItems;
    /// <summary>
    /// One tick per item, in the same 0 to 4 order as the isLevel07ItemNNCompleted keys;
    /// OpenTargetBook and HideTargetBook assume five entries.
    /// </summary>
    public GameObject[] TargetBookTicks;
	/// <summary>
	/// Index 0 is the short burst shown for each finished item and index 1 the larger effect used
	/// on the target book and at the win.
	/// </summary>
	public GameObject[] Particles;
    public Sprite[] EatingFaceImages;  
    public Sprite[] BlowingBagImages;  
    public Sprite[] EyesImages;
	public Sprite[] SandwichImages;
	public Sprite[] GlassImages;
    public Sprite PanicImage;
    public Sprite HappyImage;
    public Sprite NormalImage;
    public Sprite SadImage;  
	public Sprite DrinkingImage;
	public Sprite EmptyDeoImage;
	public Sprite EmptyBreadImage;
	public Sprite EmptyGlassIcon;
	/// <summary>
	/// Static, so these are shared by every instance and keep their values while the component is
	/// disabled; ResetAllItemsAtStart clears only the two side flags.
	/// </summary>
	public static bool isLeftSmellRemoved;
	public static bool isRightSmellRemoved;
	public static bool isBothSmellsRemoved;
	public static bool isSudationRemoved;
	/// <summary>
	/// Plain fields, not saved to PlayerPrefs, so unlike TimeToRemoveSmell they start at zero for
	/// each new instance of the component.
	/// </summary>
	int LeftSmellRubs, RightSmellRubs;
	/// <summary>
	/// Viewport coordinates, where (0,0) is bottom-left and (1,1) top-right, written every frame by
	/// Update. The drag coroutines read it after their waits, so they test where the pointer is at
	/// that later moment.
	/// </summary>
	Vector3 mousePos;
    /// <summary>
    /// Static copy of whichever tutorial object OnEnable picked for the device, so the static
    /// StopMainTutorials can hide it without an instance.
    /// </summary>
    public static GameObject TutManagerMainStatic;
	public GameObject TutManagerMain;
	public GameObject TutManagerMainiPad;

	/// <summary>
	/// Runs once, after the first OnEnable, so the looping coroutines are already running when
	/// progress is cleared and the story panel opens.
	/// </summary>
	void Start()
    {
		Debug.LogError("Level07 is Activated.");
		ResetAllItemsAtStart();
		// ShowGameOver switches this back to ScreenSpaceOverlay before hiding the canvas.
		Level7Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
		MusicBase.Instance.GetComponent<AudioSource>().loop = true;
		MusicBase.Instance.GetComponent<AudioSource>().clip = MusicBase.Instance.Background [2];
		MusicBase.Instance.GetComponent<AudioSource>().Play ();
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Story_7);
		Level7Canvas.gameObject.transform.Find ("Story").gameObject.SetActive (true);
		// Kept disabled until EnableStoryCloseButton, started in OnEnable, turns it on 4 seconds
		// later.
		Level7Canvas.gameObject.transform.Find ("Story").gameObject.transform.Find ("Close").GetComponent<Button> ().interactable = false;
	}

    /// <summary>
    /// Runs on every enable. It records level 7 as the current level and picks the iPhone or iPad
    /// tutorial object from the device string, treating anything other than "iphone" as iPad. It
    /// then resets the scene objects before starting the coroutines that read them.
    /// </summary>
    void OnEnable()
    {
		PlayerPrefs.SetInt (SharedPreferences.CurrentLevelNo, 7);
		if (MainMenuController.CheckDeviceType () == "iphone") {
			TutManagerMainStatic = TutManagerMain;
		} else {
			TutManagerMainStatic = TutManagerMainiPad;
		}
		ResetAllObjects ();
        StartCoroutine(RunEyesAnim());
		StartCoroutine(EnableStoryCloseButton());
		StartCoroutine(RemoveSudationWithDraggingTowel ());
		StartCoroutine(RemoveSmellwithDraggingDeo ());
		StartCoroutine(RunFinalParticlesAnim());
    }

	/// <summary>
	/// Starts four new coroutines on every frame. Those whose flag is unset end at once or after
	/// their short wait, and the flag-reset inside each one makes only the first copy that sees a
	/// set flag act on it.
	/// </summary>
	void Update ()
	{
		mousePos = Camera.main.ScreenToViewportPoint (Input.mousePosition);
		if (Input.GetKeyDown (KeyCode.Mouse0)) {
			Debug.LogError ("Transform Pos: " + mousePos);
		}
		StartTutorialFromPopups ();
		StartCoroutine(ChangeFaceToHappyAfterCompletion());
		StartCoroutine(RunBlowingBagAnim());
		StartCoroutine(RunEatingSandwichAnim());
		StartCoroutine(StartDrinkingJuice());
		StartHandsTutorial ();
	}

    /// <summary>
    /// Loops for as long as the object runs: the eyes stay open 4.5 s, show EyesImages[1] for 0.35
    /// s, then go back to EyesImages[0]. Each pass ends by starting a fresh copy, which gives a
    /// 4.85 s cycle.
    /// </summary>
    IEnumerator RunEyesAnim()
    {
        yield return new WaitForSeconds(4.5f);
        Character.gameObject.transform.Find("Eyes").GetComponent<Image>().sprite = EyesImages[1];
        yield return new WaitForSeconds(0.35f);
        Character.gameObject.transform.Find("Eyes").GetComponent<Image>().sprite = EyesImages[0];
        StopCoroutine(RunEyesAnim());
        StartCoroutine(RunEyesAnim());
    }

    /// <summary>
    /// A copy starts every frame, so while all five keys read "true" each of those copies sets the
    /// happy face 1.5 s after it began; as soon as any key reads otherwise, new copies do nothing.
    /// </summary>
    IEnumerator ChangeFaceToHappyAfterCompletion()
    {
		if (PlayerPrefs.GetString (SharedPreferences.isLevel07Item01Completed) == "true" && PlayerPrefs.GetString (SharedPreferences.isLevel07Item02Completed) == "true" &&
		    PlayerPrefs.GetString (SharedPreferences.isLevel07Item03Completed) == "true" && PlayerPrefs.GetString (SharedPreferences.isLevel07Item04Completed) == "true" &&
		    PlayerPrefs.GetString (SharedPreferences.isLevel07Item05Completed) == "true") {
			yield return new WaitForSeconds (1.5f);
			Character.gameObject.transform.Find ("Face").GetComponent<Image> ().sprite = HappyImage;
		}
    }

	/// <summary>
	/// Started from OnEnable; the 4 s delay keeps the story on screen while its voice line plays
	/// before the player can close it.
	/// </summary>
	IEnumerator EnableStoryCloseButton()
	{
		yield return new WaitForSeconds(4f);
		Level7Canvas.gameObject.transform.Find ("Story").gameObject.transform.Find ("Close").GetComponent<Button> ().interactable = true;
	}

    /// <summary>
    /// Called when the story is closed. It shows the top bar, side panel and target button, then
    /// starts the panel reveal and, 2 s later, the main tutorial.
    /// </summary>
    public void HideLevel07Story()
    {
        Debug.Log("Level7: Story Closed.");
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
        Level7Canvas.gameObject.transform.Find("Story").gameObject.SetActive(false);
		MainSidePanel.SetActive (true);
		Level7Canvas.gameObject.transform.Find ("TopBar").gameObject.SetActive (true);
        Level7Canvas.gameObject.transform.Find("TargetButton").gameObject.SetActive(true);		StartCoroutine (ShowSidePanelAndChar ());
		StartCoroutine (MainTutorialAtStart ());
    }

	/// <summary>
	/// Timeline: background at 0.5 s, then panel items 0 to 4 at 0.25 s steps (the last at 1.75 s),
	/// the character at 2.75 s, and the smell and sudation effects at 3.75 s. Positions are saved
	/// only after every item has been shown, so SaveAllPositions reads the final layout.
	/// </summary>
	IEnumerator ShowSidePanelAndChar()
	{
		MainSidePanel.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		MainSidePanel.gameObject.transform.Find ("BG").gameObject.SetActive (true);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Popup_Open);
		for (int i = 0; i < 5; i++) {
			yield return new WaitForSeconds (0.25f);
			MainSidePanelItems [i].SetActive (true);
		}
		yield return new WaitForSeconds (1.0f);
		Character.SetActive (true);
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Stomach);
		yield return new WaitForSeconds (1.0f);
		Level7Canvas.gameObject.transform.Find ("SmellAnim").gameObject.SetActive (true);
		Level7Canvas.gameObject.transform.Find ("SudationAnim").gameObject.SetActive (true);
		SaveAllPositions ();
	}

    /// <summary>
    /// An id of 1 goes home by storing "LevelScreenScene" as the scene to load and then loading
    /// "SpecialScene"; every other id opens the store popup.
    /// </summary>
    public void onTopBarButtons(int id)
    {
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
        if (id == 1)
        {
            Debug.Log("Level7: HomeButton Pressed.");
			PlayerPrefs.SetString (SharedPreferences.LoadedScene, "LevelScreenScene");
            Application.LoadLevel("SpecialScene");
        }
        else
        {
            Debug.Log("Level7: StoreButton Pressed.");
            Level7Canvas.gameObject.transform.Find("StorePopup").gameObject.SetActive(true);
        }
    }

    public void showTargetBook()
    {
        Debug.Log("Level7: TargetBook Opened.");
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		StartCoroutine (OpenTargetBook());
    }

	/// <summary>
	/// Completed items get their ticks one after another, 0.2 s apart after the book opens at 0.5
	/// s. With items 1 and 3 done, for example, tick 0 shows at 0.7 s and tick 2 at 0.9 s. With all
	/// five done, Particles[1] shows 0.5 s after the last tick.
	/// </summary>
	IEnumerator OpenTargetBook()
	{
		yield return new WaitForSeconds (0.5f);
		Level7Canvas.gameObject.transform.Find ("TargetBook").gameObject.SetActive (true);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Popup_Open);
		if (PlayerPrefs.GetString (SharedPreferences.isLevel07Item01Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Tick);
			TargetBookTicks [0].SetActive (true);
		}
		if (PlayerPrefs.GetString (SharedPreferences.isLevel07Item02Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Tick);
			TargetBookTicks [1].SetActive (true);
		}
		if (PlayerPrefs.GetString (SharedPreferences.isLevel07Item03Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Tick);
			TargetBookTicks [2].SetActive (true);
		}
		if (PlayerPrefs.GetString (SharedPreferences.isLevel07Item04Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Tick);
			TargetBookTicks [3].SetActive (true);
		}
		if (PlayerPrefs.GetString (SharedPreferences.isLevel07Item05Completed) == "true") {
			yield return new WaitForSeconds (0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Tick);
			TargetBookTicks [4].SetActive (true);
		}
		if (PlayerPrefs.GetString (SharedPreferences.isLevel07Item01Completed) == "true" && PlayerPrefs.GetString (SharedPreferences.isLevel07Item02Completed) == "true" &&
			PlayerPrefs.GetString (SharedPreferences.isLevel07Item03Completed) == "true" && PlayerPrefs.GetString (SharedPreferences.isLevel07Item04Completed) == "true" &&
			PlayerPrefs.GetString (SharedPreferences.isLevel07Item05Completed) == "true") {
			yield return new WaitForSeconds (0.5f);
			Particles [1].SetActive (true);
		}
	}

    /// <summary>
    /// Turns every tick off so the next OpenTargetBook replays only the ticks for items done by
    /// then.
    /// </summary>
    public void HideTargetBook()
    {
        Debug.Log("Level07: TargetBook Closed.");
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
        for (int i = 0; i < 5; i++) {
            TargetBookTicks [i].SetActive (false);
        }
        Level7Canvas.gameObject.transform.Find("TargetBook").gameObject.SetActive(false);
    }

    /// <summary>
    /// The flag is cleared before any wait, so copies started on later frames skip it. The bag
    /// frames run 0,1,2,1,0,1,2,1,0 at 0.5 s each, which takes 4.5 s and needs at least three
    /// sprites. After that the BlowAir sound stops and item 1 is marked done.
    /// </summary>
    IEnumerator RunBlowingBagAnim()
    {
        if (Item07.isBlowingBagReached == true)
        {
            Item07.isBlowingBagReached = false;
            Character.gameObject.transform.Find("BlowingBag").gameObject.SetActive(true);
            for (int i = 0; i < 3; i++)
            {
                yield return new WaitForSeconds(0.5f);
                Character.gameObject.transform.Find("BlowingBag").GetComponent<Image>().sprite = BlowingBagImages[i];
            }
			for (int i = 1; i >= 0; i--)
            {
                yield return new WaitForSeconds(0.5f);
                Character.gameObject.transform.Find("BlowingBag").GetComponent<Image>().sprite = BlowingBagImages[i];
            }
			for (int i = 1; i < 3; i++)
			{
				yield return new WaitForSeconds(0.5f);
				Character.gameObject.transform.Find("BlowingBag").GetComponent<Image>().sprite = BlowingBagImages[i];
			}
			for (int i = 1; i >= 0; i--)
			{
				yield return new WaitForSeconds(0.5f);
				Character.gameObject.transform.Find("BlowingBag").GetComponent<Image>().sprite = BlowingBagImages[i];
			}
			yield return new WaitForSeconds (0.5f);
			SoundManager.Instance.StopSound (SoundManager.Instance.BlowAir);
            Character.gameObject.transform.Find("BlowingBag").gameObject.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.BoyVoice[7]);
            Character.gameObject.transform.Find("Face").GetComponent<Image>().sprite = NormalImage;
            Particles[0].SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
            PlayerPrefs.SetString(SharedPreferences.isLevel07Item01Completed, "true");
            StartCoroutine(StartTargetButtonAnim());
            StartCoroutine(StartMainTutorial());
            yield return new WaitForSeconds(1.0f);
            Particles[0].SetActive(false);
            Character.gameObject.transform.Find("Face").GetComponent<Image>().sprite = PanicImage;
        }
    }

	/// <summary>
	/// Hides the main tutorial so it does not overlap the deodorant popup.
	/// </summary>
	public void showDeoPopup()
	{
		Debug.Log("Level7: DeoDorand Popup Shown.");
		StopMainTutorials ();
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.L7_Item4);
		Level7Canvas.gameObject.transform.Find ("DeoPopup").gameObject.SetActive (true);
	}

	/// <summary>
	/// Each pass waits 0.2 s. If the deodorant is full and being dragged, it checks the left area
	/// after 0.3 s and then the right area after another 0.3 s. A counted rub plays three drag
	/// sounds 0.3 s apart, so one pass with both areas counted lasts about 2 s. The pass then
	/// starts a copy of itself.
	/// </summary>
	IEnumerator RemoveSmellwithDraggingDeo()
	{
		yield return new WaitForSeconds (0.2f);
		// The counter is read from PlayerPrefs on every pass, so rubs add up across passes and
		// across sessions. Each smell clears on an even count of its own side's rubs in this
		// level, e.g. its second and fourth.
		int TimeToRemoveSmell = PlayerPrefs.GetInt ("TimeToRemoveSmell", 0);
		if(DeoDorandPopup07.isDeoFull == true && DragsHandler07.isDeoDragging == true)
		{
			yield return new WaitForSeconds (0.3f);
			// Left area is the box from 0.1 to 0.3 on both viewport axes, near the bottom-left
			// corner.
			if (mousePos.x >= 0.1f && mousePos.x <= 0.3f && mousePos.y >= 0.1f && mousePos.y <= 0.3f) {
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Dragging);
				yield return new WaitForSeconds (0.3f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Dragging);
				yield return new WaitForSeconds (0.3f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Dragging);
				TimeToRemoveSmell++;
				PlayerPrefs.SetInt ("TimeToRemoveSmell", TimeToRemoveSmell);
				// Each side keeps its own count, so reaching both flags does not depend on the
				// order of the rubs.
				LeftSmellRubs++;
				if (LeftSmellRubs % 2 == 0) {
					isLeftSmellRemoved = true;
					TutorialManager07.StopTutorial (4);
					Level7Canvas.gameObject.transform.Find ("SmellAnim").gameObject.transform.Find ("smellLeft").GetComponent<Image> ().enabled = false;
				}
			}
			yield return new WaitForSeconds (0.3f);
			// Right area has no upper x or lower y bound: any point at 0.7 or more across and 0.3
			// or less up counts.
			if (mousePos.x >= 0.7f && mousePos.y <= 0.3f) {
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Dragging);
				yield return new WaitForSeconds (0.3f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Dragging);
				yield return new WaitForSeconds (0.3f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Dragging);
				TimeToRemoveSmell++;
				PlayerPrefs.SetInt ("TimeToRemoveSmell", TimeToRemoveSmell);
				RightSmellRubs++;
				if (RightSmellRubs % 2 == 0) {
					isRightSmellRemoved = true;
					TutorialManager07.StopTutorial (3);
					Level7Canvas.gameObject.transform.Find ("SmellAnim").gameObject.transform.Find ("smellright").GetComponent<Image> ().enabled = false;
				}
			}
		}
		// The side flags are cleared before the wait so the next pass cannot complete item 4 a
		// second time.
		if(isLeftSmellRemoved == true && isRightSmellRemoved == true)
		{
			isLeftSmellRemoved = false;
			isRightSmellRemoved = false;
			yield return new WaitForSeconds (1.0f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Particles[0]);
			Particles [0].SetActive (true);
			// Clearing isDeoFull makes the rub branch above skip until that flag is set true
			// again.
			DeoDorandPopup07.isDeoFull = false;
			isBothSmellsRemoved = true;
			PlayerPrefs.SetString (SharedPreferences.isLevel07Item04Completed, "true");
			StartCoroutine(StartTargetButtonAnim());
			StartCoroutine(StartMainTutorial());
			yield return new WaitForSeconds (0.5f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.GoodToGO);
			// Leaves panel item 3 with drag off and button on, the same state ResetAllObjects
			// sets.
			MainSidePanelItems [3].GetComponent<Image> ().sprite = EmptyDeoImage;
			MainSidePanelItems [3].GetComponent<DragsHandler07> ().enabled = false;
			MainSidePanelItems [3].GetComponent<Button> ().enabled = true;
			yield return new WaitForSeconds (1.0f);
			Particles [0].SetActive (false);
		}
		StopCoroutine (RemoveSmellwithDraggingDeo ());
		StartCoroutine (RemoveSmellwithDraggingDeo ());
	}

	/// <summary>
	/// Only needs the towel drag flag. After 1 s, a pointer inside the box from 0.3 to 0.7 across
	/// and 0.5 to 0.7 up counts one wipe, which plays two towel sounds 0.5 s apart. The count lives
	/// in PlayerPrefs and nothing here resets it, so it carries over between sessions.
	/// </summary>
	IEnumerator RemoveSudationWithDraggingTowel()
	{
		yield return new WaitForSeconds (0.1f);
		int TimeToRemoveSud = PlayerPrefs.GetInt ("TimeToRemoveSud", 0);
		if (DragsHandler07.isTowelDragging == true) {
			yield return new WaitForSeconds(1.0f);
			if (mousePos.x >= 0.3f && mousePos.x <= 0.7f && mousePos.y >= 0.5f && mousePos.y <= 0.7f) {
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Towel);
				yield return new WaitForSeconds (0.5f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Towel);
				yield return new WaitForSeconds (0.5f);
				TimeToRemoveSud++;
				PlayerPrefs.SetInt ("TimeToRemoveSud", TimeToRemoveSud);
				// Completes on each multiple of five. From a stored 0, wipes 1 to 4 do nothing and
				// wipe 5 sets the flag; from a stored 3, two wipes are enough.
				if (TimeToRemoveSud % 5 == 0) {
					isSudationRemoved = true;
				}
			}
		}
		// Marks item 3 done, hides the sudation effect and clears the flag so the next pass does
		// not repeat this.
		if (isSudationRemoved == true) {
			Particles [0].SetActive (true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Particles[0]);
			isSudationRemoved = false;
			Level7Canvas.gameObject.transform.Find ("SudationAnim").gameObject.SetActive (false);
			PlayerPrefs.SetString (SharedPreferences.isLevel07Item03Completed, "true");
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.GirlVoice [3]);
			StartCoroutine(StartTargetButtonAnim());
			StartCoroutine(StartMainTutorial());
			yield return new WaitForSeconds (1.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.FeelingBetter);
			Particles [0].SetActive (false);
		}
		StopCoroutine (RemoveSudationWithDraggingTowel ());
		StartCoroutine (RemoveSudationWithDraggingTowel ());
	}

	/// <summary>
	/// Opens the sandwich popup only when either the level's pro tool or all pro tools are stored
	/// as "true"; otherwise it shows the pro tool store.
	/// </summary>
	public void OpenSandwichPopup()
	{
		if (PlayerPrefs.GetString (SharedPreferences.isProTool07Unlocked) == "true" || 
			PlayerPrefs.GetString (SharedPreferences.isAllProToolsPurchased) == "true") {
			StopMainTutorials ();
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.L7_Item5);
			Level7Canvas.gameObject.transform.Find ("SandwichPopup").gameObject.SetActive (true);
		} else {
			Level7Canvas.gameObject.transform.Find ("ProToolStore").gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// The 0.5 s wait comes before the flag check, so the first copy that checks after Item07 sets
	/// the flag clears it. Four bites follow, 0.8 s apart; each bite starts the eating sound and
	/// the mouth animation, then shows SandwichImages[i], so the first bite shows frame 0.
	/// </summary>
	IEnumerator RunEatingSandwichAnim()
	{
		yield return new WaitForSeconds (0.5f);
		if (Item07.isReadySandwichReached == true) {
			Item07.isReadySandwichReached = false;
			Character.gameObject.transform.Find ("Sandwich").gameObject.SetActive (true);
			for (int i = 0; i < 4; i++) {
				SoundManager.Instance.PlaySoundInLoop (SoundManager.Instance.Eating);
				StartCoroutine (RunEatingMouthAnim ());
				yield return new WaitForSeconds (0.8f);
				Character.gameObject.transform.Find ("Sandwich").GetComponent<Image> ().sprite = SandwichImages [i];
				// Only true on the last bite (i = 3). It marks item 5 done 0.8 s after the
				// particles, then puts the sandwich back to frame 0 and the bread item into its
				// empty state.
				if (i >= 3) {
					Particles [0].SetActive (true);
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Particles [0]);
					yield return new WaitForSeconds (0.8f);
					PlayerPrefs.SetString (SharedPreferences.isLevel07Item05Completed, "true");
					SoundManager.Instance.StopSound (SoundManager.Instance.Eating);
					Character.gameObject.transform.Find ("Sandwich").gameObject.SetActive (false);
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.GirlVoice [12]);
					StartCoroutine (StartTargetButtonAnim ());
					StartCoroutine (StartMainTutorial());
					Character.gameObject.transform.Find ("Sandwich").GetComponent<Image> ().sprite = SandwichImages [0];
					Character.gameObject.transform.Find ("Face").GetComponent<Image> ().sprite = PanicImage;
					yield return new WaitForSeconds (0.4f);
					Character.gameObject.transform.Find ("Face").GetComponent<Image> ().sprite = NormalImage;
					yield return new WaitForSeconds (1.0f);
					Character.gameObject.transform.Find ("Face").GetComponent<Image> ().sprite = PanicImage;
					Particles [0].SetActive (false);
					MainSidePanelItems [4].GetComponent<DragsHandler07> ().enabled = false;
					MainSidePanelItems [4].GetComponent<Button> ().enabled = true;
					MainSidePanelItems [4].GetComponent<Image> ().sprite = EmptyBreadImage;
				}
			}
		}
	}

	/// <summary>
	/// Three face frames 0.3 s apart take 0.9 s, so each copy's last frame lands 0.1 s after the
	/// next bite has begun.
	/// </summary>
	IEnumerator RunEatingMouthAnim()
	{
		yield return new WaitForSeconds (0.3f);
		Character.gameObject.transform.Find ("Face").GetComponent<Image> ().sprite = EatingFaceImages [0];
		yield return new WaitForSeconds (0.3f);
		Character.gameObject.transform.Find ("Face").GetComponent<Image> ().sprite = EatingFaceImages [1];
		yield return new WaitForSeconds (0.3f);
		Character.gameObject.transform.Find ("Face").GetComponent<Image> ().sprite = EatingFaceImages [2];
	}

	public void OpenJuicePopup()
	{
		StopMainTutorials ();
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.L7_Item2);
		Level7Canvas.gameObject.transform.Find ("JuicePopup").gameObject.SetActive (true);
	}

	/// <summary>
	/// The glass frames 0 to 4 run 0.4 s apart, which needs five sprites. Item 2's key is written
	/// last, about 3 s after the glass hides. The target-button pulse starts before that, while the
	/// target book and the win check see item 2 as done only once the key is set.
	/// </summary>
	IEnumerator StartDrinkingJuice()
	{
		yield return new WaitForSeconds(0.5f);
		if (Item07.isReadyJuiceReached == true) {
			Item07.isReadyJuiceReached = false;
			Character.gameObject.transform.Find ("Glass").gameObject.SetActive (true);
			Character.gameObject.transform.Find ("Face").GetComponent<Image> ().sprite = DrinkingImage;
			for (int i = 0; i < 5; i++) {
				yield return new WaitForSeconds (0.4f);
				Character.gameObject.transform.Find ("Glass").GetComponent<Image> ().sprite = GlassImages [i];
			}
			SoundManager.Instance.StopSound (SoundManager.Instance.Drinking);
			Character.gameObject.transform.Find ("Glass").gameObject.SetActive (false);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.BoyVoice [8]);
			yield return new WaitForSeconds (1.0f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.GirlVoice [0]);
			StartCoroutine (StartTargetButtonAnim ());
			Character.gameObject.transform.Find ("Face").GetComponent<Image> ().sprite = PanicImage;
			yield return new WaitForSeconds (0.4f);
			Character.gameObject.transform.Find ("Face").GetComponent<Image> ().sprite = NormalImage;
			yield return new WaitForSeconds (0.6f);
			MainSidePanelItems [1].GetComponent<DragsHandler07> ().enabled = false;
			MainSidePanelItems [1].GetComponent<Button> ().enabled = true;
			MainSidePanelItems [1].GetComponent<Image> ().sprite =  EmptyGlassIcon;
			yield return new WaitForSeconds (1.0f);
			Character.gameObject.transform.Find ("Face").GetComponent<Image> ().sprite = PanicImage;
			PlayerPrefs.SetString (SharedPreferences.isLevel07Item02Completed, "true");
			StartCoroutine(StartMainTutorial());
		}
	}

	/// <summary>
	/// Called every frame and handles at most one popup flag per frame, checking juice, then
	/// deodorant, then sandwich, which start hand tutorials 5, 6 and 7. A flag that is set at the
	/// same time as an earlier one waits for the next frame.
	/// </summary>
	public void StartHandsTutorial()
	{
		if (JuicePopup.canStartTutorial == true) {
			JuicePopup.canStartTutorial = false;
			TutorialManager07.StartTutorial (5);
		} else if (DeoDorandPopup07.canStartTutorial == true) {
			DeoDorandPopup07.canStartTutorial = false;
			TutorialManager07.StartTutorial (6);
		} else if (SandwichPopup.canStartTutorial == true) {
			SandwichPopup.canStartTutorial = false;
			TutorialManager07.StartTutorial (7);
		}
	}

	/// <summary>
	/// Checks every 0.5 s. On a win the five keys go back to "false" first, so later passes do not
	/// fire again. It then records LevelsWon as 7 and sets LockRemoved[7]. The game-over canvas
	/// follows 4.3 s later: 0.5 s, then 0.8 s, then 3 s.
	/// </summary>
	IEnumerator RunFinalParticlesAnim()
	{
		yield return new WaitForSeconds(0.5f);
		if (PlayerPrefs.GetString (SharedPreferences.isLevel07Item01Completed) == "true" && PlayerPrefs.GetString (SharedPreferences.isLevel07Item02Completed) == "true" &&
			PlayerPrefs.GetString (SharedPreferences.isLevel07Item03Completed) == "true" && PlayerPrefs.GetString (SharedPreferences.isLevel07Item04Completed) == "true" &&
			PlayerPrefs.GetString (SharedPreferences.isLevel07Item05Completed) == "true") {
			PlayerPrefs.SetString (SharedPreferences.isLevel07Item01Completed, "false");
			PlayerPrefs.SetString (SharedPreferences.isLevel07Item02Completed, "false");
			PlayerPrefs.SetString (SharedPreferences.isLevel07Item03Completed, "false");
			PlayerPrefs.SetString (SharedPreferences.isLevel07Item04Completed, "false");
			PlayerPrefs.SetString (SharedPreferences.isLevel07Item05Completed, "false");
			PlayerPrefs.SetInt (SharedPreferences.LevelsWon, 7);
			PlayerPrefs.SetString (SharedPreferences.LockRemoved [7], "true");
			yield return new WaitForSeconds (0.5f);
			Particles[0].SetActive(true);
			yield return new WaitForSeconds (0.8f);
			Particles[1].SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Particles [2]);
			yield return new WaitForSeconds (3f);
			ShowGameOver ();
		}
		StopCoroutine (RunFinalParticlesAnim ());
		StartCoroutine (RunFinalParticlesAnim ());
	}

	/// <summary>
	/// Puts the canvas back in overlay mode, undoing Start, before swapping it for the game-over
	/// canvas.
	/// </summary>
	public void ShowGameOver()
	{
		Level7Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
		Level7Canvas.gameObject.SetActive (false);
		GameOverCanvas.gameObject.SetActive (true);
	}

	/// <summary>
	/// Turns the TargetButtonAnim component on 1.2 s after the call and off again 3.5 s later.
	/// </summary>
	IEnumerator StartTargetButtonAnim()
	{
		yield return new WaitForSeconds (1.2f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Particles [1]);
		Level7Canvas.gameObject.transform.Find ("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim> ().enabled = true;
		yield return new WaitForSeconds (3.5f);
		Level7Canvas.gameObject.transform.Find ("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim> ().enabled = false;
	}

	/// <summary>
	/// Depends on OnEnable having set TutManagerMainStatic; before that the field has not been
	/// assigned here.
	/// </summary>
	public static void StopMainTutorials()
	{
		TutManagerMainStatic.SetActive (false);
	}

	/// <summary>
	/// Shows the tutorial object for the device 1 s after the call, checking the device when the
	/// wait ends. MainTutorialAtStart below does the same after 2 s.
	/// </summary>
	IEnumerator StartMainTutorial()
	{
		yield return new WaitForSeconds (1.0f);
		if (MainMenuController.CheckDeviceType () == "iphone") {
			TutManagerMain.SetActive (true);
		} else {
			TutManagerMainiPad.SetActive (true);
		}
	}

	IEnumerator MainTutorialAtStart()
	{
		yield return new WaitForSeconds (2.0f);
		if (MainMenuController.CheckDeviceType () == "iphone") {
			TutManagerMain.SetActive (true);
		} else {
			TutManagerMainiPad.SetActive (true);
		}
	}

	/// <summary>
	/// Polled every frame. Any closed popup clears all three flags at once, so popups that close
	/// together lead to a single tutorial restart.
	/// </summary>
	public void StartTutorialFromPopups()
	{
		if (SandwichPopup.isPopupClosed == true || DeoDorandPopup07.isPopupClosed == true || JuicePopup.isPopupClosed == true) {
			SandwichPopup.isPopupClosed = false;
			DeoDorandPopup07.isPopupClosed = false;
			JuicePopup.isPopupClosed = false;
			StartCoroutine(StartMainTutorial());
		}
	}

	/// <summary>
	/// Puts the face in panic and the sandwich on its first frame. It leaves panel items 1, 3 and 4
	/// with their empty icons, drag off and button on, and stops hand tutorials 5 to 7 (inclusive).
	/// Clearing the popup flags keeps a close from before the enable from starting the tutorial.
	/// </summary>
	public void ResetAllObjects()
	{
		Character.gameObject.transform.Find ("Face").GetComponent<Image> ().sprite = PanicImage;
		Character.gameObject.transform.Find ("Sandwich").GetComponent<Image> ().sprite = SandwichImages [0];
		MainSidePanelItems [3].GetComponent<DragsHandler07> ().enabled = false;
		MainSidePanelItems [3].GetComponent<Button> ().enabled = true;
		MainSidePanelItems [3].GetComponent<Image> ().sprite = EmptyDeoImage;
		isBothSmellsRemoved = false;
		PlayerPrefs.SetString (SharedPreferences.isSmellRemoved, "false");
		MainSidePanelItems [4].GetComponent<DragsHandler07> ().enabled = false;
		MainSidePanelItems [4].GetComponent<Button> ().enabled = true;
		MainSidePanelItems [4].GetComponent<Image> ().sprite = EmptyBreadImage;
		MainSidePanelItems [1].GetComponent<DragsHandler07> ().enabled = false;
		MainSidePanelItems [1].GetComponent<Button> ().enabled = true;
		MainSidePanelItems [1].GetComponent<Image> ().sprite = EmptyGlassIcon;
		for (int i = 5; i <= 7; i++) {
			TutorialManager07.StopTutorial (i);
		}
		SandwichPopup.isPopupClosed = false;
		DeoDorandPopup07.isPopupClosed = false;
		JuicePopup.isPopupClosed = false;
	}

	/// <summary>
	/// Stores the world position of each item's "ItemNaDragging" child as Vector3 text. Each child
	/// must exist under that exact name, or Find returns null.
	/// </summary>
	public void SaveAllPositions()
	{
		PlayerPrefs.SetString (SharedPreferences.Level07MainBarItem01Position, MainSidePanelItems [0].gameObject.transform.Find ("Item1aDragging").position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.Level07MainBarItem02Position, MainSidePanelItems [1].gameObject.transform.Find ("Item2aDragging").position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.Level07MainBarItem03Position, MainSidePanelItems [2].gameObject.transform.Find ("Item3aDragging").position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.Level07MainBarItem04Position, MainSidePanelItems [3].gameObject.transform.Find ("Item4aDragging").position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.Level07MainBarItem05Position, MainSidePanelItems [4].gameObject.transform.Find ("Item5aDragging").position.ToString ());
	}

	/// <summary>
	/// Only the five completion keys and the two side flags are cleared here. TimeToRemoveSmell and
	/// TimeToRemoveSud keep their saved counts.
	/// </summary>
	public void ResetAllItemsAtStart()
	{
		PlayerPrefs.SetString (SharedPreferences.isLevel07Item01Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel07Item02Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel07Item03Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel07Item04Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel07Item05Completed, "false");
		isLeftSmellRemoved = isRightSmellRemoved = false;
		GameOverCanvas.gameObject.SetActive (false);
	}
}
