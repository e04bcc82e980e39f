/*
 * Runs one makeover level in a Unity scene. On enable it records the level number, reveals the
 * side panel and the character, and starts coroutines that restart themselves. These coroutines
 * poll static flags owned by other scripts (drag handlers, item targets, popups) and act when a
 * flag turns true. Progress on seven tasks is stored as "true"/"false" strings in PlayerPrefs:
 * each task handler writes its own key, the target book reads all seven to draw ticks, and a
 * polling coroutine ends the level once every key reads "true". Tool buttons swap the main side
 * panel for sub-bars (makeup, wax strips, hair dye) and start numbered tutorials through
 * TutorialManagerMain13. Unity runs OnEnable before Start, so the reset in Start happens after the
 * coroutines exist but before any of their first timed waits end.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Level13Controller : MonoBehaviour
{
		/// <summary>
		/// Root under which most UI is found by child name (TopBar, TargetButton, TargetBook, Help,
		/// popups and sidebars). Its render mode is World Space during play and is switched back to
		/// Screen Space Overlay in ShowGameOver.
		/// </summary>
		public Canvas Level13Canvas;
		public Canvas GameOverCanvas;
		public GameObject MainSidePanel;
		public GameObject MainCharacter;
		public GameObject MakeUp;
		/// <summary>
		/// Indexed 0 to 6 to match the item keys 01 to 07. HideTargetBook and ResetAllItemsAtStart
		/// loop over exactly seven entries, so the array needs at least seven.
		/// </summary>
		public GameObject[] TargetBookTicks;
		/// <summary>
		/// Index 0 is the short burst from ShowPopUpParticles; index 1 is the longer celebration
		/// effect used when the level ends or all ticks are shown.
		/// </summary>
		public GameObject[] Particles;
		/// <summary>
		/// Revealed one by one, seven in all. Index 1 is the spray item: it carries a
		/// DragsHandler13, a Button and a child named "Item2aDragging", which the spray handlers
		/// change.
		/// </summary>
		public GameObject[] MainSidePanelItems;
		/// <summary>
		/// Set from Particles on every enable, so static code can reach the same particle objects.
		/// </summary>
		public static GameObject[] ParticlesStatic;

		//Eyes Variables
		public Sprite[] EyesImages;

		//EyeBrow Variables
		public bool isLeftEyeBrowActive, isRightEyeBrowActive;

		/// <summary>
		/// Cursor position in viewport units, where 0 to 1 on each axis covers the screen. It is
		/// refreshed every frame and read by the eyebrow hit tests.
		/// </summary>
		private Vector3 mousePos;

		/// <summary>
		/// A value of 10 means no choice has been made. ResetAllItemsAtStart sets all four to 10,
		/// SetMakeupItemsToCharacter skips pattern, eyeshadow and blush at 10, and it maps lipstick
		/// 10 to the first lip sprite.
		/// </summary>
		public static int Lipstick_ID, Pattern_ID, Eyeshadow_ID, Blushon_ID;
		/// <summary>
		/// Set by the three tool handlers just before the makeup bar opens; ResetAllItemsAtStart
		/// returns it to "Eyeshades".
		/// </summary>
		public static string SelectedBottomBarName;

		/// <summary>
		/// Switches the canvas to world space, loops the third background clip on MusicBase's
		/// AudioSource, then clears all saved progress for the level.
		/// </summary>
		private void Start ()
		{
				Debug.LogError ("Level13 is Activated.");
				Level13Canvas.GetComponent<Canvas> ().renderMode = RenderMode.WorldSpace;
				MusicBase.Instance.GetComponent<AudioSource> ().loop = true;
				MusicBase.Instance.GetComponent<AudioSource> ().clip = MusicBase.Instance.Background [2];
				MusicBase.Instance.GetComponent<AudioSource> ().Play ();

				ResetAllItemsAtStart ();
		}
	
		private void OnEnable ()
		{
				// Recorded on every enable, so the stored current level follows whichever level
				// controller was enabled last.
				PlayerPrefs.SetInt (SharedPreferences.CurrentLevelNo, 13);
				ParticlesStatic = Particles;
				HideLevel13Story ();
				// Only one of the two device tutorials is switched on here; the other keeps
				// whatever state the scene gave it.
				if (MainMenuController.CheckDeviceType () == "iphone") {
						Level13Canvas.gameObject.transform.Find ("MainTutorial").gameObject.transform.Find ("iPhone").gameObject.SetActive (true);
				} else {
						Level13Canvas.gameObject.transform.Find ("MainTutorial").gameObject.transform.Find ("iPad").gameObject.SetActive (true);
				}

				// Each coroutine waits first, checks its condition, then starts a new copy of
				// itself, so the polling goes on until the object is disabled and Unity stops its
				// coroutines.
				StartCoroutine (ShowHelpImages ());
				StartCoroutine (RunEyesAnimation ());
				StartCoroutine (SetMakeupItemsToCharacter ());
				StartCoroutine (UpdateHairSprayIconAfterCompletion ());
				StartCoroutine (DragHairSpray ());
				StartCoroutine (ApplyEyeBrows ());
				StartCoroutine (ShowWaxStripSidebar ());
				StartCoroutine (ShowHairDyeSideBar ());
				StartCoroutine (LevelCompleted ());
		}

		private void Update ()
		{
				// This object follows the cursor in viewport coordinates; a cursor at the centre
				// of the screen gives x 0.5 and y 0.5.
				transform.position = Camera.main.ScreenToViewportPoint (Input.mousePosition);
				mousePos = transform.position;
		}

		/// <summary>
		/// Blink loop: the open-eye sprite EyesImages[0] shows for 5 s, then EyesImages[1] for 0.35
		/// s, so one cycle lasts 5.35 s. EyesImages needs at least two entries.
		/// </summary>
		private IEnumerator RunEyesAnimation ()
		{
				yield return new WaitForSeconds (5f);
				MainCharacter.gameObject.transform.Find ("Eyes").gameObject.transform.GetComponent<Image> ().sprite = EyesImages [1];
				yield return new WaitForSeconds (0.35f);
				MainCharacter.gameObject.transform.Find ("Eyes").gameObject.transform.GetComponent<Image> ().sprite = EyesImages [0];
				StopCoroutine (RunEyesAnimation ());
				StartCoroutine (RunEyesAnimation ());
		}

		/// <summary>
		/// Hides the character at once, hides the panel, top bar and target button after 0.5 s,
		/// then opens the makeup bar with a popup sound after another 0.5 s.
		/// </summary>
		private IEnumerator ShowMakeUpBar ()
		{
				StopAllMainTutorials ();
				MainCharacter.SetActive (false);
				yield return new WaitForSeconds (0.5f);
				MainSidePanel.SetActive (false);
				Level13Canvas.gameObject.transform.Find ("TopBar").gameObject.SetActive (false);
				Level13Canvas.gameObject.transform.Find ("TargetButton").gameObject.SetActive (false);
				yield return new WaitForSeconds (0.5f);
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);
				MakeUp.SetActive (true);
		}

		/// <summary>
		/// Restores the main UI and starts the staged reveal; OnEnable calls it every time the
		/// object is enabled.
		/// </summary>
		public void HideLevel13Story ()
		{
				MainSidePanel.SetActive (true);
				Level13Canvas.gameObject.transform.Find ("TopBar").gameObject.SetActive (true);
				Level13Canvas.gameObject.transform.Find ("TargetButton").gameObject.SetActive (true);
				StartCoroutine (ShowSidePanelAndCharacter ());
		}
	
		/// <summary>
		/// An id of 1 stores "LevelScreenScene" under the LoadedScene key and loads "SpecialScene"
		/// in its place; any other id opens the store popup.
		/// </summary>
		public void onTopBarButtons (int id)
		{
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
				if (id == 1) {
						Debug.Log ("Level13: HomeButton Pressed.");
						PlayerPrefs.SetString (SharedPreferences.LoadedScene, "LevelScreenScene");
						Application.LoadLevel ("SpecialScene");
				} else {
						Debug.Log ("Level13: StoreButton Pressed.");
						Level13Canvas.gameObject.transform.Find ("StorePopup").gameObject.SetActive (true);
				}
		}

		public void showTargetBook ()
		{
				Debug.Log ("Level13: TargetBook Opened.");
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
				StartCoroutine (OpenTargetBook ());
		}

		/// <summary>
		/// Opens the book after 0.5 s, then ticks each finished item with a 0.2 s gap so the ticks
		/// appear one after another. For example, with items 01, 02 and 05 done, the ticks appear
		/// at 0.7, 0.9 and 1.1 s.
		/// </summary>
		private IEnumerator OpenTargetBook ()
		{
				yield return new WaitForSeconds (0.5f);
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);
				Level13Canvas.gameObject.transform.Find ("TargetBook").gameObject.SetActive (true);
				// Only the exact string "true" counts. A key that was never set returns an empty
				// string, so that item reads as not done.
				if (PlayerPrefs.GetString (SharedPreferences.isLevel13Item01Completed) == "true") {
						yield return new WaitForSeconds (0.2f);
						TargetBookTicks [0].SetActive (true);
				}
				//Hair Spray
				if (PlayerPrefs.GetString (SharedPreferences.isLevel13Item02Completed) == "true") {
						yield return new WaitForSeconds (0.2f);
						TargetBookTicks [1].SetActive (true);
				}
				if (PlayerPrefs.GetString (SharedPreferences.isLevel13Item03Completed) == "true") {
						yield return new WaitForSeconds (0.2f);
						TargetBookTicks [2].SetActive (true);
				}
				if (PlayerPrefs.GetString (SharedPreferences.isLevel13Item04Completed) == "true") {
						yield return new WaitForSeconds (0.2f);
						TargetBookTicks [3].SetActive (true);
				}
				//Eyebrows
				if (PlayerPrefs.GetString (SharedPreferences.isLevel13Item05Completed) == "true") {
						yield return new WaitForSeconds (0.2f);
						TargetBookTicks [4].SetActive (true);
				}
				//Wax Strips
				if (PlayerPrefs.GetString (SharedPreferences.isLevel13Item06Completed) == "true") {
						yield return new WaitForSeconds (0.2f);
						TargetBookTicks [5].SetActive (true);
				}
				//Hair Dye
				if (PlayerPrefs.GetString (SharedPreferences.isLevel13Item07Completed) == "true") {
						yield return new WaitForSeconds (0.2f);
						TargetBookTicks [6].SetActive (true);
				}

				//Level 13 Completed
				if (PlayerPrefs.GetString (SharedPreferences.isLevel13Item01Completed) == "true" &&
						PlayerPrefs.GetString (SharedPreferences.isLevel13Item02Completed) == "true" &&
						PlayerPrefs.GetString (SharedPreferences.isLevel13Item03Completed) == "true" &&
						PlayerPrefs.GetString (SharedPreferences.isLevel13Item04Completed) == "true" &&
						PlayerPrefs.GetString (SharedPreferences.isLevel13Item05Completed) == "true" &&
						PlayerPrefs.GetString (SharedPreferences.isLevel13Item06Completed) == "true" &&
						PlayerPrefs.GetString (SharedPreferences.isLevel13Item07Completed) == "true") {
						// Plays the celebration 0.5 s after the last tick, and only when all seven
						// keys are "true".
						yield return new WaitForSeconds (0.5f);
						Particles [1].SetActive (true);
				}
		}

		public void HideTargetBook ()
		{
				Debug.Log ("Level13: TargetBook Closed.");
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
				// Ticks are cleared on close so the next opening animates them again.
				for (int T = 0; T < 7; T++) {
						TargetBookTicks [T].SetActive (false);
				}
				Level13Canvas.gameObject.transform.Find ("TargetBook").gameObject.SetActive (false);
		}

		/// <summary>
		/// Staged reveal: the panel appears, its BG after 0.5 s, the seven items 0.25 s apart, and
		/// the character 1 s later, 3.25 s in all. Drag positions are saved only after this layout,
		/// then tutorial 1 starts.
		/// </summary>
		private IEnumerator ShowSidePanelAndCharacter ()
		{
				MainSidePanel.SetActive (true);
				yield return new WaitForSeconds (0.5f);
				MainSidePanel.gameObject.transform.Find ("BG").gameObject.SetActive (true);
				for (int i = 0; i < 7; i++) {
						yield return new WaitForSeconds (0.25f);
						MainSidePanelItems [i].SetActive (true);
				}
				yield return new WaitForSeconds (1f);
				MainCharacter.SetActive (true);
				SaveAllPositions ();
				TutorialManagerMain13.Instance.StartTutorial (1);
		}

		public void OnEyeShadeTool ()
		{
				// Each tool handler differs only in the bar name it stores before the shared
				// ShowMakeUpBar sequence runs.
				SelectedBottomBarName = "Eyeshades";
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
				StartCoroutine (ShowMakeUpBar ());
		}

		public void OnBlushOnTool ()
		{
				SelectedBottomBarName = "BlushOns";
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
				StartCoroutine (ShowMakeUpBar ());
		}

		public void OnLipstickTool ()
		{
				SelectedBottomBarName = "Lipsticks";
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
				StartCoroutine (ShowMakeUpBar ());
		}

		/// <summary>
		/// Reverses ShowMakeUpBar: the bar closes and the main UI returns at once, while
		/// BackToMainScreen reveals the items again.
		/// </summary>
		public void HideMakeUpBar ()
		{
				MakeUp.SetActive (false);
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
				Debug.Log ("Level13: MakeUpBar Closed.");
				MainSidePanel.SetActive (true);
				Level13Canvas.gameObject.transform.Find ("TopBar").gameObject.SetActive (true);
				Level13Canvas.gameObject.transform.Find ("TargetButton").gameObject.SetActive (true);
				StartCoroutine (BackToMainScreen ());
		}

		/// <summary>
		/// Faster reveal than on entry: 0.1 s, then seven items 0.15 s apart, then the character
		/// after 0.5 s, about 1.65 s in all.
		/// </summary>
		private IEnumerator BackToMainScreen ()
		{
				MainSidePanel.SetActive (true);
				yield return new WaitForSeconds (0.1f);
				MainSidePanel.gameObject.transform.Find ("BG").gameObject.SetActive (true);
				for (int i = 0; i < 7; i++) {
						yield return new WaitForSeconds (0.15f);
						MainSidePanelItems [i].SetActive (true);
				}
				yield return new WaitForSeconds (0.5f);
				MainCharacter.SetActive (true);

				// The return flags are checked in the order 01, 03, 04. Only the first one set is
				// consumed and reset to "false", and it starts tutorial 2, 4 or 5 respectively.
				if (PlayerPrefs.GetString (SharedPreferences.L13_BackFromItem01) == "true") {
						PlayerPrefs.SetString (SharedPreferences.L13_BackFromItem01, "false");
						StopAllMainTutorials ();
						TutorialManagerMain13.Instance.StartTutorial (2);
				} else if (PlayerPrefs.GetString (SharedPreferences.L13_BackFromItem03) == "true") {
						PlayerPrefs.SetString (SharedPreferences.L13_BackFromItem03, "false");
						StopAllMainTutorials ();
						TutorialManagerMain13.Instance.StartTutorial (4);
				} else if (PlayerPrefs.GetString (SharedPreferences.L13_BackFromItem04) == "true") {
						PlayerPrefs.SetString (SharedPreferences.L13_BackFromItem04, "false");
						StopAllMainTutorials ();
						TutorialManagerMain13.Instance.StartTutorial (5);
				}
		}

		/// <summary>
		/// Every 0.5 s, reloads the makeup sprites from Resources folders named Level5. The IDs
		/// start at zero and the file numbers at one, so Lipstick_ID 3 loads "lip 4_full img".
		/// </summary>
		private IEnumerator SetMakeupItemsToCharacter ()
		{
				yield return new WaitForSeconds (0.5f);
				// Lipstick is always applied; the "none" value 10 falls back to file number 1.
				int lipID = Lipstick_ID + 1;
				if (Lipstick_ID == 10)
						lipID = 1;
				Sprite lipstick = Resources.Load<Sprite> ("GamePlayScene/Level5/Makeup/Lips Colour/lip " + lipID + "_full img");

				//Pattern Variable
				int PatID = Pattern_ID + 1;
				// With the value 10 the pattern, eyeshadow and blush branches are skipped, so
				// those images keep whatever sprite they already had.
				if (Pattern_ID != 10) {
						Sprite pattern = Resources.Load<Sprite> ("GamePlayScene/Level5/Makeup/Pattern's/Pattern Full Image/pattern_" + PatID + " full img");
						MainCharacter.gameObject.transform.Find ("Lips").gameObject.transform.Find ("Pattern").GetComponent<Image> ().sprite = pattern;
				}

				//EyeShadow Variable
				int eyeID = Eyeshadow_ID + 1;
				if (Eyeshadow_ID != 10) {
						Sprite eyeShadow = Resources.Load<Sprite> ("GamePlayScene/Level5/Makeup/Eyeshadow/E_" + eyeID);
						MainCharacter.gameObject.transform.Find ("EyeShade").GetComponent<Image> ().sprite = eyeShadow;
				}

				//BlushOn Variable
				int blushOnID = Blushon_ID + 1;
				if (Blushon_ID != 10) {
						Sprite blushOn = Resources.Load<Sprite> ("GamePlayScene/Level5/Makeup/Blush on/B-on_" + blushOnID);
						MainCharacter.gameObject.transform.Find ("BlushOn").GetComponent<Image> ().sprite = blushOn;
				}

				// Lips are assigned after the other images; the Pattern image is a child of Lips.
				MainCharacter.gameObject.transform.Find ("Lips").GetComponent<Image> ().sprite = lipstick;

				StopCoroutine (SetMakeupItemsToCharacter ());
				StartCoroutine (SetMakeupItemsToCharacter ());
		}

		//Hair-Spray Tutorial
		public void ShowHairSprayPopup ()
		{
				// Opens the spray popup with its open sound; no progress key is written here.
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);
				Level13Canvas.gameObject.transform.Find ("HairSprayPopup").gameObject.SetActive (true);
		}

		private IEnumerator UpdateHairSprayIconAfterCompletion ()
		{
				// Every 0.4 s, consumes SprayPopup.isHairSprayReady. When it is set, the spray
				// item's icon and its dragging copy are swapped to the images for the chosen
				// FlavourID. Clearing the flag makes this happen once per setting.
				yield return new WaitForSeconds (0.4f);
				if (SprayPopup.isHairSprayReady) {
						SprayPopup.isHairSprayReady = false;
						MainSidePanelItems [1].GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData13.Perfume_2 [SprayPopup.FlavourID]);
						MainSidePanelItems [1].gameObject.transform.Find ("Item2aDragging").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData13.Perfume_3 [SprayPopup.FlavourID]);
				}
				StopCoroutine (UpdateHairSprayIconAfterCompletion ());
				StartCoroutine (UpdateHairSprayIconAfterCompletion ());
		}

		private IEnumerator DragHairSpray ()
		{
				// Polls every 0.1 s for Item13.isHairSprayReached. The flag is cleared first, so
				// while the 2.5 s animation runs it can be set again but is handled only on the
				// next pass.
				yield return new WaitForSeconds (0.1f);
				if (Item13.isHairSprayReached) {
						Item13.isHairSprayReached = false;
						SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Spray);
						Level13Canvas.gameObject.transform.Find ("HairSprayAnim").gameObject.SetActive (true);
						// The animation image matches the flavour chosen in the popup, taken from
						// the Perfume_4 set.
						Level13Canvas.gameObject.transform.Find ("HairSprayAnim").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData13.Perfume_4 [SprayPopup.FlavourID]);
						yield return new WaitForSeconds (2.5f);
						Level13Canvas.gameObject.transform.Find ("HairSprayAnim").gameObject.SetActive (false);
						StartCoroutine (ShowPopUpParticles ());
						MainSidePanelItems [1].gameObject.transform.Find ("Item2aDragging").gameObject.transform.localPosition = MainSidePanelItems [1].gameObject.transform.position;
						MainSidePanelItems [1].GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData13.EmptySpray [0]);
						// Dragging is turned off and the button turned back on, so the spent spray
						// can only be tapped again, not dragged.
						MainSidePanelItems [1].GetComponent<DragsHandler13> ().enabled = false;
						MainSidePanelItems [1].GetComponent<Button> ().enabled = true;
						// Marks item 02 done; the target book and LevelCompleted read this key.
						PlayerPrefs.SetString (SharedPreferences.isLevel13Item02Completed, "true");
						SoundManager.Instance.PlayGirlRandomSounds ();
						StartCoroutine (StartTargetButtonAnim ());
						StopAllMainTutorials ();
						TutorialManagerMain13.Instance.StartTutorial (3);
				}
				StopCoroutine (DragHairSpray ());
				StartCoroutine (DragHairSpray ());
		}

		private IEnumerator ApplyEyeBrows ()
		{
				// Every 0.3 s while the pencil is dragged, tests the cursor against two bands with
				// y from 0.3 to 0.4: left x from 0.2 to 0.5, right x from 0.5 to 0.7. A cursor at
				// x 0.35, y 0.35 shows the left eyebrow 2 s later. At exactly x 0.5 both bands
				// match, and the right one follows 2 s after the left.
				yield return new WaitForSeconds (0.3f);
				if (DragsHandler13.isPencilDragging) {
						if (mousePos.x >= 0.2f && mousePos.x <= 0.5f && mousePos.y >= 0.3f && mousePos.y <= 0.4f) {
								// The 2 s wait is not followed by a new position check, so the
								// eyebrow appears even if the cursor has moved away by then.
								yield return new WaitForSeconds (2f);
								MainCharacter.gameObject.transform.Find ("EyeBrowLeft").gameObject.SetActive (true);
								isLeftEyeBrowActive = true;
						}
						if (mousePos.x >= 0.5f && mousePos.x <= 0.7f && mousePos.y >= 0.3f && mousePos.y <= 0.4f) {
								yield return new WaitForSeconds (2f);
								MainCharacter.gameObject.transform.Find ("EyeBrowRight").gameObject.SetActive (true);
								isRightEyeBrowActive = true;
						}
				}
				// Completion fires once both eyebrows are on. The flags are reset straight away,
				// so item 05 and tutorial 6 are triggered once per pair.
				if (isLeftEyeBrowActive && isRightEyeBrowActive) {
						StartCoroutine (StartTargetButtonAnim ());
						isLeftEyeBrowActive = isRightEyeBrowActive = false;
						PlayerPrefs.SetString (SharedPreferences.isLevel13Item05Completed, "true");
						SoundManager.Instance.PlayGirlRandomSounds ();
						StopAllMainTutorials ();
						TutorialManagerMain13.Instance.StartTutorial (6);
				}
				StopCoroutine (ApplyEyeBrows ());
				StartCoroutine (ApplyEyeBrows ());
		}

		//WaxStrip Tutorial
		private IEnumerator ShowWaxStripSidebar ()
		{
				// Polls every 0.3 s and acts only if the strip reached the face and item 06 is not
				// yet done. The strip goes on at once, the panel hides after 0.5 s and the sidebar
				// opens 1 s later. The reach flag is cleared only at the end, after about 1.5 s.
				yield return new WaitForSeconds (0.3f);
				if (Item13.isWaxStripReached && PlayerPrefs.GetString (SharedPreferences.isLevel13Item06Completed) != "true") {
						MainCharacter.gameObject.transform.Find ("waxStrip").gameObject.SetActive (true);
						yield return new WaitForSeconds (0.5f);
						MainSidePanel.SetActive (false);
						yield return new WaitForSeconds (1f);
						SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);
						Level13Canvas.gameObject.transform.Find ("WaxStripsSideBar").gameObject.SetActive (true);
						// The sidebar's Top button is opened non-interactable.
						Level13Canvas.gameObject.transform.Find ("WaxStripsSideBar").gameObject.transform.Find ("Top").gameObject.GetComponent<Button> ().interactable = false;
						Item13.isWaxStripReached = false;
				}
				StopCoroutine (ShowWaxStripSidebar ());
				StartCoroutine (ShowWaxStripSidebar ());
		}

		public void OnClickWaxStrips (int id)
		{
				// Sprite index is id minus 1. The decoration index is id plus 35, except id 2,
				// which maps to 38. For example, id 1 gives 36, id 2 gives 38 and id 4 gives 39.
				int ImageIndex = id - 1;
				int decoIndex = (id + 35);
				if (id == 2) {
						decoIndex = (id + 36);
				}
				// The remove button is enabled even when the choice is gated behind an ad.
				MainCharacter.gameObject.transform.Find ("RemoveStripBtn").GetComponent<Button> ().enabled = true;
				// Even ids are gated: the strip is applied only if Decorations13.Level13Deco has
				// that index unlocked, and otherwise the "Decorations" object is asked to show a
				// video ad for it. Odd ids always apply.
				if (id % 2 == 0) {
						if (Decorations13.Level13Deco [decoIndex]) {
								MainCharacter.gameObject.transform.Find ("waxStrip").gameObject.transform.GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData13.WaxSticker [ImageIndex]);
								TutorialManagerMain13.Instance.StartTutorial (9);
								StartCoroutine (ShowPopUpParticles ());
						} else {
								GameObject.Find ("Decorations").GetComponent<Decorations13> ().ShowVideoAds (decoIndex);
						}
				} else {
						MainCharacter.gameObject.transform.Find ("waxStrip").gameObject.transform.GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData13.WaxSticker [ImageIndex]);
						TutorialManagerMain13.Instance.StartTutorial (9);
						StartCoroutine (ShowPopUpParticles ());
				}
		}

		public void RemoveStripFromFace ()
		{
				// Press count is kept in PlayerPrefs under "pressCount". The first press only
				// clicks; the second completes the removal and resets the count to 0.
				// ResetAllItemsAtStart also zeroes it.
				int i = PlayerPrefs.GetInt ("pressCount");
				i = i + 1;
				PlayerPrefs.SetInt ("pressCount", i);
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
				if (i >= 2) {
						MainCharacter.gameObject.transform.Find ("waxStrip").gameObject.SetActive (false);
						MainCharacter.gameObject.transform.Find ("Moustache").gameObject.SetActive (false);
						SoundManager.Instance.PlayGirlRandomSounds ();
						// Marks item 06 done; this also stops ShowWaxStripSidebar from opening the
						// bar again.
						PlayerPrefs.SetString (SharedPreferences.isLevel13Item06Completed, "true");
						StartCoroutine (ShowPopUpParticles ());
						i = 0;
						PlayerPrefs.SetInt ("pressCount", i);
						HideWaxStripBar ();
						StartCoroutine (StartTargetButtonAnim ());
						MainCharacter.gameObject.transform.Find ("RemoveStripBtn").GetComponent<Button> ().enabled = false;
						StopAllMainTutorials ();
						TutorialManagerMain13.Instance.StartTutorial (7);
				}
		}

		/// <summary>
		/// Timed removal: the strip goes after 2 s and the moustache 1 s later, then item 06 is
		/// marked and tutorial 7 starts.
		/// </summary>
		private IEnumerator RemoveStrip ()
		{
				yield return new WaitForSeconds (2f);
				MainCharacter.gameObject.transform.Find ("waxStrip").gameObject.SetActive (false);
				yield return new WaitForSeconds (1f);
				MainCharacter.gameObject.transform.Find ("Moustache").gameObject.SetActive (false);
				PlayerPrefs.SetString (SharedPreferences.isLevel13Item06Completed, "true");

				StopAllMainTutorials ();
				TutorialManagerMain13.Instance.StartTutorial (7);
		}

		public void HideWaxStripBar ()
		{
				// Closes the sidebar and brings back the main panel; RemoveStripFromFace also
				// calls it on completion.
				Level13Canvas.gameObject.transform.Find ("WaxStripsSideBar").gameObject.SetActive (false);
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);
				MainSidePanel.SetActive (true);
		}

		//Hair Dye
		private IEnumerator ShowHairDyeSideBar ()
		{
				// Polls every 0.3 s. Unlike the wax strip check, the reach flag is cleared before
				// the waits and there is no completion check. The panel hides after 0.5 s and the
				// sidebar opens 0.75 s later.
				yield return new WaitForSeconds (0.3f);
				if (Item13.isHairDyeBrushReached) {
						Item13.isHairDyeBrushReached = false;
						yield return new WaitForSeconds (0.5f);
						MainSidePanel.SetActive (false);
						yield return new WaitForSeconds (0.75f);
						SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);
						Level13Canvas.gameObject.transform.Find ("HairDyeSideBar").gameObject.SetActive (true);
						Level13Canvas.gameObject.transform.Find ("HairDyeSideBar").gameObject.transform.Find ("Top").gameObject.GetComponent<Button> ().interactable = false;
				}
				StopCoroutine (ShowHairDyeSideBar ());
				StartCoroutine (ShowHairDyeSideBar ());
		}

		public void OnClickHairDye (int id)
		{
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
				// The decoration index is id plus 43, except id 2, which maps to 46. Even ids are
				// gated on Level13Deco in the same way as wax strips.
				int decoIndex = (id + 43);
				if (id == 2) {
						decoIndex = (id + 44);
				}
				if (id % 2 == 0) {
						if (Decorations13.Level13Deco [decoIndex]) {
								// Hair sprites are indexed by id itself, not id minus 1 as with
								// wax strips, so id 3 uses HairFront[3] and HairBack[3].
								MainCharacter.gameObject.transform.Find ("Hairs").gameObject.transform.GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData13.HairFront [id]);
								MainCharacter.gameObject.transform.Find ("HairsBack").gameObject.transform.GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData13.HairBack [id]);
								SoundManager.Instance.PlayGirlRandomSounds ();
								StartCoroutine (ShowPopUpParticles ());
						} else {
								GameObject.Find ("Decorations").GetComponent<Decorations13> ().ShowVideoAds (decoIndex);
						}
				} else {
						MainCharacter.gameObject.transform.Find ("Hairs").gameObject.transform.GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData13.HairFront [id]);
						MainCharacter.gameObject.transform.Find ("HairsBack").gameObject.transform.GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData13.HairBack [id]);
						SoundManager.Instance.PlayGirlRandomSounds ();
						StartCoroutine (ShowPopUpParticles ());
				}
		}

		public void HideHairDyeSideBar ()
		{
				// Closing this bar is what marks item 07 done. The check that follows reads the
				// value just written, so the target button animation always starts.
				PlayerPrefs.SetString (SharedPreferences.isLevel13Item07Completed, "true");
				if (PlayerPrefs.GetString (SharedPreferences.isLevel13Item07Completed) == "true") {
						StartCoroutine (StartTargetButtonAnim ());
				}
				Level13Canvas.gameObject.transform.Find ("HairDyeSideBar").gameObject.SetActive (false);
				MainSidePanel.SetActive (true);
		}

		private IEnumerator ShowHelpImages ()
		{
				// Every 0.1 s, shows a help image that matches the tool being dragged. If more
				// than one drag flag is set, the later check wins: hair dye over wax strip over
				// pencil. With no drag the help image is hidden.
				yield return new WaitForSeconds (0.1f);
				if (DragsHandler13.isPencilDragging || DragsHandler13.isWaxStripDragging || DragsHandler13.isHairDyeBrushDragging) {
						if (DragsHandler13.isPencilDragging) {
								Level13Canvas.gameObject.transform.Find ("Help").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData13.HelpImage [0]);
						}
						if (DragsHandler13.isWaxStripDragging) {
								Level13Canvas.gameObject.transform.Find ("Help").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData13.HelpImage [1]);
						}
						if (DragsHandler13.isHairDyeBrushDragging) {
								Level13Canvas.gameObject.transform.Find ("Help").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData13.HelpImage [2]);
						}
						Level13Canvas.gameObject.transform.Find ("Help").gameObject.SetActive (true);
				} else {
						Level13Canvas.gameObject.transform.Find ("Help").gameObject.SetActive (false);
				}
				
				StopCoroutine (ShowHelpImages ());
				StartCoroutine (ShowHelpImages ());
		}

		public void LevelCompleteButtonPressed ()
		{
				// Manual finish: plays the celebration, saves 13 as LevelsWon, writes "true" under
				// LockRemoved[13], and the game-over canvas appears 7.5 s later.
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [1]);
				Particles [1].SetActive (true);
				PlayerPrefs.SetInt (SharedPreferences.LevelsWon, 13);
                    PlayerPrefs.SetString(SharedPreferences.LockRemoved[13], "true");
				StartCoroutine (ShowSpinWheelAfterLevelCompletion ());
		}

		private IEnumerator LevelCompleted ()
		{
				// Polls every 0.1 s for all seven keys. Item 01 is set back to "false" at once, so
				// the next poll fails and the ending runs once.
				yield return new WaitForSeconds (0.1f);
				if (PlayerPrefs.GetString (SharedPreferences.isLevel13Item01Completed) == "true" &&
						PlayerPrefs.GetString (SharedPreferences.isLevel13Item02Completed) == "true" &&
						PlayerPrefs.GetString (SharedPreferences.isLevel13Item03Completed) == "true" &&
						PlayerPrefs.GetString (SharedPreferences.isLevel13Item04Completed) == "true" &&
						PlayerPrefs.GetString (SharedPreferences.isLevel13Item05Completed) == "true" &&
						PlayerPrefs.GetString (SharedPreferences.isLevel13Item06Completed) == "true" &&
						PlayerPrefs.GetString (SharedPreferences.isLevel13Item07Completed) == "true") {
						PlayerPrefs.SetString (SharedPreferences.isLevel13Item01Completed, "false");
						// The thank-you popup appears 4.5 s after detection. The win and rating
						// keys are written at that point, and the particles stop 7 s later.
						yield return new WaitForSeconds (4.5f);
						Level13Canvas.gameObject.transform.Find ("ThankUPopup").gameObject.SetActive (true);
						SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [1]);
						Particles [1].SetActive (true);
						PlayerPrefs.SetInt (SharedPreferences.LevelsWon, 13);
						PlayerPrefs.SetString (SharedPreferences.isLevel13Won, "true");
						PlayerPrefs.SetString (SharedPreferences.canRateShowOnLevel04, "true");
						yield return new WaitForSeconds (7f);
						Particles [1].SetActive (false);
				}
				StopCoroutine (LevelCompleted ());
				StartCoroutine (LevelCompleted ());
		}

		public void OnThankUPopup ()
		{
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);
				// Dismissing the thank-you popup goes straight to the game-over canvas.
				Level13Canvas.gameObject.transform.Find ("ThankUPopup").gameObject.SetActive (false);
				ShowGameOver ();
		}

		private IEnumerator ShowSpinWheelAfterLevelCompletion ()
		{
				// Stops the particles after 7 s, then shows the game-over canvas 0.5 s later.
				yield return new WaitForSeconds (7f);
				Particles [1].SetActive (false);
				yield return new WaitForSeconds (0.5f);
				ShowGameOver ();
		}

		public void ShowGameOver ()
		{
				// The render mode is restored to overlay before the canvas is hidden, undoing the
				// change made in Start.
				Level13Canvas.GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceOverlay;
				Level13Canvas.gameObject.SetActive (false);
				GameOverCanvas.gameObject.SetActive (true);
		}

		public void onSpinWheel ()
		{
		}

		private IEnumerator ShowPopUpParticles ()
		{
				// One-second burst with sound. Overlapping calls share the same object, so the
				// earliest timer hides it: calls at 0 s and 0.5 s leave it off from 1 s.
				Particles [0].SetActive (true);
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [0]);
				yield return new WaitForSeconds (1f);
				Particles [0].SetActive (false);
		}

		private IEnumerator StartTargetButtonAnim ()
		{
				// After 1.2 s the TargetButtonAnim component runs for 3.5 s, pointing the player
				// to the target book.
				yield return new WaitForSeconds (1.2f);
				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [1]);
				Level13Canvas.gameObject.transform.Find ("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim> ().enabled = true;
				yield return new WaitForSeconds (3.5f);
				Level13Canvas.gameObject.transform.Find ("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim> ().enabled = false;
		}

		public static void StopAllMainTutorials ()
		{
				// Stops tutorial ids 1 to 9 in turn. It is static and called before each new
				// tutorial, so only the new one stays running.
				for (int i = 1; i < 10; i++)
						TutorialManagerMain13.Instance.StopTutorial (i);
		}

		public void StartMatch3Game ()
		{
		}

		//Storing all the positions of the Items.
		public void SaveAllPositions ()
		{
			// Stores the world positions of the five dragging children as Vector3.ToString text,
			// under keys named Level05MainBarItem01Position to 05. Each path must exist under
			// PanelDrag, or Find returns null and the call fails.
			PlayerPrefs.SetString(SharedPreferences.Level05MainBarItem01Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem1").gameObject.transform.Find("Item1a").gameObject.transform.Find("Item1aDragging").position.ToString());
			PlayerPrefs.SetString(SharedPreferences.Level05MainBarItem02Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem2").gameObject.transform.Find("Item2a").gameObject.transform.Find("Item2aDragging").position.ToString());
			PlayerPrefs.SetString(SharedPreferences.Level05MainBarItem03Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem3").gameObject.transform.Find("Item3a").gameObject.transform.Find("Item3aDragging").position.ToString());
			PlayerPrefs.SetString(SharedPreferences.Level05MainBarItem04Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem4").gameObject.transform.Find("Item4a").gameObject.transform.Find("Item4aDragging").position.ToString());
			PlayerPrefs.SetString(SharedPreferences.Level05MainBarItem05Position, MainSidePanel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("MainBarItem5").gameObject.transform.Find("Item5a").gameObject.transform.Find("Item5aDragging").position.ToString());
		}

		public void ResetAllItemsAtStart ()
		{
				// Progress is cleared on every Start, so leaving and returning to the level begins
				// with all seven tasks undone.
				PlayerPrefs.SetString (SharedPreferences.isLevel13Item01Completed, "false");
				PlayerPrefs.SetString (SharedPreferences.isLevel13Item02Completed, "false");
				PlayerPrefs.SetString (SharedPreferences.isLevel13Item03Completed, "false");
				PlayerPrefs.SetString (SharedPreferences.isLevel13Item04Completed, "false");
				PlayerPrefs.SetString (SharedPreferences.isLevel13Item05Completed, "false");
				PlayerPrefs.SetString (SharedPreferences.isLevel13Item06Completed, "false");
				PlayerPrefs.SetString (SharedPreferences.isLevel13Item07Completed, "false");
				PlayerPrefs.SetInt ("pressCount", 0);
				Item13.isWaxStripReached = false;
				GameOverCanvas.gameObject.SetActive (false);
				Level13Canvas.gameObject.transform.Find ("Help").gameObject.SetActive (false);
				MakeUp.SetActive (false);
				StopAllMainTutorials ();
				for (int i = 0; i < 7; i++)
						TargetBookTicks [i].SetActive (false);
				MainCharacter.gameObject.transform.Find ("RemoveStripBtn").GetComponent<Button> ().enabled = false;
				SelectedBottomBarName = "Eyeshades";
				// 10 is the "none" value read by SetMakeupItemsToCharacter.
				Blushon_ID = Eyeshadow_ID = Pattern_ID = Lipstick_ID = 10;
				HairSprayPopup.isPopupClosed = false;
				// Puts the spray item back into tap mode, as after a finished spray, with dragging
				// off and the button on.
				MainSidePanelItems [1].GetComponent<DragsHandler13> ().enabled = false;
				MainSidePanelItems [1].GetComponent<Button> ().enabled = true;
				MainCharacter.gameObject.transform.Find ("EyeBrowLeft").gameObject.SetActive (false);
				MainCharacter.gameObject.transform.Find ("EyeBrowRight").gameObject.SetActive (false);
				isLeftEyeBrowActive = isRightEyeBrowActive = false;
				Level13Canvas.gameObject.transform.Find ("ThankUPopup").gameObject.SetActive (false);
				// Clears the return flags so BackToMainScreen starts no follow-up tutorial until a
				// tool sets one again.
				PlayerPrefs.SetString (SharedPreferences.L13_BackFromItem01, "false");
				PlayerPrefs.SetString (SharedPreferences.L13_BackFromItem03, "false");
				PlayerPrefs.SetString (SharedPreferences.L13_BackFromItem04, "false");
		}
}
