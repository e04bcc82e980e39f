/*
 * Acts as a UI drop target for the Level12 scene. Dropping the item tagged mainBarItem7 hides it
 * and sets a static flag that matches this target's tag, Cucumber01 or Cucumber02. The item is not
 * moved back, and drops with other tags change nothing except the canvas mode. Every drop then
 * switches the Level12 canvas to ScreenSpaceCamera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Globalization;

public class Item12 : MonoBehaviour,IDropHandler {
	string OrigStartPos;
	Vector3 currentPosition;
	int TimetoRemoveSmell = 0;
	public static bool isCucumber1Reached = false;
	public static bool isCucumber2Reached = false;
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

		 // The two tag checks are independent ifs. A target with neither tag hides the item
		 // without setting a flag.
		 if (DragsHandler12.itemBeingDragged.tag == "mainBarItem7") {
			DragsHandler12.itemBeingDragged.SetActive (false);
			if (transform.tag == "Cucumber01") {
				isCucumber1Reached = true;
			}
			if (transform.tag == "Cucumber02") {
				isCucumber2Reached = true;
			}
		}
		// This runs for every drop and needs Level12/Canvas to exist, or the chained call throws.
		GameObject.Find ("Level12").gameObject.transform.Find ("Canvas").GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceCamera;

		Debug.Log ("Dragging Image is: " + DragsHandler12.itemBeingDragged.tag);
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
		GameObject.Find ("Level12").gameObject.transform.Find ("Canvas").GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceCamera;
	}
}
