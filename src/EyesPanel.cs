/*
 * Hides a panel, its plates and items when enabled, then reveals them on a timer, while a second
 * coroutine cycles water drops during shower dragging. Update keeps item images on while stored
 * flags mark eye circles removed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class EyesPanel : MonoBehaviour
{

    public GameObject[] WaterDrops;

    public GameObject[] PanelItems;

    public GameObject[] Plates;

    public GameObject Panel;

    public GameObject Cucumber01;

    public GameObject Cucumber02;

    /// <summary>
    /// Next water drop to show; reset to 0 on enable and after a full cycle.
    /// </summary>
    int waterIndex;


    void Start()
    {

    }


    void OnEnable()
    {
        waterIndex = 0;

        ResetAllItemsAtStart();

        StartCoroutine(ShowPanelItems());
        StartCoroutine(ShowWaterDropsWhileShowerDragging());
    }


    void Update()
    {
        // Checked every frame; odd items 1 to 7 follow the first flag and even items 2 to 8 the
        // second, so PanelItems needs nine entries once the second flag is set.
        if (PlayerPrefs.GetString(SharedPreferences.isEyeCircle01Removed) == "true")
        {
            PanelItems[1].GetComponent<Image>().enabled = true;
            PanelItems[3].GetComponent<Image>().enabled = true;
            PanelItems[5].GetComponent<Image>().enabled = true;
            PanelItems[7].GetComponent<Image>().enabled = true;


        }

        if (PlayerPrefs.GetString(SharedPreferences.isEyeCircle02Removed) == "true")
        {
            PanelItems[2].GetComponent<Image>().enabled = true;
            PanelItems[4].GetComponent<Image>().enabled = true;
            PanelItems[6].GetComponent<Image>().enabled = true;
            PanelItems[8].GetComponent<Image>().enabled = true;
        }
    }


    IEnumerator ShowPanelItems()
    {
        yield return new WaitForSeconds(0.75f);

        Panel.SetActive(true);

        // Plates appear every 0.15 s, the fourth at 1.35 s after enable; Plates needs at least
        // four entries.
        for (int i = 0; i < 4; i++)
        {
            yield return new WaitForSeconds(0.15f);

            Plates[i].SetActive(true);
        }

        for (int i = 0; i < PanelItems.Length; i++)
        {
            PanelItems[i].SetActive(true);
        }
    }


    IEnumerator ShowWaterDropsWhileShowerDragging()
    {
        yield return new WaitForSeconds(0.0001f);

        if (DragsHandler11C.isShowerDragging)
        {
            while (DragsHandler11C.isShowerDragging && waterIndex < WaterDrops.Length)
            {
                yield return new WaitForSeconds(0.0001f);

                WaterDrops[waterIndex].SetActive(true);

                waterIndex++;

                // With three drops, 0, 1 and 2 appear one per step, then all hide and the index
                // returns to 0 so the cycle repeats.
                if (waterIndex == WaterDrops.Length)
                {
                    for (int i = 0; i < WaterDrops.Length; i++)
                        WaterDrops[i].SetActive(false);

                    waterIndex = 0;

                }
            }
        }

        StopCoroutine(ShowWaterDropsWhileShowerDragging());

        // A fresh instance started here keeps polling the shower state for as long as the object
        // stays active.
        StartCoroutine(ShowWaterDropsWhileShowerDragging());
    }


    public void ResetAllItemsAtStart()
    {
        Panel.SetActive(false);

        for (int i = 0; i < 4; i++)
        {
            Plates[i].SetActive(false);
        }


        for (int i = 0; i < PanelItems.Length; i++)
        {
            PanelItems[i].SetActive(false);

            PanelItems[i].GetComponent<Image>().enabled = true;
        }


        Cucumber01.GetComponent<Image>().enabled = false;
        Cucumber02.GetComponent<Image>().enabled = false;
    }
}
