/*
 * Acts as a UI drop target for the breakfast step of Level1. It records progress in PlayerPrefs as
 * the strings "true" and "false", not in static fields. For each known item (three corn pieces,
 * the milk and the spoon), OnDrop hides the item, marks it as no longer moving, and moves it back
 * to its stored start position. It sets the item's "reached bowl" key only when this target is
 * tagged breakFastBowl. Every drop then switches the Level1 canvas to ScreenSpaceCamera.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Globalization;

public class ItemBreakFast : MonoBehaviour,IDropHandler {
	string OrigStartPos;
	public GameObject myItem {
		get {
			if (transform.childCount > 0) {
				return transform.GetChild (0).gameObject;
			}
			return null;
		}
	}


	public void OnDrop (PointerEventData eventData)
	{

		// Only one branch runs per drop. A dragged item with another tag is left visible and
		// unchanged.
		if (DragsHandlerBreakFast.itemBeingDragged.tag == "Corn1") {
			DragsHandlerBreakFast.itemBeingDragged.SetActive (false);
			// The moving key is cleared before the bowl check, so it becomes "false" even when the
			// item misses the bowl.
			PlayerPrefs.SetString (SharedPreferences.Corn1Moving, "false");
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.Corn1Position);
			DragsHandlerBreakFast.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
			// A drop on any other target still hides the item and returns it, but records no bowl
			// progress.
			if (transform.tag == "breakFastBowl") {
				PlayerPrefs.SetString (SharedPreferences.Corn1ReachedBowl, "true");
			}
		}
		else if (DragsHandlerBreakFast.itemBeingDragged.tag == "Corn2") {
			DragsHandlerBreakFast.itemBeingDragged.SetActive (false);
			PlayerPrefs.SetString (SharedPreferences.Corn2Moving, "false");
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.Corn2Position);
			DragsHandlerBreakFast.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
			if (transform.tag == "breakFastBowl") {
				PlayerPrefs.SetString (SharedPreferences.Corn2ReachedBowl, "true");
			}
		}
		else if (DragsHandlerBreakFast.itemBeingDragged.tag == "Corn3") {
			DragsHandlerBreakFast.itemBeingDragged.SetActive (false);
			PlayerPrefs.SetString (SharedPreferences.Corn3Moving, "false");
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.Corn3Position);
			DragsHandlerBreakFast.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
			if (transform.tag == "breakFastBowl") {
				PlayerPrefs.SetString (SharedPreferences.Corn3ReachedBowl, "true");
			}
		}
		else if (DragsHandlerBreakFast.itemBeingDragged.tag == "Milk") {
			DragsHandlerBreakFast.itemBeingDragged.SetActive (false);
			PlayerPrefs.SetString (SharedPreferences.MilkBoxMoving, "false");
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.MilkPosition);
			DragsHandlerBreakFast.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
			if (transform.tag == "breakFastBowl") {
				PlayerPrefs.SetString (SharedPreferences.MilkReachedBowl, "true");
			}
		}
		else if (DragsHandlerBreakFast.itemBeingDragged.tag == "Spoon") {
			DragsHandlerBreakFast.itemBeingDragged.SetActive (false);
			PlayerPrefs.SetString (SharedPreferences.SpoonMoving, "false");
			OrigStartPos = PlayerPrefs.GetString (SharedPreferences.SpoonPosition);
			DragsHandlerBreakFast.itemBeingDragged.transform.position = getVector3 (OrigStartPos);
			if (transform.tag == "breakFastBowl") {
				PlayerPrefs.SetString (SharedPreferences.SpoonReachedBowl, "true");
				// Only the spoon starts the particle coroutine. It runs on this component, so it
				// keeps going only while this object stays active.
				StartCoroutine(Level1Controller.StartTheParticlesAnim (5, true));
			}
		}
		// This needs an active object named Level1 with a child named Canvas, or the chained call
		// throws.
		GameObject.Find ("Level1").gameObject.transform.Find ("Canvas").GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceCamera;

		Debug.LogError("Dropped Place is: " + transform.tag);
		Debug.LogError ("Dragging Image is: " + DragsHandlerBreakFast.itemBeingDragged.tag);

	}

	/// <summary>
	/// Parses a string in the form "(x, y, z)" into a Vector3 using the invariant culture. Input
	/// that is too short, or has fewer than three comma-separated numbers, throws.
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
}
