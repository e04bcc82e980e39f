using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
#if UNITY_5_3 || UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_5_7 || UNITY_5_8 || UNITY_5_9
using UnityEngine.SceneManagement;
#endif

public class Level9Controller : MonoBehaviour {

	public Canvas Level9Canvas;
	public Canvas GameOverCanvas;

	public GameObject MainSidePanel,Table,Candles;
	public GameObject[] TargetBookTicks;
	public GameObject[] Particles;
	public GameObject[] MainSidePanelItems;

	Vector3 mousePos;
	public static int SelectedCutlery_ID;
	public static bool isDust01Removed,isDust02Removed,isDust03Removed;

	public static GameObject TutManagerMainStatic;
	public GameObject TutManagerMain,TutManagerMainiPad;

//----------------------------------	----------------------------------	----------------------------------

	void Start () {
		
			Debug.LogError("Level09 is Activated.");
		ResetAllItemsAtStart();
		Level9Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
		MusicBase.Instance.GetComponent<AudioSource>().loop = true;
		MusicBase.Instance.GetComponent<AudioSource>().clip = MusicBase.Instance.Background[2];
		MusicBase.Instance.GetComponent<AudioSource>().Play();
		HideLevel09Story();
	}

//----------------------------------	----------------------------------	----------------------------------

	void OnEnable () {

		PlayerPrefs.SetInt(SharedPreferences.CurrentLevelNo,9);
		if(MainMenuController.CheckDeviceType()=="iphone")
			TutManagerMainStatic = TutManagerMain;
		else
			TutManagerMainStatic = TutManagerMainiPad;
		ResetAllObjectsAtStart();
		StartCoroutine(RunEyesAnimation());
		StartCoroutine(RunGuitaristAnim());
		StartCoroutine(RemoveDustFromTable());
		StartCoroutine(ChangeCutleryAfterPopupClosed());
		StartCoroutine(FireTheCandles());
		StartCoroutine(ShowSpinWheelAfterLevelCompletion());
	}

//----------------------------------	----------------------------------	----------------------------------

	void Update () {
		mousePos = Camera.main.ScreenToViewportPoint(Input.mousePosition);

		if (Input.GetKeyDown (KeyCode.Mouse0)) { 
		}

		StartMainTutorialForPopups ();
		StartCoroutine(ShowGuitarPopup ());
		StartCoroutine(ShowMainSideBarAfterGuitarCompletion ());
		StartCoroutine(OpenWinePopup ());
		StartCoroutine(RunWineBottleAnim ());
		StartCoroutine(ShowTableCoverSideBar ());
		StartCoroutine(ShowCutleryPopup01 ());
	}

//----------------------------------	Eyes Animation	----------------------------------

	IEnumerator RunEyesAnimation () {
		yield return new WaitForSeconds(5f);
		Level9Canvas.gameObject.transform.Find("BoyEyes").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.BoyEyes[1]);
		yield return new WaitForSeconds(0.3f);
		Level9Canvas.gameObject.transform.Find("BoyEyes").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.BoyEyes[0]);
		yield return new WaitForSeconds(0.5f);
		Level9Canvas.gameObject.transform.Find("GirlEyes").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.GirlEyes[1]);
		yield return new WaitForSeconds(0.3f);
		Level9Canvas.gameObject.transform.Find("GirlEyes").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.GirlEyes[0]);
		StopCoroutine (RunEyesAnimation ());
		StartCoroutine(RunEyesAnimation());
	}

//----------------------------------	Guitarist Animation	----------------------------------

	IEnumerator RunGuitaristAnim () {
		for (int i = 0; i < 4; i++) {
			yield return new WaitForSeconds(0.3f);
			Level9Canvas.gameObject.transform.Find("Guitarist").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.Guitarist[i]);
		}
		StopCoroutine (RunGuitaristAnim ());
		StartCoroutine(RunGuitaristAnim());
	}

