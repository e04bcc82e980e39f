/*
 * Handles press and release on a tagged bar item. Pressing shows the item's dragging image at 1.5
 * times its size and starts the tutorial pointers tied to its tag. Releasing restores scale and
 * position, hides the image and stops those pointers; mainBarItem1 and mainBarItem3 also set the
 * zoom-out-animation flag in PlayerPrefs. getVector3 turns a text vector into a Vector3.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System.Globalization;

public class TouchController01 : MonoBehaviour,IPointerDownHandler,IPointerUpHandler  {
    string OrigStartPos;
    public static GameObject itemBeingDragged;
    /// <summary>
    /// Static, so one saved position is shared by every instance and each press overwrites it.
    /// </summary>
    public static Vector3 startPosition,DraggingImagePos;
    Transform startParent;

    public GameObject draggingImage;
    public static GameObject[] draggingImageArray;

    // Use this for initialization
    void Start () {
		
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log(transform.tag + " PressedDown");
        draggingImage.SetActive(true);
        // The image's local position is saved here and restored as localPosition on release.
        DraggingImagePos = draggingImage.transform.localPosition;
        draggingImage.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

        // Tag to tutorial: item1→1, item2→2, item3→3 and 4, item4→5, item5→6; any other tag starts
        // none.
        switch (transform.tag)
        {
            case "mainBarItem1":
                TutorialManager.StartTutorial(1);
                break;
            case "mainBarItem2":
                TutorialManager.StartTutorial(2);
                break;
            case "mainBarItem3":
                TutorialManager.StartTutorial(3);
                TutorialManager.StartTutorial(4);
                break;
            case "mainBarItem4":
                TutorialManager.StartTutorial(5);
                break;
            case "mainBarItem5":
                TutorialManager.StartTutorial(6);
                break;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Debug.Log(transform.tag + " PressedUp");
        draggingImage.transform.localScale = new Vector3(1f, 1f, 1f);
        // Puts the image back where it was on press, undoing any movement while held.
        draggingImage.transform.localPosition = DraggingImagePos;
        draggingImage.SetActive(false);
        // Stops the same tutorial IDs that the press started.
        switch (transform.tag)
        {
            case "mainBarItem1":
                TutorialManager.StopTutorial(1);
                PlayerPrefs.SetString(SharedPreferences.isZoomOutAnimationPlaying, "true");
                break;
            case "mainBarItem2":
                TutorialManager.StopTutorial(2);
                break;
            case "mainBarItem3":
                TutorialManager.StopTutorial(3);
                TutorialManager.StopTutorial(4);
                PlayerPrefs.SetString(SharedPreferences.isZoomOutAnimationPlaying, "true");
                break;
            case "mainBarItem4":
                TutorialManager.StopTutorial(5);
                break;
            case "mainBarItem5":
                TutorialManager.StopTutorial(6);
                break;
        }
    }

   


    /// <summary>
    /// Parses text such as "(1.0, 2.0, 3.0)". The first and last characters are dropped, and
    /// exactly three comma-separated floats must follow, or Parse or indexing throws. float.Parse
    /// uses the invariant culture.
    /// </summary>
    public Vector3 getVector3(string rString)
    {
        // Example: "(1.5, 2, 3)" becomes "1.5, 2, 3", which splits into "1.5", " 2" and " 3";
        // float.Parse accepts the leading spaces.
        string[] temp = rString.Substring(1, rString.Length - 2).Split(',');
        float x = float.Parse(temp[0], CultureInfo.InvariantCulture);
        float y = float.Parse(temp[1], CultureInfo.InvariantCulture);
        float z = float.Parse(temp[2], CultureInfo.InvariantCulture);
        Vector3 rValue = new Vector3(x, y, z);
        return rValue;
    }
}
