/*
 * While enabled, swaps the refill button's sprite every 0.2 seconds between refillBtns[0] and [1].
 * It stops once the stored refill-step flag is no longer "false" or the deo counts as full.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DeoRefillButtonAnim : MonoBehaviour
{
    int index;
    public Sprite[] refillBtns;
    public Image refillButton;

    Vector3 originalSize;
    // Use this for initialization
    void Start()
    {
        
    }

    void OnEnable()
    {
        index = 0;
      
        StartCoroutine(startAnim());
    }
    // Update is called once per frame
    void Update()
    {

    }


    IEnumerator startAnim()
    {
        if (PlayerPrefs.GetString(SharedPreferences.isDeoRefillStepCompleted) == "false")
        {
            // The animation continues unless the stored flag is "true" and the static flag is also
            // true.
            if (PlayerPrefs.GetString(SharedPreferences.isDeoFull) != "true" || DeoDorandPopup07.isDeoFull == false
            )
            {
                yield return new WaitForSeconds(0.2f);

                // Wraps the index so only entries 0 and 1 are shown, in the order 0, 1, 0, 1.
                if (index >= 2)
                {
                    index = 0;
                }
                refillButton.transform.gameObject.GetComponent<Image>().sprite = refillBtns[index];
                index++;

                StopCoroutine(startAnim());
                // Each new run checks both flags again before the next frame.
                StartCoroutine(startAnim());
            }
        }
    }
}