//----------------------------------	----------------------------------	----------------------------------

	IEnumerator EnableStoryCloseButton () {
		yield return new WaitForSeconds(4f);
		Level9Canvas.gameObject.transform.Find("Story").gameObject.transform.Find("Close").GetComponent<Button>().interactable = true;
	}
	public void HideLevel09Story () {
		Level9Canvas.gameObject.transform.Find("TopBar").gameObject.SetActive(true);
		Level9Canvas.gameObject.transform.Find("TargetButton").gameObject.SetActive(true);
		PlayerPrefs.SetString(SharedPreferences.Level09GuitarPosition,Level9Canvas.gameObject.transform.Find("GuitarButton").gameObject.transform.Find("PanelDrag").gameObject.transform.Find("GuitarSelect").gameObject.transform.Find("GuitarIcon").gameObject.transform.Find("DraggingImage").position.ToString());
		StartCoroutine(ShowGuitarButton());
		StartCoroutine(MainTutorialAtStart());
	}
	public void onTopBarButtons (int id) {
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		if (id == 1) {
			Debug.Log("Level9: HomeButton Pressed.");
			PlayerPrefs.SetString(SharedPreferences.LoadedScene,"LevelScreenScene");
			Application.LoadLevel("SpecialScene");
		}
		else {
			Debug.Log("Level9: StoreButton Pressed.");
			Level9Canvas.gameObject.transform.Find("StorePopup").gameObject.SetActive(true);
		}
	}
	public void showTargetBook () {
		Debug.Log("Level9: TargetBook Opened.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		StartCoroutine(OpenTargetBook());
	}
	IEnumerator OpenTargetBook () {
		yield return new WaitForSeconds(0.5f);
		Level9Canvas.gameObject.transform.Find("TargetBook").gameObject.SetActive(true);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);

		if (PlayerPrefs.GetString(SharedPreferences.isLevel09Item01Completed) == "true") {
			yield return new WaitForSeconds(0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
			TargetBookTicks[0].SetActive(true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel09Item02Completed) == "true") {
			yield return new WaitForSeconds(0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
			TargetBookTicks[1].SetActive(true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel09Item03Completed) == "true") {
			yield return new WaitForSeconds(0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
			TargetBookTicks[2].SetActive(true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel09Item04Completed) == "true") {
			yield return new WaitForSeconds(0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
			TargetBookTicks[3].SetActive(true);
		}
		if (PlayerPrefs.GetString(SharedPreferences.isLevel09Item05Completed) == "true") {
			yield return new WaitForSeconds(0.2f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Tick);
			TargetBookTicks[4].SetActive(true);
		}

		if (PlayerPrefs.GetString(SharedPreferences.isLevel09Item01Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel09Item02Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel09Item03Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel09Item04Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel09Item05Completed) == "true") {
			yield return new WaitForSeconds(0.5f);
			Particles[1].SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[1]);
		}
	}
	public void HideTargetBook () {
		Debug.Log("Level09: TargetBook Closed.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		for(int i = 0; i < 5; i++)
			TargetBookTicks[i].SetActive(false);
		Level9Canvas.gameObject.transform.Find("TargetBook").gameObject.SetActive(false);
	}

//----------------------------------	Guitar Button	----------------------------------

	IEnumerator ShowGuitarButton (){
		yield return new WaitForSeconds(0.5f);
		Level9Canvas.gameObject.transform.Find("GuitarButton").gameObject.SetActive(true);
	}
	IEnumerator ShowGuitarPopup (){
		yield return new WaitForSeconds(0.5f);
		if (Item09.isGuitarReached) {
			Item09.isGuitarReached = false;
			Level9Canvas.gameObject.transform.Find("GuitarPopup").gameObject.SetActive(true);
		}
	}

	IEnumerator ShowMainSideBarAfterGuitarCompletion (){
		if (GuitarPopup.isGuitarRepaired) {
			GuitarPopup.isGuitarRepaired = false;
			yield return new WaitForSeconds(1.5f);
			Debug.LogError("Guitar Repaired");
			PlayerPrefs.SetString(SharedPreferences.isGuitarRepaired,"true");
			Particles[0].SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
			yield return new WaitForSeconds(1.5f);
			Particles[0].SetActive(false);
			Level9Canvas.gameObject.transform.Find("GuitarButton").gameObject.SetActive(false);
			yield return new WaitForSeconds(0.5f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.TimeForRealThing);
			StartCoroutine(ShowSidePanelAndCharacter());
			StartCoroutine(StartMainTutorial());
		}
	}
	IEnumerator ShowSidePanelAndCharacter () {
		MainSidePanel.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		MainSidePanel.gameObject.transform.Find("BG").gameObject.SetActive(true);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		for (int i = 0; i < 5; i++) {
			yield return new WaitForSeconds(0.25f);
			MainSidePanelItems[i].SetActive(true);
		}
		SaveAllPositions();
	}

//----------------------------------	----------------------------------	----------------------------------

	IEnumerator RemoveDustFromTable () {
		yield return new WaitForSeconds(0.1f);
		if(DragsHandler09.isBrushDragging) {
			if (mousePos.x >= 0.4f && mousePos.x <= 0.6f && mousePos.y >= 0.4f && mousePos.y <= 0.5f) {
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Dragging);
				yield return new WaitForSeconds(0.3f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Dragging);
				yield return new WaitForSeconds(0.3f);
				isDust01Removed = true;
				TutorialManager09.StopTutorial(8);
				Table.gameObject.transform.Find("Dust01").gameObject.SetActive(false);
			}
			else if (mousePos.x >= 0.2f && mousePos.x <= 0.4f && mousePos.y >= 0.5f && mousePos.y <= 0.6f) {
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Dragging);
				yield return new WaitForSeconds(0.3f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Dragging);
				yield return new WaitForSeconds(0.3f);
				isDust02Removed = true;
				TutorialManager09.StopTutorial(9);
				Table.gameObject.transform.Find("Dust02").gameObject.SetActive(false);
			}
			else if (mousePos.x >= 0.8f && mousePos.x <= 0.9f && mousePos.y >= 0.5f && mousePos.y <= 0.6f) {
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Dragging);
				yield return new WaitForSeconds(0.3f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Dragging);
				yield return new WaitForSeconds(0.3f);
				isDust03Removed = true;
				TutorialManager09.StopTutorial(10);
				Table.gameObject.transform.Find("Dust03").gameObject.SetActive(false);
			}
		}

		if (isDust01Removed && isDust02Removed && isDust03Removed) {
			yield return new WaitForSeconds(0.1f);

			MainSidePanelItems[0].gameObject.transform.Find("Item1aDragging").gameObject.SetActive(false);

			yield return new WaitForSeconds(0.1f);
			Particles[0].SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
			

			PlayerPrefs.SetString(SharedPreferences.isLevel09Item01Completed,"true");
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlVoice[0]);
			StartCoroutine(StartTargetButtonAnim());
			StartCoroutine(StartMainTutorial());
			isDust03Removed = isDust02Removed = isDust01Removed=false;
			yield return new WaitForSeconds(1.2f);
			Particles[0].SetActive(false);
		}
		StopCoroutine (RemoveDustFromTable ());
		StartCoroutine(RemoveDustFromTable());
	}

