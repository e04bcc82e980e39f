/*
 * Drives the hair-styling panel after a style is chosen. On enable it clears the brush-drag flag,
 * loads the four frames for the saved style id and starts a self-restarting loop that polls every
 * 0.1 seconds. Each pass where "secondPopup" and the drag flag are both "true" and a level
 * controller's pointer is inside the hair region shows the next frame. The fourth frame marks the
 * style complete, starts particles and hides the panel after one second. On level 4 a second loop
 * flips the scissor sprite while dragging, and on level 1 the brush is snapped back whenever no
 * drag is reported.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;

public class HairStyleSecondPopup : MonoBehaviour {
    
	Vector3 CursorPosition, brushPos;
	public Canvas myCanvas;
	/// <summary>
	/// Index of the next frame to show, from 0 to 4. It reaches 4 only on completion, and it is
	/// mirrored to the "index" PlayerPrefs key on reset and on completion.
	/// </summary>
	int index;
	/// <summary>
	/// Allocated fresh on each enable with four slots, one per stroke frame.
	/// </summary>
	Sprite[] CurrentHairStyle;
	Vector3 mousePos;

	/// <summary>
	/// Static flag set by HideSecondPopup and cleared in Start.
	/// </summary>
	public static bool isHairPopup02Closed;

	// Use this for initialization
	void Start () {

		index = 0;
		// Unity calls OnEnable before Start, so on first activation this repeats the reset and
		// position save OnEnable just did.
		PlayerPrefs.SetInt ("index", index);
		isHairPopup02Closed = false;
        PlayerPrefs.SetString (SharedPreferences.HairBrushTempPosition, myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainItem").gameObject.transform.Find ("Item1a").position.ToString ());
    }

	void OnEnable() {

		index = 0;
		CurrentHairStyle = new Sprite [4];
		PlayerPrefs.SetInt ("index", index);
		// Clears the drag flag so the loop counts no stroke until something sets it to "true"
		// again.
		ResetAllObjectsAtStart ();
		StartCoroutine (StartTutorialAfterDelay ());
        // This is the brush home position that the loop restores on level 1 while no drag is
        // reported.
        PlayerPrefs.SetString (SharedPreferences.HairBrushTempPosition, myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainItem").gameObject.transform.Find ("Item1a").position.ToString ());

        // The frames are loaded before the loop starts because the loop reads CurrentHairStyle.
        AssignImages ();
        StartCoroutine (RunHairStylesAnimation());
	}

	// Update is called once per frame
	void Update () {


	}

	void AssignImages () {

		// Only ids 1 to 4 load frames. Any other id leaves every slot null, so BG is given a null
		// sprite.
		switch (PlayerPrefs.GetInt (SharedPreferences.HairStyleID)) {
		case 1:
			for (int i = 0; i < 4; i++) {
				CurrentHairStyle [i] = AssetBundleManager.LoadRequiredImage (AssetBundleData1.MessyHair_01 [i]);
			}
			break;
		case 2:
			for (int i = 0; i < 4; i++) {
				CurrentHairStyle [i] = AssetBundleManager.LoadRequiredImage (AssetBundleData1.MessyHair_02 [i]);
			}
			break;
		case 3:
			for (int i = 0; i < 4; i++) {
				CurrentHairStyle [i] = AssetBundleManager.LoadRequiredImage (AssetBundleData1.MessyHair_03 [i]);
			}
			break;
		case 4:
			for (int i = 0; i < 4; i++) {
				CurrentHairStyle [i] = AssetBundleManager.LoadRequiredImage (AssetBundleData1.MessyHair_04 [i]);
			}
			break;
		}
		myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("BG").GetComponent<Image> ().sprite = CurrentHairStyle [0];

	}

	IEnumerator RunHairStylesAnimation () {

		yield return new WaitForSeconds (0.1f);

		// Both PlayerPrefs flags must read "true". The chooser sets "secondPopup", and completion
		// sets it back to "false", which ends all further stroke steps.
		if (PlayerPrefs.GetString ("secondPopup") == "true" && PlayerPrefs.GetString (SharedPreferences.isHairBrushDragging) == "true") {

			if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 1) {

				TutorialManager01Hands.StopTutorial (7);
			}

			// The pointer may come from either level controller. For example, (0.5, 0.6) is inside
			// and counts, while (0.5, 0.9) is outside. The bounds are inclusive.
			if (
				(Level1Controller.mousePos.x >= 0.1f && Level1Controller.mousePos.x <= 0.9f && Level1Controller.mousePos.y >= 0.5f && Level1Controller.mousePos.y <= 0.8f) ||
				(Level4Controller.mousePos.x >= 0.1f && Level4Controller.mousePos.x <= 0.9f && Level4Controller.mousePos.y >= 0.5f && Level4Controller.mousePos.y <= 0.8f)) {

				// After this wait the conditions are not checked again, so a stroke still counts
				// if the drag ended meanwhile.
				yield return new WaitForSeconds(0.5f);
				// The frame is shown before index advances. The first stroke shows frame 0 and
				// leaves index 1, and the fourth shows frame 3 and leaves index 4.
				myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("BG").GetComponent<Image> ().sprite = CurrentHairStyle [index];

				if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 1) {
					
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Dragging);
				
				} else if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 4) {
					
					SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.Scissor[1]);
				}

				index++;
				// A new scissor loop is started on each counted stroke.
				StartCoroutine (RunScissorAnimation());

				// Four counted strokes finish the style.
				if (index == 4) {

					PlayerPrefs.SetString("secondPopup", "false");
					PlayerPrefs.SetInt("index", index);
					PlayerPrefs.SetString (SharedPreferences.HairStyleCompleted, "true");
					StartCoroutine (CloseHairPopupAfterCompletion ());
				}
			}
		}

		if (PlayerPrefs.GetString (SharedPreferences.isHairBrushDragging) != "true" && PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 1) {
			// When not dragging on level 1, the brush snaps back to the position saved on enable,
			// applied as a world position.
			myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainItem").gameObject.transform.Find ("Item1a").position = getVector3 (PlayerPrefs.GetString (SharedPreferences.HairBrushTempPosition));
		}

		// Starts a fresh run of this coroutine. The check therefore repeats about every 0.1
		// seconds until the object is deactivated, which halts its coroutines.
		StopCoroutine (RunHairStylesAnimation ());
		StartCoroutine (RunHairStylesAnimation ());
	}

	public void HideSecondPopup () {

		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot (SoundManager.Instance.click);

		isHairPopup02Closed = true;
		
		// The tutorial hand and particles are only handled on level 1.
		if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 1) {

			TutorialManager01Hands.StopTutorial (7);
			Level1Controller.StopParticles (5);
        }

		// Deactivating the object stops both polling loops.
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Parses Vector3.ToString output such as "(1.0, 2.0, 3.0)": the brackets are dropped, then
	/// split on ", ". Each part is parsed with the invariant culture, accepting either decimal mark.
	/// </summary>
	public Vector3 getVector3(string rString){
		// A string under two characters makes Substring throw. Fewer than three parts makes the
		// reads below throw.
		string[] temp = rString.Substring(1,rString.Length-2).Split(new string[] { ", " }, System.StringSplitOptions.None);
		float x = float.Parse(temp[0].Replace(',', '.'), CultureInfo.InvariantCulture);
		float y = float.Parse(temp[1].Replace(',', '.'), CultureInfo.InvariantCulture);
		float z = float.Parse(temp[2].Replace(',', '.'), CultureInfo.InvariantCulture);
		Vector3 rValue = new Vector3(x,y,z);
		return rValue;
	}

	IEnumerator CloseHairPopupAfterCompletion () {

		// Every level other than 1 takes the level 4 path and marks level 4's item as complete.
		if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 1) {

			StartCoroutine (Level1Controller.StartTheParticlesAnim (5, true));
			PlayerPrefs.SetString (SharedPreferences.isLevel01Item01Completed, "true");

		} else {
			StartCoroutine (Level4Controller.StartTheParticlesAnim (0, true));
			PlayerPrefs.SetString (SharedPreferences.isLevel04Item01Completed, "true");
		
		}

		// The one-second wait lets the particles play before the panel is hidden.
		yield return new WaitForSeconds (1.0f);

		HideSecondPopup ();

		// These lines still run after HideSecondPopup deactivates the object, because no further
		// yield follows.
		PlayerPrefs.SetString (SharedPreferences.HairStyleSecondPopupClosed, "true");
		Debug.Log ("Level1: Hair Style Completed.");
	}

	IEnumerator StartTutorialAfterDelay () {

		// The tutorial hand starts 1.1 seconds after enable and only on level 1.
		yield return new WaitForSeconds (1.1f);

			if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 1) {
				
				TutorialManager01Hands.StartTutorial (7);
			}
	}

	IEnumerator RunScissorAnimation () {

		yield return new WaitForSeconds (0.1f);

		// Only level 4 animates the scissors.
		if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 4) {

			if (PlayerPrefs.GetString ("secondPopup") == "true" && PlayerPrefs.GetString (SharedPreferences.isHairBrushDragging) == "true") {

				if (Level4Controller.mousePos.x >= 0.1f && Level4Controller.mousePos.x <= 0.9f && Level4Controller.mousePos.y >= 0.5f && Level4Controller.mousePos.y <= 0.8f) {

					yield return new WaitForSeconds (0.1f);

					// While dragging inside the hair region, the dragging image switches to
					// ScissorAnim frame 0, then 0.1 seconds later to frame 1.
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainItem").gameObject.transform.Find ("Item1a").gameObject.transform.Find ("Item1aDragging").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData4.ScissorAnim [0]);

					yield return new WaitForSeconds (0.1f);
					
					myCanvas.gameObject.transform.Find ("HairsPopupSecond").gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainItem").gameObject.transform.Find ("Item1a").gameObject.transform.Find ("Item1aDragging").GetComponent<Image> ().sprite = AssetBundleManager.LoadRequiredImage (AssetBundleData4.ScissorAnim [1]);

				}
			}
		}

		// Restarts itself like the stroke loop and runs until the object is deactivated.
		StopCoroutine (RunScissorAnimation ());
		StartCoroutine (RunScissorAnimation ());
	}

	/// <summary>
	/// Public, so it can be called from outside as well as from OnEnable.
	/// </summary>
	public void ResetAllObjectsAtStart () {

		PlayerPrefs.SetString (SharedPreferences.isHairBrushDragging, "false");
	}
}
