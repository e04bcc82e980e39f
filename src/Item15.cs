/*
 * Acts as a UI drop target for Level15. Dropping the item tagged mainBarItem9 hides it and sets
 * one of three static flags chosen by this target's tag, Cut1, Cut2 or Cut3. The item is not moved
 * back. Every drop, including drops of other items, switches the Level15 canvas to
 * ScreenSpaceCamera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Globalization;
public class Item15 : MonoBehaviour,IDropHandler {
	string OrigStartPos;
	Vector3 currentPosition;
	int TimetoRemoveSmell = 0;
	public static bool isBand1Reached = false;
	public static bool isBand2Reached = false;
	public static bool isBand3Reached = false;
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

	public void OnDrop (PointerEventData eventData)
	{

		// The three tag checks are independent. A target with none of these tags hides the item
		// without setting a flag.
		if (DragsHandler15.itemBeingDragged.tag == "mainBarItem9") {
			DragsHandler15.itemBeingDragged.SetActive (false);
			if (transform.tag == "Cut1") {
				isBand1Reached = true;
			}
			if (transform.tag == "Cut2") {
				isBand2Reached = true;
			}
			if (transform.tag == "Cut3") {
				isBand3Reached = true;
			}
		}
		// This needs an active object named Level15 with a child named Canvas; otherwise the
		// chained call throws.
		GameObject.Find ("Level15").gameObject.transform.Find ("Canvas").GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceCamera;

		Debug.Log ("Dragging Image is: " + DragsHandler15.itemBeingDragged.tag);
		Debug.Log("Dropped Place is: " + transform.tag);

	}

	public Vector3 getVector3 (string rString)
	{
		string[] temp = rString.Substring (1, rString.Length - 2).Split (',');
		float x = float.Parse (temp [0], CultureInfo.InvariantCulture);
		float y = float.Parse (temp [1], CultureInfo.InvariantCulture);
		float z = float.Parse (temp [2], CultureInfo.InvariantCulture);
		Vector3 rValue = new Vector3 (x, y, z);
		return rValue;
	}

	IEnumerator ChangeCanvasRenderModeToCamera(){
		yield return new WaitForSeconds (1.5f);
		GameObject.Find ("Level15").gameObject.transform.Find ("Canvas").GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceCamera;
	}
}
