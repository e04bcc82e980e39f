/*
 * Hides a panel and its items whenever the object is enabled, then reveals the panel after 0.75 s
 * and the items one at a time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HairDryerPanel : MonoBehaviour
{
    public GameObject[] PanelItems;

    public GameObject Panel;


    void Start()
    {

    }


    void OnEnable()
    {
        ResetAllItemsAtStart();

        StartCoroutine(ShowPanelItems());
    }


    void Update()
    {

    }

    IEnumerator ShowPanelItems()
    {
        yield return new WaitForSeconds(0.75f);

        Panel.SetActive(true);

        for (int i = 0; i < PanelItems.Length; i++)
        {
            // Item i appears 0.75 + 0.2 × (i + 1) s after enable, so with five items the last
            // shows at 1.75 s.
            yield return new WaitForSeconds(0.2f);

            PanelItems[i].SetActive(true);
        }
    }


    public void ResetAllItemsAtStart()
    {
        Panel.SetActive(false);

        for (int i = 0; i < PanelItems.Length; i++)
        {
            PanelItems[i].GetComponent<Image>().enabled = true;

            PanelItems[i].SetActive(false);
        }
    }
}
