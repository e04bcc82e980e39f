using System.Collections;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This script is responsible for animating the refill button in DeoDorand Popup
/// </summary>
public class DeoRefillButtonAnim07 : MonoBehaviour
{
    private int index;                              // Index for array of stores sprites
    private Vector3 originalSize;                   // original size of button
    
    public Sprite[] refillBtns;                     // array of stored sprites
    public Image refillButton;                      // Button image of refill button


    /// <summary>
    /// Start is called before the first frame update
    /// </summary>
    void Start()
    {
      
    }

    /// <summary>
    /// Called when this object is enabled.
    /// </summary>
    void OnEnable()
    {
        // Reset on each enable so the animation always begins with the first sprite.
        index = 0;  
        StartCoroutine(startAnim());       
    }

    /// <summary>
    ///  Update is called once per frame
    /// </summary>
    void Update()
    {

    }

    /// <summary>
    /// Coroutine to animate the refil button iage using stored image in array
    /// </summary>
    private IEnumerator startAnim()
    {
        // Loops only while the refill step is marked "false" and the deodorant is not saved as
        // full.
        if (PlayerPrefs.GetString(SharedPreferences.isDeoRefillStepCompleted)=="false" && PlayerPrefs.GetString(SharedPreferences.isDeoFull) !="true")
        {
            yield return new WaitForSeconds(0.2f);
            // Wraps at 2, so only the first two sprites are shown and the array needs at least
            // two.
            if (index >= 2) { index = 0; }
            refillButton.transform.gameObject.GetComponent<Image>().sprite = refillBtns[index];
            index++;
            StopCoroutine(startAnim());
            // Restarts itself, so the sprite flips every 0.2 s for as long as the condition holds.
            StartCoroutine(startAnim()); 
        }        
    }
}
