using UnityEngine;

/// <summary>
/// Pointer arrows of level 9. The brush's drag shows arrows 8 to 10, one per dust patch on the
/// table, and the controller hides each as its patch is wiped away.
/// </summary>
public class TutorialManager09 : MonoBehaviour
{
    public GameObject[] PointerArrows;
    public static GameObject[] PointerArrowsStatic;

    void OnEnable()
    {
        // The static copy is only set here, so calls made before this object is first enabled hit
        // a null array.
        PointerArrowsStatic = PointerArrows;
    }

    public static void StartTutorial(int id)
    {
        PointerArrowsStatic[id - 1].SetActive(true);
    }

    public static void StopTutorial(int id)
    {
        // Ids are 1-based, as in TutorialManager06: id 8 is element 7, so the array needs at least
        // ten entries.
        int CurrentID = id - 1;
        PointerArrowsStatic[CurrentID].SetActive(false);
    }
}