//----------------------------------	Wine Popup	----------------------------------

	IEnumerator OpenWinePopup () {
		yield return new WaitForSeconds(0.5f);
		if (Item09.isWineReached) {
			Item09.isWineReached = false;
			StopMainTutorials();
			Level9Canvas.gameObject.transform.Find("WineBottlePopup").gameObject.SetActive(true);
		}
	}
	IEnumerator RunWineBottleAnim () {
		yield return new WaitForSeconds(0.5f);
		if (WinePopup.index == 4) {
			WinePopup.index = 0;
			yield return new WaitForSeconds(1f);
			Table.gameObject.transform.Find("Wine").gameObject.SetActive(false);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.PouringMilk);
			Level9Canvas.gameObject.transform.Find("WineBottleAnim").gameObject.SetActive(true);
			Particles[0].SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
			yield return new WaitForSeconds(1.2f);
			Particles[0].SetActive(false);
			Table.gameObject.transform.Find("Liquid").gameObject.SetActive(true);
			Level9Canvas.gameObject.transform.Find("WineBottleAnim").gameObject.SetActive(false);
			Table.gameObject.transform.Find("Wine").gameObject.SetActive(true);

			StartCoroutine(StartTargetButtonAnim());
			StartCoroutine(StartMainTutorial());
		}
	}

