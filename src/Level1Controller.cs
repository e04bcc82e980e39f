/*
 * Runs the first dress-up level: it reveals the side bar and character, opens popups for hair,
 * shirts, shoes, deodorant and breakfast, and marks each of the five level items complete in
 * PlayerPrefs. Popups and drag handlers in other classes talk to it mostly through PlayerPrefs
 * string flags ("true"/"false") and a few static fields, which Update and several self-restarting
 * coroutines poll. Each poller clears the flag it reacts to, so every signal is handled once. When
 * all five items and the "Level01Done" flag are set, the level-complete coroutine saves progress
 * and shows the thank-you popup, whose button switches to the game-over canvas.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Level1Controller : MonoBehaviour {

	public Canvas Level1Canvas, GameOverCanvas;
	public GameObject Level1Story, SidePanel,HairsPopupMain,ShoesPopupMain,Character,ShirtSidePanel,TopBar, StorePopup, ShirtPanelCloseBtn;
	public GameObject SmellAnim,TargetBook,DeoPopup,breakFastPopup,TargetBookBtn,ShoeLacesPopup12,ShoeLacesPopup34;
	/// <summary>
	/// Index 0 to 4 match level items 01 to 05; showTargetBook only ever turns ticks on.
	/// </summary>
	public GameObject[] TargetBookTicks;
	/// <summary>
	/// Particles index 5 is used for a changed dress and index 6 for a finished level, so at least
	/// seven entries are needed; TopBarButtons[0] is home and [1] is the store.
	/// </summary>
	public GameObject[] Particles, TopBarButtons;
	/// <summary>
	/// Static copy of Particles, set in OnEnable, so the static particle helpers work without an
	/// instance; calling them before OnEnable has run finds it unset.
	/// </summary>
	public static GameObject[] ParticlesStatic;
	public GameObject SideBarBG,SideBarItem1,SideBarItem2,SideBarItem3,SideBarItem4,SideBarItem5;

	/// <summary>
	/// Each hair array is stepped through at indices 0 to 3 by UpdateHairStyle, so each needs at
	/// least four sprites.
	/// </summary>
	public Sprite[] CharHairStyle1, CharHairStyle2, CharHairStyle3, CharHairStyle4;
	/// <summary>
	/// RunMouthAnimation shows frames 0 to 13, so at least fourteen sprites are needed.
	/// </summary>
	public Sprite[] MouthExpressions;

	/// <summary>
	/// Chosen in UpdateHairStyle from the stored HairStyleID and then played frame by frame.
	/// </summary>
	Sprite[] currentHairStyle;

	public Sprite BreakFastCompletedImage,BreakFastEmptyImage,EmptyDeoImage,ReadyDeoImage;

	/// <summary>
	/// While true, Update leaves side bar items 3 and 5 exactly as they are.
	/// </summary>
	bool isShirtsPanelActive;
	/// <summary>
	/// Count deodorant rubs that land on the left and right smell zones; every third rub on a side
	/// clears that side.
	/// </summary>
	int LeftSmellRubs,RightSmellRubs;

	/// <summary>
	/// Both must be true before the deodorant item completes, after which both are set back to
	/// false.
	/// </summary>
	public static bool LeftSmellRemoved = false,RightSmellRemoved=false;

	public GameObject TutManagerMain;

	public GameObject FillingBar;
	/// <summary>
	/// Static copy of TutManagerMain so the static StopMainTutorials can hide it.
	/// </summary>
	public static GameObject TutManagerMainStatic;

	/// <summary>
	/// Pointer position in viewport units (0 to 1 on x and y), refreshed every frame by Update and
	/// read by the deodorant coroutine.
	/// </summary>
	public static Vector3 mousePos;

	void Start()
	{
		Debug.LogError("Level01 is Activated.");
		// Unity runs OnEnable before Start, so the polling coroutines are already started here;
		// each first waits 0.1 s, so its first check sees the flags reset by this call.
		ResetAllObjectsAtStart();
		PlayerPrefs.SetInt(SharedPreferences.CurrentLevelNo,1);
		MusicBase.Instance.GetComponent<AudioSource>().loop=true;
		// Background track index 2 is set to loop as this level's music.
		MusicBase.Instance.GetComponent<AudioSource>().clip=MusicBase.Instance.Background[2];
		MusicBase.Instance.GetComponent<AudioSource>().Play();

		// The canvas renders through a camera while playing; ShowGameOver sets it back to overlay
		// before hiding it.
		Level1Canvas.GetComponent<Canvas>().renderMode=RenderMode.ScreenSpaceCamera;
		 
		// The story step is skipped: the side bar, top bar and target book button come up at once.
		onCloseStory();
		FacebookManager.Instance.FBAnalyticsLevel01("Title","Description");
	}

	/// <summary>
	/// Publishes the statics, locks shirt dragging and starts the four self-restarting pollers that
	/// watch for deodorant, shoe, breakfast and level-complete signals.
	/// </summary>
	void OnEnable()
	{
		// Clearing this flag on enable keeps a stale value from replaying the hair animation.
		PlayerPrefs.SetString(SharedPreferences.HairStyleSecondPopupClosed,"false");
		ParticlesStatic=Particles;
		TutManagerMainStatic=TutManagerMain;
		DeactivateDragsHandlerOnShirts();
		FillingBar.GetComponent<Image>().fillAmount=0;
		StartCoroutine(RemoveSmellwithDraggingDeo());
		StartCoroutine(ChangeTheShoes());
		StartCoroutine(RunMouthAnimation());
		StartCoroutine(StartSpinWheelAfterLevelCompletion());
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Popup close flags and hair changes are checked every frame; UpdateHairStyle clears its
		// flag before its first yield, so only one of the coroutines started here goes through the
		// hair sequence for each signal.
		StartTutorialFromPopups();
		StartCoroutine(UpdateHairStyle());

		// A side bar item dropped on the character sets its matched flag; it is cleared here
		// before the matching popup or panel opens, so it fires once.
		if(PlayerPrefs.GetString(SharedPreferences.isMainBarItem1Matched) == "true")
		{
			PlayerPrefs.SetString(SharedPreferences.isMainBarItem1Matched,"false");
			OpenHairStylePopup();
		}
		if(PlayerPrefs.GetString(SharedPreferences.isMainBarItem2Matched) == "true")
		{
			PlayerPrefs.SetString(SharedPreferences.isMainBarItem2Matched,"false");
			showShirtsPanel();
		}
		if(PlayerPrefs.GetString(SharedPreferences.isMainBarItem4Matched) == "true")
		{
			PlayerPrefs.SetString(SharedPreferences.isMainBarItem4Matched,"false");
			showShoesPopupMain();
		}
		// Sidebar items 5 and 3 become draggable only once breakfast or deodorant is ready, and
		// while they are empty only their button reacts; the sprite swaps to show which state it
		// is in.
		if(!isShirtsPanelActive)
		{
			if(PlayerPrefs.GetString(SharedPreferences.isBreakFastReady) == "true")
			{
				SideBarItem5.gameObject.transform.GetComponent<DragsHandler>().enabled = true;
				SideBarItem5.gameObject.transform.GetComponent<Image>().sprite = BreakFastCompletedImage;
				SideBarItem5.gameObject.transform.GetComponent<Button>().enabled = false;
			}
			else
			{
				SideBarItem5.gameObject.transform.GetComponent<DragsHandler>().enabled = false;
				SideBarItem5.gameObject.transform.GetComponent<Image>().sprite = BreakFastEmptyImage;
				SideBarItem5.gameObject.transform.GetComponent<Button>().enabled = true;
			}

			if(PlayerPrefs.GetString(SharedPreferences.isDeoFull) == "true")
			{
				SideBarItem3.gameObject.transform.GetComponent<DragsHandler>().enabled = true;
				SideBarItem3.gameObject.transform.GetComponent<Image>().sprite = ReadyDeoImage;
				SideBarItem3.gameObject.transform.GetComponent<Button>().enabled = false;
			}
			else
			{
				SideBarItem3.gameObject.transform.GetComponent<DragsHandler>().enabled = false;
				SideBarItem3.gameObject.transform.GetComponent<Image>().sprite = EmptyDeoImage;
				SideBarItem3.gameObject.transform.GetComponent<Button>().enabled = true;
			}
		}

		// The controller's own transform is moved to the viewport point and mousePos copies it, so
		// mousePos is in 0 to 1 units, not pixels.
		transform.position = Camera.main.ScreenToViewportPoint(Input.mousePosition);
		mousePos=transform.position;
		if(Input.GetKeyDown(KeyCode.Mouse0))
		{
		}
	}

	/// <summary>
	/// Reveals the side bar one piece at a time: background at 0.5 s, item 1 at 1.3 s, items 2 to 5
	/// every 0.35 s after that, character at 3.2 s, smell at 4.2 s, and saves the item start
	/// positions at 5.2 s, once all of them are placed.
	/// </summary>
	IEnumerator showSidebarAndCharacter()
	{
		yield return new WaitForSeconds(0.5f);
		SideBarBG.SetActive(true);
		yield return new WaitForSeconds(0.8f);
		SideBarItem1.SetActive(true);
		yield return new WaitForSeconds(0.35f);
		SideBarItem2.SetActive(true);
		yield return new WaitForSeconds(0.35f);
		SideBarItem3.SetActive(true);
		yield return new WaitForSeconds(0.35f);
		SideBarItem4.SetActive(true);
		yield return new WaitForSeconds(0.35f);
		SideBarItem5.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		Character.SetActive(true);
		yield return new WaitForSeconds(1f);
		SmellAnim.SetActive(true);
		yield return new WaitForSeconds(1f);
		stopAllAnimations();
		saveAllPositions();
	}
	/// <summary>
	/// Waits 1.45 s in all before saving the item positions.
	/// </summary>
	IEnumerator showSidebarShirts()
	{
		yield return new WaitForSeconds(0.2f);
		yield return new WaitForSeconds(0.25f);
		yield return new WaitForSeconds(0.25f);
		yield return new WaitForSeconds(0.25f);
		yield return new WaitForSeconds(0.25f);
		yield return new WaitForSeconds(0.25f);
		yield return new WaitForSeconds(1f);
		stopAllAnimations();
		saveAllPositions();


	}

	/// <summary>
	/// After 6 s makes the child named "Close" of the story object clickable.
	/// </summary>
	IEnumerator EnableStoryCloseButton()
	{
		yield return new WaitForSeconds(6f);
		Level1Story.gameObject.transform.Find("Close").GetComponent<Button>().interactable=true;
	}
	/// <summary>
	/// StartMainTutorialFirst shows the tutorial at 3.7 s, after the character appears at 3.2 s in
	/// the side bar sequence.
	/// </summary>
	public void onCloseStory()
	{
		SidePanel.SetActive(true);
		TopBar.SetActive(true);
		TargetBookBtn.SetActive(true);
		StartCoroutine(showSidebarAndCharacter());
		StartCoroutine(StartMainTutorialFirst());
	}

	public void OpenHairStylePopup()
	{
		Debug.Log("Level1: Hair Style Main Popup Shown.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		HairsPopupMain.SetActive(true);
	}

	/// <summary>
	/// Swaps the main side bar for the shirt side bar and sets isShirtsPanelActive, which stops
	/// Update from refreshing items 3 and 5; the close button appears 1 s later.
	/// </summary>
	public void showShirtsPanel()
	{
		Debug.Log("Level1: Shirts SidePanel Shown.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		SidePanel.SetActive(false);
		ShirtSidePanel.SetActive(true);
		StartCoroutine(ShowShirtPanelCloseBtn());
		startAllAnimations();
		isShirtsPanelActive=true;
	}
	IEnumerator ShowShirtPanelCloseBtn()
	{
		yield return new WaitForSeconds(1f);
		ShirtPanelCloseBtn.SetActive(true);
	}

	/// <summary>
	/// Undoes showShirtsPanel and replays the side bar reveal, which also saves the item positions
	/// again.
	/// </summary>
	public void HideShirtsPanel()
	{
		Debug.Log("Level1: Shirts SidePanel Hidden.");
		isShirtsPanelActive = false;
		ShirtPanelCloseBtn.SetActive(false);
		ShirtSidePanel.SetActive(false);
		SidePanel.SetActive(true);
		// The completion voice and target button pulse play only if a dress was picked while the
		// panel was open.
		if(PlayerPrefs.GetString(SharedPreferences.isLevel01Item02Completed) == "true"){
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.BoyVoice[31]);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.DressCompleted);
			StartCoroutine(StartTargetButtonAnim());
		}
		StartCoroutine(StartMainTutorial());
		startAllAnimations();
		StartCoroutine(showSidebarAndCharacter());
	}
	public void onTopBarButtons(int id)
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		StartCoroutine(TopBarButtonsCoroutine(id));
	}
	/// <summary>
	/// Id 1 goes home and any other id opens the store; each punches its button and waits 0.15 s so
	/// the punch is seen before the scene or popup changes.
	/// </summary>
	IEnumerator TopBarButtonsCoroutine(int id)
	{
		if(id == 1)
		{
			Debug.Log("Level1: HomeButton Pressed.");
			iTween.PunchScale(TopBarButtons[0].gameObject,new Vector3(0.2f,0.2f,0.2f),1f);
			yield return new WaitForSeconds(0.15f);
			// The target scene name is written to PlayerPrefs before SpecialScene is loaded.
			PlayerPrefs.SetString(SharedPreferences.LoadedScene,"LevelScreenScene");
			Application.LoadLevel("SpecialScene");
		}
		else
		{
			Debug.Log("Level1: StoreButton Pressed.");
			iTween.PunchScale(TopBarButtons[1].gameObject,new Vector3(0.2f,0.2f,0.2f),1f);
			yield return new WaitForSeconds(0.15f);
			StorePopup.SetActive(true);
			// Tutorial hands 8 to 11 are stopped whenever a popup opens or closes over the level,
			// here and in the other popup handlers.
			for (int i = 8; i <= 11; i++)
				TutorialManager01Hands.StopTutorial(i);
		}

	}
	/// <summary>
	/// Ticks items whose completion flag is "true" and, when all five are done, also turns on
	/// particle 6.
	/// </summary>
	public void showTargetBook()
	{
		Debug.Log("Level1: TargetBook Opened.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		for (int i = 8; i <= 11; i++)
			TutorialManager01Hands.StopTutorial(i);
		if(PlayerPrefs.GetString(SharedPreferences.isLevel01Item01Completed) == "true")
		{
			TargetBookTicks[0].SetActive(true);
		}

		if(PlayerPrefs.GetString(SharedPreferences.isLevel01Item02Completed) == "true")
		{
			TargetBookTicks[1].SetActive(true);
		}

		if(PlayerPrefs.GetString(SharedPreferences.isLevel01Item03Completed) == "true")
		{
			TargetBookTicks[2].SetActive(true);
		}

		if(PlayerPrefs.GetString(SharedPreferences.isLevel01Item04Completed) == "true")
		{
			TargetBookTicks[3].SetActive(true);
		}
		
		if(PlayerPrefs.GetString(SharedPreferences.isLevel01Item05Completed) == "true")
		{
			TargetBookTicks[4].SetActive(true);
		}
		TargetBook.SetActive(true);
		if(PlayerPrefs.GetString(SharedPreferences.isLevel01Item01Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel01Item02Completed) == "true" 
		   && PlayerPrefs.GetString(SharedPreferences.isLevel01Item03Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel01Item04Completed) == "true" 
		   && PlayerPrefs.GetString(SharedPreferences.isLevel01Item05Completed) == "true")
			ParticlesStatic[6].SetActive(true);
	}

	public void closeTargetBook()
	{
		Debug.Log("Level1: TargetBook Hidden.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		TargetBook.SetActive(false);
		for (int i = 8; i <= 11; i++)
			TutorialManager01Hands.StopTutorial(i);
	}

	public void showShoesPopupMain()
	{
		Debug.Log("Level1: Shoes Main Popup Shown.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		ShoesPopupMain.SetActive(true);
	}

	public void closeShoesPopupMain()
	{
		Debug.Log("Level1: Shoes Main Popup Hidden.");
		StartCoroutine(StartMainTutorial());
		ShoesPopupMain.SetActive(false);
	}
	/// <summary>
	/// Shoe ids 0 and 1 are free; for higher ids the unlock flag at index id + 4 is checked, e.g.
	/// shoe 3 checks Level1Deco[7] and, if locked, asks Decorations01 to show a video ad for 7
	/// instead of opening the laces.
	/// </summary>
	public void showShoeLacesPopup(int shoesID)
	{
		if(shoesID>1)
		{


			if(Decorations01.Level1Deco[shoesID+4])
			{
				SoundManager.Instance.PlayGirlRandomSounds();
				StartCoroutine(showShoeLaces(shoesID));
			}
			else
			{
				GameObject.Find("Decorations").GetComponent<Decorations01>().ShowVideoAds(shoesID+4);
			}
		}
		else
		{
			SoundManager.Instance.PlayGirlRandomSounds();
			StartCoroutine(showShoeLaces(shoesID));
		}
	}
	/// <summary>
	/// The shoe id is stored in PlayerPrefs so ChangeTheShoes can read it later; ids up to 2 use
	/// the first laces popup and higher ids the second.
	/// </summary>
	IEnumerator showShoeLaces(int shoesID)
	{
		Debug.Log("Level1: ShoesLaces Popup Open.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		PlayerPrefs.SetInt(SharedPreferences.ShoesID,shoesID);
		ShoesPopupMain.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		if(PlayerPrefs.GetInt(SharedPreferences.ShoesID)<=2)
			ShoeLacesPopup12.SetActive(true);
		else
			ShoeLacesPopup34.SetActive(true);

	}

	public void showDeoPopup()
	{
		Debug.Log("Level1: DeoDorand Popup Shown.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		for (int i = 8; i <= 11; i++)
			TutorialManager01Hands.StopTutorial(i);
		StopMainTutorials();
		DeoPopup.SetActive(true);
	}

	/// <summary>
	/// Breakfast needs pro tool 01 unlocked or all pro tools bought; otherwise the ProToolStore
	/// child of the level canvas is opened instead.
	/// </summary>
	public void showBreakFastPopup()
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		if(PlayerPrefs.GetString(SharedPreferences.isProTool01Unlocked) == "true" ||PlayerPrefs.GetString(SharedPreferences.isAllProToolsPurchased) == "true" )
		{
			Debug.Log("Level1: BreakFast Popup Shown.");
			for (int i = 8; i <= 11; i++)
				TutorialManager01Hands.StopTutorial(i);
			StopMainTutorials();
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
			breakFastPopup.SetActive(true);

		}
		else
		{
			Level1Canvas.gameObject.transform.Find("ProToolStore").gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Started every frame from Update; it acts only when the second hair popup has flagged its
	/// close. Style ids 1 to 4 pick a sprite set, and any other id falls back to set 1.
	/// </summary>
	IEnumerator UpdateHairStyle()
	{
		if(PlayerPrefs.GetString(SharedPreferences.HairStyleSecondPopupClosed) == "true")
		{
			PlayerPrefs.SetString(SharedPreferences.HairStyleSecondPopupClosed,"false");
			switch(PlayerPrefs.GetInt(SharedPreferences.HairStyleID))
			{
			case 1:
				currentHairStyle=CharHairStyle1;
				break;
			case 2:
				currentHairStyle=CharHairStyle2;
				break;
			case 3:
				currentHairStyle=CharHairStyle3;
				break;
			case 4:
				currentHairStyle=CharHairStyle4;
				break;
			default:
				currentHairStyle=CharHairStyle1;
				break;
			}
			// Four frames 0.2 s apart, so the new hair takes 0.8 s to appear, with a drag sound on
			// each frame.
			for(int i=0;i<4;i++)
			{
				yield return new WaitForSeconds(0.2f);
				Level1Canvas.gameObject.transform.Find("cCharacter").gameObject.transform.Find("Hairs").GetComponent<Image>().sprite=currentHairStyle[i];
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Dragging);
			}

			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.HairCompleted);
			StartCoroutine(StartTargetButtonAnim());
		}
	}

	/// <summary>
	/// Polls every 0.1 s for item 5 dropped on the character. The matched flag is cleared even if
	/// breakfast is not ready, so dropping an empty bowl does nothing.
	/// </summary>
	IEnumerator RunMouthAnimation()
	{
		yield return new WaitForSeconds(0.1f);
		if(PlayerPrefs.GetString(SharedPreferences.isMainBarItem5Matched) == "true")
		{
			PlayerPrefs.SetString(SharedPreferences.isMainBarItem5Matched,"false");
			if(PlayerPrefs.GetString(SharedPreferences.isBreakFastReady) == "true")
			{
				// Fourteen mouth frames 0.25 s apart, about 3.5 s, with an eating sound on frames
				// 0, 4, 8 and 12.
				for(int i=0;i<14;i++)
				{
					if(i%4==0)
					{
						SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Eating);
					}
					yield return new WaitForSeconds(0.25f);
					Level1Canvas.gameObject.transform.Find("cCharacter").gameObject.transform.Find("Mouth").GetComponent<Image>().sprite=MouthExpressions[i];
				}
				yield return new WaitForSeconds(0.5f);
				// Uses up the breakfast and marks item 05 and "Level01Done"; in this class that is
				// the only place "Level01Done" becomes true, which the level-complete poller
				// requires.
				PlayerPrefs.SetString(SharedPreferences.isBreakFastReady,"false");
				PlayerPrefs.SetString(SharedPreferences.isLevel01Item05Completed,"true");
				PlayerPrefs.SetString("Level01Done","true");
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.BoyVoice[31]);
				StartCoroutine(StartMainTutorial());
				StartCoroutine(StartTargetButtonAnim());

			}

		}
		// Starts a fresh copy of itself as this one ends, which is what makes the check repeat.
		StopCoroutine(RunMouthAnimation());
		StartCoroutine(RunMouthAnimation());
	}

	/// <summary>
	/// Checks once after 1 s whether a spoon is being dragged while breakfast is ready, then after
	/// 2 s more checks the pointer in raw screen pixels (x 230 to 270, y 535 to 560).
	/// </summary>
	IEnumerator RunMouthAnimationForBreakFast()
	{
		int TimeToCompleteAnim=PlayerPrefs.GetInt("TimeToCompleteAnim",0);
		yield return new WaitForSeconds(1f);
		if(PlayerPrefs.GetString(SharedPreferences.isBreakFastReady) == "true" && PlayerPrefs.GetString(SharedPreferences.isSpoonDragging)=="true")
		{
			yield return new WaitForSeconds(2f);
			if(Input.mousePosition.x>230 && Input.mousePosition.x<270)
			{
				if(Input.mousePosition.y>535 && Input.mousePosition.y<560)
				{
					// The count is kept in PlayerPrefs under "TimeToCompleteAnim", so it carries
					// over between runs; the breakfast is used up 5 s after the mouth frames when
					// the stored count is even.
					TimeToCompleteAnim=TimeToCompleteAnim+2;
					PlayerPrefs.SetInt("TimeToCompleteAnim",TimeToCompleteAnim);
					for(int i=0;i<14;i++)
					{
						yield return new WaitForSeconds(0.25f);
						Level1Canvas.gameObject.transform.Find("cCharacter").gameObject.transform.Find("Mouth").GetComponent<Image>().sprite=MouthExpressions[i];
					}
					if(TimeToCompleteAnim%2==0)
					{
						yield return new WaitForSeconds(5f);
						PlayerPrefs.SetString(SharedPreferences.isBreakFastReady,"false");
						StopCoroutine(RunMouthAnimationForBreakFast());
					}
				}
			}
			

		}
	}
	/// <summary>
	/// Polls every 0.1 s for laced shoes being ready, then waits 2.5 s before putting them on and
	/// marking item 04.
	/// </summary>
	IEnumerator ChangeTheShoes()
	{
		yield return new WaitForSeconds(0.1f);
		if(PlayerPrefs.GetString(SharedPreferences.isShoesReadytoUse) == "true")
		{
			yield return new WaitForSeconds(2.5f);
			int shoeID=PlayerPrefs.GetInt(SharedPreferences.ShoesID);
			int shoeNo=shoeID;
			shoeID--;
			PlayerPrefs.SetString(SharedPreferences.isShoesReadytoUse,"false");
			PlayerPrefs.SetString(SharedPreferences.isLevel01Item04Completed,"true");
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.BoyVoice[6]);
			// The sprite path is built from the stored shoe id, e.g. id 3 loads
			// "GamePlayScene/Level1/Shoes/shoe03" from Resources.
			Level1Canvas.gameObject.transform.Find("cCharacter").gameObject.transform.Find("Shoes").GetComponent<Image>().sprite=Resources.Load<Sprite>("GamePlayScene/Level1/Shoes/shoe0"+shoeNo);
			StartCoroutine(StartTargetButtonAnim());
		}
		StopCoroutine(ChangeTheShoes());
		StartCoroutine(ChangeTheShoes());
	}
	/// <summary>
	/// Shirt ids 0 and 1 are free; higher ids need the unlock flag at id + 1, e.g. shirt 2 checks
	/// Level1Deco[3] and loads "Dress03". A successful change marks item 02 and plays particle 5
	/// for 1 s.
	/// </summary>
	public void changeTheDress(int shirtID)
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		int id=shirtID+1;
		if(shirtID > 1)
		{
			if(!Decorations01.Level1Deco[shirtID+1])
			{
				GameObject.Find("Decorations").GetComponent<Decorations01>().ShowVideoAds(shirtID+1);
			}
			else
			{
				PlayRandomBoyVoices();
				Level1Canvas.gameObject.transform.Find("cCharacter").gameObject.transform.Find("Cloths").GetComponent<Image>().sprite=Resources.Load<Sprite>("GamePlayScene/Level1/Shirts/Dress0"+id);
				PlayerPrefs.SetString(SharedPreferences.isLevel01Item02Completed,"true");
				StartCoroutine(StartTheParticlesAnim(5,true));
			}
		}
		else
		{
			PlayRandomBoyVoices();
			Level1Canvas.gameObject.transform.Find("cCharacter").gameObject.transform.Find("Cloths").GetComponent<Image>().sprite=Resources.Load<Sprite>("GamePlayScene/Level1/Shirts/Dress0"+id);
			PlayerPrefs.SetString(SharedPreferences.isLevel01Item02Completed,"true");
			StartCoroutine(StartTheParticlesAnim(5,true));
		}

	}
	public void PlayRandomBoyVoices()
	{
		// The int overload of Random.Range excludes its upper bound, so id is 1 to 4.
		int id=UnityEngine.Random.Range(1,5);
		int i=PlayerPrefs.GetInt("shirtpresscount", 0);
		i++;
		PlayerPrefs.SetInt("shirtpresscount",i);
		// The press count is stored in PlayerPrefs and a voice plays only on even counts, i.e.
		// every second shirt change: a stored 3 becomes 4 and plays.
		if(i%2==0){
			switch(id)
			{
			case 1:SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.BoyVoice[6]);
				break;
			case 2:SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.BoyVoice[27]);
				break;
			case 3:SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.BoyVoice[18]);
				break;
			case 4:SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.BoyVoice[21]);
				break;
			case 5:SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.BoyVoice[28]);
				break;
			default:SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.BoyVoice[20]);
				break;
			}
		}
	}
	/// <summary>
	/// One cycle takes 0.1 s, then 0.35 s before the left zone check and 0.35 s before the right
	/// one, each hit adding 0.5 s of drag sounds; it runs only while the deodorant is full and
	/// being dragged.
	/// </summary>
	IEnumerator RemoveSmellwithDraggingDeo()
	{
		yield return new WaitForSeconds(0.1f);
		// The total is kept in PlayerPrefs under "time" and survives restarts of the level.
		int TimeToRemoveSmell=PlayerPrefs.GetInt("time");
		if(PlayerPrefs.GetString(SharedPreferences.isDeoFull) == "true" && PlayerPrefs.GetString(SharedPreferences.isDeoDragging)=="true")
		{
			yield return new WaitForSeconds(0.35f);
			// Left zone in viewport units: x from 0.5 to 0.6, y from 0.6 to 0.8; the right zone
			// uses the same y range with x from 0.7 to 0.8.
			if(mousePos.x>=0.5f && mousePos.x<=0.6f)
			{
				if(mousePos.y>=0.6f && mousePos.y<=0.8f)
				{
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Dragging);
					yield return new WaitForSeconds(0.25f);
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Dragging);
					yield return new WaitForSeconds(0.25f);
					TimeToRemoveSmell++;
					PlayerPrefs.SetInt("time",TimeToRemoveSmell);
					// The PlayerPrefs "time" counter adds up the rubs of both armpits and is never
					// reset here. Each side keeps its own count and clears on every third rub of
					// its own, whatever the order of the sides.
					LeftSmellRubs++;
					if(LeftSmellRubs%3==0)
					{
						LeftSmellRemoved=true;
						TutorialManager.StopTutorial(3);
						PlayerPrefs.SetString(SharedPreferences.isSmellRemoved,"true");
						Level1Canvas.gameObject.transform.Find("SmellAnim").gameObject.transform.Find("smellLeft").GetComponent<Image>().enabled=false;
					}

				}

			}
			yield return new WaitForSeconds(0.35f);
			if(mousePos.x>=0.7f && mousePos.x<=0.8f)
			{
				if(mousePos.y>=0.6f && mousePos.y<=0.8f)
				{
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Dragging);
					yield return new WaitForSeconds(0.25f);
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Dragging);
					yield return new WaitForSeconds(0.25f);
					TimeToRemoveSmell++;
					PlayerPrefs.SetInt("time",TimeToRemoveSmell);
					RightSmellRubs++;
					if(RightSmellRubs%3==0)
					{
						RightSmellRemoved=true;
						TutorialManager.StopTutorial(4);
						PlayerPrefs.SetString(SharedPreferences.isSmellRemoved,"true");
						Level1Canvas.gameObject.transform.Find("SmellAnim").gameObject.transform.Find("smellright").GetComponent<Image>().enabled=false;
					}
				}
			}
		}
		// Runs once both sides are clean: it hides the drag copy of item 3, empties the deodorant,
		// marks item 03, then clears both side flags so this block does not run again.
		if(LeftSmellRemoved && RightSmellRemoved)
		{
			SideBarItem3.gameObject.transform.Find("Item3aDragging").gameObject.SetActive(false);
			yield return new WaitForSeconds(1.5f);
			StartCoroutine(StartTargetButtonAnim());
			PlayerPrefs.SetString(SharedPreferences.isDeoFull,"false");
			PlayerPrefs.SetString(SharedPreferences.isLevel01Item03Completed,"true");
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.BoyVoice[31]);
			StartCoroutine(StartMainTutorial());
			LeftSmellRemoved=false;
			RightSmellRemoved=false;
		}

		// Starts a fresh copy of itself as this one ends, which is what makes the check repeat.
		StopCoroutine(RemoveSmellwithDraggingDeo());
		StartCoroutine(RemoveSmellwithDraggingDeo());
	}
	public void stopAllAnimations()
	{
	}
	public void startAllAnimations()
	{
	}

	/// <summary>
	/// Stores each side bar drag copy's world position as text from Vector3.ToString, so any reader
	/// has to parse that text form; it must run after the side bar is shown, as the lookups go by
	/// child name.
	/// </summary>
	public void saveAllPositions()
	{
		PlayerPrefs.SetString(SharedPreferences.MainBarItem1StartPosition,Level1Canvas.gameObject.transform.Find("SidePanel").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem1").gameObject.transform.Find("Item1a").gameObject.transform.Find("Item1aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.MainBarItem2StartPosition,Level1Canvas.gameObject.transform.Find("SidePanel").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem2").gameObject.transform.Find("Item2a").gameObject.transform.Find("Item2aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.MainBarItem3StartPosition,Level1Canvas.gameObject.transform.Find("SidePanel").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem3").gameObject.transform.Find("Item3a").gameObject.transform.Find("Item3aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.MainBarItem4StartPosition,Level1Canvas.gameObject.transform.Find("SidePanel").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem4").gameObject.transform.Find("Item4a").gameObject.transform.Find("Item4aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.MainBarItem5StartPosition,Level1Canvas.gameObject.transform.Find("SidePanel").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem5").gameObject.transform.Find("Item5a").gameObject.transform.Find("Item5aDragging").position.ToString());
	}

	/// <summary>
	/// Shows the given particle for 1 s for popup particles or 3 s otherwise; it reads
	/// ParticlesStatic, so it needs OnEnable to have run.
	/// </summary>
	public static IEnumerator StartTheParticlesAnim(int id,bool isPopupParticles)
	{

		yield return new WaitForSeconds(0.1f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
		ParticlesStatic[id].SetActive(true);

		if(isPopupParticles)
			yield return new WaitForSeconds(1f);
		else
			yield return new WaitForSeconds(3f);
		ParticlesStatic[id].SetActive(false);

	}
	public static void StopParticles(int id)
	{
		ParticlesStatic[id].SetActive(false);
	}

	/// <summary>
	/// Works through the static copy, so other classes can hide the main tutorial without a
	/// reference to this controller.
	/// </summary>
	public static void StopMainTutorials()
	{
		TutManagerMainStatic.SetActive(false);
	}
	/// <summary>
	/// Shows the main tutorial again 1 s after a popup or panel closes.
	/// </summary>
	IEnumerator StartMainTutorial()
	{
		yield return new WaitForSeconds(1f);
		TutManagerMain.SetActive(true);
	}

	IEnumerator StartMainTutorialFirst()
	{
		yield return new WaitForSeconds(3.7f);
		TutManagerMain.SetActive(true);
	}

	/// <summary>
	/// Any of the five popup close flags triggers one tutorial restart; all five are cleared
	/// together so one close is not handled twice.
	/// </summary>
	public void StartTutorialFromPopups()
	{
		if(HairStylePopup.isHairStylePopupMainClosed || HairStyleSecondPopup.isHairPopup02Closed || DeoDorandPopup.isDeoPopupClosed ||ShoeLacesController.isShoePopupClosed||BreakFastController.isBreakFastPopupClosed)
		{
			HairStylePopup.isHairStylePopupMainClosed=false;
			HairStyleSecondPopup.isHairPopup02Closed=false;
			DeoDorandPopup.isDeoPopupClosed=false;
			ShoeLacesController.isShoePopupClosed=false;
			BreakFastController.isBreakFastPopupClosed=false;
			StartCoroutine(StartMainTutorial());
		}
	}

	/// <summary>
	/// Pulses the target button for 3.5 s by turning its TargetButtonAnim on and off; when calls
	/// overlap, the first one to finish turns it off for all of them.
	/// </summary>
	IEnumerator StartTargetButtonAnim()
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[1]);
		Level1Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled=true;
		yield return new WaitForSeconds(3.5f);
		Level1Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled=false;

	}

	/// <summary>
	/// Adds 0.01 to the bar every 0.04 s for about fifty steps, roughly 2 s, so one run raises the
	/// fill by about half.
	/// </summary>
	IEnumerator FillLoadingbar()
	{
		float loadingAmount=0;
		while(loadingAmount<=0.5f)
		{
			yield return new WaitForSeconds(0.04f);
			FillingBar.GetComponent<Image>().fillAmount=FillingBar.GetComponent<Image>().fillAmount+0.01f;
			loadingAmount=loadingAmount+0.01f;
			// When the bar is full it waits 1 s, hides the fuel bar and resets the fill to 0.
			if(FillingBar.GetComponent<Image>().fillAmount>=1)
			{
				yield return new WaitForSeconds(1f);
				Level1Canvas.gameObject.transform.Find("FuelFillingBar").gameObject.SetActive(false);
				FillingBar.GetComponent<Image>().fillAmount=0;
			}
		}
	}

	/// <summary>
	/// Polls every 0.1 s until all five items and "Level01Done" are true; clearing "Level01Done"
	/// first makes the completion run only once.
	/// </summary>
	IEnumerator StartSpinWheelAfterLevelCompletion()
	{
		yield return new WaitForSeconds(0.1f);
		if(PlayerPrefs.GetString(SharedPreferences.isLevel01Item01Completed) == "true" && 
		   PlayerPrefs.GetString(SharedPreferences.isLevel01Item02Completed) == "true" &&
		   PlayerPrefs.GetString(SharedPreferences.isLevel01Item03Completed) == "true" &&
		   PlayerPrefs.GetString(SharedPreferences.isLevel01Item04Completed) == "true" &&
		   PlayerPrefs.GetString(SharedPreferences.isLevel01Item05Completed) == "true" &&
		   PlayerPrefs.GetString("Level01Done") == "true")
		{
			PlayerPrefs.SetString("Level01Done","false");
			yield return new WaitForSeconds(1f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.LevelCompleted);
			yield return new WaitForSeconds(5f);
			Level1Canvas.gameObject.transform.Find("ThankUPopup").gameObject.SetActive(true);
			Particles[6].SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[1]);
			// Saves progress: one level completed and won, with unlock flags for later levels set
			// in PlayerPrefs.
			PlayerPrefs.SetInt(SharedPreferences.NoOfCompletedLevels,1);
			PlayerPrefs.SetInt(SharedPreferences.LevelsWon,1);
			PlayerPrefs.SetString(SharedPreferences.isLevel12Unlocked,"true");
			PlayerPrefs.SetString(SharedPreferences.LockRemoved[2],"true");
		}
		StopCoroutine(StartSpinWheelAfterLevelCompletion());
		StartCoroutine(StartSpinWheelAfterLevelCompletion());
	}

	public void onSpinWheel()
	{
	}

	public void OnThankUPopup()
	{
		Level1Canvas.gameObject.transform.Find("ThankUPopup").gameObject.SetActive(false);
		ShowGameOver();
	}
	/// <summary>
	/// Sets the canvas back to overlay mode before hiding it and showing the game-over canvas.
	/// </summary>
	public void ShowGameOver()
	{
		Level1Canvas.GetComponent<Canvas>().renderMode=RenderMode.ScreenSpaceOverlay;
		Level1Canvas.gameObject.SetActive(false);
		GameOverCanvas.gameObject.SetActive(true);
	}
	/// <summary>
	/// Disables DragsHandler on all five shirts when the level is enabled.
	/// </summary>
	public void DeactivateDragsHandlerOnShirts()
	{
		ShirtSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem1").gameObject.transform.Find("Shirt1").GetComponent<DragsHandler>().enabled=false;
		ShirtSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem2").gameObject.transform.Find("Shirt2").GetComponent<DragsHandler>().enabled=false;
		ShirtSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem3").gameObject.transform.Find("Shirt3").GetComponent<DragsHandler>().enabled=false;
		ShirtSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem4").gameObject.transform.Find("Shirt4").GetComponent<DragsHandler>().enabled=false;
		ShirtSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem5").gameObject.transform.Find("Shirt5").GetComponent<DragsHandler>().enabled=false;

	}

	/// <summary>
	/// Clears every level flag in PlayerPrefs, the static smell flags and the popup close flags, so
	/// a replay does not start with items already marked complete.
	/// </summary>
	public void ResetAllObjectsAtStart()
	{
		PlayerPrefs.SetString(SharedPreferences.isLevel01Item01Completed,"false");
		PlayerPrefs.SetString(SharedPreferences.isLevel01Item02Completed,"false");
		PlayerPrefs.SetString(SharedPreferences.isLevel01Item03Completed,"false");
		PlayerPrefs.SetString(SharedPreferences.isLevel01Item04Completed,"false");
		PlayerPrefs.SetString(SharedPreferences.isLevel01Item05Completed,"false");
		PlayerPrefs.SetString("Level01Done","false");
		PlayerPrefs.SetString(SharedPreferences.isBreakFastReady,"false");
		PlayerPrefs.SetString(SharedPreferences.isDeoFull,"false");
		PlayerPrefs.SetString(SharedPreferences.isSmellRemoved,"false");
		GameOverCanvas.gameObject.SetActive(false);
		isShirtsPanelActive=false;
		LeftSmellRemoved=false;
		RightSmellRemoved=false;
		Level1Canvas.gameObject.transform.Find("ThankUPopup").gameObject.SetActive(false);
		HairStylePopup.isHairStylePopupMainClosed=	false;
		HairStyleSecondPopup.isHairPopup02Closed=	false;
		DeoDorandPopup.isDeoPopupClosed=	false;
		ShoeLacesController.isShoePopupClosed=	false;
		BreakFastController.isBreakFastPopupClosed=	false;
		for (int i = 8; i <= 11; i++)
			TutorialManager01Hands.StopTutorial(i);
	}


}
