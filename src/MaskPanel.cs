/*
 * Reveals a panel and its items in timed steps each time the object is enabled. While
 * DragsHandler11D reports a shower drag, it shows water drops one by one and hides them all once
 * the last one is on. OnEnable resets the drop counter and hides the items before it starts both
 * coroutines, so each re-enable replays the reveal.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class MaskPanel : MonoBehaviour {
	public GameObject[] WaterDrops;
	public GameObject[] PanelItems;
	public GameObject Panel;
	int waterIndex;
	// Use this for initialization
	void Start () {
		
	}

	void OnEnable() {
		waterIndex = 0;
		ResetAllItemsAtStart();
		StartCoroutine (ShowPanelItems ());
		StartCoroutine(ShowWaterDropsWhileShowerDragging ());
	}
	// Update is called once per frame
	void Update () {

	}
	IEnumerator ShowPanelItems() {
		yield return new WaitForSeconds (.75f);
		Panel.SetActive (true);
		// The panel shows at 0.75 s, then each item follows 0.25 s apart: with three items, at
		// 1.0, 1.25 and 1.5 s.
		for (int i = 0; i < PanelItems.Length; i++) {
			yield return new WaitForSeconds (.25f);
			PanelItems [i].SetActive (true);
		}
	}
	IEnumerator ShowWaterDropsWhileShowerDragging() {
		yield return new WaitForSeconds (.0001f);
		if (DragsHandler11D.isShowerDragging) {
			while (DragsHandler11D.isShowerDragging && waterIndex < WaterDrops.Length) {
				yield return new WaitForSeconds (.0001f);
				WaterDrops [waterIndex].SetActive (true);
				waterIndex++;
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
