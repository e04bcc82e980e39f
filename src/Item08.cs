/*
 * Handles drops onto a face zone or bowl during a drag-and-drop dressing and perfume level. Each
 * drop identifies the dragged object by its tag, hides it and moves it back to a start position
 * saved as text in PlayerPrefs. A drop on the matching target sets one of the public static
 * "Reached" flags. Some matches also play a sound, and a mismatched main-bar item plays the Wrong
 * clip. Every drop then switches the Level8 canvas to camera-space rendering.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Item08 : MonoBehaviour, IDropHandler
{
    /// <summary>
    /// Reused scratch value holding the saved position string of whichever item was dropped last;
    /// each matched branch overwrites it before parsing.
    /// </summary>
    string OrigStartPos;

    Vector3 currentPosition;

    int TimetoRemoveSmell;

    /// <summary>
    /// Static, so one value is shared by every Item08 drop zone and any code can poll it. Nothing
    /// in this class sets these back to false, so a flag stays true once any zone accepts the
    /// matching item.
    /// </summary>
    public static bool isLipstickReached;
    public static bool isHairSprayReached;
    public static bool isBlushOnReached;
    public static bool isEyeBrushReached;
    public static bool isHairDryerReached;

    /// <summary>
    /// One flag per perfume jar, set only when that jar lands on a zone tagged BowlDropped.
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

    /// <summary>
    /// The first child of this zone, or null when it has no children; extra children beyond the
    /// first are ignored.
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

    void Update()
    {
              
    }

    
    
    #region IDropHandler

    /// <summary>
    /// Invoked by the EventSystem when a pointer drag is released over this object. It reads
    /// DragsHandler08.itemBeingDragged, so that field must already point at the dragged object when
    /// the drop arrives.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
            // Main-bar items are matched by exact, case-sensitive tag comparison; a tag outside
            // all three chains skips straight to the canvas change and logging.
            if (DragsHandler08.itemBeingDragged.tag == "mainBarItem1")
        {
            // The item is hidden and sent home whether or not this zone is the right target, so
            // each drop attempt ends the drag for that item.
            DragsHandler08.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level08MainBarItem01Position);
            // For example, a saved string "(1.5, -2, 0)" puts the item back at x 1.5, y -2, z 0.
            DragsHandler08.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            // Lipstick is accepted only by a zone tagged Mouth; any other zone leaves the flag
            // unchanged and plays the Wrong clip instead.
            if (transform.tag == "Mouth")
            {                
                isLipstickReached = true;
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Adorable);
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
        else if (DragsHandler08.itemBeingDragged.tag == "mainBarItem2")
        {
            DragsHandler08.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level08MainBarItem02Position);
            DragsHandler08.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "Hairs")
            {
                isHairSprayReached = true;
                // Spray and Fueling go through PlaySoundInLoop, while the other sounds here use
                // PlayOneShot on the SoundManager's AudioSource.
                SoundManager.Instance.PlaySoundInLoop(SoundManager.Instance.Spray);
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
        else if (DragsHandler08.itemBeingDragged.tag == "mainBarItem3")
        {
            DragsHandler08.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level08MainBarItem03Position);
            DragsHandler08.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            // The third main-bar item also targets Mouth but plays no sound when it succeeds,
            // unlike the first item.
            if (transform.tag == "Mouth")
            {
                isBlushOnReached = true;
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
        else if (DragsHandler08.itemBeingDragged.tag == "mainBarItem4")
        {
            DragsHandler08.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level08MainBarItem04Position);
            DragsHandler08.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "Eyes")
            {
                isEyeBrushReached = true;
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
        else if (DragsHandler08.itemBeingDragged.tag == "mainBarItem5")
        {
            DragsHandler08.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level08MainBarItem05Position);
            DragsHandler08.itemBeingDragged.transform.position = getVector3(OrigStartPos);
            
            if (transform.tag == "Hairs")
            {
                isHairDryerReached = true;
                SoundManager.Instance.PlaySoundInLoop(SoundManager.Instance.Fueling);
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }

        // Starts a separate if chain rather than continuing the else-if. Each branch compares
        // against a different literal tag, so at most one branch across the three chains runs per
        // drop.
        if (DragsHandler08.itemBeingDragged.tag == "Jar01Dragging")
        {
            DragsHandler08.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.PerfumeJar01Position);
            DragsHandler08.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            // A jar dropped anywhere other than BowlDropped is still hidden and returned but gets
            // no Wrong sound.
            if (transform.tag == "BowlDropped")
            {
                PerfumeJar01Reached = true;
            }
        }
        else if (DragsHandler08.itemBeingDragged.tag == "Jar02Dragging")
        {
            DragsHandler08.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.PerfumeJar02Position);
            DragsHandler08.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "BowlDropped")
            {
                PerfumeJar02Reached = true;
            }
        }
        else if (DragsHandler08.itemBeingDragged.tag == "Jar03Dragging")
        {
            DragsHandler08.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.PerfumeJar03Position);
            DragsHandler08.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "BowlDropped")
            {
                PerfumeJar03Reached = true;
            }
        }
        else if (DragsHandler08.itemBeingDragged.tag == "Jar04Dragging")
        {
            DragsHandler08.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.PerfumeJar04Position);
            DragsHandler08.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "BowlDropped")
            {
                PerfumeJar04Reached = true;
            }
        }
        else if (DragsHandler08.itemBeingDragged.tag == "Jar05Dragging")
        {
            DragsHandler08.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.PerfumeJar05Position);
            DragsHandler08.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "BowlDropped")
            {
                PerfumeJar05Reached = true;
            }
        }
        else if (DragsHandler08.itemBeingDragged.tag == "Jar06Dragging")
        {
            DragsHandler08.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.PerfumeJar06Position);
            DragsHandler08.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "BowlDropped")
            {
                PerfumeJar06Reached = true;
            }
        }
        else if (DragsHandler08.itemBeingDragged.tag == "Jar07Dragging")
        {
            DragsHandler08.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.PerfumeJar07Position);
            DragsHandler08.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "BowlDropped")
            {
                PerfumeJar07Reached = true;
            }
        }
        else if (DragsHandler08.itemBeingDragged.tag == "Jar08Dragging")
        {
            DragsHandler08.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.PerfumeJar08Position);
            DragsHandler08.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "BowlDropped")
            {
                PerfumeJar08Reached = true;
            }
        }

        // The spoon follows the same pattern as the jars, with its own saved position key and
        // flag.
        if (DragsHandler08.itemBeingDragged.tag == "SpoonDragging")
        {
            DragsHandler08.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.PerfumeSpoonPosition);
            DragsHandler08.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "BowlDropped")
            {
                PerfumeSpoonReached = true;
            }
        }

        // Runs on every drop, matched or not. It requires an active object named Level8 with a
        // direct child named Canvas that carries a Canvas component.
        GameObject.Find("Level8").gameObject.transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        // Both the dragged tag and this zone's tag go to the error log after each drop.
        Debug.LogError("Dragging Image is: " + DragsHandler08.itemBeingDragged.tag);
        Debug.LogError("Dropped Place is: " + transform.tag);

    }

    /// <summary>
    /// Parses text in the form "(x, y, z)". Substring drops the first and last characters, and
    /// Split on commas yields at least three parts. With InvariantCulture a period is the decimal
    /// separator, and leading spaces after each comma are accepted by float.Parse. For example,
    /// "(0.5, 3, -1)" gives "0.5, 3, -1" and then the vector 0.5, 3, -1.
    /// </summary>
    public Vector3 getVector3(string rString)
    {
        // A string shorter than two characters makes Substring throw, and fewer than three
        // comma-separated parts make the indexing below throw.
        string[] temp = rString.Substring(1, rString.Length - 2).Split(',');
        float x = float.Parse(temp[0], CultureInfo.InvariantCulture);
        float y = float.Parse(temp[1], CultureInfo.InvariantCulture);
        float z = float.Parse(temp[2], CultureInfo.InvariantCulture);
        Vector3 rValue = new Vector3(x, y, z);
        return rValue;
    }



    /// <summary>
    /// Performs the same camera-space switch as OnDrop, but only after a 1.5 second wait, and only
    /// when run as a coroutine through StartCoroutine.
    /// </summary>
    IEnumerator ChangeCanvasRenderModeToCamera()
    {
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("Level8").gameObject.transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
    }

    #endregion
}
