/*
 * Runs the third cake-decorating level. It stages the intro UI, then polls PlayerPrefs trigger
 * keys that other components set when the player reaches a flavour, fruit, icing, top-decoration
 * or candle step, and opens the matching popup or side panel. Finishing each of the five tasks
 * stores "true" under an isLevel03Item0NCompleted key. The target book reads those keys to draw
 * ticks, and a self-restarting coroutine checks all five to show the thank-you popup and record
 * the win. Static fields pass the chosen option IDs and the per-slot "applied" flags to other
 * scripts, and locked options go to Decorations03.ShowVideoAds instead of the cake.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Public fields are wired in the Inspector. Many other objects are reached at runtime with
/// transform.Find by child name under Level3Canvas and the side panels, so renaming those scene
/// children breaks these lookups.
/// </summary>
public class Level3Controller : MonoBehaviour {
	
	public Canvas Level3Canvas;
	public Canvas GameOverCanvas;
	
	public GameObject TopBar;
	public GameObject TargetBookButton;
	public GameObject TargetBook;
	public GameObject StorePopup;
	public GameObject SidePanelMain;
	public GameObject TopDecoSidePanel;
	public GameObject CandleSidePanel;
	public GameObject FruitDecoPopup01;
	public GameObject FruitDecoPopup02;
	public GameObject IcingDecoPopup01;
	public GameObject IcingDecoPopup02;
	/// <summary>
	/// Indexed by SelectedFlavourNumber - 1, where that number is 1 to 4, so it needs at least four
	/// entries.
	/// </summary>
	public GameObject[] CakeMainParts;
	/// <summary>
	/// One tick per task: index 0 to 4 matches isLevel03Item01Completed to
	/// isLevel03Item05Completed.
	/// </summary>
	public GameObject[] TargetBookTicks;
	/// <summary>
	/// Index 0 is the full-level effect, shown by the target book and on level completion. Index 1
	/// is the short burst toggled by ShowPopUpParticles.
	/// </summary>
	public GameObject[] Particles;
	
	/// <summary>
	/// Shown and hidden five at a time by the side-panel coroutines, so it must hold at least five
	/// entries.
	/// </summary>
	public GameObject[] SidePanelMainItems;
	/// <summary>
	/// Slot chosen by FruitDecoNumber - 1, where that number is 1 to 3.
	/// </summary>
	public GameObject[] CakeMainFruitDeco;
	/// <summary>
	/// Slot chosen by IcingDecoNumber - 1, where that number is 1 to 4.
	/// </summary>
	public GameObject[] CakeMainIcingDeco;
	/// <summary>
	/// Both arrays are revealed five items in a row, so each needs at least five entries.
	/// </summary>
	public GameObject[] TopDecoSidePanelItems;
	public GameObject[] CandleSidePanelItems;
	public GameObject[] FlavourPopupTut;
	
	/// <summary>
	/// The option picked in the first fruit or icing popup. They are static so the final apply step
	/// reads them, and they are used 1-based as the AssetBundleData3 index ID - 1.
	/// </summary>
	public static int FruitID, IcingID;
	/// <summary>
	/// Set when a top decoration or candle is applied, and turned into a completed task only when
	/// its panel closes. Closing without picking leaves the task open.
	/// </summary>
	private bool isTopDecoCompleted, isCandleCompleted;
	/// <summary>
	/// The 1-based cake slot named by the most recent trigger key. It is a field because the popup
	/// opens first and the decoration lands on that slot in a later frame.
	/// </summary>
	private int FruitDecoNumber, IcingDecoNumber, SelectedFlavourNumber;
	/// <summary>
	/// These static flags record which slot got which decoration. Static values outlive this
	/// object, so OnEnable clears them every time the level is enabled.
	/// </summary>
	public static bool isFlavour01AppliedOnCake, isFlavour02AppliedOnCake, isFlavour03AppliedOnCake, isFlavour04AppliedOnCake;
	public static bool isFruitDeco01AppliedOnCake, isFruitDeco02AppliedOnCake, isFruitDeco03AppliedOnCake;
	public static bool isIcingDeco01AppliedOnCake, isIcingDeco02AppliedOnCake, isIcingDeco03AppliedOnCake, isIcingDeco04AppliedOnCake;
	public static bool isTopDecoAppliedOnCake;
	
	/// <summary>
	/// Chosen in OnEnable by device type, so the static StopMainTutorials can hide the right
	/// tutorial without an instance.
	/// </summary>
	public static GameObject TutManagerMainStatic;
	/// <summary>
	/// The first is used when CheckDeviceType returns "iphone", and the second for any other value.
	/// </summary>
	public GameObject TutManagerMain, TutManagerMainiPad;
	
	// Use this for initialization
	void Start () {
		
		Debug.LogError("Level03 is Activated.");
		// OnEnable has already started the completion watcher, but it waits 0.5 s before its first
		// check, so this reset lands first.
		ResetAllItemsAtStart();
		// Camera space while playing. ShowGameOver switches back to overlay before hiding the
		// canvas.
		Level3Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
		
		MusicBase.Instance.GetComponent<AudioSource>().loop = true;
		// Background clip index 2 is set to loop for the whole level.
		MusicBase.Instance.GetComponent<AudioSource>().clip = MusicBase.Instance.Background[2];
		MusicBase.Instance.GetComponent<AudioSource>().Play();
		// Called directly, so the top bar, side panel and tutorial come up as soon as the level
		// starts.
		onCloseStory();
		
		// Sends the level-3 analytics event through FacebookManager.
		FacebookManager.Instance.FBAnalyticsLevel03("Title","Description");
	}
	
	void OnEnable ()
	{
		// Stores 3 as the current level number for other scenes to read.
		PlayerPrefs.SetInt(SharedPreferences.CurrentLevelNo, 3);
		
		// Chained assignment resets every flavour, fruit, icing and top-decoration flag to false.
		isFlavour04AppliedOnCake = isFlavour03AppliedOnCake = isFlavour02AppliedOnCake = isFlavour01AppliedOnCake = false;
		isFruitDeco03AppliedOnCake = isFruitDeco02AppliedOnCake = isFruitDeco01AppliedOnCake = false;
		isIcingDeco04AppliedOnCake = isIcingDeco03AppliedOnCake = isIcingDeco02AppliedOnCake = isIcingDeco01AppliedOnCake = false;
		isTopDecoAppliedOnCake = false;
		
		// Any device string other than "iphone" selects the iPad tutorial.
		if(MainMenuController.CheckDeviceType()=="iphone")
		{
			TutManagerMainStatic = TutManagerMain;
		}
		else
		{
			TutManagerMainStatic = TutManagerMainiPad;
		}
		
		// Starts the completion watcher, which keeps going by starting a new copy of itself after
		// each check.
		StartCoroutine(StartSpinWheelAfterLevelCompletion());
	}

	// Update is called once per frame
	void Update () {
		
		// Update polls every frame. Each Show coroutine acts only when its trigger key reads
		// "true", and it clears that key before its first yield, so the copy started in the next
		// frame finds nothing to do.
		StartMainTutorialFromPopups();
		
		StartCoroutine(showFruitDecoPopup01());
		StartCoroutine(ShowFinalFruitDecoOnCakeMain());
		StartCoroutine(ShowIcingDecoPopup01());
		StartCoroutine(ShowFinalIcingDecoOnCakeMain());
		StartCoroutine(ShowTopDecoSideBar());
		StartCoroutine(ShowCandleSideBar());
		
		StartCoroutine(ShowFlavourSelectionPopup());
		
		// The flag is consumed before the coroutine starts, so each signal produces one apply.
		if(FlavourPopupManager.isFlavourReady)
		{
			FlavourPopupManager.isFlavourReady = false;
			StartCoroutine(ApplyNewFlavourOnCakeMain());
		}
	}
	
	/// <summary>
	/// After 4 s, makes the Close button under the Story child interactable.
	/// </summary>
	IEnumerator EnableStoryCloseButton()
	{
		yield return new WaitForSeconds(4f);
		Level3Canvas.gameObject.transform.Find("Story").gameObject.transform.Find("Close").GetComponent<Button>().interactable = true;
	}
	
	/// <summary>
	/// Shows the top bar and target-book button, then starts the delayed tutorial and the staggered
	/// side-panel reveal together.
	/// </summary>
	public void onCloseStory()
	{
		TopBar.SetActive(true);
		TargetBookButton.SetActive(true);
		
		StartCoroutine(MainTutorialAtStart());
		StartCoroutine(ShowSidePanelMain());
	}
	
	public void showTargetBook()
	{
		Debug.Log ("Level3: TargetBook Opened.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		// The book opens after a 0.5 s delay in OpenTargetBook, after the click sound has played.
		StartCoroutine(OpenTargetBook());
	}
	
	/// <summary>
	/// Each completed task adds 0.2 s and a tick sound, so ticks appear one after another. For
	/// example, with tasks 1 and 3 done, the book shows at 0.5 s, tick 0 at 0.7 s and tick 2 at 0.9
	/// s.
	/// </summary>
	IEnumerator OpenTargetBook()
	{
		yield return new WaitForSeconds(0.5f);
		TargetBook.SetActive(true);
		
		if(PlayerPrefs.GetString(SharedPreferences.isLevel03Item01Completed)=="true")
		{
			yield return new WaitForSeconds(0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
			TargetBookTicks[0].SetActive(true);
		}
		
		if(PlayerPrefs.GetString(SharedPreferences.isLevel03Item02Completed)=="true")
		{
			yield return new WaitForSeconds(0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
			TargetBookTicks[1].SetActive(true);
		}
		
		if(PlayerPrefs.GetString(SharedPreferences.isLevel03Item03Completed)=="true")
		{
			yield return new WaitForSeconds(0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
			TargetBookTicks[2].SetActive(true);
		}
		
		if(PlayerPrefs.GetString(SharedPreferences.isLevel03Item04Completed)=="true")
		{
			yield return new WaitForSeconds(0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
			TargetBookTicks[3].SetActive(true);
		}
		
		if(PlayerPrefs.GetString(SharedPreferences.isLevel03Item05Completed)=="true")
		{
			yield return new WaitForSeconds(0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
			TargetBookTicks[4].SetActive(true);
		}
		
		// When all five tasks are done, the level-complete particles appear 0.5 s after the last
		// tick.
		if(PlayerPrefs.GetString(SharedPreferences.isLevel03Item01Completed)=="true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel03Item02Completed)=="true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel03Item03Completed)=="true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel03Item04Completed)=="true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel03Item05Completed)=="true")
		{
			yield return new WaitForSeconds(0.5f);
			Particles[0].SetActive(true);
		}
	}
	
	public void HideTargetBook()
	{
		Debug.Log ("Level03: TargetBook Closed.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		// Ticks are switched off so the next opening replays them in sequence.
		for(int i=0; i<5; i++)
		{
			TargetBookTicks[i].SetActive(false);
		}
		
		TargetBook.SetActive(false);
	}
	
	public void onTopBarButtons(int id)
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		
		// id 1 goes home; any other id opens the store.
		if(id==1)
		{
			Debug.Log ("Level3: HomeButotn Pressed.");
			
			// The requested scene name is written to PlayerPrefs, and then SpecialScene is loaded.
			PlayerPrefs.SetString(SharedPreferences.LoadedScene, "LevelScreenScene");
			Application.LoadLevel("SpecialScene");
		}
		else
		{
			Debug.Log ("Level3: StoreButton Pressed.");
			StorePopup.SetActive(true);
		}
	}
	
	/// <summary>
	/// Reveals the panel, then its background after 0.5 s, then one item every 0.25 s.
	/// SaveAllPositions runs only after the fifth item is active, about 1.75 s in.
	/// </summary>
	IEnumerator ShowSidePanelMain()
	{
		SidePanelMain.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		SidePanelMain.gameObject.transform.Find("BG").gameObject.SetActive(true);
		
		for(int i=0; i<5; i++)
		{
			yield return new WaitForSeconds(0.25f);
			SidePanelMainItems[i].SetActive(true);
		}
		
		SaveAllPositions();
	}
	
	/// <summary>
	/// Items disappear every 0.1 s, and the panel goes off 0.2 s after the last one, about 0.7 s in
	/// total.
	/// </summary>
	IEnumerator HideSidePanelMain()
	{
		for(int i=0; i<5; i++)
		{
			yield return new WaitForSeconds(0.1f);
			SidePanelMainItems[i].SetActive(false);
		}
		
		yield return new WaitForSeconds(0.2f);
		SidePanelMain.gameObject.transform.Find("BG").gameObject.SetActive(true);
		SidePanelMain.SetActive(false);
	}
	
	/// <summary>
	/// When several keys are "true" at once, the lowest-numbered one sets FruitDecoNumber. All
	/// three keys are then cleared together.
	/// </summary>
	IEnumerator showFruitDecoPopup01()
	{
		if(PlayerPrefs.GetString(SharedPreferences.FruitDeco01Reached)=="true")
		{
			FruitDecoNumber = 1;
		}
		else
		if(PlayerPrefs.GetString(SharedPreferences.FruitDeco02Reached)=="true")
		{
			FruitDecoNumber = 2;
		}
		else
		if(PlayerPrefs.GetString(SharedPreferences.FruitDeco03Reached)=="true")
		{
			FruitDecoNumber = 3;
		}
		
		if(PlayerPrefs.GetString(SharedPreferences.FruitDeco01Reached)=="true" ||
		   PlayerPrefs.GetString(SharedPreferences.FruitDeco02Reached)=="true" ||
		   PlayerPrefs.GetString(SharedPreferences.FruitDeco03Reached)=="true")
		{
			PlayerPrefs.SetString(SharedPreferences.FruitDeco01Reached, "false");
			PlayerPrefs.SetString(SharedPreferences.FruitDeco02Reached, "false");
			PlayerPrefs.SetString(SharedPreferences.FruitDeco03Reached, "false");
			
			yield return new WaitForSeconds(0.3f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
			FruitDecoPopup01.SetActive(true);
		}
	}
	
	/// <summary>
	/// Closing the first fruit popup brings the main tutorial back after 1 s.
	/// </summary>
	public void HideFruitDecoPopup01()
	{
		FruitDecoPopup01.SetActive(false);
		StartCoroutine(StartMainTutorial());
	}
	
	/// <summary>
	/// An id of 1 or less is always allowed. A higher id is checked in Decorations03.Level3Deco at
	/// id + 4; for example, id 3 reads index 7. If that entry is false, ShowVideoAds(7) runs and
	/// the first popup stays open.
	/// </summary>
	public void ShowFruitDecoPopup02(int id)
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		
		if(id>1)
		{
			if(Decorations03.Level3Deco[id+4] == true)
			{
				FruitDecoPopup01.SetActive(false);
				FruitID = id;
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
				FruitDecoPopup02.SetActive(true);
			}
			else
			{
				GameObject.Find("Decorations").GetComponent<Decorations03>().ShowVideoAds(id+4);
			}
		}
		else
		{
			FruitDecoPopup01.SetActive(false);
			FruitID = id;
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
			FruitDecoPopup02.SetActive(true);
		}
	}
	
	/// <summary>
	/// Waits 0.5 s and then acts only when five or more fruits are reached. The counter resets to
	/// 0, so only the first waiting copy started by Update applies the decoration.
	/// </summary>
	IEnumerator ShowFinalFruitDecoOnCakeMain()
	{
		yield return new WaitForSeconds(0.5f);
		if(FruitDecoPopupController.NoofReachedFruits>=5)
		{
			FruitDecoPopupController.NoofReachedFruits = 0;
			Debug.Log("FruitDecoNumber: "+FruitDecoNumber);
			
			CakeMainFruitDeco[FruitDecoNumber-1].SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Delicious);
			
			// The slot comes from FruitDecoNumber and the image from FruitID. For example,
			// FruitDecoNumber 2 and FruitID 3 give CakeMainFruitDeco[1] the sprite
			// AssetBundleData3.CakeMainFruitDeco[2].
			CakeMainFruitDeco[FruitDecoNumber-1].GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData3.CakeMainFruitDeco[FruitID-1]);
			
			StartCoroutine(ShowPopUpParticles());
			
			// Applying any fruit decoration completes task 2.
			PlayerPrefs.SetString(SharedPreferences.isLevel03Item02Completed, "true");
			
			switch(FruitDecoNumber)
			{
			case 1:
				isFruitDeco01AppliedOnCake = true;
			break;
			
			case 2:
				isFruitDeco02AppliedOnCake = true;
			break;
			
			case 3:
				isFruitDeco03AppliedOnCake = true;
			break;
			}
			
			StartCoroutine(StartTargetButtonAnim());
		}
	}
	
	/// <summary>
	/// Same pattern as the fruit trigger, with four keys. The lowest "true" one wins, all four are
	/// cleared, and the popup opens after 0.5 s.
	/// </summary>
	IEnumerator ShowIcingDecoPopup01()
	{
		if(PlayerPrefs.GetString(SharedPreferences.IcingDeco01Reached)=="true")
		{
			IcingDecoNumber = 1;
		}
		else
		if(PlayerPrefs.GetString(SharedPreferences.IcingDeco02Reached)=="true")
		{
			IcingDecoNumber = 2;
		}
		else
		if(PlayerPrefs.GetString(SharedPreferences.IcingDeco03Reached)=="true")
		{
			IcingDecoNumber = 3;
		}
		else
		if(PlayerPrefs.GetString(SharedPreferences.IcingDeco04Reached)=="true")
		{
			IcingDecoNumber = 4;
		}
		
		if(PlayerPrefs.GetString(SharedPreferences.IcingDeco01Reached)=="true" ||
		   PlayerPrefs.GetString(SharedPreferences.IcingDeco02Reached)=="true" ||
		   PlayerPrefs.GetString(SharedPreferences.IcingDeco03Reached)=="true" ||
		   PlayerPrefs.GetString(SharedPreferences.IcingDeco04Reached)=="true")
		{
			PlayerPrefs.SetString(SharedPreferences.IcingDeco01Reached, "false");
			PlayerPrefs.SetString(SharedPreferences.IcingDeco02Reached, "false");
			PlayerPrefs.SetString(SharedPreferences.IcingDeco03Reached, "false");
			PlayerPrefs.SetString(SharedPreferences.IcingDeco04Reached, "false");
			
			yield return new WaitForSeconds(0.5f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
			IcingDecoPopup01.SetActive(true);
		}
	}
	
	public void HideIcingDecoPopup01()
	{
		Debug.Log ("Level03: Icing Deco MainPopup Closed.");
		IcingDecoPopup01.SetActive(false);
		StartCoroutine(StartMainTutorial());
	}
	
	/// <summary>
	/// The same gate as the fruit popup, with an offset of 8. For example, id 2 checks
	/// Level3Deco[10] and, when it is locked, shows video ad 10.
	/// </summary>
	public void ShowIcingDecoPopup02(int id)
	{
		if(id>1)
		{
			if(Decorations03.Level3Deco[id+8] == true)
			{
				IcingDecoPopup01.SetActive(false);
				IcingID = id;
				IcingDecoPopup02.SetActive(true);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
			}
			else
			{
				GameObject.Find("Decorations").GetComponent<Decorations03>().ShowVideoAds(id+8);
			}
		}
		else
		{
			IcingDecoPopup01.SetActive(false);
			IcingID = id;
			IcingDecoPopup02.SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		}
	}
	
	/// <summary>
	/// Acts once three icings are reached. The counter resets, the sprite
	/// AssetBundleData3.CakeMainIcingDeco[IcingID - 1] goes on slot IcingDecoNumber - 1, and task 3
	/// is completed.
	/// </summary>
	IEnumerator ShowFinalIcingDecoOnCakeMain()
	{
		yield return new WaitForSeconds(0.5f);
		if(IcingDecorationController.NoofReachedIcings>=3)
		{
			IcingDecorationController.NoofReachedIcings = 0;
			Debug.Log("IcingDecoNumber: "+IcingDecoNumber);
			
			CakeMainIcingDeco[IcingDecoNumber-1].SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.MuchBetter);
			
			CakeMainIcingDeco[IcingDecoNumber-1].GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData3.CakeMainIcingDeco[IcingID-1]);
			
			StartCoroutine(ShowPopUpParticles());
			
			PlayerPrefs.SetString(SharedPreferences.isLevel03Item03Completed, "true");
			
			switch(IcingDecoNumber)
			{
			case 1:
				isIcingDeco01AppliedOnCake = true;
			break;
			
			case 2:
				isIcingDeco02AppliedOnCake = true;
			break;
			
			case 3:
				isIcingDeco03AppliedOnCake = true;
			break;
			
			case 4:
				isIcingDeco04AppliedOnCake = true;
			break;
			}
			
			StartCoroutine(StartTargetButtonAnim());
		}
	}
	
	/// <summary>
	/// Replaces the main panel with the top-decoration panel and reveals its five items 0.25 s
	/// apart. The close button appears 0.8 s later, about 2.05 s in, so the panel cannot be closed
	/// before all items show.
	/// </summary>
	IEnumerator ShowTopDecoSideBar()
	{
		if(PlayerPrefs.GetString(SharedPreferences.isTopDecoReached)=="true")
		{
			PlayerPrefs.SetString(SharedPreferences.isTopDecoReached, "false");
			SidePanelMain.SetActive(false);
			TopDecoSidePanel.SetActive(true);
			TopDecoSidePanel.gameObject.transform.Find("BG").gameObject.SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
			
			for(int i=0; i<5; i++)
			{
				yield return new WaitForSeconds(0.25f);
				TopDecoSidePanelItems[i].SetActive(true);
			}
			
			yield return new WaitForSeconds(0.8f);
			TopDecoSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Close").gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// id 0 is always allowed, and a higher id is checked in Level3Deco at id + 13. Unlike fruit
	/// and icing, the sprite index is id itself, not id - 1.
	/// </summary>
	public void ChangeCakeMainTopDeco(int id)
	{
		if(id>0)
		{
			if(Decorations03.Level3Deco[id+13] == true)
			{
				SoundManager.Instance.PlayGirlRandomSounds();
				Level3Canvas.gameObject.transform.Find("CakeMain").gameObject.transform.Find("CakePart04").gameObject.transform.Find("TopDeco").gameObject.SetActive(true);
				Level3Canvas.gameObject.transform.Find("CakeMain").gameObject.transform.Find("CakePart04").gameObject.transform.Find("TopDeco").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData3.CakeMainTopDeco[id]);
				StartCoroutine(ShowPopUpParticles());
				// Only marks the choice. Task 4 is recorded when the panel closes.
				isTopDecoCompleted = true;
			}
			else
			{
				GameObject.Find("Decorations").GetComponent<Decorations03>().ShowVideoAds(id+13);
			}
		}
		else
		{
			SoundManager.Instance.PlayGirlRandomSounds();
			Level3Canvas.gameObject.transform.Find("CakeMain").gameObject.transform.Find("CakePart04").gameObject.transform.Find("TopDeco").gameObject.SetActive(true);
			Level3Canvas.gameObject.transform.Find("CakeMain").gameObject.transform.Find("CakePart04").gameObject.transform.Find("TopDeco").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData3.CakeMainTopDeco[id]);
			StartCoroutine(ShowPopUpParticles());
			isTopDecoCompleted = true;
		}
	}
	
	/// <summary>
	/// Turns a pending choice into completed task 4 with a sound. The target-button animation plays
	/// whenever task 4 is already complete, including from an earlier close.
	/// </summary>
	public void HideTopDecoSidePanel()
	{
		if(isTopDecoCompleted)
		{
			isTopDecoCompleted = false;
			PlayerPrefs.SetString(SharedPreferences.isLevel03Item04Completed, "true");
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Magical);
		}
		
		if(PlayerPrefs.GetString(SharedPreferences.isLevel03Item04Completed)=="true")
		{
			StartCoroutine(StartTargetButtonAnim());
		}
		
		TopDecoSidePanel.SetActive(false);
		// The close button is hidden so the next opening staggers it in again.
		TopDecoSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Close").gameObject.SetActive(false);
		SidePanelMain.SetActive(true);
		StartCoroutine(StartMainTutorial());
	}
	
	/// <summary>
	/// The lowest "true" flavour key picks the cake part, all four keys are cleared, and the
	/// FlavourPopup child opens after 0.5 s.
	/// </summary>
	IEnumerator ShowFlavourSelectionPopup()
	{
		if(PlayerPrefs.GetString(SharedPreferences.Flavour01Reached)=="true")
		{
			SelectedFlavourNumber = 1;
		}
		else
		if(PlayerPrefs.GetString(SharedPreferences.Flavour02Reached)=="true")
		{
			SelectedFlavourNumber = 2;
		}
		else
		if(PlayerPrefs.GetString(SharedPreferences.Flavour03Reached)=="true")
		{
			SelectedFlavourNumber = 3;
		}
		else
		if(PlayerPrefs.GetString(SharedPreferences.Flavour04Reached)=="true")
		{
			SelectedFlavourNumber = 4;
		}
		
		if(PlayerPrefs.GetString(SharedPreferences.Flavour01Reached)=="true" ||
		   PlayerPrefs.GetString(SharedPreferences.Flavour02Reached)=="true" ||
		   PlayerPrefs.GetString(SharedPreferences.Flavour03Reached)=="true" ||
		   PlayerPrefs.GetString(SharedPreferences.Flavour04Reached)=="true")
		{
			PlayerPrefs.SetString(SharedPreferences.Flavour01Reached, "false");
			PlayerPrefs.SetString(SharedPreferences.Flavour02Reached, "false");
			PlayerPrefs.SetString(SharedPreferences.Flavour03Reached, "false");
			PlayerPrefs.SetString(SharedPreferences.Flavour04Reached, "false");
			
			yield return new WaitForSeconds(0.5f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
			Level3Canvas.gameObject.transform.Find("FlavourPopup").gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Waits 0.8 s. Without spoon 2 active, FlavourID is forced to 0, which matches no case, so
	/// nothing changes.
	/// </summary>
	IEnumerator ApplyNewFlavourOnCakeMain()
	{
		yield return new WaitForSeconds(0.8f);
		
		if(!FlavourPopupManager.isSpoon02Active)
		FlavourPopupManager.FlavourID = 0;
		// Clearing this flag here means a second overlapping run, from Update and from
		// HideFlavourSelectionPopup, finds it false, zeroes FlavourID and does nothing.
		FlavourPopupManager.isSpoon02Active = false;
		
		if(FlavourPopupManager.FlavourID!=0)
		{
			switch(SelectedFlavourNumber)
			{
				case 1:
					isFlavour01AppliedOnCake = true;
				break;
				
				case 2:
					isFlavour02AppliedOnCake = true;
				break;
				
				case 3:
					isFlavour03AppliedOnCake = true;
				break;
				
				case 4:
					isFlavour04AppliedOnCake = true;
				break;
			}
		}
		
		// FlavourID 1 to 8 picks a Color32 tint for CakeMainParts[SelectedFlavourNumber - 1] and
		// completes task 1. For example, slot 3 with FlavourID 2 tints CakeMainParts[2] to (255,
		// 94, 11). Only case 8 also starts the target-button animation.
		switch(FlavourPopupManager.FlavourID)
		{
			case 1:
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.PerfectColor);
			CakeMainParts[SelectedFlavourNumber-1].GetComponent<Image>().color = new Color32 (11, 255, 64, 255);
			PlayerPrefs.SetString(SharedPreferences.isLevel03Item01Completed, "true");
			StartCoroutine(ShowPopUpParticles());
			break;
			
			case 2:
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.PerfectColor);
			CakeMainParts[SelectedFlavourNumber-1].GetComponent<Image>().color = new Color32 (255, 94, 11, 255);
			PlayerPrefs.SetString(SharedPreferences.isLevel03Item01Completed, "true");
			StartCoroutine(ShowPopUpParticles());
			break;
			
			
			case 3:
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.PerfectColor);
			CakeMainParts[SelectedFlavourNumber-1].GetComponent<Image>().color = new Color32 (253, 223, 13, 255);
			PlayerPrefs.SetString(SharedPreferences.isLevel03Item01Completed, "true");
			StartCoroutine(ShowPopUpParticles());
			break;
			
			case 4:
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.PerfectColor);
			CakeMainParts[SelectedFlavourNumber-1].GetComponent<Image>().color = new Color32 (255, 11, 106, 255);
			PlayerPrefs.SetString(SharedPreferences.isLevel03Item01Completed, "true");
			StartCoroutine(ShowPopUpParticles());
			break;
			
			case 5:
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.PerfectColor);
			CakeMainParts[SelectedFlavourNumber-1].GetComponent<Image>().color = new Color32 (146, 11, 140, 255);
			PlayerPrefs.SetString(SharedPreferences.isLevel03Item01Completed, "true");
			StartCoroutine(ShowPopUpParticles());
			break;
			
			case 6:
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.PerfectColor);
			CakeMainParts[SelectedFlavourNumber-1].GetComponent<Image>().color = new Color32 (249, 164, 228, 255);
			PlayerPrefs.SetString(SharedPreferences.isLevel03Item01Completed, "true");
			StartCoroutine(ShowPopUpParticles());
			break;
			
			case 7:
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.PerfectColor);
			CakeMainParts[SelectedFlavourNumber-1].GetComponent<Image>().color = new Color32 (255, 94, 11, 255);
			PlayerPrefs.SetString(SharedPreferences.isLevel03Item01Completed, "true");
			StartCoroutine(ShowPopUpParticles());
			break;
			
			case 8:
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.PerfectColor);
			CakeMainParts[SelectedFlavourNumber-1].GetComponent<Image>().color = new Color32 (41, 78, 253, 255);
			PlayerPrefs.SetString(SharedPreferences.isLevel03Item01Completed, "true");
			StartCoroutine(ShowPopUpParticles());
			StartCoroutine(StartTargetButtonAnim());
			break;
		}
	}
	
	/// <summary>
	/// Hides both tutorial hints and the popup, then starts the flavour apply and the delayed
	/// tutorial.
	/// </summary>
	public void HideFlavourSelectionPopup()
	{
		FlavourPopupTut[0].SetActive(false);
		FlavourPopupTut[1].SetActive(false);
		Level3Canvas.gameObject.transform.Find("FlavourPopup").gameObject.SetActive(false);
		StartCoroutine(ApplyNewFlavourOnCakeMain());
		StartCoroutine(StartMainTutorial());
	}
	
	/// <summary>
	/// Same staging as the top-decoration panel: five items 0.25 s apart, then the close button 0.8
	/// s later.
	/// </summary>
	IEnumerator ShowCandleSideBar()
	{
		if(PlayerPrefs.GetString(SharedPreferences.CandleReached)=="true")
		{
			PlayerPrefs.SetString(SharedPreferences.CandleReached, "false");
			SidePanelMain.SetActive(false);
			CandleSidePanel.SetActive(true);
			CandleSidePanel.gameObject.transform.Find("BG").gameObject.SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
			
			for(int i=0; i<5; i++)
			{
				yield return new WaitForSeconds(0.25f);
				CandleSidePanelItems[i].SetActive(true);
			}
			
			yield return new WaitForSeconds(0.8f);
			CandleSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Close").gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// id 0 is always allowed, and a higher id is checked in Level3Deco at id + 17. The sprite
	/// index is id.
	/// </summary>
	public void ChangeCakeMainCandle(int id)
	{
		if(id>0)
		{
			if(Decorations03.Level3Deco[id+17] == true)
			{
				SoundManager.Instance.PlayGirlRandomSounds();
				Level3Canvas.gameObject.transform.Find("CakeMain").gameObject.transform.Find("CakePart04").gameObject.transform.Find("Candle").gameObject.SetActive(true);
				Level3Canvas.gameObject.transform.Find("CakeMain").gameObject.transform.Find("CakePart04").gameObject.transform.Find("Candle").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData3.CakeMainCandle[id]);
				StartCoroutine(ShowPopUpParticles());
				isCandleCompleted = true;
			}
			else
			{
				GameObject.Find("Decorations").GetComponent<Decorations03>().ShowVideoAds(id+17);
			}
		}
		else
		{
			SoundManager.Instance.PlayGirlRandomSounds();
			Level3Canvas.gameObject.transform.Find("CakeMain").gameObject.transform.Find("CakePart04").gameObject.transform.Find("Candle").gameObject.SetActive(true);
			Level3Canvas.gameObject.transform.Find("CakeMain").gameObject.transform.Find("CakePart04").gameObject.transform.Find("Candle").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData3.CakeMainCandle[id]);
			StartCoroutine(ShowPopUpParticles());
			isCandleCompleted = true;
		}
	}
	
	/// <summary>
	/// Turns a pending candle choice into completed task 5. It then restores the main panel and
	/// tutorial, as HideTopDecoSidePanel does.
	/// </summary>
	public void HideCandleSidePanel()
	{
		if(isCandleCompleted)
		{
			isCandleCompleted = false;
			PlayerPrefs.SetString(SharedPreferences.isLevel03Item05Completed, "true");
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.ImpressHer);
		}
		
		if(PlayerPrefs.GetString(SharedPreferences.isLevel03Item05Completed)=="true")
		{
			StartCoroutine(StartTargetButtonAnim());
		}
		
		CandleSidePanel.SetActive(false);
		CandleSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Close").gameObject.SetActive(false);
		SidePanelMain.SetActive(true);
		StartCoroutine(StartMainTutorial());
	}
	
	/// <summary>
	/// Stores each main-bar dragging item's world position as the text form of Vector3, so any
	/// reader has to parse the string back into a vector.
	/// </summary>
	public void SaveAllPositions()
	{
		PlayerPrefs.SetString(SharedPreferences.Level03MainBarItem01Position, SidePanelMain.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem1").gameObject.transform.Find("Item1a").gameObject.transform.Find("Item1aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.Level03MainBarItem02Position, SidePanelMain.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem2").gameObject.transform.Find("Item2a").gameObject.transform.Find("Item2aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.Level03MainBarItem03Position, SidePanelMain.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem3").gameObject.transform.Find("Item3a").gameObject.transform.Find("Item3aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.Level03MainBarItem04Position, SidePanelMain.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem4").gameObject.transform.Find("Item4a").gameObject.transform.Find("Item4aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.Level03MainBarItem05Position, SidePanelMain.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem5").gameObject.transform.Find("Item5a").gameObject.transform.Find("Item5aDragging").position.ToString());
	}
	
	/// <summary>
	/// Every 0.5 s, checks whether all five tasks are complete. The keys are set back to "false"
	/// before the 5 s wait, so a later copy of this loop cannot trigger the finish a second time.
	/// </summary>
	IEnumerator StartSpinWheelAfterLevelCompletion()
	{
		yield return new WaitForSeconds(0.5f);
		if(PlayerPrefs.GetString(SharedPreferences.isLevel03Item01Completed)=="true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel03Item02Completed)=="true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel03Item03Completed)=="true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel03Item04Completed)=="true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel03Item05Completed)=="true")
		{
			PlayerPrefs.SetString(SharedPreferences.isLevel03Item01Completed, "false");
			PlayerPrefs.SetString(SharedPreferences.isLevel03Item02Completed, "false");
			PlayerPrefs.SetString(SharedPreferences.isLevel03Item03Completed, "false");
			PlayerPrefs.SetString(SharedPreferences.isLevel03Item04Completed, "false");
			PlayerPrefs.SetString(SharedPreferences.isLevel03Item05Completed, "false");
			
			yield return new WaitForSeconds(5f);
			
			Level3Canvas.gameObject.transform.Find("ThanksUPopup").gameObject.SetActive(true);
			
			Particles[0].SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[1]);
			
			// Records the level as finished and won for other scenes.
			PlayerPrefs.SetInt(SharedPreferences.NoOfCompletedLevels, 3);
			PlayerPrefs.SetInt(SharedPreferences.LevelsWon, 3);
			PlayerPrefs.SetString(SharedPreferences.isLevel03Won, "true");
		}
		
		// Carries the loop on into the next check by starting a fresh copy of the coroutine.
		StopCoroutine(StartSpinWheelAfterLevelCompletion());
		StartCoroutine(StartSpinWheelAfterLevelCompletion());
	}
	
	/// <summary>
	/// Dismissing the thank-you popup leads straight to the game-over canvas.
	/// </summary>
	public void OnThankUPopup()
	{
		Level3Canvas.gameObject.transform.Find("ThanksUPopup").gameObject.SetActive(false);
		ShowGameOver();
	}
	
	public void ShowGameOver()
	{
		// Restores overlay mode, the opposite of Start, before swapping to the game-over canvas.
		Level3Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
		Level3Canvas.gameObject.SetActive(false);
		GameOverCanvas.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Plays a short 0.8 s particle burst with its sound, used as feedback for every applied item.
	/// </summary>
	IEnumerator ShowPopUpParticles()
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
		Particles[1].SetActive(true);
		yield return new WaitForSeconds(0.8f);
		Particles[1].SetActive(false);
	}
	
	/// <summary>
	/// Turns the TargetButtonAnim component on 1.5 s after the call and off 3.5 s later, so the
	/// button draws attention for a fixed time.
	/// </summary>
	IEnumerator StartTargetButtonAnim()
	{
		yield return new WaitForSeconds(1.5f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[1]);
		Level3Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled = true;
		
		yield return new WaitForSeconds(3.5f);
		Level3Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled = false;
	}
	
	/// <summary>
	/// Depends on OnEnable having set TutManagerMainStatic first.
	/// </summary>
	public static void StopMainTutorials()
	{
		TutManagerMainStatic.SetActive(false);
	}
	
	/// <summary>
	/// Waits 1 s and then chooses the device variant itself, instead of using TutManagerMainStatic.
	/// </summary>
	IEnumerator StartMainTutorial()
	{
		yield return new WaitForSeconds(1f);
		if(MainMenuController.CheckDeviceType()=="iphone")
		{
			TutManagerMain.SetActive(true);	
		}
		else
		{
			TutManagerMainiPad.SetActive(true);
		}
	}
	
	/// <summary>
	/// The 1.8 s delay lets the side-panel reveal get under way before the tutorial appears.
	/// </summary>
	IEnumerator MainTutorialAtStart()
	{
		yield return new WaitForSeconds(1.8f);
		if(MainMenuController.CheckDeviceType()=="iphone")
		{
			TutManagerMain.SetActive(true);	
		}
		else
		{
			TutManagerMainiPad.SetActive(true);
		}
	}
	
	public void StartMainTutorialFromPopups()
	{
		// The popup controllers set these static flags. All three are cleared together, so several
		// popups closing in the same frame restart the tutorial once.
		if(FlavourPopupManager.isFlavourPopupClosed || FruitDecoPopupController.isFruitDecoPopup02Closed || IcingDecorationController.isIcingPopup02Closed)
		{
			FlavourPopupManager.isFlavourPopupClosed = false;
			FruitDecoPopupController.isFruitDecoPopup02Closed = false;
			IcingDecorationController.isIcingPopup02Closed = false;
			StartCoroutine(StartMainTutorial());
		}
	}
	
	/// <summary>
	/// Runs from Start, after OnEnable. It wipes every task and trigger key, so progress from an
	/// earlier session is never resumed.
	/// </summary>
	public void ResetAllItemsAtStart()
	{
		PlayerPrefs.SetString(SharedPreferences.isLevel03Item01Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel03Item02Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel03Item03Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel03Item04Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel03Item05Completed, "false");
		
		PlayerPrefs.SetString(SharedPreferences.Flavour01Reached, "false");
		PlayerPrefs.SetString(SharedPreferences.Flavour02Reached, "false");
		PlayerPrefs.SetString(SharedPreferences.Flavour03Reached, "false");
		PlayerPrefs.SetString(SharedPreferences.Flavour04Reached, "false");
		
		PlayerPrefs.SetString(SharedPreferences.FruitDeco01Reached, "false");
		PlayerPrefs.SetString(SharedPreferences.FruitDeco02Reached, "false");
		PlayerPrefs.SetString(SharedPreferences.FruitDeco03Reached, "false");
		
		PlayerPrefs.SetString(SharedPreferences.IcingDeco01Reached, "false");
		PlayerPrefs.SetString(SharedPreferences.IcingDeco02Reached, "false");
		PlayerPrefs.SetString(SharedPreferences.IcingDeco03Reached, "false");
		PlayerPrefs.SetString(SharedPreferences.IcingDeco04Reached, "false");
		
		PlayerPrefs.SetString(SharedPreferences.isTopDecoReached, "false");
		PlayerPrefs.SetString(SharedPreferences.CandleReached, "false");
		
		// Leftover close flags from an earlier run are cleared so the first Update does not
		// restart the tutorial.
		FlavourPopupManager.isFlavourPopupClosed = false;
		FruitDecoPopupController.isFruitDecoPopup02Closed = false;
		IcingDecorationController.isIcingPopup02Closed = false;
		
		GameOverCanvas.gameObject.SetActive(false);
		isTopDecoCompleted = false;
		isCandleCompleted = false;
		
		// Both side panels start hidden; ShowTopDecoSideBar and ShowCandleSideBar turn them on
		// when their keys fire.
		TopDecoSidePanel.SetActive(false);
		CandleSidePanel.SetActive(false);
	}
}