//----------------------------------	TableCover Sidebar	----------------------------------

	IEnumerator ShowTableCoverSideBar (){
		yield return new WaitForSeconds(0.5f);
		if (Item09.isTableCoverReached) {
			Item09.isTableCoverReached = false;
			yield return new WaitForSeconds(0.4f);
			MainSidePanel.SetActive(false);
			Level9Canvas.gameObject.transform.Find("TableCoverSideBar").gameObject.SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
			yield return new WaitForSeconds(0.5f);
			Level9Canvas.gameObject.transform.Find("TableCoverSideBar").gameObject.transform.Find("Close").gameObject.SetActive(true);

		}
	}
	public void HideTableCoverSidebar () {
		
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlVoice[10]);
		PlayerPrefs.SetString(SharedPreferences.isLevel09Item04Completed,"true");
		Level9Canvas.gameObject.transform.Find("TableCoverSideBar").gameObject.transform.Find("Close").gameObject.SetActive(false);
		Level9Canvas.gameObject.transform.Find("TableCoverSideBar").gameObject.SetActive(false);
		MainSidePanel.SetActive(true);
		StartCoroutine(StartTargetButtonAnim());
		StartCoroutine(StartMainTutorial());
	}
	public void OnChangeTableCovers (int coverID) {

		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		if (coverID > 2) {
			if (Decorations09.Level9Deco [coverID]) {
				SoundManager.Instance.PlayGirlRandomSounds();
				Table.gameObject.transform.Find ("BackCover").gameObject.SetActive (true);
				Table.gameObject.transform.Find ("BackCover").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData9.TableCoverImages [coverID - 1]);
				StartCoroutine (ShowParticles ());
			} else {
				GameObject.Find ("Decorations").GetComponent<Decorations09> ().ShowVideoAds (coverID);
			}
		} else {
			SoundManager.Instance.PlayGirlRandomSounds();
			Table.gameObject.transform.Find("BackCover").gameObject.SetActive(true);
			Table.gameObject.transform.Find("BackCover").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.TableCoverImages[coverID - 1]);
			StartCoroutine (ShowParticles ());
		}
	}

//----------------------------------	Cutlery Popup	----------------------------------

	IEnumerator ShowCutleryPopup01 (){
		yield return new WaitForSeconds(0.5f);
		if (Item09.isCutleryReached) {
			Item09.isCutleryReached = false;
			StopMainTutorials();
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
			Level9Canvas.gameObject.transform.Find("CutleryPopup01").gameObject.SetActive(true);
		}
	}
	public void CloseCutleryPopup () {
		StartCoroutine(StartMainTutorial());
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		Level9Canvas.gameObject.transform.Find("CutleryPopup01").gameObject.SetActive(false);
	}
	public void ShowCutleryPopup02 (int CutleryID) {
		
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);

		if (CutleryID > 1) {
			if (Decorations09.Level9Deco [CutleryID - 2]) {
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlVoice[4]);
				SelectedCutlery_ID = CutleryID;
				Level9Canvas.gameObject.transform.Find("CutleryPopup01").gameObject.SetActive(false);
				StartCoroutine(OpenCutleryPopup02(CutleryID));
			} else {
				GameObject.Find ("Decorations").GetComponent<Decorations09> ().ShowVideoAds (CutleryID - 2);
			}
		} else {
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlVoice[4]);
			SelectedCutlery_ID = CutleryID;
			Level9Canvas.gameObject.transform.Find("CutleryPopup01").gameObject.SetActive(false);
			StartCoroutine(OpenCutleryPopup02(CutleryID));
		}
			
	}
	IEnumerator OpenCutleryPopup02 (int id) {
		yield return new WaitForSeconds(0.8f);
		if (id == 1) {
			Level9Canvas.gameObject.transform.Find("CutleryPopup02").gameObject.SetActive(true);
		}
		else {
			Level9Canvas.gameObject.transform.Find("CutleryPopup03").gameObject.SetActive(true);
		}
	}
	IEnumerator ChangeCutleryAfterPopupClosed () {
		yield return new WaitForSeconds(0.5f);
		if (SelectedCutlery_ID == 1) {
			if (CutleryPopup02.NoofReachedCutleryItems >= 5) {
				yield return new WaitForSeconds(1.8f);
				CutleryPopup02.NoofReachedCutleryItems = 0;
				SoundManager.Instance.PlayGirlRandomSounds();
				Table.gameObject.transform.Find("Cutlery").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.CutleryMainImages[SelectedCutlery_ID - 1]);
				Particles[0].SetActive(true);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
				yield return new WaitForSeconds(0.8f);
				Particles[0].SetActive(false);
				StartCoroutine(StartTargetButtonAnim());
				StartCoroutine(StartMainTutorial());
			} 
		}
		else {
			if (CutleryPopup03.NoofReachedCutleryItems >= 7) {
				yield return new WaitForSeconds(1.8f);
				CutleryPopup03.NoofReachedCutleryItems = 0;
				SoundManager.Instance.PlayGirlRandomSounds();
				Table.gameObject.transform.Find("Cutlery").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.CutleryMainImages[SelectedCutlery_ID - 1]);
				Particles[0].SetActive(true);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
				yield return new WaitForSeconds(0.8f);
				Particles[0].SetActive(false);
				StartCoroutine(StartTargetButtonAnim());
				StartCoroutine(StartMainTutorial());
			} 
		}
		StopCoroutine (ChangeCutleryAfterPopupClosed ());
		StartCoroutine(ChangeCutleryAfterPopupClosed());
	}

