/*
 * Exposes the scene's pointer arrows through static methods, so other code can show or hide a
 * tutorial arrow by a 1-based id and raise zoom animation flags in PlayerPrefs.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    public GameObject[] PointerArrows;
    public static GameObject[] PointerArrowsStatic;
    // Use this for initialization
    void Start()
    {
        
    }
    private void OnEnable()
    {
        // The static array is filled only when an instance is enabled; the last instance enabled
        // wins.
        PointerArrowsStatic = PointerArrows;
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    public static void StartTutorial(int id)
    {
        int i = id - 1;
        PointerArrowsStatic[i].SetActive(true);
        PlayerPrefs.SetString(SharedPreferences.isZoomInAnimationPlaying, "true");
    }

    public static void StopTutorial(int id)
    {
        int i = id - 1;
        PointerArrowsStatic[i].SetActive(false);

        // Ids 3 and 4 hide their arrow without raising the zoom-out flag, and id 1 maps to element
        // 0.
        if (id != 3 && id != 4)
        {
            PlayerPrefs.SetString(SharedPreferences.isZoomOutAnimationPlaying, "true");
        }
    }
}
