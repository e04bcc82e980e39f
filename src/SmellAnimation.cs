/*
 * Loops a five-frame smell animation on two images, changing both sprites every 0.1 seconds. It
 * hides its own object once the stored smell-removed flag is "true" or Level7Controller reports
 * both smells removed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SmellAnimation : MonoBehaviour
{
    int index;
    Vector3 originalSize;
    public Sprite[] SmellAnimArray;

    public Image smellLeft;
    public Image smellRight;


    // Start is called before the first frame update
    void Start()
    {

    }

    void OnEnable()
    {
        index = 0;
        StartCoroutine(startAnim());
    }

    void Update()
    {
        if (gameObject.activeInHierarchy)
        {
            if (PlayerPrefs.GetString(SharedPreferences.isSmellRemoved) == "true" || Level7Controller.isBothSmellsRemoved)
            {
                gameObject.SetActive(false);
            }
        }
    }

    IEnumerator startAnim()
    {
        yield return new WaitForSeconds(0.1f);
        // Wraps after frame 4, so SmellAnimArray needs at least five sprites.
        if (index >= 5)
        {
            index = 0;
        }

        smellLeft.transform.gameObject.GetComponent<Image>().sprite = SmellAnimArray[index];
        smellRight.transform.gameObject.GetComponent<Image>().sprite = SmellAnimArray[index];
        index++;
        StopCoroutine(startAnim());
        // Starting a new copy keeps the loop going until the object is disabled.
        StartCoroutine(startAnim());
    }
}
