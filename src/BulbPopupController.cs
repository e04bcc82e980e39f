/*
 * Runs a popup mini-game in which three bulb parts are dragged into place one after another, two
 * wires are connected, and two main buttons light the bulb. OnEnable resets everything and starts
 * a coroutine that restarts itself. Every half second it compares the static drag flags on
 * DragsHandler06 with the shared Level6Controller.mousePos. Each accepted drop retires the current
 * part and makes the next one draggable, and the last drop enables the wire buttons. The public
 * button handlers advance private counters, and coroutines started from Update poll those counters
 * to show tutorials and, after both main buttons, save completion and close the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BulbPopupController : MonoBehaviour {

	/// <summary>
	/// Three draggable bulb parts at indexes 0 to 2. SaveAllPositions and ResetAllObjectsAtStart
	/// index all three, so a shorter array throws IndexOutOfRangeException.
	/// </summary>
	public GameObject[] DraggingBulbParts;
	/// <summary>
	/// Unconnected wires: index 0 is used by the blue handler and index 1 by the red one. Each is
	/// swapped for the same index in WiresFull when pressed, and the reset loop needs at least two
	/// entries in each array.
	/// </summary>
	public GameObject[] Wires;
	public GameObject[] WiresFull;
	/// <summary>
	/// Parent whose children Bulb01 to Bulb03 each hold an ItemNN with an Image, a DragsHandler06
	/// and a BulbNNDragging child. Every lookup below finds them by these exact names.
	/// </summary>
	public GameObject DraggingPanel;
	public GameObject FixedBulb;
	public GameObject LightenBulb;
	public GameObject Particles;

	/// <summary>
	/// Counts main-button presses. Reaching 2 lights the bulb and lets ClosePopupAfterCompletion
	/// finish the popup.
	/// </summary>
	private int NoOfButtonsPressed;
	/// <summary>
	/// Counts wire presses. StartButtonsTutorial watches for 2 and then sets it back to 0.
	/// </summary>
	private int NoOfWiresFixed;

	/// <summary>
	/// Static, so they can be read without a reference to this popup. ResetAllObjectsAtStart clears
	/// both; only CloseBulbPopup and ClosePopupAfterCompletion set them true.
	/// </summary>
	public static bool isPopupClosed;
	public static bool isBulbCompleted;

	// Use this for initialization
	void Start () {
		// Start runs after the first OnEnable, so on the first activation the save and reset
		// happen twice, with the same result.
		SaveAllPositions ();
		ResetAllObjectsAtStart ();
	}

	void OnEnable () {
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Popup_Open);
		SaveAllPositions ();
		ResetAllObjectsAtStart ();
		// Starts tutorial 13 after whatever delay that method applies. CloseBulbPopup later stops
		// ids 13 to 19.
		StartCoroutine (TutorialManager06Popup.StartTutorialAfterDelay (13));
		// Starts the drop-polling loop, which keeps itself going until the object is deactivated;
		// deactivation stops its coroutines.
		StartCoroutine (UpdateBulbWhileDragging ());
	}

	// Update is called once per frame
	void Update () {
		// A fresh instance of each polling coroutine starts every frame, so many run at once, and
		// each checks its condition 0.5 s after it began.
		StartCoroutine (ClosePopupAfterCompletion ());
		StartCoroutine (StartButtonsTutorial ());
	}

	/// <summary>
	/// Checks all three drag steps on each pass, half a second apart. A drop counts only when the
	/// part's flag is set and the mouse is inside that step's rectangle. For example, part 1 at
	/// mousePos (0.6, 0.65) passes because 0.5 ≤ 0.6 ≤ 0.8 and 0.5 ≤ 0.65 ≤ 0.7. At (0.9, 0.65)
	/// nothing happens, and the check simply repeats on the next pass.
	/// </summary>
	IEnumerator UpdateBulbWhileDragging () {
		yield return new WaitForSeconds (0.5f);


		if (DragsHandler06.isBulbPart01Dragging) {
			Debug.LogError ("BulbPart01 Dragging.");
			if (Level6Controller.mousePos.x >= 0.5f && Level6Controller.mousePos.x <= 0.8f && 
				Level6Controller.mousePos.y >= 0.5f && Level6Controller.mousePos.y <= 0.7f) {
				Debug.LogError ("BulbPart01 Dragging inside.");
				// Hiding the slot image and disabling its handler retires part 1, so it cannot be
				// dragged again.
				DraggingPanel.gameObject.transform.Find ("Bulb01").gameObject.transform.Find ("Item01").gameObject.transform.
				GetComponent<Image> ().enabled = false;

				DraggingPanel.gameObject.transform.Find ("Bulb01").gameObject.transform.Find ("Item01").gameObject.transform.
				GetComponent<DragsHandler06> ().enabled = false;

				DraggingBulbParts [0].SetActive (false);

				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.BulbGlass);

				// Part 2's slot and its dragging child both take the mirror sprite before part 2's
				// handler is turned on, so the next step shows the updated bulb.
				DraggingPanel.gameObject.transform.Find ("Bulb02").gameObject.
					transform.Find ("Item02").gameObject.transform.
						GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData6.BulbMirrorImage [0]);

				DraggingPanel.gameObject.transform.Find ("Bulb02").gameObject.
					transform.Find ("Item02").gameObject.transform.
					Find ("Bulb02Dragging").gameObject.transform.
					GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData6.BulbMirrorImage [0]);

				DraggingPanel.gameObject.transform.Find ("Bulb02").gameObject.transform.Find ("Item02").gameObject.transform.
				GetComponent<DragsHandler06> ().enabled = true;

				TutorialManager06Popup.StartTutorial (14);
				// Clearing the flag keeps this block from firing again on later passes.
				DragsHandler06.isBulbPart01Dragging = false;
			}
		}

		if (DragsHandler06.isBulbPart02Dragging) {
			if (Level6Controller.mousePos.x >= 0.2f && Level6Controller.mousePos.x <= 0.5f && 
				Level6Controller.mousePos.y >= 0.4f && Level6Controller.mousePos.y <= 0.6f) {
				DraggingPanel.gameObject.transform.Find ("Bulb02").gameObject.transform.Find ("Item02").gameObject.transform.
				GetComponent<Image> ().enabled = false;

				DraggingPanel.gameObject.transform.Find ("Bulb02").gameObject.transform.Find ("Item02").gameObject.transform.
				GetComponent<DragsHandler06> ().enabled = false;

				DraggingBulbParts [1].SetActive (false);

				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.BulbGlass);

				// Same pattern one step on: part 3 gets the completed-bulb sprite and becomes
				// draggable.
				DraggingPanel.gameObject.transform.Find ("Bulb03").gameObject.
					transform.Find ("Item03").gameObject.transform.
						GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData6.BulbCompletedImage [0]);

				DraggingPanel.gameObject.transform.Find ("Bulb03").gameObject.transform.
					Find ("Item03").gameObject.transform.
					Find ("Bulb03Dragging").gameObject.transform.
					GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData6.BulbCompletedImage [0]);

				DraggingPanel.gameObject.transform.Find ("Bulb03").gameObject.transform.Find ("Item03").gameObject.transform.
				GetComponent<DragsHandler06> ().enabled = true;

				TutorialManager06Popup.StartTutorial (15);
				DragsHandler06.isBulbPart02Dragging = false;
			}
		}

		if (DragsHandler06.isBulbPart03Dragging) {
			if (Level6Controller.mousePos.x >= 0.1f && Level6Controller.mousePos.x <= 0.5f && 
				Level6Controller.mousePos.y >= 0.3f && Level6Controller.mousePos.y <= 0.5f) {
				DraggingPanel.gameObject.transform.Find ("Bulb03").gameObject.transform.Find ("Item03").gameObject.transform.
				GetComponent<Image> ().enabled = false;

				DraggingPanel.gameObject.transform.Find ("Bulb03").gameObject.transform.Find ("Item03").gameObject.transform.
				GetComponent<DragsHandler06> ().enabled = false;

				DraggingBulbParts [2].SetActive (false);

				SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.BulbScrew);

				// The last drop shows the assembled bulb and turns on both wire buttons, which
				// ResetAllObjectsAtStart had disabled.
				FixedBulb.SetActive (true);

				gameObject.transform.Find ("WireBlueBtn").GetComponent<Button> ().enabled = true;
				gameObject.transform.Find ("WireRedBtn").GetComponent<Button> ().enabled = true;

				TutorialManager06Popup.StartTutorial (16);
				TutorialManager06Popup.StartTutorial (17);
				DragsHandler06.isBulbPart03Dragging = false;
			}
		}

		// Starting a new instance before this one returns keeps the polling going every 0.5 s.
		StopCoroutine (UpdateBulbWhileDragging ());
		StartCoroutine (UpdateBulbWhileDragging ());
	}

	/// <summary>
	/// Blue wire: swaps Wires[0] for WiresFull[0], counts the wire and enables the blue main
	/// button. Nothing here disables the wire button, so pressing it again also adds to the count.
	/// </summary>
	public void WireBluePressed () {
		TutorialManager06Popup.StopTutorial (16);

		Wires [0].SetActive (false);
		WiresFull [0].SetActive (true);

		NoOfWiresFixed++;

		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.BulbWire1);

		gameObject.transform.Find ("ButtonBlue").GetComponent<Button> ().enabled = true;

		StartCoroutine (ShowParticles ());
	}

	/// <summary>
	/// Red counterpart of WireBluePressed, using index 1, tutorial 17 and the red main button.
	/// </summary>
	public void WireRedPressed () {
		TutorialManager06Popup.StopTutorial (17);

		Wires [1].SetActive (false);
		WiresFull [1].SetActive (true);

		NoOfWiresFixed++;

		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.BulbWire2);

		gameObject.transform.Find ("ButtonRed").GetComponent<Button> ().enabled = true;

		StartCoroutine (ShowParticles ());
	}

	IEnumerator StartButtonsTutorial () {
		yield return new WaitForSeconds (0.5f);

		// Once two wires are counted, shows the main-button tutorials. Resetting to 0 keeps the
		// other Update-started instances from showing them again.
		if (NoOfWiresFixed == 2) {
			TutorialManager06Popup.StartTutorial (18);
			TutorialManager06Popup.StartTutorial (19);
			NoOfWiresFixed = 0;
		}
	}

	public void MainButtonsPressed () {
		TutorialManager06Popup.StopTutorial (18);
		TutorialManager06Popup.StopTutorial (19);

		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.click);

		// Each main button counts once; the pressed one is turned off until the popup is reset.
		GameObject selectedButton = EventSystem.current != null ? EventSystem.current.currentSelectedGameObject : null;
		if (selectedButton != null && (selectedButton.name == "ButtonBlue" || selectedButton.name == "ButtonRed")) {
			selectedButton.GetComponent<Button> ().enabled = false;
		}

		NoOfButtonsPressed++;

		// The second counted press swaps the fixed bulb for the lit one.
		if (NoOfButtonsPressed == 2) {
			FixedBulb.SetActive (false);
			LightenBulb.SetActive (true);

			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.BulbLight);

			// Depends on a scene object named Level6 with a child Canvas; that canvas is switched
			// to camera-space rendering.
			GameObject.Find ("Level6").gameObject.transform.Find ("Canvas").GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceCamera;

			SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.Particles [0]);

			StartCoroutine (ShowParticles ());
		}
	}

	/// <summary>
	/// Polled from Update. After 0.5 s, if both main buttons were pressed, it waits another 0.5 s,
	/// stores the completion flag, then closes after 1.5 s more, about 2.5 s from its start.
	/// Several instances can pass the check and each calls CloseBulbPopup; once the object is
	/// inactive, Unity stops the rest.
	/// </summary>
	IEnumerator ClosePopupAfterCompletion () {
		yield return new WaitForSeconds (0.5f);
		if (NoOfButtonsPressed == 2) {
			yield return new WaitForSeconds (0.5f);

			PlayerPrefs.SetString (SharedPreferences.isLevel06Item03Completed, "true");
			isBulbCompleted = true;

			yield return new WaitForSeconds (1.5f);

			CloseBulbPopup ();
		}
	}

	public void CloseBulbPopup () {
		// Ids 13 through 19 are the seven tutorial ids this popup starts.
		for (int i = 13; i <= 19; i++) {
			TutorialManager06Popup.StopTutorial (i);
		}
		isPopupClosed = true;
		Particles.SetActive (false);
		// Deactivating stops every coroutine running on this object, including the polling loops.
		gameObject.SetActive (false);
	}

	public void SaveAllPositions () {
		// Stores each part's world position as Vector3.ToString text under its own key. Nothing in
		// this class reads these values back.
		PlayerPrefs.SetString (SharedPreferences.BulbPart01Position, DraggingBulbParts [0].transform.position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.BulbPart02Position, DraggingBulbParts [1].transform.position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.BulbPart03Position, DraggingBulbParts [2].transform.position.ToString ());
	}

	/// <summary>
	/// Returns the popup to its first step. Only part 1's handler is enabled, and all three slot
	/// images are visible with their original sprites. The separate dragging parts and both bulbs
	/// are hidden, all four buttons are disabled, and both wires are unconnected.
	/// </summary>
	public void ResetAllObjectsAtStart () {
		NoOfButtonsPressed = 0;
		NoOfWiresFixed = 0;
		isPopupClosed = false;
		isBulbCompleted = false;
		// Clearing the static drag flags here means a drag left over from a previous opening
		// cannot count as a drop.
		DragsHandler06.isBulbPart01Dragging = false;
		DragsHandler06.isBulbPart02Dragging = false;
		DragsHandler06.isBulbPart03Dragging = false;

		DraggingPanel.gameObject.transform.Find ("Bulb01").gameObject.transform.Find ("Item01").gameObject.transform.
		GetComponent<DragsHandler06> ().enabled = true;

		DraggingPanel.gameObject.transform.Find ("Bulb02").gameObject.transform.Find ("Item02").gameObject.transform.
		GetComponent<DragsHandler06> ().enabled = false;

		DraggingPanel.gameObject.transform.Find ("Bulb03").gameObject.transform.Find ("Item03").gameObject.transform.
		GetComponent<DragsHandler06> ().enabled = false;

		DraggingPanel.gameObject.transform.Find ("Bulb01").gameObject.transform.Find ("Item01").gameObject.transform.
		GetComponent<Image> ().enabled = true;

		DraggingPanel.gameObject.transform.Find ("Bulb02").gameObject.transform.Find ("Item02").gameObject.transform.
		GetComponent<Image> ().enabled = true;

		DraggingPanel.gameObject.transform.Find ("Bulb03").gameObject.transform.Find ("Item03").gameObject.transform.
		GetComponent<Image> ().enabled = true;

		for (int i = 0; i < 3; i++) {
			DraggingBulbParts [i].SetActive (false);
		}

		DraggingPanel.gameObject.transform.Find ("Bulb01").gameObject.transform.
		Find ("Item01").gameObject.transform.
		GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData6.OriginalPanelImages[0]);

		DraggingPanel.gameObject.transform.Find ("Bulb01").gameObject.transform.
		Find ("Item01").gameObject.transform.
		Find ("Bulb01Dragging").gameObject.transform.
		GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData6.OriginalPanelImages[0]);

		DraggingPanel.gameObject.transform.Find ("Bulb02").gameObject.transform.
		Find ("Item02").gameObject.transform.
		GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData6.OriginalPanelImages[1]);

		DraggingPanel.gameObject.transform.Find ("Bulb02").gameObject.transform.
		Find ("Item02").gameObject.transform.
		Find ("Bulb02Dragging").gameObject.transform.
		GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData6.OriginalPanelImages[1]);

		DraggingPanel.gameObject.transform.Find ("Bulb03").gameObject.transform.
		Find ("Item03").gameObject.transform.
		GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData6.OriginalPanelImages[2]);

		DraggingPanel.gameObject.transform.Find ("Bulb03").gameObject.transform.
		Find ("Item03").gameObject.transform.
		Find ("Bulb03Dragging").gameObject.transform.
		GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData6.OriginalPanelImages[2]);

		FixedBulb.SetActive (false);
		LightenBulb.SetActive (false);

		gameObject.transform.Find ("WireBlueBtn").GetComponent<Button> ().enabled = false;
		gameObject.transform.Find ("WireRedBtn").GetComponent<Button> ().enabled = false;
		gameObject.transform.Find ("ButtonBlue").GetComponent<Button> ().enabled = false;
		gameObject.transform.Find ("ButtonRed").GetComponent<Button> ().enabled = false;

		for (int i = 0; i < 2; i++) {
			Wires [i].SetActive (true);
			WiresFull [i].SetActive (false);
		}
	}

	/// <summary>
	/// Shows Particles for one second. Overlapping calls are not tracked, so an earlier call can
	/// hide particles that a later call has just shown.
	/// </summary>
	IEnumerator ShowParticles () {
		Particles.SetActive (true);
		yield return new WaitForSeconds (1f);
		Particles.SetActive (false);
	}
}
