using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level 13's hair-spray popup (the canvas child "HairSprayPopup"). A jar dropped on the bowl pours
/// its scent, the spoon carries it to the bottle, and the finished spray becomes the draggable side
/// bar item before the popup closes itself. Level 8's HairSprayPopup cannot serve here: the drops of
/// level 13 land on Item13, whose jar and spoon flags only this popup reads.
/// </summary>
public class SprayPopup : MonoBehaviour
{
    public GameObject PouringJar, PouringLiquid, Spoon, FinalJar, FinalBottle;
    public GameObject HairSprayIcon;        // The side bar spray (MainSidePanelItems[1])
    public GameObject Particles;

    int index;                              // Zero-based slot of the last poured jar

    /// <summary>
    /// One-based scent number of the last pour (index + 1), 0 after a reset. Level13Controller
    /// indexes the AssetBundleData13 perfume images with it.
    /// </summary>
    public static int FlavourID;
    public static bool isSpoon02Active;
    public static bool isHairSprayReady;
    public static bool isPopupClosed;

    void Start()
    {
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
    }

    private void OnEnable()
    {
        SaveAllPositions();
        ResetAllObjects();
    }

    void Update()
    {
        // A new run every frame; each flag is cleared before the first yield, so only one run acts
        // on a drop.
        StartCoroutine(CheckWhichJarReachedBowl());
    }

    IEnumerator CheckWhichJarReachedBowl()
    {
        int jar = JarReachedBowl();
        if (jar > 0)
        {
            index = jar - 1;
            FlavourID = jar;
            gameObject.transform.Find("Spoon02").gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.SpoonLiquid[index]);
            PouringJar.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringJar[index]);
            PouringLiquid.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.PouringLiqiud[index]);
            yield return new WaitForSeconds(0.1f);
            PouringJar.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[4]);
            yield return new WaitForSeconds(1.5f);
            FinalJar.gameObject.transform.Find("Flavour").GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalJarFlavour[index]);
            FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlayGirlRandomSounds();
            PouringJar.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            Spoon.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
        }
        if (Item13.PerfumeSpoonReached)
        {
            Item13.PerfumeSpoonReached = false;
            yield return new WaitForSeconds(0.1f);
            // SpoonAnim on Spoon02 pours into the bottle and then reports isSpoon02AnimCompleted.
            gameObject.transform.Find("Spoon02").gameObject.SetActive(true);
            isSpoon02Active = true;
        }
        if (SpoonAnim.isSpoon02AnimCompleted)
        {
            SpoonAnim.isSpoon02AnimCompleted = false;
            isSpoon02Active = false;
            FinalBottle.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalBottleNoCap[index]);
            yield return new WaitForSeconds(1f);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Picked);
            FinalBottle.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.FinalBottleCap[index]);
            StartCoroutine(CloseSprayPopupAfterCompletion());
        }
    }

    /// <summary>
    /// The number (1 to 8) of a jar Item13 reports in the bowl, with its flag cleared; 0 if none.
    /// </summary>
    int JarReachedBowl()
    {
        int jar = 0;
        if (Item13.PerfumeJar01Reached) { Item13.PerfumeJar01Reached = false; jar = 1; }
        if (Item13.PerfumeJar02Reached) { Item13.PerfumeJar02Reached = false; jar = 2; }
        if (Item13.PerfumeJar03Reached) { Item13.PerfumeJar03Reached = false; jar = 3; }
        if (Item13.PerfumeJar04Reached) { Item13.PerfumeJar04Reached = false; jar = 4; }
        if (Item13.PerfumeJar05Reached) { Item13.PerfumeJar05Reached = false; jar = 5; }
        if (Item13.PerfumeJar06Reached) { Item13.PerfumeJar06Reached = false; jar = 6; }
        if (Item13.PerfumeJar07Reached) { Item13.PerfumeJar07Reached = false; jar = 7; }
        if (Item13.PerfumeJar08Reached) { Item13.PerfumeJar08Reached = false; jar = 8; }
        return jar;
    }

    /// <summary>
    /// The spray is marked ready as the side bar item turns draggable; the controller then swaps
    /// its icon to the scent.
    /// </summary>
    IEnumerator CloseSprayPopupAfterCompletion()
    {
        Particles.SetActive(true);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
        yield return new WaitForSeconds(1.5f);
        isHairSprayReady = true;
        HairSprayIcon.GetComponent<DragsHandler13>().enabled = true;
        HairSprayIcon.GetComponent<Button>().enabled = false;
        Particles.SetActive(false);
        HideSprayPopup();
    }

    /// <summary>
    /// Also the close button.
    /// </summary>
    public void HideSprayPopup()
    {
        isPopupClosed = true;
        gameObject.SetActive(false);
    }

    public void ResetAllObjects()
    {
        index = 0;
        FlavourID = 0;
        isSpoon02Active = false;
        isPopupClosed = false;
        Spoon.SetActive(false);
        PouringJar.SetActive(false);
        Particles.SetActive(false);
        FinalBottle.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleDataPerfumePopup.EmptyBottle[0]);
        FinalJar.gameObject.transform.Find("Flavour").gameObject.SetActive(false);
        gameObject.transform.Find("Spoon02").gameObject.SetActive(false);
    }

    /// <summary>
    /// Item13 sends each jar and the spoon back to these positions: PanelDrag/JarNN/ItemNa/ItemNaDragging
    /// and PanelDrag/Spoon/Spoon/SpoonDragging.
    /// </summary>
    public void SaveAllPositions()
    {
        string[] JarKeys = { SharedPreferences.PerfumeJar01Position, SharedPreferences.PerfumeJar02Position, SharedPreferences.PerfumeJar03Position, SharedPreferences.PerfumeJar04Position,
            SharedPreferences.PerfumeJar05Position, SharedPreferences.PerfumeJar06Position, SharedPreferences.PerfumeJar07Position, SharedPreferences.PerfumeJar08Position };
        Transform PanelDrag = gameObject.transform.Find("PanelDrag");
        for (int i = 1; i <= 8; i++)
        {
            PlayerPrefs.SetString(JarKeys[i - 1], PanelDrag.Find("Jar0" + i + "/Item" + i + "a/Item" + i + "aDragging").position.ToString());
        }
        PlayerPrefs.SetString(SharedPreferences.PerfumeSpoonPosition, PanelDrag.Find("Spoon/Spoon/SpoonDragging").position.ToString());
    }
}
