using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level 1's deodorant refill popup (DeoDorandPopup07 is level 7's). Each press of the refill button
/// raises the cap and fills the bar by about a third; the third press fills the deodorant, which is
/// saved as isDeoFull for the side bar, and the popup then closes itself.
/// </summary>
public class DeoDorandPopup : MonoBehaviour
{
    public GameObject LoadingBar;           // Loading bar above the deodorant
    public GameObject Particles;            // Particles shown once the deodorant is full

    public static bool isDeoPopupClosed;    // Set when the popup closes, full or not

    private float DeoTopPosY;               // Height of the cap (child "Top")

    void OnEnable()
    {
        ResetDeoDorant();
    }

    /// <summary>
    /// The refill button's click. A press counts only after DeoRefillButton stored "true" on the
    /// pointer down, and not while the previous press is still animating, so taps during the 1.2 s
    /// animation add no extra fill.
    /// </summary>
    public void DeoRefillPressed()
    {
        if (PlayerPrefs.GetString(SharedPreferences.isDeoRefillSarted) == "true" && PlayerPrefs.GetString(SharedPreferences.isDeoRefillStepCompleted) != "false" && DeoTopPosY < 165)
        {
            Debug.Log("Level1: DeoDorand Refill Button Pressed.");
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.DeoRefillPress);
            PlayerPrefs.SetString(SharedPreferences.isDeoRefillSarted, "false");
            // DeoRefillButtonAnim flips the button sprite while this is "false".
            PlayerPrefs.SetString(SharedPreferences.isDeoRefillStepCompleted, "false");
            GetComponent<DeoRefillButtonAnim>().enabled = true;
            StartCoroutine(StartRefillButtonAnimation());
        }
    }

    /// <summary>
    /// Also the close button; closing before the deodorant is full keeps nothing.
    /// </summary>
    public void HideDeoPopup()
    {
        Debug.Log("Level1: DeoDorand Popup Hidden.");
        isDeoPopupClosed = true;
        // Deactivating this object also stops every coroutine running on it.
        gameObject.SetActive(false);
    }

    private IEnumerator StartRefillButtonAnimation()
    {
        yield return new WaitForSeconds(1.2f);
        PlayerPrefs.SetString(SharedPreferences.isDeoRefillStepCompleted, "true");
        GetComponent<DeoRefillButtonAnim>().enabled = false;

        // From 40, three presses give 82.3, 124.6 and 166.9; only the third passes 165.
        DeoTopPosY = DeoTopPosY + 42.3f;
        transform.Find("Top").localPosition = new Vector3(-4.499994f, DeoTopPosY, 0f);
        StartCoroutine(FillLoadingbar());

        if (DeoTopPosY > 165)
        {
            Debug.Log("Level1: DeoDorand is FULL.");
            Particles.SetActive(true);
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
            yield return new WaitForSeconds(1.5f);
            PlayerPrefs.SetString(SharedPreferences.isDeoFull, "true");
            yield return new WaitForSeconds(1.5f);
            HideDeoPopup();
        }
    }

    /// <summary>
    /// Adds 0.02 every 0.05 s, 17 times: 0.34 a press, so three presses fill the bar.
    /// </summary>
    private IEnumerator FillLoadingbar()
    {
        for (int i = 0; i < 17; i++)
        {
            yield return new WaitForSeconds(0.05f);
            LoadingBar.GetComponent<Image>().fillAmount = LoadingBar.GetComponent<Image>().fillAmount + 0.02f;
        }
    }

    public void ResetDeoDorant()
    {
        isDeoPopupClosed = false;
        DeoTopPosY = 40;
        transform.Find("Top").localPosition = new Vector3(-4.499994f, DeoTopPosY, 0f);
        LoadingBar.GetComponent<Image>().fillAmount = 0.0f;
        Particles.SetActive(false);
        PlayerPrefs.SetString(SharedPreferences.isDeoRefillStepCompleted, "true");
        GetComponent<DeoRefillButtonAnim>().enabled = false;
    }
}
