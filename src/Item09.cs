/*
 * Handles drops on Level 9 targets. The item in DragsHandler09.itemBeingDragged is hidden and
 * moved back to the start position stored in PlayerPrefs. The target's tag then decides whether
 * the drop counts: a correct pairing sets one of the public static flags, and a wrong one plays
 * the shared Wrong clip. DragsHandler09.itemBeingDragged must be set before OnDrop runs, because
 * every branch reads its tag. A drop that reaches the end switches the Level9 canvas to
 * ScreenSpaceCamera mode and logs both tags.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;

public class Item09 : MonoBehaviour, IDropHandler {		   
    /// <summary>
    /// Holds the position text last read from PlayerPrefs. Each branch overwrites it before
    /// parsing, so no value carries over from one drop to the next.
    /// </summary>
    private string OrigStartPos;
    private Vector3 currentPosition;
    int TimetoRemoveSmell;
    /// <summary>
    /// These flags are static, so every Item09 target in the scene shares one set. A correct drop
    /// on any target turns its flag on, and nothing in this class turns a flag back off.
    /// </summary>
    public static bool isBrushReached, isWineReached, isCutleryReached, isTableCoverReached, isGuitarReached;
    /// <summary>
    /// One flag per piece of the cutlery popup. Pieces 04 and 05 each have two accepted targets;
    /// see their branches below.
    /// </summary>
    public static bool isCutleryPopup02Item01Reached, isCutleryPopup02Item02Reached, isCutleryPopup02Item03Reached, isCutleryPopup02Item04Reached, isCutleryPopup02Item05Reached, isCutleryPopup02Item06Reached, isCutleryPopup02Item07Reached;
      
    /// <summary>
    /// Returns the first child of this target, or null when it has none. Unity's conversion from
    /// GameObject to bool lets callers test the result directly.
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
    /// The EventSystem calls this when a drag is released over this object. The tag tests form
    /// three groups: the guitar test, the main-bar chain and the cutlery chain. The tags are all
    /// different, so at most one branch runs. An unknown tag skips all three groups and only
    /// reaches the canvas switch and the log lines.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        if (!myItem) //if there are no child objects then we can drop objects
        {
        }
        
        /////Lesson Objects [1 st layer]

        if (DragsHandler09.itemBeingDragged.tag == "DraggingGuitar")
        {
            // The item is hidden first and then moved to its saved start, so it leaves the target
            // whether the drop was right or wrong.
            DragsHandler09.itemBeingDragged.SetActive(false);
            // The key names a stored text such as "(x, y, z)". getVector3 throws if that text is
            // shorter than two characters or holds fewer than three comma-separated numbers.
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level09GuitarPosition);
            DragsHandler09.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            // Only the target tagged Guitarist accepts the guitar; a drop on any other target
            // plays the Wrong clip.
            if (transform.tag == "Guitarist")
            {
                isGuitarReached = true;
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }

        // This if/else-if chain is separate from the guitar test above, so a guitar drop is also
        // checked against these tags, but it matches none of them.
        if (DragsHandler09.itemBeingDragged.tag == "mainBarItem1")
        {
            DragsHandler09.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level09MainBarItem01Position);
            DragsHandler09.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            // For this item no target sets a flag and no sound plays; the item only returns to its
            // start.
            if (transform.tag == "Mouth")
            {
            }
        }

        else if (DragsHandler09.itemBeingDragged.tag == "mainBarItem2")
        {
            DragsHandler09.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level09MainBarItem02Position);
            DragsHandler09.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "Wine")
            {
                isWineReached = true;
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
        else if (DragsHandler09.itemBeingDragged.tag == "mainBarItem3")
        {
            DragsHandler09.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level09MainBarItem03Position);
            DragsHandler09.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "Cutlery")
            {
                isCutleryReached = true;
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
        else if (DragsHandler09.itemBeingDragged.tag == "mainBarItem4")
        {
            DragsHandler09.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level09MainBarItem04Position);
            DragsHandler09.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "TableCover")
            {
                isTableCoverReached = true;
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
            else if (DragsHandler09.itemBeingDragged.tag == "mainBarItem5")
        {
            DragsHandler09.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level09MainBarItem05Position);
            DragsHandler09.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            // As with mainBarItem1, the item only returns to its start here, whatever the target.
            if (transform.tag == "Hairs")
            {
            }
        }

        /////Second Popup Cutlery

        if (DragsHandler09.itemBeingDragged.tag == "Cutlery01Dragging")
        {
            DragsHandler09.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.CutleryPopup02Item01Position);
            DragsHandler09.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            // A match here plays Particles[4] as well as setting the flag. The main-bar matches
            // above only set their flag.
            if (transform.tag == "Cutlery01")
            {
                isCutleryPopup02Item01Reached = true;
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
        else if (DragsHandler09.itemBeingDragged.tag == "Cutlery02Dragging")
        {
            DragsHandler09.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.CutleryPopup02Item02Position);
            DragsHandler09.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "Cutlery02")
            {
                isCutleryPopup02Item02Reached = true;
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
        else if (DragsHandler09.itemBeingDragged.tag == "Cutlery03Dragging")
        {
            DragsHandler09.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.CutleryPopup02Item03Position);
            DragsHandler09.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "Cutlery03")
            {
                isCutleryPopup02Item03Reached = true;
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
        else if (DragsHandler09.itemBeingDragged.tag == "Cutlery04Dragging")
        {
            DragsHandler09.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.CutleryPopup02Item04Position);
            DragsHandler09.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            // Piece 04 is accepted on either Cutlery04 or Cutlery06. A drop on Cutlery06 therefore
            // sets isCutleryPopup02Item04Reached only, not the Item06 flag.
            if (transform.tag == "Cutlery04" || transform.tag == "Cutlery06")
            {
                isCutleryPopup02Item04Reached = true;
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
        else if (DragsHandler09.itemBeingDragged.tag == "Cutlery05Dragging")
        {
            DragsHandler09.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.CutleryPopup02Item05Position);
            DragsHandler09.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            // Piece 05 is accepted on Cutlery05 or Cutlery03. A drop on Cutlery03 counts for piece
            // 05 alone.
            if (transform.tag == "Cutlery05" || transform.tag == "Cutlery03")
            {
                isCutleryPopup02Item05Reached = true;
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
        else if (DragsHandler09.itemBeingDragged.tag == "Cutlery06Dragging")
        {
            DragsHandler09.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.CutleryPopup02Item06Position);
            DragsHandler09.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "Cutlery06")
            {
                isCutleryPopup02Item06Reached = true;
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }
        else if (DragsHandler09.itemBeingDragged.tag == "Cutlery07Dragging")
        {
            DragsHandler09.itemBeingDragged.SetActive(false);
            OrigStartPos = PlayerPrefs.GetString(SharedPreferences.CutleryPopup02Item07Position);
            DragsHandler09.itemBeingDragged.transform.position = getVector3(OrigStartPos);

            if (transform.tag == "Cutlery07")
            {
                isCutleryPopup02Item07Reached = true;
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            }
            else
            {
                SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
            }
        }

        // Runs after every drop, matched or not. The object named Level9 and its child Canvas must
        // exist; otherwise this line throws and the log lines below never run.
        GameObject.Find("Level9").gameObject.transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;       
        
        // Logs the dragged tag and the target tag together, so a mismatched pairing can be traced
        // in the console.
        Debug.Log("Dragging Image is: " + DragsHandler09.itemBeingDragged.tag);
        Debug.Log("Dropped Place is: " + transform.tag);
    }

    /// <summary>
    /// Parses text such as "(1.5, -2, 0)". The first and last characters are dropped, then the rest
    /// is split on commas: "1.5", " -2", " 0" gives (1.5, -2, 0). The text needs at least three
    /// parts, or indexing throws. float.Parse uses the invariant culture, whatever the device's
    /// decimal separator.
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
    /// Makes the same canvas switch as the end of OnDrop, but only after a 1.5-second wait. It runs
    /// only when started through StartCoroutine.
    /// </summary>
    IEnumerator ChangeCanvasRenderModeToCamera()
    {
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("Level9").gameObject.transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
    }
}
