/*
 * Runs a seven-step level: soap, shower, towel, eyebrow tweezing, pimple removal, face mask, then
 * cucumbers with a second shower and towel. OnEnable starts one polling coroutine per step. Each
 * one waits a short interval, reads the static drag flags of DragsHandler12 and the viewport mouse
 * position that Update stores in mousePos, acts, and then starts itself again. Progress is kept in
 * PlayerPrefs string flags set to "true", and finishing a step unlocks the next side-panel item
 * and switches the TutorialManagerMain12 tutorial. LevelCompleted watches all seven flags, and
 * ResetAllItemsAtStart, run from Start, clears them and the scene objects.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Every scene lookup goes through transform.Find by child name, such as TopBar, TargetBook, Help
/// or ThankUPopup under Level12Canvas, and Soap, WaterDrops1, FaceMask or Cucumber1 under
/// MainCharacter. Renaming one of these children in the scene makes its lookup come back empty and
/// the following member access fail.
/// </summary>
public class Level12Controller : MonoBehaviour 
{
	//Scripting variable reference of Level12Canvas for the initial disabled state of Level12Canvas.
	public Canvas Level12Canvas;
	//Scripting variable reference of GameOverCanvas.
	public Canvas GameOverCanvas;
	//Scripting variable reference to MainSidePanel for showing on start of level12.
	public GameObject MainSidePanel;
	//Scripting variable reference to MainCharacter for showing on start of level12.
	public GameObject MainCharacter;
	//Scripting variable reference of TargetBookTicks gameobjects to show their references.
	public GameObject[] TargetBookTicks;
	//Dynamic array to store all particles.
	public GameObject[] Particles;
	//Dynamic array to store all the items.
	public GameObject[] MainSidePanelItems;
	//Use above particles but cannot be set in editor.
	public static GameObject[] ParticlesStatic;

	//Eyes Images Setting.
	public Sprite[] EyesImages;
	//Lips Images Setting.
	public Sprite[] LipsImages;
	//Water Images Setting.
	public Sprite[] WaterImages;
	//Soap Images Setting.
	public Sprite[] SoapImages;
	//Mask Images Setting.
	public Sprite[] MaskImages;
	//Twizzer Images Setting.
	public Sprite[] TwizzerImages;
	//Help Images Setting.
	public Sprite[] HelpImages;

	//Eyes Boolean Variables.
	bool isE1Removed = false;
	bool isE2Removed = false;
	bool isE3Removed = false;
	bool isE4Removed = false;
	bool isE5Removed = false;
	bool isE6Removed = false;
	//Pimples Boolean Variables.
	bool isP1Removed = false;
	bool isP2Removed = false;
	bool isP3Removed = false;
	bool isP4Removed = false;

	//Check True if any particle on side panel dragging.
	bool canShowParticles = false;
	//Check if soap completed.
	bool isSoapCompleted = false;

	//Current mouse position in viewport space.
	Vector3 mousePos;

	//Variable for checking is soap active.
	bool isSoapActive = false;
	//Variable for checking is waterdrops active.
	bool isWaterDropsActive = false;
	//Variable for checking is mask active.
	bool isMaskActive = false;
	//Variable for checking is cucumber active.
	bool isCucumberActive = false;
	//Variable for checking is cucumber1 active.
	bool isC1Active = false;
	//Variable for checking is cucumber2 active.
	bool isC2Active = false;

	// Use this for initialization.
	void Start () 
	{
		Debug.LogError("Level12 is Activated.");
		//Change To Screen Space Camera Render Mode.
		Level12Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;

		// Switches the shared music source to Background[2] on loop, so MusicBase.Background needs
		// at least three clips.
		MusicBase.Instance.GetComponent<AudioSource>().loop  = true;
		MusicBase.Instance.GetComponent<AudioSource>().clip  = MusicBase.Instance.Background[2];
		MusicBase.Instance.GetComponent<AudioSource>().Play();

		// Start runs after OnEnable, so this reset comes after the step coroutines are started.
		// Each of them waits at least 0.1 s before its first check, so the reset lands before any
		// step reads its flags.
		ResetAllItemsAtStart();
	}

	/// <summary>
	/// Every step coroutine started here restarts itself at its end, so each keeps polling for as
	/// long as this component's coroutines keep running.
	/// </summary>
	void OnEnable()
	{	
		//Current level number to save in prefs.
		PlayerPrefs.SetInt(SharedPreferences.CurrentLevelNo, 12);

		//Set the particles to their static reference.
		ParticlesStatic = Particles;

		//Hide Story of the level.
		HideLevel12Story();

		//Show Tutorial on mobile devices.
		if (MainMenuController.CheckDeviceType() == "iphone") 
		{
			// Any device type other than "iphone" gets the iPad tutorial layout.
			Level12Canvas.gameObject.transform.Find("MainTutorial").gameObject.transform.Find("iPhone").gameObject.SetActive(true);
		}
		else 
		{
			Level12Canvas.gameObject.transform.Find("MainTutorial").gameObject.transform.Find("iPad").gameObject.SetActive(true);
		}

		//Start Eyes Animation.
		StartCoroutine(RunEyesAnimation());
		//Start Lips Animation.
		StartCoroutine(RunLipsAnimation());
		//Help On Dragging.
		StartCoroutine(ShowHelpImages());
		//Start soap on face particle coroutine.
		StartCoroutine(ShowSoapOnFaceWithParticles());
		//Start show water on shower coroutine.
		StartCoroutine(ShowWaterOnShower());
		//Start remove soap with shower coroutine.
		StartCoroutine(RemoveSoapWithShower());
		//Start apply towel on remove waterdrops coroutine.
		StartCoroutine(RemoveWaterDropsWithTowel());
		//Start Remove EyeBrows With Twizzer.
		StartCoroutine(RemoveEyeBrows());
		//Start Remove Pimples With Twizzer.
		StartCoroutine(RemovePimples());
		//Start Apply Facemask With Maskbrush.
		StartCoroutine(ApplyMaskOnFace());
		//Start Cucumbers On Eyes.
		StartCoroutine(ShowCucumbersOnEyes());
		//Start Apply Shower On Remove Mask.
		StartCoroutine(RemoveMaskWithShower());
		//Start Showing Water Drops Again With Mask.
		StartCoroutine(RemoveWaterDropsOfMaskWithTowel());
		//Check Level Completed Or NOT.
		StartCoroutine(LevelCompleted());
	}

	void Update () 
	{
		// Moves this controller's own transform to the mouse position in viewport space, where
		// (0,0) is bottom-left and (1,1) top-right. For example, a pointer at (600, 200) on a
		// 1000x800 screen gives (0.6, 0.25). All face regions tested below are boxes in these
		// units.
		transform.position = Camera.main.ScreenToViewportPoint(Input.mousePosition);
		//Get Current Mouse Position.
		mousePos = transform.position;

		if (Input.GetKeyDown(KeyCode.Mouse0)) 
		{

		}
	}

	//Show Eyes Animation.
	IEnumerator RunEyesAnimation()
	{
		// Blinks every 5.35 s: waits 5 s, shows EyesImages[1] for 0.35 s, restores EyesImages[0],
		// then starts a fresh copy of itself.
		yield return new WaitForSeconds(5f);
		MainCharacter.gameObject.transform.Find("Eyes").gameObject.transform.GetComponent<Image>().sprite = EyesImages[1];
		yield return new WaitForSeconds(0.35f);
		MainCharacter.gameObject.transform.Find("Eyes").gameObject.transform.GetComponent<Image>().sprite = EyesImages[0];
		
		// Starting a new instance at the end is how every loop in this class repeats. Each pass is
		// a separate coroutine.
		StopCoroutine(RunEyesAnimation());
		StartCoroutine(RunEyesAnimation());
	}

	//Show Lips Animation.
	IEnumerator RunLipsAnimation()
	{
		// Same 5 s and 0.35 s cycle as the eyes, using LipsImages.
		yield return new WaitForSeconds(5f);
		MainCharacter.gameObject.transform.Find("Lips").gameObject.transform.GetComponent<Image>().sprite = LipsImages[1];
		yield return new WaitForSeconds(0.35f);
		MainCharacter.gameObject.transform.Find("Lips").gameObject.transform.GetComponent<Image>().sprite = LipsImages[0];
		
		StopCoroutine(RunLipsAnimation());
		StartCoroutine(RunLipsAnimation());
	}

	//Level12 Story.
	public void HideLevel12Story()
	{
		// Called from OnEnable. It turns on the side panel, top bar and target button before the
		// staged reveal in ShowSidePanelAndCharacter runs.
		MainSidePanel.SetActive(true);
		Level12Canvas.gameObject.transform.Find("TopBar").gameObject.SetActive(true);
		Level12Canvas.gameObject.transform.Find("TargetButton").gameObject.SetActive(true);

		StartCoroutine(ShowSidePanelAndCharacter());
	}

	//On Topbar Buttons.
	public void onTopBarButtons(int id)
	{
		// id 1 is Home; every other id opens the store popup.
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		if (id == 1) //Home Button.
		{
			Debug.Log("Level12: HomeButton Pressed.");
			//Home Button
			PlayerPrefs.SetString(SharedPreferences.LoadedScene, "LevelScreenScene");
			Application.LoadLevel("SpecialScene");
		}
		else //Store Button.
		{
			Debug.Log("Level12: StoreButton Pressed.");
			Level12Canvas.gameObject.transform.Find("StorePopup").gameObject.SetActive(true);
		}
	}

	//Show Target Book.
	public void showTargetBook()
	{
		Debug.Log("Level12: TargetBook Opened.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		
		// The book itself appears after a further 0.5 s inside OpenTargetBook.
		StartCoroutine(OpenTargetBook());
	}

	//Coroutine For Target Book.
	IEnumerator OpenTargetBook()
	{
		yield return new WaitForSeconds(0.5f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		Level12Canvas.gameObject.transform.Find("TargetBook").gameObject.SetActive(true);

		// Each completed step adds its tick 0.2 s after the previous one. With three steps done,
		// the ticks appear 0.7, 0.9 and 1.1 s after the button press. TargetBookTicks needs seven
		// entries in step order.
		if (PlayerPrefs.GetString(SharedPreferences.isLevel12Item01Completed) == "true") {
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[0].SetActive(true);
		}

		if (PlayerPrefs.GetString(SharedPreferences.isLevel12Item02Completed) == "true") {
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[1].SetActive(true);
		}

		if (PlayerPrefs.GetString(SharedPreferences.isLevel12Item03Completed) == "true") {
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[2].SetActive(true);
		}

		if (PlayerPrefs.GetString(SharedPreferences.isLevel12Item04Completed) == "true") {
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[3].SetActive(true);
		}

		if (PlayerPrefs.GetString(SharedPreferences.isLevel12Item05Completed) == "true") {
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[4].SetActive(true);
		}

		if (PlayerPrefs.GetString(SharedPreferences.isLevel12Item06Completed) == "true") {
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[5].SetActive(true);
		}

		if (PlayerPrefs.GetString(SharedPreferences.isLevel12Item07Completed) == "true") {
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[6].SetActive(true);
		}

		//If all items are complete then play this.
		if (PlayerPrefs.GetString(SharedPreferences.isLevel12Item01Completed) == "true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel12Item02Completed) == "true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel12Item03Completed) == "true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel12Item04Completed) == "true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel12Item05Completed) == "true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel12Item06Completed) == "true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel12Item07Completed) == "true") {

			// With all seven steps done, the Particles[1] burst and its sound follow 0.5 s after
			// the last tick.
			yield return new WaitForSeconds(0.5f);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[1]);
			Particles[1].SetActive(true);
		}	
	}
	
	//Hide Target Book.
	public void HideTargetBook()
	{
		Debug.Log("Level12: TargetBook Closed.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		//Clear Ticks From TargetBookTicks.
		for (int i=0; i < 7; i++) {
			TargetBookTicks[i].SetActive(false);	
		}

		Level12Canvas.gameObject.transform.Find("TargetBook").gameObject.SetActive(false);
	}

	//Show Side Panel And Character.
	IEnumerator ShowSidePanelAndCharacter()
	{
		MainSidePanel.SetActive(true);
		// Reveal timing: 0.5 s for the panel background, then seven items 0.25 s apart, then 1 s
		// more. The character and tutorial 1 therefore arrive 3.25 s after the call.
		yield return new WaitForSeconds(0.5f);
		MainSidePanel.gameObject.transform.Find("BG").gameObject.SetActive(true);
		for (int i=0; i < 7; i++) {
			yield return new WaitForSeconds(0.25f);
			MainSidePanelItems[i].SetActive(true);	
		}
		yield return new WaitForSeconds(1f);
		MainCharacter.SetActive(true);
	
		TutorialManagerMain12.Instance.StartTutorial(1);
	}
	
	//Coroutine For Showing Soap And Particles.
	IEnumerator ShowSoapOnFaceWithParticles()
	{
		yield return new WaitForSeconds(0.5f);
		// Acts only while the soap is dragged and the soap step is unfinished. The drag sound
		// replays on every 0.5 s poll in that state.
		if (DragsHandler12.isSoapDragging && !isSoapActive && PlayerPrefs.GetString(SharedPreferences.isLevel12Item01Completed) != "true") {
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Dragging);

			// The face box is x 0.3 to 0.9 and y 0.1 to 0.5. The soap must also be moving, so
			// holding it still over the face adds nothing.
			if (DragsHandler12.isSoapMoving && (mousePos.x >= 0.3f && mousePos.x <= 0.9f) && (mousePos.y >= 0.1f && mousePos.y <= 0.5f)) {	
				yield return new WaitForSeconds(0.25f);
				MainCharacter.gameObject.transform.Find("Soap").gameObject.SetActive(true);
				// soapcounter lives in PlayerPrefs and counts finished passes. Passes one to four
				// show SoapImages[0] to [3], and the fourth pass makes Counter 4 and finishes the
				// step. ResetAllItemsAtStart does not touch this key; it returns to 0 only when
				// the step completes.
				int Counter = PlayerPrefs.GetInt("soapcounter", 0);
				yield return new WaitForSeconds(0.25f);
				MainCharacter.gameObject.transform.Find("Soap").GetComponent<Image>().sprite = SoapImages[Counter];
				Counter++;
				PlayerPrefs.SetInt("soapcounter", Counter);
				
				// Finishing the soap marks Item01 and unlocks item 1 for dragging and tapping. It
				// also sets canShowParticles. The next poll then fails the !isSoapActive test and
				// falls into the else branch, which plays the burst.
				if (Counter == 4) {
					isSoapActive = true;
					canShowParticles = true;
					PlayerPrefs.SetString(SharedPreferences.isLevel12Item01Completed, "true");
					MainSidePanelItems[1].GetComponent<DragsHandler12>().enabled = true;
					MainSidePanelItems[1].GetComponent<Button>().interactable = true;
					StopAllMainTutorials();
					TutorialManagerMain12.Instance.StartTutorial(2);
					PlayerPrefs.SetInt("soapcounter", 0);
				}
			}
		} 
		else if (canShowParticles && isSoapActive){
			// canShowParticles is shared with RemoveSoapWithShower. Pairing it with isSoapActive
			// here, and with isWaterDropsActive there, decides which loop consumes it.
			canShowParticles = false;
			StartCoroutine(ShowPopUpParticles());
		}

		StopCoroutine(ShowSoapOnFaceWithParticles());
		StartCoroutine(ShowSoapOnFaceWithParticles());
	}

	IEnumerator RemoveSoapWithShower()
	{
		yield return new WaitForSeconds(0.5f);
		// Needs the soap to be on the face. The shower box starts further left than the soap box,
		// at x 0.2.
		if (DragsHandler12.isShowerDragging && isSoapActive) {
			if (DragsHandler12.isShowerMoving && (mousePos.x >= 0.2f && mousePos.x <= 0.9f) && (mousePos.y >= 0.1f && mousePos.y <= 0.5f)) {	
				yield return new WaitForSeconds(0.25f);
				// showercounter counts down from 3. Passes show SoapImages[3], [2] and [1] as the
				// lather thins. After the third pass Counter reaches 0, the soap is hidden and the
				// water drops appear. The key is set back to 3 on completion, so a later run
				// starts from a full lather.
				int Counter = PlayerPrefs.GetInt("showercounter", 3);
				yield return new WaitForSeconds(0.5f);
				MainCharacter.gameObject.transform.Find("Soap").GetComponent<Image>().sprite = SoapImages[Counter];
				Counter--;
				PlayerPrefs.SetInt("showercounter", Counter);
				
				if (Counter == 0) {
					MainCharacter.gameObject.transform.Find("Soap").gameObject.SetActive(false);
					isSoapActive = false;
					MainCharacter.gameObject.transform.Find("WaterDrops1").gameObject.SetActive(true);
					MainCharacter.gameObject.transform.Find("WaterDrops2").gameObject.SetActive(true);
					// isWaterDropsActive gates the first towel step. canShowParticles makes the
					// next poll fire the burst, since isSoapActive is now false and the first
					// branch no longer matches.
					isWaterDropsActive = true;
					canShowParticles = true;
					PlayerPrefs.SetString(SharedPreferences.isLevel12Item02Completed, "true");
					MainSidePanelItems[2].GetComponent<DragsHandler12>().enabled = true;
					MainSidePanelItems[2].GetComponent<Button>().interactable = true;
					StopAllMainTutorials();
					TutorialManagerMain12.Instance.StartTutorial(3);
					PlayerPrefs.SetInt("showercounter", 3);
				}
			}
		} 
		else if (canShowParticles && isWaterDropsActive){
			canShowParticles = false;
			StartCoroutine(ShowPopUpParticles());
		}
		
		StopCoroutine(RemoveSoapWithShower());
		StartCoroutine(RemoveSoapWithShower());
	}

	//Coroutine for apply towel on remove waterdrops.
	IEnumerator RemoveWaterDropsWithTowel()
	{
		yield return new WaitForSeconds(0.5f);
		// Reacts only to the drops shown by the shower step, which are flagged by
		// isWaterDropsActive. Drops shown after the mask are handled by
		// RemoveWaterDropsOfMaskWithTowel, which checks their active state instead.
		if (DragsHandler12.isTowelDragging && isWaterDropsActive) {	
			if (DragsHandler12.isTowelMoving && (mousePos.x >= 0.3f && mousePos.x <= 0.9f) && (mousePos.y >= 0.1f && mousePos.y <= 0.5f)) {	
				// The towel must be moving over the face when the pass begins. After a 2 s wait
				// the drops and FaceDust go and item 3 is unlocked.
				yield return new WaitForSeconds(2f);
				MainCharacter.gameObject.transform.Find("WaterDrops1").gameObject.SetActive(false);
				MainCharacter.gameObject.transform.Find("WaterDrops2").gameObject.SetActive(false);
				isWaterDropsActive = false;
				MainCharacter.gameObject.transform.Find("FaceDust").gameObject.SetActive(false);
				PlayerPrefs.SetString(SharedPreferences.isLevel12Item03Completed, "true");
				isSoapCompleted = true;
				MainSidePanelItems[3].GetComponent<DragsHandler12>().enabled = true;
				MainSidePanelItems[3].GetComponent<Button>().interactable = true;
				StopAllMainTutorials();
				// Tutorial 4 is skipped if the final step is already done.
				if (PlayerPrefs.GetString(SharedPreferences.isLevel12Item07Completed) != "true") {
					TutorialManagerMain12.Instance.StartTutorial(4);
				}
			}
		} 
		else if (isSoapCompleted) {
			isSoapCompleted = false;
			StartCoroutine(StartTargetButtonAnim());
		}

		StopCoroutine(RemoveWaterDropsWithTowel());
		StartCoroutine(RemoveWaterDropsWithTowel());
	}

	//Coroutine for remove eyebrows.
	IEnumerator RemoveEyeBrows()
	{
		yield return new WaitForSeconds(0.5f);
		// Plucking continues until Item04 is saved. That happens only in the else branch, on a
		// poll where the tweezers are not dragged and all six pieces are gone.
		if (DragsHandler12.isTwizzerDragging && PlayerPrefs.GetString(SharedPreferences.isLevel12Item04Completed) != "true") {
			// Left brow box: x 0.3 to 0.6, y 0.3 to 0.5. Once the pointer is inside at the start
			// of a pass, the remaining left pieces are pulled in order without rechecking the
			// pointer. From a full brow this takes 0.5 + 1.7 + 1.7 = 3.9 s. Each pluck shows
			// TwizzerImages[1] on the dragged tweezers for 0.5 s.
			if ((mousePos.x >= 0.3f && mousePos.x <= 0.6f) && (mousePos.y >= 0.3f && mousePos.y <= 0.5f)) {	//Left Eyebrows //
				if (!isE1Removed) {
					MainSidePanelItems[3].gameObject.transform.Find("Item4aDragging").GetComponent<Image>().sprite = TwizzerImages[1];
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlOoch[0]);
					MainCharacter.gameObject.transform.Find("EyeBrows").gameObject.transform.Find("LeftEyeBrow01").gameObject.SetActive(false);
					isE1Removed = true;

					yield return new WaitForSeconds(0.5f);
					MainSidePanelItems[3].gameObject.transform.Find("Item4aDragging").GetComponent<Image>().sprite = TwizzerImages[0];
				}
				if (!isE2Removed) {
					yield return new WaitForSeconds(1.2f);
					MainSidePanelItems[3].gameObject.transform.Find("Item4aDragging").GetComponent<Image>().sprite = TwizzerImages[1];
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlOoch[0]);
					MainCharacter.gameObject.transform.Find("EyeBrows").gameObject.transform.Find("LeftEyeBrow02").gameObject.SetActive(false);
					isE2Removed = true;

					yield return new WaitForSeconds(0.5f);
					MainSidePanelItems[3].gameObject.transform.Find("Item4aDragging").GetComponent<Image>().sprite = TwizzerImages[0];
				}
				if (!isE3Removed) {
					yield return new WaitForSeconds(1.2f);
					MainSidePanelItems[3].gameObject.transform.Find("Item4aDragging").GetComponent<Image>().sprite = TwizzerImages[1];
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlOoch[0]);
					MainCharacter.gameObject.transform.Find("EyeBrows").gameObject.transform.Find("LeftEyeBrow03").gameObject.SetActive(false);
					isE3Removed = true;

					yield return new WaitForSeconds(0.5f);
					MainSidePanelItems[3].gameObject.transform.Find("Item4aDragging").GetComponent<Image>().sprite = TwizzerImages[0];
				}
			}

			// Right brow box: x 0.6 to 0.9 at the same height. A pointer at exactly x 0.6 matches
			// both boxes, so the left pieces are handled first and then the right ones in the same
			// pass.
			if ((mousePos.x >= 0.6f && mousePos.x <= 0.9f) && (mousePos.y >= 0.3f && mousePos.y <= 0.5f)) {	//Right Eyebrows //
				if (!isE4Removed) {
					MainSidePanelItems[3].gameObject.transform.Find("Item4aDragging").GetComponent<Image>().sprite = TwizzerImages[1];
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlOoch[0]);
					MainCharacter.gameObject.transform.Find("EyeBrows").gameObject.transform.Find("RightEyeBrow01").gameObject.SetActive(false);
					isE4Removed = true;

					yield return new WaitForSeconds(0.5f);
					MainSidePanelItems[3].gameObject.transform.Find("Item4aDragging").GetComponent<Image>().sprite = TwizzerImages[0];
				}
				if (!isE5Removed) {
					yield return new WaitForSeconds(1.2f);
					MainSidePanelItems[3].gameObject.transform.Find("Item4aDragging").GetComponent<Image>().sprite = TwizzerImages[1];
					MainCharacter.gameObject.transform.Find("EyeBrows").gameObject.transform.Find("RightEyeBrow02").gameObject.SetActive(false);
					isE5Removed = true;

					yield return new WaitForSeconds(0.5f);
					MainSidePanelItems[3].gameObject.transform.Find("Item4aDragging").GetComponent<Image>().sprite = TwizzerImages[0];
				}
				if (!isE6Removed) {
					yield return new WaitForSeconds(1.2f);
					MainSidePanelItems[3].gameObject.transform.Find("Item4aDragging").GetComponent<Image>().sprite = TwizzerImages[1];
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlOoch[0]);
					MainCharacter.gameObject.transform.Find("EyeBrows").gameObject.transform.Find("RightEyeBrow03").gameObject.SetActive(false);
					isE6Removed = true;

					yield return new WaitForSeconds(0.5f);
					MainSidePanelItems[3].gameObject.transform.Find("Item4aDragging").GetComponent<Image>().sprite = TwizzerImages[0];
				}
			}
		} 
		else if (isE1Removed && isE2Removed && isE3Removed && isE4Removed && isE5Removed && isE6Removed) {
			PlayerPrefs.SetString(SharedPreferences.isLevel12Item04Completed, "true");
			if (PlayerPrefs.GetString(SharedPreferences.isProTool12AUnlocked) == "true") {
				MainSidePanelItems[4].GetComponent<DragsHandler12>().enabled = true;
			}
			MainSidePanelItems[4].GetComponent<Button>().interactable = true;
			StopAllMainTutorials();
			TutorialManagerMain12.Instance.StartTutorial(5);
			StartCoroutine(StartTargetButtonAnim());
			isE1Removed = isE2Removed = isE3Removed = isE4Removed = isE5Removed = isE6Removed = false;
			SoundManager.Instance.PlayGirlRandomSounds();
		}
		StopCoroutine(RemoveEyeBrows());
		StartCoroutine(RemoveEyeBrows());
	}

	//Coroutine for remove pimples.
	IEnumerator RemovePimples()
	{
		yield return new WaitForSeconds(0.5f);
		// Same release-to-complete pattern as the eyebrows, gated on Item05.
		if (DragsHandler12.isPimpleDragging && PlayerPrefs.GetString(SharedPreferences.isLevel12Item05Completed) != "true") {
			// Each pimple has its own small box, tested in order within one pass. A hit waits 1 s
			// before the pimple vanishes. The boxes share edges, so a pointer resting at (0.5,
			// 0.2) removes pimple 1 and, 1 s later, pimple 2.
			if ((mousePos.x >= 0.4f && mousePos.x <= 0.5f) && (mousePos.y >= 0.1f && mousePos.y <= 0.2f)) {	//Pimple 1 //
				yield return new WaitForSeconds(1f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlOoch[1]);
				MainCharacter.gameObject.transform.Find("Pimples").gameObject.transform.Find("Pimple01").gameObject.SetActive(false);
				isP1Removed = true;
			}
			if ((mousePos.x >= 0.5f && mousePos.x <= 0.7f) && (mousePos.y >= 0.2f && mousePos.y <= 0.3f)) {	//Pimple 2 //
				yield return new WaitForSeconds(1f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlOoch[1]);
				MainCharacter.gameObject.transform.Find("Pimples").gameObject.transform.Find("Pimple02").gameObject.SetActive(false);
				isP2Removed = true;
			}
			if ((mousePos.x >= 0.7f && mousePos.x <= 0.9f) && (mousePos.y >= 0.2f && mousePos.y <= 0.3f)) {	//Pimple 3 //
				yield return new WaitForSeconds(1f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlOoch[1]);
				MainCharacter.gameObject.transform.Find("Pimples").gameObject.transform.Find("Pimple03").gameObject.SetActive(false);
				isP3Removed = true;
			}
			if ((mousePos.x >= 0.5f && mousePos.x <= 0.7f) && (mousePos.y >= 0.3f && mousePos.y <= 0.4f)) {	//Pimple 4 //
				yield return new WaitForSeconds(1f);
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlOoch[1]);
				MainCharacter.gameObject.transform.Find("Pimples").gameObject.transform.Find("Pimple04").gameObject.SetActive(false);
				isP4Removed = true;
			}
		} 
		else if (isP1Removed && isP2Removed && isP3Removed && isP4Removed) {
			StartCoroutine(StartTargetButtonAnim());
			PlayerPrefs.SetString(SharedPreferences.isLevel12Item05Completed, "true");

			MainSidePanelItems[5].GetComponent<DragsHandler12>().enabled = true;
			MainSidePanelItems[5].GetComponent<Button>().interactable = true;
			StopAllMainTutorials();
			TutorialManagerMain12.Instance.StartTutorial(6);
			isP1Removed = isP2Removed = isP3Removed = isP4Removed = false;
			SoundManager.Instance.PlayGirlRandomSounds();
		}

		StopCoroutine(RemovePimples());
		StartCoroutine(RemovePimples());
	}

	//Coroutine For Showing FaceMask.
	IEnumerator ApplyMaskOnFace()
	{
		yield return new WaitForSeconds(0.5f);
		// Works like the soap step but with 0.7 s waits. maskcounter shows MaskImages[0] to [3]
		// over four passes while the brush moves over the face box. The fourth pass sets
		// isMaskActive, which stops further painting.
		if (DragsHandler12.isMaskBrushDragging && PlayerPrefs.GetString(SharedPreferences.isLevel12Item06Completed) != "true" && !isMaskActive) {

			if (DragsHandler12.isMaskBrushMoving && ((mousePos.x >= 0.3f && mousePos.x <= 0.9f) && (mousePos.y >= 0.1f && mousePos.y <= 0.5f))) {	
				yield return new WaitForSeconds(0.7f);
				MainCharacter.gameObject.transform.Find("FaceMask").gameObject.SetActive(true);
				int Counter = PlayerPrefs.GetInt("maskcounter", 0);
				yield return new WaitForSeconds(0.7f);
				MainCharacter.gameObject.transform.Find("FaceMask").GetComponent<Image>().sprite = MaskImages[Counter];
				Counter++;
				PlayerPrefs.SetInt("maskcounter", Counter);
				
				if (Counter == 4) {
					isMaskActive = true;
					PlayerPrefs.SetString(SharedPreferences.isLevel12Item06Completed, "true");

					// Item 6 is always made tappable, but draggable only when the pro tool B flag
					// is "true".
					if (PlayerPrefs.GetString(SharedPreferences.isProTool12BUnlocked) == "true") {
						MainSidePanelItems[6].GetComponent<DragsHandler12>().enabled = true;
					}
					MainSidePanelItems[6].GetComponent<Button>().interactable = true;
					StopAllMainTutorials();
					TutorialManagerMain12.Instance.StartTutorial(7);
					PlayerPrefs.SetInt("maskcounter", 0);
				}
			}
		} 
		StopCoroutine(ApplyMaskOnFace());
		StartCoroutine(ApplyMaskOnFace());		
	}

	//Show HelpImages When Dragging.
	IEnumerator ShowHelpImages()
	{
		yield return new WaitForSeconds(0.1f);
		
		// Polls every 0.1 s. When several drag flags are true at once, later checks overwrite the
		// sprite, so HelpImages[6] wins over all others. With no flag set, the help is hidden.
		// HelpImages needs seven entries.
		if (DragsHandler12.isSoapDragging || DragsHandler12.isShowerDragging || DragsHandler12.isTowelDragging || DragsHandler12.isTwizzerDragging || DragsHandler12.isPimpleDragging || DragsHandler12.isMaskBrushDragging || DragsHandler12.isCucumberDragging) {
			
			//Soap.
			if (DragsHandler12.isSoapDragging) {
				Level12Canvas.gameObject.transform.Find("Help").GetComponent<Image>().sprite = HelpImages[0];
			}
			
			//Show The Water.
			if (DragsHandler12.isShowerDragging) {
				Level12Canvas.gameObject.transform.Find("Help").GetComponent<Image>().sprite = HelpImages[1];
			}
			
			//Remove waterdrops with towel.
			if (DragsHandler12.isTowelDragging) {
				Level12Canvas.gameObject.transform.Find("Help").GetComponent<Image>().sprite = HelpImages[2];
			}
			
			//Remove eyebrows with twizzer.
			if (DragsHandler12.isTwizzerDragging) {
				Level12Canvas.gameObject.transform.Find("Help").GetComponent<Image>().sprite = HelpImages[3];
			}
			
			//Remove pimples with twizzer.
			if (DragsHandler12.isPimpleDragging) {
				Level12Canvas.gameObject.transform.Find("Help").GetComponent<Image>().sprite = HelpImages[4];
			}
			
			//Showing Mask.
			if (DragsHandler12.isMaskBrushDragging) {
				Level12Canvas.gameObject.transform.Find("Help").GetComponent<Image>().sprite = HelpImages[5];
			}

			//Showing Cucumber.
			if (DragsHandler12.isCucumberDragging) {
				Level12Canvas.gameObject.transform.Find("Help").GetComponent<Image>().sprite = HelpImages[6];
			}
			
			Level12Canvas.gameObject.transform.Find("Help").gameObject.SetActive(true);
		} else {
			Level12Canvas.gameObject.transform.Find("Help").gameObject.SetActive(false);
		}
		
		StopCoroutine(ShowHelpImages());
		StartCoroutine(ShowHelpImages());
	}

	//Coroutine For Showing Cucumber.
	IEnumerator ShowCucumbersOnEyes()
	{
		yield return new WaitForSeconds(0.5f);
		// Item12 supplies one flag per cucumber. Each cucumber is shown only while the mask is on
		// and the final step is unfinished.
		if (Item12.isCucumber1Reached && isMaskActive && PlayerPrefs.GetString(SharedPreferences.isLevel12Item07Completed) != "true") {
			MainCharacter.gameObject.transform.Find("Cucumber1").gameObject.SetActive(true);
			isC1Active = true;
		}
		if (Item12.isCucumber2Reached && isMaskActive && PlayerPrefs.GetString(SharedPreferences.isLevel12Item07Completed) != "true") {
			MainCharacter.gameObject.transform.Find("Cucumber2").gameObject.SetActive(true);
			isC2Active = true;
		}
		// While the mask and both cucumbers are on, each 0.5 s poll stops all tutorials and starts
		// tutorial 2 again.
		if (isMaskActive && isC1Active && isC2Active) {
			StopAllMainTutorials();
			TutorialManagerMain12.Instance.StartTutorial(2);
		}

		StopCoroutine(ShowCucumbersOnEyes());
		StartCoroutine(ShowCucumbersOnEyes());		
	}

	//Coroutine for remove fask with shower.
	IEnumerator RemoveMaskWithShower()
	{
		yield return new WaitForSeconds(0.5f);
		// The mask can be washed off only after both cucumbers are on.
		if (DragsHandler12.isShowerDragging && isMaskActive && isC1Active && isC2Active) {	
			if (DragsHandler12.isShowerMoving && (mousePos.x >= 0.2f && mousePos.x <= 0.9f) && (mousePos.y >= 0.1f && mousePos.y <= 0.5f)) {	
				// isMaskActive is cleared before the 2 s wait. During the wash, the cucumber loop
				// therefore stops re-showing cucumbers, and the towel loop below keeps waiting
				// until WaterDrops1 appears 3 s in.
				isMaskActive = false;
				yield return new WaitForSeconds(2f);
				MainCharacter.gameObject.transform.Find("FaceMask").gameObject.SetActive(false);
				isMaskActive = false;

				yield return new WaitForSeconds(0.5f);
				SoundManager.Instance.PlayGirlRandomSounds();

				// The cucumbers come off 0.5 s apart, then fresh drops show for the last towel
				// step. isC1Active and isC2Active stay true, so that step can still match.
				MainCharacter.gameObject.transform.Find("Cucumber1").gameObject.SetActive(false);
				yield return new WaitForSeconds(0.5f);
				MainCharacter.gameObject.transform.Find("Cucumber2").gameObject.SetActive(false);
				MainCharacter.gameObject.transform.Find("WaterDrops1").gameObject.SetActive(true);
				MainCharacter.gameObject.transform.Find("WaterDrops2").gameObject.SetActive(true);
				StopAllMainTutorials();
				TutorialManagerMain12.Instance.StartTutorial(3);
			}
		} 
		StopCoroutine(RemoveMaskWithShower());
		StartCoroutine(RemoveMaskWithShower());
	}

	//Coroutine for apply towel on remove water drop of mask.
	IEnumerator RemoveWaterDropsOfMaskWithTowel()
	{
		yield return new WaitForSeconds(0.5f);
		// Told apart from the first towel step by requiring both cucumber flags and a visible
		// WaterDrops1, rather than isWaterDropsActive.
		if (DragsHandler12.isTowelDragging && isC1Active && isC2Active && !isMaskActive && MainCharacter.gameObject.transform.Find("WaterDrops1").gameObject.activeSelf) {	
			if (DragsHandler12.isTowelMoving && (mousePos.x >= 0.3f && mousePos.x <= 0.9f) && (mousePos.y >= 0.1f && mousePos.y <= 0.5f)) {	
				yield return new WaitForSeconds(2f);
				SoundManager.Instance.PlayGirlRandomSounds();
				MainCharacter.gameObject.transform.Find("WaterDrops1").gameObject.SetActive(false);
				MainCharacter.gameObject.transform.Find("WaterDrops2").gameObject.SetActive(false);
				// Saving Item07 completes the last step. Clearing the cucumber flags keeps this
				// branch and RemoveMaskWithShower from matching again.
				PlayerPrefs.SetString(SharedPreferences.isLevel12Item07Completed, "true");
				isC1Active = isC2Active = false;
			}
		} 
		StopCoroutine(RemoveWaterDropsOfMaskWithTowel());
		StartCoroutine(RemoveWaterDropsOfMaskWithTowel());
	}

	//Coroutine For Showing Water.
	IEnumerator ShowWaterOnShower()
	{
		yield return new WaitForSeconds(0.5f);
		// While the shower is dragged, each pass steps the spray through WaterImages[0], [1] and
		// [2] at 0.15 s each, then pauses 0.5 s before the next pass.
		if (DragsHandler12.isShowerDragging) {
			for (int i=0; i < 3; i++) {
				yield return new WaitForSeconds(0.15f);
				MainSidePanelItems[1].gameObject.transform.Find("Item2aDragging").gameObject.transform.Find("Water").GetComponent<Image>().sprite = WaterImages[i];
			}
		} 
		StopCoroutine(ShowWaterOnShower());
		StartCoroutine(ShowWaterOnShower());
	}

	//Coroutine for level completed.
	IEnumerator LevelCompleted()
	{
		yield return new WaitForSeconds(0.1f);
		// Checks every 0.1 s whether all seven step flags read "true".
		if (PlayerPrefs.GetString(SharedPreferences.isLevel12Item01Completed) == "true" &&
			PlayerPrefs.GetString(SharedPreferences.isLevel12Item02Completed) == "true" &&
		    PlayerPrefs.GetString(SharedPreferences.isLevel12Item03Completed) == "true" &&
		    PlayerPrefs.GetString(SharedPreferences.isLevel12Item04Completed) == "true" &&
		    PlayerPrefs.GetString(SharedPreferences.isLevel12Item05Completed) == "true" &&
		    PlayerPrefs.GetString(SharedPreferences.isLevel12Item06Completed) == "true" &&
		    PlayerPrefs.GetString(SharedPreferences.isLevel12Item07Completed) == "true") {
			// Flipping Item05 back to "false" breaks the all-seven test, so the popup and saved
			// progress run once rather than every 0.1 s.
			PlayerPrefs.SetString(SharedPreferences.isLevel12Item05Completed, "false");

			// The popup, burst and saved progress follow 4.5 s later, and the burst is hidden
			// after a further 7 s.
			yield return new WaitForSeconds(4.5f);
			Level12Canvas.gameObject.transform.Find("ThankUPopup").gameObject.SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[1]);
			Particles[1].SetActive(true);
			
			PlayerPrefs.SetInt(SharedPreferences.LevelsWon, 12);
			PlayerPrefs.SetString(SharedPreferences.isLevel04Unlocked, "true");
			PlayerPrefs.SetString(SharedPreferences.LockRemoved[3], "true");
			PlayerPrefs.SetString(SharedPreferences.isLevel12Won, "true");
			
			yield return new WaitForSeconds(7f);
			Particles[1].SetActive(false);
		}

		StopCoroutine(LevelCompleted());
		StartCoroutine(LevelCompleted());
	}

	//Return To Level Screen After Completion Of Level12.
	public void OnThankUPopup()
	{
		// Closing the thank-you popup leads straight to the game-over canvas.
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		Level12Canvas.gameObject.transform.Find("ThankUPopup").gameObject.SetActive(false);
		ShowGameOver();
	}

	//Show GameOver Canvas.
	public void ShowGameOver()
	{
		//Change To ScreenSpaceOverlay Render Mode.
		Level12Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
		// The render mode was set back to overlay just above, undoing the camera mode chosen in
		// Start, before the level canvas is hidden.
		Level12Canvas.gameObject.SetActive(false);
		GameOverCanvas.gameObject.SetActive(true);
	}

	//Show popup particles.
	IEnumerator ShowPopUpParticles()
	{
		// One-second burst of Particles[0] with its sound, fired after the soap and shower steps.
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
		Particles[0].SetActive(true);

		yield return new WaitForSeconds(1f);
		Particles[0].SetActive(false);
	} 
	
	//Coroutine for blink target button.
	IEnumerator StartTargetButtonAnim()
	{
		// Turns the TargetButtonAnim component on for 3.5 s, starting 1.2 s after the call.
		yield return new WaitForSeconds(1.2f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[1]);
		Level12Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled = true;
		yield return new WaitForSeconds(3.5f);
		Level12Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled = false;
	}

	//Stop All Tutorials.
	public void StopAllMainTutorials()
	{
		// Tutorial ids run 1 to 7, matching the StartTutorial calls in this class.
		for (int i=1; i < 8; i++) {
			TutorialManagerMain12.Instance.StopTutorial(i);	
		}
	}

	//Start Match3 Game.
	public void StartMatch3Game()
	{
		
	}

	//Reset all items at start.
	public void ResetAllItemsAtStart()
	{
		// Every step flag is written as "false" rather than deleted, so every comparison with
		// "true" fails until the step is redone.
		PlayerPrefs.SetString(SharedPreferences.isLevel12Item01Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel12Item02Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel12Item03Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel12Item04Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel12Item05Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel12Item06Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel12Item07Completed, "false");

		StopAllMainTutorials();
		GameOverCanvas.gameObject.SetActive(false);
		
		// TargetBookTicks needs at least seven entries, and MainSidePanelItems at least seven as
		// well.
		for (int i=0; i < 7; i++) {
			TargetBookTicks[i].SetActive(false);	
		}
		
		canShowParticles = false;
		Level12Canvas.gameObject.transform.Find("Help").gameObject.SetActive(false);
		Level12Canvas.gameObject.transform.Find("ThankUPopup").gameObject.SetActive(false);

		///Soap.
		isSoapCompleted = false;
		MainCharacter.gameObject.transform.Find("Soap").gameObject.SetActive(false);
		isSoapActive = false;

		//WaterDrops.
		isWaterDropsActive = false;
		MainCharacter.gameObject.transform.Find("WaterDrops1").gameObject.SetActive(false);
		MainCharacter.gameObject.transform.Find("WaterDrops2").gameObject.SetActive(false);
		MainSidePanelItems[3].gameObject.transform.Find("Item4aDragging").GetComponent<Image>().sprite = TwizzerImages[0];
		
		//EyeBrows.
		isE1Removed = isE2Removed = isE3Removed = isE4Removed = isE5Removed = isE6Removed = false;
		
		//Pimples.
		isP1Removed = isP2Removed = isP3Removed = isP4Removed = false;
		
		//Mask.
		isMaskActive = false;

		//Cucumber.
		isCucumberActive = false;
		isC1Active = isC2Active = false;

		//Disable All Draggable Items.
		for (int i=1; i < 7; i++) {
			// Items 1 to 6 are locked for both dragging and tapping, while item 0 is left as it
			// is. Each later tool is unlocked only by the completion of the step before it.
			MainSidePanelItems[i].GetComponent<DragsHandler12>().enabled = false;
			MainSidePanelItems[i].GetComponent<Button>().interactable = false;
		}
	}
}