//----------------------------------	----------------------------------	----------------------------------

	IEnumerator FireTheCandles () {
		yield return new WaitForSeconds(0.5f);
		if (DragsHandler09.isMatchBoxDragging) {
			if (mousePos.x >= 0.6f && mousePos.x <= 0.7f && mousePos.y >= 0.5f && mousePos.y <= 0.6f) {
				yield return new WaitForSeconds(1f);
				Candles.gameObject.transform.Find("Fire1").gameObject.SetActive(true);
				yield return new WaitForSeconds(1f);
				Candles.gameObject.transform.Find("Fire2").gameObject.SetActive(true);
				yield return new WaitForSeconds(1f);
				Candles.gameObject.transform.Find("Fire3").gameObject.SetActive(true);
				SoundManager.Instance.StopSound(SoundManager.Instance.MatchFire);
				Particles[0].SetActive(true);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
				yield return new WaitForSeconds(1f);
				Particles[0].SetActive(false);
				PlayerPrefs.SetString(SharedPreferences.isLevel09Item05Completed,"true");
				StartCoroutine(StartTargetButtonAnim());
				StartCoroutine(StartMainTutorial());
			}
		}
		StopCoroutine (FireTheCandles ());
		StartCoroutine(FireTheCandles());
	}

//----------------------------------	----------------------------------	----------------------------------

	IEnumerator ShowSpinWheelAfterLevelCompletion () {
		yield return new WaitForSeconds(0.5f);
		if(PlayerPrefs.GetString(SharedPreferences.isLevel09Item01Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel09Item02Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel09Item03Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel09Item04Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel09Item05Completed) == "true"){
			PlayerPrefs.SetString(SharedPreferences.isLevel09Item01Completed,"false");
			PlayerPrefs.SetString(SharedPreferences.isLevel09Item02Completed,"false");
			PlayerPrefs.SetString(SharedPreferences.isLevel09Item03Completed,"false");
			PlayerPrefs.SetString(SharedPreferences.isLevel09Item04Completed,"false");
			PlayerPrefs.SetString(SharedPreferences.isLevel09Item05Completed,"false");

			PlayerPrefs.SetInt(SharedPreferences.LevelsWon,9);
			PlayerPrefs.SetString(SharedPreferences.LockRemoved[9],"true");
			PlayerPrefs.SetString(SharedPreferences.isLevel09Won,"true");

			yield return new WaitForSeconds(4.2f);
			Level9Canvas.gameObject.transform.Find("ThankUPopup").gameObject.SetActive(true);
			Particles[1].SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[1]);
		}
		StopCoroutine (ShowSpinWheelAfterLevelCompletion ());
		StartCoroutine(ShowSpinWheelAfterLevelCompletion());
	}
	public void OnThankUPopup() {
		Level9Canvas.gameObject.transform.Find("ThankUPopup").gameObject.SetActive(false);
		ShowGameOver();
	}

	public void ShowGameOver () {
		Level9Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
		Level9Canvas.gameObject.SetActive(false);
		GameOverCanvas.gameObject.SetActive(true);
	}

