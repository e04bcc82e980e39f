/*
 * Acts as a drop target in a drag-and-drop level: when an item is released over this object,
 * OnDrop reads the tag of the shared DragsHandler04.itemBeingDragged and sends that item back to a
 * start position saved in PlayerPrefs. If this target's own tag is the slot that item expects, a
 * matching flag is raised: usually one of the public static bools below, but for the brush a
 * PlayerPrefs string. getVector3 turns the saved position strings back into vectors. Every drop
 * ends by switching the Level4 canvas to ScreenSpaceCamera render mode.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Globalization;
using UnityEngine.EventSystems;

public class Item04 : MonoBehaviour, IDropHandler {
	#region Private_Variable
	/// <summary>
	/// Holds only the position string read during the current drop; each branch overwrites it
	/// before use, so it carries nothing between drops.
	/// </summary>
	private string OrigStartPos;
	private Vector3 currentPosition;
	/// <summary>
	/// These flags are static, so every Item04 instance shares them. This class only ever sets them
	/// to true and never clears them, so any reset has to happen elsewhere.
	/// </summary>
	public static bool MainBarItem01Reached;
	public static bool MainBarItem02Reached;
	public static bool MainBarItem03Reached;
	public static bool MainBarItem04Reached;
	public static bool MainBarItem05aReached;
	public static bool MainBarItem05bReached;
	public static bool isBeardTrimmerReached;
	public static bool isRazorReached;

	/// <summary>
	/// The jar and spoon flags are raised only when the drop target is tagged "BowlDropped".
	/// </summary>
	public static bool PerfumeJar01Reached;
	public static bool PerfumeJar02Reached;
	public static bool PerfumeJar03Reached;
	public static bool PerfumeJar04Reached;
	public static bool PerfumeJar05Reached;
	public static bool PerfumeJar06Reached;
	public static bool PerfumeJar07Reached;
	public static bool PerfumeJar08Reached;
	public static bool PerfumeSpoonReached;
	#endregion

	#region Accessor_Method
	/// <summary>
	/// Returns the GameObject of the first child, or null when this object has no children.
	/// </summary>
	public GameObject myItem
	{
		get 
		{
			if (transform.childCount > 0)
				return transform.GetChild(0).gameObject;
			return null;
		}
	}
	#endregion

	#region MonoBehaviour_Callback
	void Update() {
	}
	#endregion

	#region Public_Method
	/// <summary>
	/// Unity's EventSystem calls this when a drag ends over this object. A GameObject has one tag,
	/// so at most one branch below matches. The canvas switch and the logging at the end run even
	/// when no tag matches. If itemBeingDragged is null, the first tag read throws.
	/// </summary>
	public void OnDrop (PointerEventData eventData){
		// Main Tools

		if (DragsHandler04.itemBeingDragged.tag == "mainBarItem1") {
			DragsHandler04.itemBeingDragged.SetActive(false);
			// PlayerPrefs.GetString returns an empty string for a key that was never saved, and
			// getVector3 throws on that.
			OrigStartPos =  PlayerPrefs.GetString(SharedPreferences.Level04MainBarItem01Position);
			DragsHandler04.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			// The item is hidden and sent back whatever it was dropped on. A drop on the wrong
			// slot therefore just returns it, with no flag set.
			if(transform.tag == "MainDroppedItem01") {
				MainBarItem01Reached=true;
			}
		}
		else if (DragsHandler04.itemBeingDragged.tag == "mainBarItem2") {
			DragsHandler04.itemBeingDragged.SetActive(false);
			OrigStartPos =  PlayerPrefs.GetString(SharedPreferences.Level04MainBarItem02Position);
			DragsHandler04.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if(transform.tag == "MainDroppedItem02") {
				MainBarItem02Reached=true;
			}
		}
		else if (DragsHandler04.itemBeingDragged.tag == "mainBarItem3") {
			DragsHandler04.itemBeingDragged.SetActive(false);
			OrigStartPos =  PlayerPrefs.GetString(SharedPreferences.Level04MainBarItem03Position);
			DragsHandler04.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if(transform.tag == "MainDroppedItem03") {
				MainBarItem03Reached=true;
			}
		}
		else if (DragsHandler04.itemBeingDragged.tag == "mainBarItem4") {
			DragsHandler04.itemBeingDragged.SetActive(false);
			OrigStartPos =  PlayerPrefs.GetString(SharedPreferences.Level04MainBarItem04Position);
			DragsHandler04.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if(transform.tag == "MainDroppedItem04") {
				MainBarItem04Reached=true;
			}
		}
		else if (DragsHandler04.itemBeingDragged.tag == "mainBarItem5") {
			DragsHandler04.itemBeingDragged.SetActive(false);
			OrigStartPos =  PlayerPrefs.GetString(SharedPreferences.Level04MainBarItem05Position);
			DragsHandler04.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			// Item 5 accepts two different slots, and each slot raises its own flag.
			switch(transform.tag) {
			case "MainDroppedItem05a":
				MainBarItem05aReached=true;
				break;
			case "MainDroppedItem05b":
				MainBarItem05bReached=true;
				break;
			default:
				break;
			}
		}
		// Unlike the other tools, the brush is not deactivated, so it stays visible at its start
		// position. Its result is stored as "true"/"false" strings in PlayerPrefs rather than in a
		// static field.
		if (DragsHandler04.itemBeingDragged.tag == "movingBrush") {
			OrigStartPos =  PlayerPrefs.GetString(SharedPreferences.HairStyleBrushPosition);
			DragsHandler04.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			// When the saved "index" is 4, HairStyleCompleted is reset to "false" on every brush
			// drop, before the target is checked.
			if (PlayerPrefs.GetInt ("index") == 4) {
				PlayerPrefs.SetString (SharedPreferences.HairStyleCompleted, "false");
			}
			// A successful brush drop also stores "secondPopup" as "true".
			if (transform.tag == "item1" ) {
				PlayerPrefs.SetString (SharedPreferences.HairBrushReached, "true");
				PlayerPrefs.SetString("secondPopup", "true");
			}
		}

		// The trimmer and the razor both count as reached on the same "item1" target.
		if (DragsHandler04.itemBeingDragged.tag == "MovingTrimmer") {
			DragsHandler04.itemBeingDragged.SetActive(false);
			OrigStartPos =  PlayerPrefs.GetString(SharedPreferences.TrimmerPosition);
			DragsHandler04.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if(transform.tag == "item1"){
				isBeardTrimmerReached = true;
			}
		}
		if (DragsHandler04.itemBeingDragged.tag == "MovingRazor") {
			DragsHandler04.itemBeingDragged.SetActive(false);
			OrigStartPos =  PlayerPrefs.GetString(SharedPreferences.RazorPosition);
			DragsHandler04.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if(transform.tag == "item1"){
				isRazorReached=true;
			}
		}
	

		// Perfume JAR ITENM

		if (DragsHandler04.itemBeingDragged.tag == "Jar01Dragging") {
			DragsHandler04.itemBeingDragged.SetActive(false);
			OrigStartPos =  PlayerPrefs.GetString(SharedPreferences.PerfumeJar01Position);
			DragsHandler04.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if (transform.tag == "BowlDropped") {
				Debug.Log("Flavour01 Reached.");
				PerfumeJar01Reached=true;
			}
		}
		else if (DragsHandler04.itemBeingDragged.tag == "Jar02Dragging") {
			DragsHandler04.itemBeingDragged.SetActive(false);
			OrigStartPos =  PlayerPrefs.GetString(SharedPreferences.PerfumeJar02Position);
			DragsHandler04.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if (transform.tag == "BowlDropped") {
				Debug.Log("Flavour02 Reached.");
				PerfumeJar02Reached=true;
			}
		}
		else if (DragsHandler04.itemBeingDragged.tag == "Jar03Dragging") {
			DragsHandler04.itemBeingDragged.SetActive(false);
			OrigStartPos =  PlayerPrefs.GetString(SharedPreferences.PerfumeJar03Position);
			DragsHandler04.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if (transform.tag == "BowlDropped") {
				Debug.Log("Flavour03 Reached.");
				PerfumeJar03Reached=true;
			}
		}
		else if (DragsHandler04.itemBeingDragged.tag == "Jar04Dragging") {
			DragsHandler04.itemBeingDragged.SetActive(false);
			OrigStartPos =  PlayerPrefs.GetString(SharedPreferences.PerfumeJar04Position);
			DragsHandler04.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if (transform.tag == "BowlDropped") {
				Debug.Log("Flavour04 Reached.");
				PerfumeJar04Reached=true;
			}
		}
		else if (DragsHandler04.itemBeingDragged.tag == "Jar05Dragging") {
			DragsHandler04.itemBeingDragged.SetActive(false);
			OrigStartPos =  PlayerPrefs.GetString(SharedPreferences.PerfumeJar05Position);
			DragsHandler04.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if (transform.tag == "BowlDropped") {
				Debug.Log("Flavour05 Reached.");
				PerfumeJar05Reached=true;
			}
		}
		else if (DragsHandler04.itemBeingDragged.tag == "Jar06Dragging") {
			DragsHandler04.itemBeingDragged.SetActive(false);
			OrigStartPos =  PlayerPrefs.GetString(SharedPreferences.PerfumeJar06Position);
			DragsHandler04.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if (transform.tag == "BowlDropped") {
				Debug.Log("Flavour06 Reached.");
				PerfumeJar06Reached=true;
			}
		}
		else if (DragsHandler04.itemBeingDragged.tag == "Jar07Dragging") {
			DragsHandler04.itemBeingDragged.SetActive(false);
			OrigStartPos =  PlayerPrefs.GetString(SharedPreferences.PerfumeJar07Position);
			DragsHandler04.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if (transform.tag == "BowlDropped") {
				Debug.Log("Flavour07 Reached.");
				PerfumeJar07Reached=true;
			}
		}
		else if (DragsHandler04.itemBeingDragged.tag == "Jar08Dragging") {
			DragsHandler04.itemBeingDragged.SetActive(false);
			OrigStartPos =  PlayerPrefs.GetString(SharedPreferences.PerfumeJar08Position);
			DragsHandler04.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if (transform.tag == "BowlDropped") {
				Debug.Log("Flavour08 Reached.");
				PerfumeJar08Reached=true;
			}
		}
		// This is a separate if rather than part of the jar chain. It behaves the same because
		// tags are mutually exclusive.
		if (DragsHandler04.itemBeingDragged.tag == "SpoonDragging") {
			DragsHandler04.itemBeingDragged.SetActive(false);
			OrigStartPos =  PlayerPrefs.GetString(SharedPreferences.PerfumeSpoonPosition);
			DragsHandler04.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if (transform.tag == "BowlDropped") {
				Debug.Log("Spoon Reached.");
				PerfumeSpoonReached=true;
			}
		}
		// GameObject.Find looks only at active objects. If no object named "Level4" or child
		// "Canvas" exists, this line throws.
		GameObject.Find ("Level4").gameObject.transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
		// Both tags are logged after every drop, including drops that matched no branch.
		Debug.Log("Dragging Image is: "+ DragsHandler04.itemBeingDragged.tag);
		Debug.Log("Dropped Place is: "+ transform.tag);
	}

	public Vector3 getVector3(string rString){
		// Expects the text form Vector3.ToString gives, e.g. "(1.5, -2.0, 0.0)": the first and
		// last characters are cut off and the rest is split on ", " into exactly three parts.
		// Fewer than three parts, or a string shorter than two characters, throws.
		string[] temp = rString.Substring(1,rString.Length-2).Split(new string[] { ", " }, StringSplitOptions.None);
		// Each part may use either '.' or ',' as its decimal separator, so it is normalised to '.'
		// and parsed with the invariant culture.
		float x = float.Parse(temp[0].Replace(',', '.'), CultureInfo.InvariantCulture);
		// Trace for a comma-decimal locale: "(1,5, -2,0, 0,0)" is trimmed to "1,5, -2,0, 0,0" and
		// split on ", " into "1,5", "-2,0" and "0,0". Each comma is then replaced, giving 1.5, -2
		// and 0.
		float y = float.Parse(temp[1].Replace(',', '.'), CultureInfo.InvariantCulture);
		float z =float.Parse(temp[2].Replace(',', '.'), CultureInfo.InvariantCulture);
		Vector3 rValue = new Vector3(x,y,z);
		return rValue;
	}
	#endregion
	#region Private_Method

	/// <summary>
	/// This coroutine performs the same render-mode switch as the end of OnDrop, but after a 1.5
	/// second delay. It runs only when passed to StartCoroutine.
	/// </summary>
	IEnumerator ChangeCanvasRenderModeToCamera() {
		yield return new WaitForSeconds(1.5f);
		GameObject.Find ("Level4").gameObject.transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
	}
	#endregion
}
