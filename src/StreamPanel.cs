/*
 * Replays a timed reveal of a panel and its items on each enable. While DragsHandler11B reports a
 * shower drag, it turns water drops on one per short wait.
 */
using UnityEngine;
using System.Collections;

public class StreamPanel : MonoBehaviour {
	public GameObject[] WaterDrops;
	public GameObject[] PanelItems;
	public GameObject Panel;
	/// <summary>
	/// Index of the next drop to show, zeroed on enable so that a new drag starts from the first
	/// drop.
	/// </summary>
	int waterIndex;
	// Use this for initialization
	void Start () {
		
	}
	void OnEnable() {
		waterIndex = 0;
		ResetAllItemsAtStart();
		StartCoroutine (ShowPanelItems ());
		StartCoroutine(ShowWaterDropsWhileShowerDragging());
	}
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator ShowPanelItems() {
		yield return new WaitForSeconds (.75f);
		Panel.SetActive (true);
		for (int i = 0; i < PanelItems.Length; i++) {
			yield return new WaitForSeconds (.25f);
			PanelItems [i].SetActive (true);
		}
	}
	IEnumerator ShowWaterDropsWhileShowerDragging() {
		yield return new WaitForSeconds (.0001f);
		if (DragsHandler11B.isShowerDragging) {
			while (DragsHandler11B.isShowerDragging && waterIndex < WaterDrops.Length) {
				yield return new WaitForSeconds (.0001f);
				WaterDrops [waterIndex].SetActive (true);
				waterIndex++;
				// With four drops, drops 0 to 3 come on in turn; after the fourth, all are hidden
				// and the index returns to 0, so the cycle repeats for as long as dragging lasts.
				if (waterIndex == WaterDrops.Length) {
					for (int i = 0; i < WaterDrops.Length; i++) {
						WaterDrops [i].SetActive (false);
					}
					waterIndex = 0;
				}
			}
		}
		StopCoroutine (ShowWaterDropsWhileShowerDragging ());
		StartCoroutine (ShowWaterDropsWhileShowerDragging ());
	}
	public void ResetAllItemsAtStart() {
		Panel.SetActive (false);
		for (int i = 0; i < PanelItems.Length; i++) {
			PanelItems [i].SetActive (false);
		}
	}
}
