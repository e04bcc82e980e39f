/*
 * Reveals a panel and three items in timed steps on each enable, then stores the world positions
 * of three nested dragging objects in PlayerPrefs. Separately, while DragsHandler11A reports a
 * shower drag, it turns water drops on one per step and hides them all after the last one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ShampooPanel : MonoBehaviour {
	public GameObject Panel;
	public GameObject[] PanelItems;
	public GameObject[] WaterDrops;
	int waterIndex;
	// Use this for initialization
	void Start () {
		
	}
	void OnEnable () {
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
		// The count is hard-coded to three, so PanelItems needs at least three entries, and any
		// entries beyond the third are never shown or hidden.
		for(int i = 0; i < 3; i++) {
			yield return new WaitForSeconds (.25f);
			PanelItems [i].SetActive (true);
		}
		SaveAllPositions ();
	}
	IEnumerator ShowWaterDropsWhileShowerDragging() {
		yield return new WaitForSeconds (.0001f);
		if (DragsHandler11A.isShowerDragging) {
			while (DragsHandler11A.isShowerDragging && waterIndex < WaterDrops.Length) {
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
		// Starting a fresh copy keeps the flag being polled: the loop above exits only when
		// dragging stops, because the index wraps to 0 before it can reach the length.
		StopCoroutine (ShowWaterDropsWhileShowerDragging ());
		StartCoroutine (ShowWaterDropsWhileShowerDragging ());
	}

	public void SaveAllPositions() {
		// Each position is stored as Vector3.ToString text under a SharedPreferences key, and the
		// next two lines follow the same child path.
		PlayerPrefs.SetString(SharedPreferences.Level11A1Position, Panel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Item1").gameObject.transform.Find("Item1a").gameObject.transform.Find("Item1aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.Level11A2Position, Panel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Item2").gameObject.transform.Find("Item2a").gameObject.transform.Find("Item2aDragging").position.ToString());
		PlayerPrefs.SetString(SharedPreferences.Level11A3Position, Panel.gameObject.transform.Find("PanelDrag").gameObject.transform.Find("Item3").gameObject.transform.Find("Item3a").gameObject.transform.Find("Item3aDragging").position.ToString());
	}
	public void ResetAllItemsAtStart() {
		Panel.SetActive (false);
		for (int i = 0; i < 3; i++) {
			PanelItems [i].SetActive (false);
		}
	}
}
