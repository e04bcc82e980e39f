/*
 * Acts as a UI drop target that fills one of two image slots when a main-bar item from
 * mainBarItem2 to mainBarItem9 is dropped on it. OnDrop reads the dragged object from the static
 * DragsHandler11C.itemBeingDragged, hides it, and moves it back to a position read from
 * PlayerPrefs with getVector3. The tag of this drop target decides whether Cucumber01 or
 * Cucumber02 shows a sprite chosen by the dragged item's tag. The static fill flags are shared by
 * every instance, so each slot is filled at most once. Every drop then switches the Level11 canvas
 * to ScreenSpaceCamera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Globalization;
public class Item11C : MonoBehaviour,IDropHandler {
	string OrigStartPos;
	Vector3 currentPosition;
	int TimetoRemoveSmell = 0;
	public static bool isCucumberReached = false;
	/// <summary>
	/// Returns the first child of this drop target, or null when it has no children.
	/// </summary>
	public GameObject myItem {
		get {
			if (transform.childCount > 0) {
				return transform.GetChild (0).gameObject;
			}
			return null;
		}
	}
	/// <summary>
	/// These flags are static, so every Item11C instance sees the same values. Once a flag is true,
	/// later drops on that slot change no image.
	/// </summary>
	public static  bool isCucumber01Filled = false;
	public static  bool isCucumber02Filled = false;
	public GameObject Cucumber01;
	public GameObject Cucumber02;
	/// <summary>
	/// Entries are picked in pairs by the dragged tag: mainBarItem2 and 3 use index 0, 4 and 5 use
	/// 1, 6 and 7 use 2, 8 and 9 use 3. The array therefore needs at least four sprites.
	/// </summary>
	public Sprite[] ItemsImages;
	void Update () {

	}

	/// <summary>
	/// Each branch handles one dragged tag and runs the same steps: hide the item, restore its
	/// start position, then fill the slot that matches this target's tag. A dragged item with any
	/// other tag is neither hidden nor moved, but the canvas switch and logging below still run.
	/// </summary>
	public void OnDrop (PointerEventData eventData)
	{

		// itemBeingDragged is read without a null check, so a drop with no dragged item throws
		// here.
		if (DragsHandler11C.itemBeingDragged.tag == "mainBarItem2") {
			DragsHandler11C.itemBeingDragged.SetActive (false);
			// The stored value must be in the "(x, y, z)" form that getVector3 parses. A malformed
			// value throws before the slot check is reached.
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.Level11A2Position);
			DragsHandler11C.itemBeingDragged.transform.position = getVector3 (OrigStartPos);



			// The two slot checks are exclusive. A second drop on a slot that is already filled
			// still hides and moves the item, but leaves the image as it is. A target with neither
			// tag changes no slot.
			if (transform.tag == "Cucumber01" && !isCucumber01Filled) {
				isCucumber01Filled = true;
				isCucumberReached = true;
				// The Image component is enabled before its sprite is set, so a slot that starts
				// disabled becomes visible with the new sprite.
				Cucumber01.GetComponent<Image> ().enabled = true;
				Cucumber01.GetComponent<Image> ().sprite = ItemsImages [0];
			}else if (transform.tag == "Cucumber02" && !isCucumber02Filled) {
				isCucumber02Filled = true;
				isCucumberReached = true;
				Cucumber02.GetComponent<Image> ().enabled = true;
				Cucumber02.GetComponent<Image> ().sprite = ItemsImages [0];
			}
		}
		else if (DragsHandler11C.itemBeingDragged.tag == "mainBarItem3") {
			DragsHandler11C.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.Level11A3Position);
			DragsHandler11C.itemBeingDragged.transform.position = getVector3 (OrigStartPos);


			if (transform.tag == "Cucumber01" && !isCucumber01Filled) {
				isCucumber01Filled = true;
				isCucumberReached = true;
				Cucumber01.GetComponent<Image> ().enabled = true;
				Cucumber01.GetComponent<Image> ().sprite = ItemsImages [0];
			}else if (transform.tag == "Cucumber02" && !isCucumber02Filled) {
				isCucumber02Filled = true;
				isCucumberReached = true;
				Cucumber02.GetComponent<Image> ().enabled = true;
				Cucumber02.GetComponent<Image> ().sprite = ItemsImages [0];
			}
		}
		else if (DragsHandler11C.itemBeingDragged.tag == "mainBarItem4") {
			DragsHandler11C.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.Level11A3Position);
			DragsHandler11C.itemBeingDragged.transform.position = getVector3 (OrigStartPos);


			// From here on, items 4 and 5 show the sprite at index 1.
			if (transform.tag == "Cucumber01" && !isCucumber01Filled) {
				isCucumber01Filled = true;
				isCucumberReached = true;
				Cucumber01.GetComponent<Image> ().enabled = true;
				Cucumber01.GetComponent<Image> ().sprite = ItemsImages [1];
			}else if (transform.tag == "Cucumber02" && !isCucumber02Filled) {
				isCucumber02Filled = true;
				isCucumberReached = true;
				Cucumber02.GetComponent<Image> ().enabled = true;
				Cucumber02.GetComponent<Image> ().sprite = ItemsImages [1];
			}
		}
		else if (DragsHandler11C.itemBeingDragged.tag == "mainBarItem5") {
			DragsHandler11C.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.Level11A3Position);
			DragsHandler11C.itemBeingDragged.transform.position = getVector3 (OrigStartPos);


			if (transform.tag == "Cucumber01" && !isCucumber01Filled) {
				isCucumber01Filled = true;
				isCucumberReached = true;
				Cucumber01.GetComponent<Image> ().enabled = true;
				Cucumber01.GetComponent<Image> ().sprite = ItemsImages [1];
			}else if (transform.tag == "Cucumber02" && !isCucumber02Filled) {
				isCucumber02Filled = true;
				isCucumberReached = true;
				Cucumber02.GetComponent<Image> ().enabled = true;
				Cucumber02.GetComponent<Image> ().sprite = ItemsImages [1];
			}
		}
		else if (DragsHandler11C.itemBeingDragged.tag == "mainBarItem6") {
			DragsHandler11C.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.Level11A3Position);
			DragsHandler11C.itemBeingDragged.transform.position = getVector3 (OrigStartPos);


			// Items 6 and 7 show the sprite at index 2.
			if (transform.tag == "Cucumber01" && !isCucumber01Filled) {
				isCucumber01Filled = true;
				isCucumberReached = true;
				Cucumber01.GetComponent<Image> ().enabled = true;
				Cucumber01.GetComponent<Image> ().sprite = ItemsImages [2];
			}else if (transform.tag == "Cucumber02" && !isCucumber02Filled) {
				isCucumber02Filled = true;
				isCucumberReached = true;
				Cucumber02.GetComponent<Image> ().enabled = true;
				Cucumber02.GetComponent<Image> ().sprite = ItemsImages [2];
			}
		}
		else if (DragsHandler11C.itemBeingDragged.tag == "mainBarItem7") {
			DragsHandler11C.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.Level11A3Position);
			DragsHandler11C.itemBeingDragged.transform.position = getVector3 (OrigStartPos);


			if (transform.tag == "Cucumber01" && !isCucumber01Filled) {
				isCucumber01Filled = true;
				isCucumberReached = true;
				Cucumber01.GetComponent<Image> ().enabled = true;
				Cucumber01.GetComponent<Image> ().sprite = ItemsImages [2];
			}else if (transform.tag == "Cucumber02" && !isCucumber02Filled) {
				isCucumber02Filled = true;
				isCucumberReached = true;
				Cucumber02.GetComponent<Image> ().enabled = true;
				Cucumber02.GetComponent<Image> ().sprite = ItemsImages [2];
			}
		}
		else if (DragsHandler11C.itemBeingDragged.tag == "mainBarItem8") {
			DragsHandler11C.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.Level11A3Position);
			DragsHandler11C.itemBeingDragged.transform.position = getVector3 (OrigStartPos);


			// Items 8 and 9 show the sprite at index 3.
			if (transform.tag == "Cucumber01" && !isCucumber01Filled) {
				isCucumber01Filled = true;
				isCucumberReached = true;
				Cucumber01.GetComponent<Image> ().enabled = true;
				Cucumber01.GetComponent<Image> ().sprite = ItemsImages [3];
			}else if (transform.tag == "Cucumber02" && !isCucumber02Filled) {
				isCucumber02Filled = true;
				isCucumberReached = true;
				Cucumber02.GetComponent<Image> ().enabled = true;
				Cucumber02.GetComponent<Image> ().sprite = ItemsImages [3];
			}
		}
		else if (DragsHandler11C.itemBeingDragged.tag == "mainBarItem9") {
			DragsHandler11C.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.Level11A3Position);
			DragsHandler11C.itemBeingDragged.transform.position = getVector3 (OrigStartPos);


			if (transform.tag == "Cucumber01" && !isCucumber01Filled) {
				isCucumber01Filled = true;
				isCucumberReached = true;
				Cucumber01.GetComponent<Image> ().enabled = true;
				Cucumber01.GetComponent<Image> ().sprite = ItemsImages [3];
			}else if (transform.tag == "Cucumber02" && !isCucumber02Filled) {
				isCucumber02Filled = true;
				isCucumberReached = true;
				Cucumber02.GetComponent<Image> ().enabled = true;
				Cucumber02.GetComponent<Image> ().sprite = ItemsImages [3];
			}
		}


		// This runs after every drop, matched or not. It needs an active object named Level11 with
		// a child named Canvas; otherwise Find returns null and the chained call throws.
		GameObject.Find ("Level11").gameObject.transform.Find ("Canvas").GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceCamera;



		// Both tags are written at error level. The first line reads itemBeingDragged again, so it
		// fails the same way as the first check if that field is null.
		Debug.LogError ("Dragging Image is: " + DragsHandler11C.itemBeingDragged.tag);
		Debug.LogError("Dropped Place is: " + transform.tag);

	}

	public Vector3 getVector3 (string rString)
	{
		// Expects the form "(x, y, z)": the first and last characters are cut off and the rest is
		// split on commas. "(1.5, -2, 0)" gives (1.5, -2, 0). An empty or shorter string makes
		// Substring throw, and float.Parse uses the invariant culture.
		string[] temp = rString.Substring (1, rString.Length - 2).Split (',');
		float x = float.Parse (temp [0], CultureInfo.InvariantCulture);
		float y = float.Parse (temp [1], CultureInfo.InvariantCulture);
		float z = float.Parse (temp [2], CultureInfo.InvariantCulture);
		Vector3 rValue = new Vector3 (x, y, z);
		return rValue;
	}

	/// <summary>
	/// Makes the same canvas change as OnDrop, but only after waiting 1.5 seconds. It must be
	/// started with StartCoroutine on an active object.
	/// </summary>
	IEnumerator ChangeCanvasRenderModeToCamera(){
		yield return new WaitForSeconds (1.5f);
		GameObject.Find ("Level11").gameObject.transform.Find ("Canvas").GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceCamera;


	}
}
