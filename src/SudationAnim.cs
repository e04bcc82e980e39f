/*
 * Cycles the attached Image through sprites 0 to 3 of SudationImages every 0.3 seconds, restarting
 * at 0 on each enable, and turns itself off once Level7Controller.isSudationRemoved is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SudationAnim : MonoBehaviour
{

    int index;
    public Sprite[] SudationImages;

    private void Start()
    {
    }

    private void OnEnable()
    {
        index = 0;
        StartCoroutine(startAnim());
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.activeInHierarchy && Level7Controller.isSudationRemoved)
        {
            gameObject.SetActive(false);
        }
    }

    IEnumerator startAnim()
    {

        yield return new WaitForSeconds(0.3f);
        // The index wraps after 3, so only the first four sprites are shown and the array needs at
        // least four.
        if (index >= 4)
        {
            index = 0;
        }
        gameObject.transform.GetComponent<Image>().sprite = SudationImages[index];
        index++;

        StopCoroutine(startAnim());
        StartCoroutine(startAnim());

    }
}