//----------------------------------	----------------------------------	----------------------------------

	IEnumerator ShowParticles () {
		Particles[0].SetActive(true);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
		yield return new WaitForSeconds(1f);
		Particles[0].SetActive(false);
	}

//----------------------------------	Target Button Animation	----------------------------------

	IEnumerator StartTargetButtonAnim () {
		yield return new WaitForSeconds(1f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[1]);
		Level9Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled = true;
		yield return new WaitForSeconds(3.5f);
		Level9Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled = false;
	}

//----------------------------------	Main Tutorial	----------------------------------

	public static void StopMainTutorials () {
		TutManagerMainStatic.SetActive (false);
	}
	IEnumerator StartMainTutorial () {
		yield return new WaitForSeconds(1f);
		if(MainMenuController.CheckDeviceType()=="iphone")
			TutManagerMain.SetActive(true);
		else
			TutManagerMainiPad.SetActive(true);
	}
	IEnumerator MainTutorialAtStart () {
		yield return new WaitForSeconds(1f);
		if(MainMenuController.CheckDeviceType()=="iphone")
			TutManagerMain.SetActive(true);
		else
			TutManagerMainiPad.SetActive(true);
	}
	public void StartMainTutorialForPopups () {
		if (WinePopup.isPopupClosed || GuitarPopup.isPopupClosed || CutleryPopup02.isPopupClosed || CutleryPopup03.isPopupClosed) {
			WinePopup.isPopupClosed = GuitarPopup.isPopupClosed = false;
			CutleryPopup02.isPopupClosed = CutleryPopup03.isPopupClosed = false;
			StartCoroutine(StartMainTutorial());
		}
	}

//----------------------------------	----------------------------------	----------------------------------

	public void ResetAllObjectsAtStart () {
	
		Table.gameObject.transform.Find("BackCover").gameObject.SetActive(false);
	}

	public void SaveAllPositions () {
		PlayerPrefs.SetString(SharedPreferences.Level09MainBarItem01Position,MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem1").gameObject.transform.Find("Item1a").gameObject.transform.Find("Item1aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.Level09MainBarItem02Position,MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem2").gameObject.transform.Find("Item2a").gameObject.transform.Find("Item2aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.Level09MainBarItem03Position,MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem3").gameObject.transform.Find("Item3a").gameObject.transform.Find("Item3aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.Level09MainBarItem04Position,MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem4").gameObject.transform.Find("Item4a").gameObject.transform.Find("Item4aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.Level09MainBarItem05Position,MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem5").gameObject.transform.Find("Item5a").gameObject.transform.Find("Item5aDragging").position.ToString());
	}
	public void ResetAllItemsAtStart () {

		PlayerPrefs.SetString(SharedPreferences.isLevel09Item01Completed,"false");
		PlayerPrefs.SetString(SharedPreferences.isLevel09Item02Completed,"false");
		PlayerPrefs.SetString(SharedPreferences.isLevel09Item03Completed,"false");
		PlayerPrefs.SetString(SharedPreferences.isLevel09Item04Completed,"false");
		PlayerPrefs.SetString(SharedPreferences.isLevel09Item05Completed,"false");

		PlayerPrefs.SetString(SharedPreferences.isGuitarRepaired,"false");
		isDust03Removed = isDust02Removed = isDust01Removed = false;

		Level9Canvas.gameObject.transform.Find("ThankUPopup").gameObject.SetActive(false);
		GameOverCanvas.gameObject.SetActive(false);
		WinePopup.isPopupClosed = GuitarPopup.isPopupClosed = CutleryPopup02.isPopupClosed = CutleryPopup03.isPopupClosed =false; 
	}

//----------------------------------	----------------------------------	----------------------------------
}
