/*
 * Handles drops onto this object: when a drag ends here, it reads the tag of the static
 * DragsHandler.itemBeingDragged, sends that object back to a start position stored as text in
 * PlayerPrefs, and records in PlayerPrefs whether the dragged tag pairs with this target's tag.
 * Other code shares state with it only through those PlayerPrefs keys and the static
 * dragged-object reference, which must be set before OnDrop runs because every branch reads it.
 * After each drop the "Level1" canvas is switched to camera render mode. getVector3 turns the
 * stored position text back into a vector.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;
using UnityEngine.UI;
using UnityEngine.EventSystems;
/// <summary>
/// Unity calls OnDrop through IDropHandler when a pointer drag is released over this object, so
/// each drop target in the scene carries its own copy of this component.
/// </summary>
public class Item : MonoBehaviour, IDropHandler
{
    #region IDropHandler implementation

    /// <summary>
    /// Holds only the most recent position text read in OnDrop, between reading it from PlayerPrefs
    /// and parsing it.
    /// </summary>
    private string OrigStartPos;

    /// <summary>
    /// Returns the first child of this object, or null when it has no children.
    /// </summary>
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
    Vector3 currentPosition;
    int TimetoRemoveSmell;

    void Update()
    {
    }
       


    public void OnDrop(PointerEventData eventData)
    {
        // The first chain covers five main bar tags. Each one hides the dragged object and moves
        // it back to its own start position. It sets the matched flag only when this target has
        // the paired tag. For example, dropping "mainBarItem3" on a target tagged
        // "1_CharacterPart3b" sets isMainBarItem3Matched to "true". On any other target the item
        // is still hidden and reset, but no flag is written. No branch writes "false" to these
        // flags, so a later wrong drop leaves an earlier match in place.
        if (DragsHandler.itemBeingDragged.tag == "mainBarItem1")
        {
            
            // The object is hidden before the tag check, so it leaves the screen whether or not
            // the drop matched.
            DragsHandler.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.MainBarItem1StartPosition);
            DragsHandler.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            //checking
            if(transform.tag == "1_CharacterPart1")
            {
                PlayerPrefs.SetString(SharedPreferences.isMainBarItem1Matched, "true");
            }
        }
        else if (DragsHandler.itemBeingDragged.tag == "mainBarItem2")
        {
            DragsHandler.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.MainBarItem2StartPosition);

            DragsHandler.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            //checking
            if (transform.tag == "1_CharacterPart2")
            {
                PlayerPrefs.SetString(SharedPreferences.isMainBarItem2Matched, "true");
            }
        }
        else if (DragsHandler.itemBeingDragged.tag == "mainBarItem3")
        {

            DragsHandler.itemBeingDragged.SetActive(false);

            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.MainBarItem3StartPosition);

            DragsHandler.itemBeingDragged.transform.position = getVector3(OrigStartPos);
            //checking
            if (transform.tag == "1_CharacterPart3a" || transform.tag == "1_CharacterPart3b")
            {
                PlayerPrefs.SetString(SharedPreferences.isMainBarItem3Matched, "true");
            }
        }
        else if (DragsHandler.itemBeingDragged.tag == "mainBarItem4")
        {
            DragsHandler.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.MainBarItem4StartPosition);

            DragsHandler.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            //checking
            if (transform.tag == "1_CharacterPart4")
            {
                PlayerPrefs.SetString(SharedPreferences.isMainBarItem4Matched, "true");
            }
        }
        else if (DragsHandler.itemBeingDragged.tag == "mainBarItem5")
        {
            DragsHandler.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.MainBarItem5StartPosition);
            DragsHandler.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            //checking
            if (transform.tag == "1_CharacterPart5")
            {
                PlayerPrefs.SetString(SharedPreferences.isMainBarItem5Matched, "true");
            }
        }

        //hair style --------
        if (DragsHandler.itemBeingDragged.tag == "movingBrush")
        {
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.HairStyleBrushPosition);
            DragsHandler.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            // PlayerPrefs.GetInt returns 0 for a missing key, so this reset happens only when
            // "index" was stored as 4. It runs before the target check, so any brush drop clears
            // HairStyleCompleted in that case.
            if(PlayerPrefs.GetInt("index") == 4)
            {
                
                PlayerPrefs.SetString(SharedPreferences.HairStyleCompleted, "false");
            }

            //Activate Second popup

            if (transform.tag == "item1")
            {
                PlayerPrefs.SetString(SharedPreferences.HairBrushReached, "true");
                PlayerPrefs.SetString("secondPopup", "true");
            }

        }

        //second level --------
        if (DragsHandler.itemBeingDragged.tag == "Shirt1")
        {
            DragsHandler.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.MainBarItem1StartPosition);
            DragsHandler.itemBeingDragged.transform.position = getVector3(OrigStartPos);
            //checking
            if (transform.tag == "1_CharacterPart2")
            {
                PlayerPrefs.SetString(SharedPreferences.isShirt1Matched, "true");
                PlayerPrefs.SetString(SharedPreferences.isReadyToWearDress, "true");

            }
        }
        else if (DragsHandler.itemBeingDragged.tag == "Shirt2")
        {
            DragsHandler.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.MainBarItem2StartPosition);
            DragsHandler.itemBeingDragged.transform.position = getVector3(OrigStartPos);
            //checking
            if (transform.tag == "1_CharacterPart2")
            {
                PlayerPrefs.SetString(SharedPreferences.isShirt2Matched, "true");
                PlayerPrefs.SetString(SharedPreferences.isReadyToWearDress, "true");
            }
        }
        else if (DragsHandler.itemBeingDragged.tag == "Shirt3")
        {

            DragsHandler.itemBeingDragged.SetActive(false);

            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.MainBarItem3StartPosition);
            DragsHandler.itemBeingDragged.transform.position = getVector3(OrigStartPos);
            //checking
            if (transform.tag == "1_CharacterPart2")
            {
                PlayerPrefs.SetString(SharedPreferences.isShirt3Matched, "true");
                PlayerPrefs.SetString(SharedPreferences.isReadyToWearDress, "true");
            }
        }
        else if (DragsHandler.itemBeingDragged.tag == "Shirt4")
        {
            DragsHandler.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.MainBarItem4StartPosition);
            DragsHandler.itemBeingDragged.transform.position = getVector3(OrigStartPos);
            //checking
            if (transform.tag == "1_CharacterPart2")
            {
                PlayerPrefs.SetString(SharedPreferences.isShirt4Matched, "true");
                PlayerPrefs.SetString(SharedPreferences.isReadyToWearDress, "true");
            }
        }
        else if (DragsHandler.itemBeingDragged.tag == "Shirt5")
        {
            DragsHandler.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.MainBarItem5StartPosition);
            DragsHandler.itemBeingDragged.transform.position = getVector3(OrigStartPos);
            //checking
            if (transform.tag == "1_CharacterPart2")
            {
                PlayerPrefs.SetString(SharedPreferences.isShirt5Matched, "true");
                PlayerPrefs.SetString(SharedPreferences.isReadyToWearDress, "true");
            }
        }

        // This runs after every drop, including tags that no branch handles. It expects an active
        // object named "Level1" with a child named "Canvas" that holds a Canvas component.
        GameObject.Find("Level1").gameObject.transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;


        Debug.Log("Dropped Place is: " + transform.tag);
        Debug.Log("Dragging Image is: " + DragsHandler.itemBeingDragged.tag);


    }

    /// <summary>
    /// Strips the first and last characters (the parentheses of text in the form "(x, y, z)") and
    /// splits the rest on commas. For example, "(1.0, 2.5, 0.0)" gives "1.0", " 2.5" and " 0.0",
    /// which parse to (1, 2.5, 0); the default float style accepts the leading spaces. Parts after
    /// the third are ignored.
    /// </summary>
    public Vector3 getVector3(string rString)
    {
        string[] temp = rString.Substring(1, rString.Length - 2).Split(',');
        // float.Parse reads with the invariant culture, so the stored text must use a period as
        // the decimal separator.
        float x = float.Parse(temp[0], CultureInfo.InvariantCulture);
        float y = float.Parse(temp[1], CultureInfo.InvariantCulture);
        float z = float.Parse(temp[2], CultureInfo.InvariantCulture);
        Vector3 rValue = new Vector3(x, y, z);
        return rValue;
    }



    /// <summary>
    /// Must be started with StartCoroutine. It applies the same render-mode change as the end of
    /// OnDrop, but 1.5 seconds of scaled game time later.
    /// </summary>
    IEnumerator ChangeCanvasRenderModeToCamera()
    {
        yield return new WaitForSeconds(1.5f);

        GameObject.Find("Level1").gameObject.transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
    }












    #endregion
}
