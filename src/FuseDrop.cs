using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class FuseDrop : MonoBehaviour {
	
  /// <summary>
  /// Unassigned fuses make Update throw every frame.
  /// </summary>
  public GameObject Fuse01; // Drag these into the inspector
  public GameObject Fuse02; // Drag these into the inspector
  public GameObject Fuse03; // Drag these into the inspector
  public GameObject Fuse04; // Drag these into the inspector
  private void Awake() {
    }

  // Update is called once per frame
  void Update () {
    // Visibility is rewritten every frame from the static drag flags, so showing or hiding these
    // fuses elsewhere is undone next frame.
    if (DragsHandler06.isFuse01Dragging)
      Fuse01.SetActive(true);
    else
      Fuse01.SetActive(false);

    if (DragsHandler06.isFuse02Dragging)
      Fuse02.SetActive(true);
    else
      Fuse02.SetActive(false);

    if (DragsHandler06.isFuse03Dragging)
      Fuse03.SetActive(true);
    else
      Fuse03.SetActive(false);

    if (DragsHandler06.isFuse04Dragging)
      Fuse04.SetActive(true);
    else
      Fuse04.SetActive(false);
    }
}
