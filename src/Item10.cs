/*
 * Handles drops on Level 10 targets. The item in DragsHandler10.itemBeingDragged is hidden and
 * returned to its start position from PlayerPrefs, and the target's tag then decides the outcome.
 * Correct drops of main-bar items and flower parts set public static flags; wrong ones play the
 * Wrong clip. For flower parts 02 and 04 the accepted target depends on
 * Level10Controller.selectedFlower_id, so that value must be set before those parts are dropped. A
 * drop that reaches the end switches the Level10 canvas to ScreenSpaceCamera.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;

public class Item10 : MonoBehaviour, IDropHandler {		   
    /// <summary>
    /// Overwritten with the stored position text in each branch just before it is parsed.
    /// </summary>
    private string OrigStartPos;
    private Vector3 currentPosition;
    int TimetoRemoveSmell;
    /// <summary>
    /// Static flags shared by every Item10 target; nothing in this class sets one back to false.
    /// </summary>
    public static bool isHairPinReached, isCakeSPoonReached, isFlowerReached, isRingReached, isKissReached;
    /// <summary>
    /// One flag per flower part in the popup. Parts 02 and 04 can set theirs from different targets
    /// depending on the selected flower.
    /// </summary>
    public static bool isFlowerPart01Reached, isFlowerPart02Reached, isFlowerPart03Reached, isFlowerPart04Reached, isFlowerPart05Reached;
   
    /// <summary>
    /// Returns the first child of this target, or null when there are no children.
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

	void Update ()
    {
       
    }

    /// <summary>
    /// Runs two chains, main-bar items first and then flower parts. At most one branch matches a
    /// given tag. An unknown tag only reaches the canvas switch and the logging.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        if (!myItem) //if there are no child objects then we can drop objects
        {
        }

        /////Lesson Objects [1 st layer]

        if (DragsHandler10.itemBeingDragged.tag == "mainBarItem1")
        {
            DragsHandler10.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level10MainBarItem01Position);
            DragsHandler10.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "Hairs")
            {
                isHairPinReached = true;
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }

        else if (DragsHandler10.itemBeingDragged.tag == "mainBarItem2")
        {
            DragsHandler10.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level10MainBarItem02Position);
            DragsHandler10.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            // Both mainBarItem2 and mainBarItem5 are accepted on the Kiss target. This branch also
            // starts the Eating clip through PlaySoundInLoop, and the flag it sets is
            // isCakeSPoonReached, not isKissReached.
            if (transform.tag == "Kiss")
            {
                isCakeSPoonReached = true;
                SoundManager.Instance.PlaySoundInLoop(SoundManager.Instance.Eating);
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
        else if (DragsHandler10.itemBeingDragged.tag == "mainBarItem3")
        {
            DragsHandler10.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level10MainBarItem03Position);
            DragsHandler10.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "Flower")
            {
                isFlowerReached = true;
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
        else if (DragsHandler10.itemBeingDragged.tag == "mainBarItem4")
        {
            DragsHandler10.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level10MainBarItem04Position);
            DragsHandler10.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "Ring")
            {
                isRingReached = true;
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
        else if (DragsHandler10.itemBeingDragged.tag == "mainBarItem5")
        {
            DragsHandler10.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level10MainBarItem05Position);
            DragsHandler10.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            // Uses the same target as mainBarItem2, but this branch sets isKissReached and plays
            // no sound.
            if (transform.tag == "Kiss")
            {
                isKissReached = true;
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }

        ////// Second Popup Flower

        if (DragsHandler10.itemBeingDragged.tag == "Flower01Dragging")
        {
            DragsHandler10.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.FlowerPart01Position);
            DragsHandler10.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            // Flower01 is the target for parts 01, 03 and 05, whatever flower is selected.
            if (transform.tag == "Flower01")
            {
                isFlowerPart01Reached = true;
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
        else if (DragsHandler10.itemBeingDragged.tag == "Flower02Dragging")
        {

            DragsHandler10.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.FlowerPart02Position);
            DragsHandler10.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            // The accepted target depends on the selected flower: ids 1 and 2 want Flower02, and
            // any other id wants Flower01. For example, with id 3 a drop on Flower02 plays Wrong.
            if (Level10Controller.selectedFlower_id == 1 || Level10Controller.selectedFlower_id == 2)
            {
                if (transform.tag == "Flower02")
                {
                    isFlowerPart02Reached = true;
                }
                else
                {
                    SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
                }
            }
            else
            {
                if (transform.tag == "Flower01")
                {
                    isFlowerPart02Reached = true;
                }
                else
                {
                    SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
                }
            }            
        }
        else if (DragsHandler10.itemBeingDragged.tag == "Flower03Dragging")
        {
            DragsHandler10.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.FlowerPart03Position);
            DragsHandler10.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "Flower01")
            {
                isFlowerPart03Reached = true;
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
        else if (DragsHandler10.itemBeingDragged.tag == "Flower04Dragging")
        {
            DragsHandler10.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.FlowerPart04Position);
            DragsHandler10.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            // Only id 1 sends part 04 to Flower03; every other id uses Flower01. So with id 2,
            // part 02 goes to Flower02 but part 04 goes to Flower01.
            if (Level10Controller.selectedFlower_id == 1)
            {
                if (transform.tag == "Flower03")
                {
                    isFlowerPart04Reached = true;
                }
                else
                {
                    SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
                }
            }
            else
            {
                if (transform.tag == "Flower01")
                {
                    isFlowerPart04Reached = true;
                }
                else
                {
                    SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
                }
            }            
        }
        else if (DragsHandler10.itemBeingDragged.tag == "Flower05Dragging")
        {
            DragsHandler10.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.FlowerPart05Position);
            DragsHandler10.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "Flower01")
            {
                isFlowerPart05Reached = true;
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }

        // Switches the canvas after every drop. The object Level10 and its Canvas child must
        // exist, or this line throws before the logging.
        GameObject.Find("Level10").gameObject.transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        
        // Both tags are written through Debug.LogError, so each drop shows up in the console as
        // error entries.
        Debug.LogError("Dragging Image is: " + DragsHandler10.itemBeingDragged.tag);
        Debug.LogError("Dropped Place is: " + transform.tag);
    }

    /// <summary>
    /// Parses the same way as Item09.getVector3: it strips the outer characters and reads three
    /// invariant-culture floats, so "(0.5, 2, -1)" gives (0.5, 2, -1).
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
    /// Waits 1.5 seconds before switching the Level10 canvas. It runs only when started through
    /// StartCoroutine.
    /// </summary>
    IEnumerator ChangeCanvasRenderModeToCamera()
    {
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("Level10").gameObject.transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
    }
}
