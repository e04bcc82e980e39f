/*
 * Handles drops on Level 11 targets. For the three main-bar tags, the item in
 * DragsHandler11A.itemBeingDragged is hidden and put back at the start position stored under its
 * PlayerPrefs key. No target tag is tested, so no flag is set and no sound plays on any drop. A
 * drop that reaches the end switches the Level11 canvas to ScreenSpaceCamera and logs both tags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Globalization;

public class Item11A : MonoBehaviour, IDropHandler {		   
    private string OrigStartPos;
    private Vector3 currentPosition;
    int TimetoRemoveSmell;
    /// <summary>
    /// Static flags shared by every Item11A target; OnDrop in this class does not set them.
    /// </summary>
    public static bool isShampooReached, isSpoungeReached, isShowerReached;
   
    public GameObject myItem
    {
        get 
        {
            if (transform.childCount > 0)
            {
                return transform.GetChild(0).gameObject;
            }
            return null;
        }
    }

	void Update ()
    {
       
    }

    /// <summary>
    /// A known tag only sends the item back to its start, whatever the target. Any other tag falls
    /// through to the canvas switch.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        if (!myItem) //if there are no child objects then we can drop objects
        {
        }

        /////Lesson Objects [1 st layer]

        if (DragsHandler11A.itemBeingDragged.tag == "mainBarItem1")
        {
            DragsHandler11A.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level11A1Position);
            DragsHandler11A.itemBeingDragged.transform.position = getVector3(OrigStartPos);
        }

        else if (DragsHandler11A.itemBeingDragged.tag == "mainBarItem2")
        {
            DragsHandler11A.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level11A2Position);
            DragsHandler11A.itemBeingDragged.transform.position = getVector3(OrigStartPos);
        }
        else if (DragsHandler11A.itemBeingDragged.tag == "mainBarItem3")
        {
            DragsHandler11A.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level11A3Position);
            DragsHandler11A.itemBeingDragged.transform.position = getVector3(OrigStartPos);
        }
        

        // Looks up the object named Level11 and its Canvas child; if either is missing, this
        // throws before the logging.
        GameObject.Find("Level11").gameObject.transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        
        Debug.LogError("Dragging Image is: " + DragsHandler11A.itemBeingDragged.tag);
        Debug.LogError("Dropped Place is: " + transform.tag);
    }

    /// <summary>
    /// Reads the stored start text with the same format and the same failure cases as
    /// Item09.getVector3.
    /// </summary>
    public Vector3 getVector3(string rString)
    {
        
        string[] temp = rString.Substring(1, rString.Length - 2).Split(',');
        float x = float.Parse(temp[0], CultureInfo.InvariantCulture);
        float y = float.Parse(temp[1], CultureInfo.InvariantCulture);
        float z = float.Parse(temp[2], CultureInfo.InvariantCulture);
        Vector3 rValue = new Vector3(x, y, z);
        return rValue;
    }
    /// <summary>
    /// Switches the Level11 canvas after a 1.5-second wait. It runs only when started through
    /// StartCoroutine.
    /// </summary>
    IEnumerator ChangeCanvasRenderModeToCamera()
    {
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("Level11").gameObject.transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
    }
}
