using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level 9 wine popup: each press turns the corkscrew one step through
/// AssetBundleData9.OpenerImages. At the last step (index 4) the bottle is open, the checklist item
/// is done and the popup closes; Level9Controller, polling index, then pours the wine and sets index
/// back to 0.
/// </summary>
public class WinePopup : MonoBehaviour
{
    public GameObject Opener;
    public GameObject Particles;

    public static int index;
    public static bool isPopupClosed;

    bool isBottleOpened;

    void Start()
    {
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
    }

    private void OnEnable()
    {
        index = 0;
        isPopupClosed = false;
        isBottleOpened = false;
        Particles.SetActive(false);
        Opener.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.OpenerImages[index]);
    }

    /// <summary>
    /// The opener's button. Once the bottle is open the presses do nothing, even after the
    /// controller has set index back to 0.
    /// </summary>
    public void OnClickOpener()
    {
        if (isBottleOpened)
            return;
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
        index++;
        Opener.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData9.OpenerImages[index]);
        if (index == 4)
        {
            isBottleOpened = true;
            PlayerPrefs.SetString(SharedPreferences.isLevel09Item02Completed, "true");
            StartCoroutine(CloseWinePopupAfterCompletion());
        }
    }

    IEnumerator CloseWinePopupAfterCompletion()
    {
        Particles.SetActive(true);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
        yield return new WaitForSeconds(0.8f);
        Particles.SetActive(false);
        OnCloseWinePopup();
    }

    /// <summary>
    /// Also the close button; closing before the bottle is open keeps nothing.
    /// </summary>
    public void OnCloseWinePopup()
    {
        isPopupClosed = true;
        gameObject.SetActive(false);
    }
}
