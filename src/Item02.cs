/*
 * Acts as a UI drop slot: when something is dropped on it, it reacts according to the tag of the
 * object held in the static DragsHandler02.itemBeingDragged, which must already be set when the
 * drop arrives. For each known tag it hides the dragged object and puts it back at a start
 * position saved earlier in PlayerPrefs as a "(x, y, z)" string. If this slot's own tag matches a
 * target for that item, it stores a "true" flag in PlayerPrefs. After any drop it switches the
 * Level2 canvas to ScreenSpaceCamera, logs both tags and hides the Muds, Dents and Cracks panels.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Item02 : MonoBehaviour, IDropHandler {

	/// <summary>
	/// Holds the saved position string for the current drop and is overwritten whenever a tag
	/// branch runs.
	/// </summary>
	private string OrigStartPos;
	private Vector3 currentPosition;
	private int TimetoRemoveSmell;

	/// <summary>
	/// Only child index 0 counts, so a slot with several children reports its first one, and an
	/// empty slot gives null.
	/// </summary>
	public GameObject myItem {
		get {
			if (transform.childCount > 0) {
				return transform.GetChild (0).gameObject;
			}
			return null;
		}
	}

	void Update () {
	}

	public void OnDrop(PointerEventData eventData) {
			// This check sits outside the else-if chain below, so the chain is still tested after
			// it runs; tag comparison is exact and case-sensitive.
			if (DragsHandler02.itemBeingDragged.tag == "RingSelectButton") {
				// Each branch disables the dragged object and then moves it, so it ends up hidden
				// at its start position rather than left on the slot.
				DragsHandler02.itemBeingDragged.SetActive(false);

				//start put back at original startpos
				OrigStartPos = PlayerPrefs.GetString(SharedPreferences.RingSelectButtonPosition);
				// The saved position key must hold a string in the form getVector3 expects, or
				// parsing throws and the rest of OnDrop is skipped.
				DragsHandler02.itemBeingDragged.transform.position = getVector3(OrigStartPos);

				if (this.transform.tag == "RingBox") {
					Debug.Log("Ring is in RingBox");
					PlayerPrefs.SetString (SharedPreferences.isRingReachedRingBox, "true");
				}

			}

			if (DragsHandler02.itemBeingDragged.tag == "mainBarItem1") {
				DragsHandler02.itemBeingDragged.SetActive(false);

				//start put back at original startpos
				OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level02MainBarItem01Position);
				DragsHandler02.itemBeingDragged.transform.position = getVector3(OrigStartPos);

				// The slot's tag decides which flag is written, so a mud item dropped on a slot
				// tagged "Mud03" sets only Mud03Reached. Any other slot tag writes nothing, but
				// the item has still been hidden and reset.
				switch (this.transform.tag) {
				case "Mud01":
					PlayerPrefs.SetString (SharedPreferences.Mud01Reached, "true");
					Debug.Log ("Mud01 Reached");
					break;
				case "Mud02":
					PlayerPrefs.SetString (SharedPreferences.Mud02Reached, "true");
					Debug.Log ("Mud02 Reached");
					break;
				case "Mud03":
					PlayerPrefs.SetString (SharedPreferences.Mud03Reached, "true");
					Debug.Log ("Mud03 Reached");
					break;
				case "Mud04":
					PlayerPrefs.SetString (SharedPreferences.Mud04Reached, "true");
					Debug.Log ("Mud04 Reached");
					break;
				}
			} else if (DragsHandler02.itemBeingDragged.tag == "mainBarItem2") {
				DragsHandler02.itemBeingDragged.SetActive(false);

				//start put back at original startpos
				OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level02MainBarItem02Position);
				DragsHandler02.itemBeingDragged.transform.position = getVector3(OrigStartPos);
				
				switch (this.transform.tag) {
				case "Dent01":
					Debug.Log ("Dent01 Reached.");
					PlayerPrefs.SetString (SharedPreferences.Dent01Reached, "true");
					break;
				case "Dent02":
						Debug.Log ("Dent02 Reached.");
						PlayerPrefs.SetString (SharedPreferences.Dent02Reached, "true");
						break;
				case "Dent03":
					Debug.Log ("Dent03 Reached.");
					PlayerPrefs.SetString (SharedPreferences.Dent03Reached, "true");
					break;
				}

			} else if (DragsHandler02.itemBeingDragged.tag == "mainBarItem3") {
				DragsHandler02.itemBeingDragged.SetActive(false);

				//start put back at original startpos
				OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level02MainBarItem03Position);
				DragsHandler02.itemBeingDragged.transform.position = getVector3(OrigStartPos);

				switch (this.transform.tag) {
				case "Crack01":
					Debug.Log ("Crack 01 Reached.");
					PlayerPrefs.SetString (SharedPreferences.Crack01Reached, "true");
					break;
				case "Crack02":
					Debug.Log ("Crack 02 Reached.");
					PlayerPrefs.SetString (SharedPreferences.Crack02Reached, "true");
					break;
				case "Crack03":
					Debug.Log ("Crack 03 Reached.");
					PlayerPrefs.SetString (SharedPreferences.Crack03Reached, "true");
					break;
				case "Crack04":
					Debug.Log ("Crack 04 Reached.");
					PlayerPrefs.SetString (SharedPreferences.Crack04Reached, "true");
					break;
				}

			} else if (DragsHandler02.itemBeingDragged.tag == "mainBarItem4") {
					DragsHandler02.itemBeingDragged.SetActive (false);

					//start put back at original startpos
					OrigStartPos = PlayerPrefs.GetString (SharedPreferences.Level02MainBarItem04Position);
					DragsHandler02.itemBeingDragged.transform.position = getVector3 (OrigStartPos);

					// Item four is only recorded when dropped on the jewelery box; any other slot
					// just resets it.
					if (this.transform.tag == "JeweleryBox") {
						PlayerPrefs.SetString (SharedPreferences.Level02MainBarItem04Reached, "true");
					}
				
			} else if (DragsHandler02.itemBeingDragged.tag == "mainBarItem5") {
					DragsHandler02.itemBeingDragged.SetActive (false);

					//start put back at original startpos
					OrigStartPos = PlayerPrefs.GetString (SharedPreferences.Level02MainBarItem05Position);
					DragsHandler02.itemBeingDragged.transform.position = getVector3 (OrigStartPos);

					// Item five shares the "RingBox" target with the ring button but sets its own
					// flag.
					if (this.transform.tag == "RingBox") {
						PlayerPrefs.SetString (SharedPreferences.Level02MainBarItem05Reached, "true");
					}
				
			}

			// This runs after every drop, even when no tag matched.
			GameObject.Find("Level2").gameObject.transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;

			// Both messages go out at error level on every drop.
			Debug.LogError("Dragging Image is: " + DragsHandler02.itemBeingDragged.tag);
			Debug.LogError("Dropped Place is: " + this.transform.tag);

			// GameObject.Find sees only active objects, so if Level2 is inactive or missing this
			// chain throws a NullReferenceException and the later panels stay visible.
			GameObject.Find("Level2").gameObject.transform.Find("Canvas").gameObject.transform.Find("SidePanel").gameObject.transform.Find("Panel Drop").gameObject.transform.Find("Muds").gameObject.SetActive (false);
			GameObject.Find("Level2").gameObject.transform.Find("Canvas").gameObject.transform.Find("SidePanel").gameObject.transform.Find("Panel Drop").gameObject.transform.Find("Dents").gameObject.SetActive (false);
			GameObject.Find("Level2").gameObject.transform.Find("Canvas").gameObject.transform.Find("SidePanel").gameObject.transform.Find("Panel Drop").gameObject.transform.Find("Cracks").gameObject.SetActive (false);
		}



	public Vector3 getVector3(string rString)
	{
		// Expects a string of the form "(x, y, z)", as Vector3.ToString writes it: the first and
		// last characters are dropped and the rest split on commas, so "(1.5, 2.0, 0.0)" gives
		// (1.5, 2, 0). An empty or shorter string makes Substring throw, and float.Parse reads with
		// the invariant culture, whatever the device's decimal separator.
		string[] temp = rString.Substring(1, rString.Length-2).Split(',');
		float x = float.Parse(temp[0], CultureInfo.InvariantCulture);
		float y = float.Parse(temp[1], CultureInfo.InvariantCulture);
		float z = float.Parse(temp[2], CultureInfo.InvariantCulture);
		Vector3 rValue = new Vector3(x,y,z);
		return rValue;
	}


	/// <summary>
	/// Waits 1.5 seconds and then sets the same render mode as OnDrop does at once; it runs only if
	/// started with StartCoroutine.
	/// </summary>
	IEnumerator ChangeCanvasRenderModeToCamera()
	{
		yield return new WaitForSeconds(1.5f);
		GameObject.Find ("Level2").gameObject.transform.Find ("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
	}
}
