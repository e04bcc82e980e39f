/*
 * Acts as a UI drop target for Level13 and handles two groups of dragged items. Main-bar items are
 * hidden; some are moved back to a position stored in PlayerPrefs, and others set a static flag
 * when they are dropped on a target tagged Hairs or Moustache. Perfume jars and the spoon are
 * hidden, moved back, and flagged only when dropped on the target tagged BowlDropped. The static
 * flags are shared across instances and are only set true here. Every drop then switches the
 * Level13 canvas to ScreenSpaceCamera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Globalization;
public class Item13 : MonoBehaviour,IDropHandler {
	string OrigStartPos;
	Vector3 currentPosition;
	int TimetoRemoveSmell = 0;
	/// <summary>
	/// These flags are set by drops of mainBarItem2, mainBarItem6 and mainBarItem7 respectively.
	/// </summary>
	public static bool isHairSprayReached = false;
	public static bool isWaxStripReached = false;
	public static bool isHairDyeBrushReached = false;
	public GameObject myItem {
		get {
			if (transform.childCount > 0) {
				return transform.GetChild (0).gameObject;
			}
			return null;
		}
	}
	/// <summary>
	/// There is one flag per jar tag (Jar01Dragging to Jar08Dragging) plus one for SpoonDragging.
	/// Each is set only when the drop target is tagged BowlDropped.
	/// </summary>
	public static  bool PerfumeJar01Reached = false;
	public static  bool PerfumeJar02Reached = false;
	public static  bool PerfumeJar03Reached = false;
	public static  bool PerfumeJar04Reached = false;
	public static  bool PerfumeJar05Reached = false;
	public static  bool PerfumeJar06Reached = false;
	public static  bool PerfumeJar07Reached = false;
	public static  bool PerfumeJar08Reached = false;
	public static  bool PerfumeSpoonReached = false;
	void Update () {
		
	}

	public void OnDrop (PointerEventData eventData)
	{

		// Items 1, 3, 4 and 5 are hidden and returned to their stored position, but set no flag.
		if (DragsHandler13.itemBeingDragged.tag == "mainBarItem1") {
			DragsHandler13.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.Level05MainBarItem01Position);
			DragsHandler13.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
		}
		else if (DragsHandler13.itemBeingDragged.tag == "mainBarItem2") {
			// Items 2, 6 and 7 are hidden but not moved back, so they stay where they were
			// dropped. They set their flag only on the matching target tag.
			DragsHandler13.itemBeingDragged.SetActive (false);
			if (transform.tag == "Hairs") {
				isHairSprayReached = true;
			}
		}
		else if (DragsHandler13.itemBeingDragged.tag == "mainBarItem3") {
			DragsHandler13.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.Level05MainBarItem03Position);
			DragsHandler13.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
		}
		else if (DragsHandler13.itemBeingDragged.tag == "mainBarItem4") {
			DragsHandler13.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.Level05MainBarItem04Position);
			DragsHandler13.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
		}
		else if (DragsHandler13.itemBeingDragged.tag == "mainBarItem5") {
			DragsHandler13.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.Level05MainBarItem05Position);
			DragsHandler13.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
		}
		else if (DragsHandler13.itemBeingDragged.tag == "mainBarItem6") {
			DragsHandler13.itemBeingDragged.SetActive (false);
			if (transform.tag == "Moustache") {
				isWaxStripReached = true;
			}
		}
		else if (DragsHandler13.itemBeingDragged.tag == "mainBarItem7") {
			DragsHandler13.itemBeingDragged.SetActive (false);
			if (transform.tag == "Hairs") {
				isHairDyeBrushReached = true;
			}
		}

		// This chain is separate from the main-bar chain above. No tag can match both, so at most
		// one branch across all three chains runs.
		if (DragsHandler13.itemBeingDragged.tag == "Jar01Dragging") {
			DragsHandler13.itemBeingDragged.SetActive (false);
			// Each jar reads its own position key, and the stored value must parse with
			// getVector3. The item is returned even when the target is not the bowl.
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.PerfumeJar01Position);
			DragsHandler13.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
			if (transform.tag == "BowlDropped") {
				PerfumeJar01Reached = true;
			}
		}
		else if (DragsHandler13.itemBeingDragged.tag == "Jar02Dragging") {
			DragsHandler13.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.PerfumeJar02Position);
			DragsHandler13.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
			if (transform.tag == "BowlDropped") {
				PerfumeJar02Reached = true;
			}
		}
		else if (DragsHandler13.itemBeingDragged.tag == "Jar03Dragging") {
			DragsHandler13.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.PerfumeJar03Position);
			DragsHandler13.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
			if (transform.tag == "BowlDropped") {
				PerfumeJar03Reached = true;
			}
		}
		else if (DragsHandler13.itemBeingDragged.tag == "Jar04Dragging") {
			DragsHandler13.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.PerfumeJar04Position);
			DragsHandler13.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
			if (transform.tag == "BowlDropped") {
				PerfumeJar04Reached = true;
			}
		}
		else if (DragsHandler13.itemBeingDragged.tag == "Jar05Dragging") {
			DragsHandler13.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.PerfumeJar05Position);
			DragsHandler13.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
			if (transform.tag == "BowlDropped") {
				PerfumeJar05Reached = true;
			}
		}
		else if (DragsHandler13.itemBeingDragged.tag == "Jar06Dragging") {
			DragsHandler13.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.PerfumeJar06Position);
			DragsHandler13.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
			if (transform.tag == "BowlDropped") {
				PerfumeJar06Reached = true;
			}
		}
		else if (DragsHandler13.itemBeingDragged.tag == "Jar07Dragging") {
			DragsHandler13.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.PerfumeJar07Position);
			DragsHandler13.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
			if (transform.tag == "BowlDropped") {
				PerfumeJar07Reached = true;
			}
		}
		else if (DragsHandler13.itemBeingDragged.tag == "Jar08Dragging") {
			DragsHandler13.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.PerfumeJar08Position);
			DragsHandler13.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
			if (transform.tag == "BowlDropped") {
				PerfumeJar08Reached = true;
			}
		}
		// The spoon check is a third independent if that follows the same return-then-flag pattern
		// as the jars.
		if (DragsHandler13.itemBeingDragged.tag == "SpoonDragging") {
			DragsHandler13.itemBeingDragged.SetActive (false);
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.PerfumeSpoonPosition);
			DragsHandler13.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
			if (transform.tag == "BowlDropped") {
				PerfumeSpoonReached = true;
			}
		}


		// This runs for every drop and needs Level13/Canvas to exist, or the chained call throws.
		GameObject.Find ("Level13").gameObject.transform.Find ("Canvas").GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceCamera;

		Debug.Log ("Dragging Image is: " + DragsHandler13.itemBeingDragged.tag);
		Debug.Log("Dropped Place is: " + transform.tag);

	}

	/// <summary>
	/// Parses a string in the form "(x, y, z)" with the invariant culture. A string shorter than
	/// two characters, or one with fewer than three comma-separated parts, throws.
	/// </summary>
	public Vector3 getVector3 (string rString)
	{
		string[] temp = rString.Substring (1, rString.Length - 2).Split (',');
		float x = float.Parse (temp [0], CultureInfo.InvariantCulture);
		float y = float.Parse (temp [1], CultureInfo.InvariantCulture);
		float z = float.Parse (temp [2], CultureInfo.InvariantCulture);
		Vector3 rValue = new Vector3 (x, y, z);
		return rValue;
	}

	/// <summary>
	/// Makes the same canvas change as OnDrop after a 1.5 second wait. It only runs when started
	/// through StartCoroutine.
	/// </summary>
	IEnumerator ChangeCanvasRenderModeToCamera(){
		yield return new WaitForSeconds (1.5f);
		GameObject.Find ("Level13").gameObject.transform.Find ("Canvas").GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceCamera;
	}
}
