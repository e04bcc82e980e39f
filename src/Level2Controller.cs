using UnityEngine;
using System.Collections;

/// <summary>
/// Level 2 controller, as far as the level-2 scripts in the repository need it: it saves the start
/// positions that Item02 sends the dragged items back to, and turns the "Reached" flags that Item02
/// writes for the muds, dents and cracks into the "Removed" statics that TutorialManager02 reads,
/// and the jewellery box and ring box drops of items 4 and 5 into their "Completed" keys.
/// </summary>
public class Level2Controller : MonoBehaviour {

	public GameObject SidePanel;
	public GameObject RingSelectButton;

	public static bool Mud01Removed, Mud02Removed, Mud03Removed, Mud04Removed;
	public static bool Dent01Removed, Dent02Removed, Dent03Removed;
	public static bool Crack01Removed, Crack02Removed, Crack03Removed, Crack04Removed;

	void Start () {
		PlayerPrefs.SetInt (SharedPreferences.CurrentLevelNo, 2);
		ResetAllItemsAtStart ();
		SaveAllPositions ();
	}

	void OnEnable () {
		StartCoroutine (RemoveInjuries ());
	}

	/// <summary>
	/// Self-restarting poll. Each "Reached" flag is cleared as it is read, so one drop removes its
	/// injury once. The hint of that tool is shown again for what is left, and once every injury of
	/// a kind is gone its checklist item is marked done and the hint hidden.
	/// </summary>
	IEnumerator RemoveInjuries () {
		yield return new WaitForSeconds (0.1f);
		bool mud = false, dent = false, crack = false;

		if (Reached (SharedPreferences.Mud01Reached)) mud = Mud01Removed = true;
		if (Reached (SharedPreferences.Mud02Reached)) mud = Mud02Removed = true;
		if (Reached (SharedPreferences.Mud03Reached)) mud = Mud03Removed = true;
		if (Reached (SharedPreferences.Mud04Reached)) mud = Mud04Removed = true;

		if (Reached (SharedPreferences.Dent01Reached)) dent = Dent01Removed = true;
		if (Reached (SharedPreferences.Dent02Reached)) dent = Dent02Removed = true;
		if (Reached (SharedPreferences.Dent03Reached)) dent = Dent03Removed = true;

		if (Reached (SharedPreferences.Crack01Reached)) crack = Crack01Removed = true;
		if (Reached (SharedPreferences.Crack02Reached)) crack = Crack02Removed = true;
		if (Reached (SharedPreferences.Crack03Reached)) crack = Crack03Removed = true;
		if (Reached (SharedPreferences.Crack04Reached)) crack = Crack04Removed = true;

		if (Reached (SharedPreferences.Level02MainBarItem04Reached)) PlayerPrefs.SetString (SharedPreferences.isLevel02Item04Completed, "true");
		if (Reached (SharedPreferences.Level02MainBarItem05Reached)) PlayerPrefs.SetString (SharedPreferences.isLevel02Item05Completed, "true");

		if (mud)
			MoveTutorialOn (2, SharedPreferences.isLevel02Item01Completed, Mud01Removed && Mud02Removed && Mud03Removed && Mud04Removed);
		if (dent)
			MoveTutorialOn (3, SharedPreferences.isLevel02Item02Completed, Dent01Removed && Dent02Removed && Dent03Removed);
		if (crack)
			MoveTutorialOn (4, SharedPreferences.isLevel02Item03Completed, Crack01Removed && Crack02Removed && Crack03Removed && Crack04Removed);

		StopCoroutine (RemoveInjuries ());
		StartCoroutine (RemoveInjuries ());
	}

	bool Reached (string key) {
		if (PlayerPrefs.GetString (key) != "true")
			return false;
		PlayerPrefs.SetString (key, "false");
		return true;
	}

	void MoveTutorialOn (int id, string itemCompleted, bool allRemoved) {
		if (allRemoved) {
			PlayerPrefs.SetString (itemCompleted, "true");
			TutorialManager02.StopTutorial (id);
		} else {
			TutorialManager02.StartTutorial (id);
		}
	}

	public void SaveAllPositions () {
		PlayerPrefs.SetString (SharedPreferences.Level02MainBarItem01Position, SidePanel.gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainBarItem1").gameObject.transform.Find ("Item1a").gameObject.transform.Find ("Item1aDragging").position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.Level02MainBarItem02Position, SidePanel.gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainBarItem2").gameObject.transform.Find ("Item2a").gameObject.transform.Find ("Item2aDragging").position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.Level02MainBarItem03Position, SidePanel.gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainBarItem3").gameObject.transform.Find ("Item3a").gameObject.transform.Find ("Item3aDragging").position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.Level02MainBarItem04Position, SidePanel.gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainBarItem4").gameObject.transform.Find ("Item4a").gameObject.transform.Find ("Item4aDragging").position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.Level02MainBarItem05Position, SidePanel.gameObject.transform.Find ("PanelDrag").gameObject.transform.Find ("MainBarItem5").gameObject.transform.Find ("Item5a").gameObject.transform.Find ("Item5aDragging").position.ToString ());
		PlayerPrefs.SetString (SharedPreferences.RingSelectButtonPosition, RingSelectButton.transform.position.ToString ());
	}

	/// <summary>
	/// The statics outlive the level and the keys the session, so both are cleared on every start;
	/// a stale "Reached" would otherwise remove an injury nobody cleaned.
	/// </summary>
	public void ResetAllItemsAtStart () {
		foreach (string key in new string[] { SharedPreferences.Mud01Reached, SharedPreferences.Mud02Reached, SharedPreferences.Mud03Reached, SharedPreferences.Mud04Reached,
			SharedPreferences.Dent01Reached, SharedPreferences.Dent02Reached, SharedPreferences.Dent03Reached,
			SharedPreferences.Crack01Reached, SharedPreferences.Crack02Reached, SharedPreferences.Crack03Reached, SharedPreferences.Crack04Reached,
			SharedPreferences.Level02MainBarItem04Reached, SharedPreferences.Level02MainBarItem05Reached })
			PlayerPrefs.SetString (key, "false");
		Mud01Removed = Mud02Removed = Mud03Removed = Mud04Removed = false;
		Dent01Removed = Dent02Removed = Dent03Removed = false;
		Crack01Removed = Crack02Removed = Crack03Removed = Crack04Removed = false;
		PlayerPrefs.SetString (SharedPreferences.isLevel02Item01Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel02Item02Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel02Item03Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel02Item04Completed, "false");
		PlayerPrefs.SetString (SharedPreferences.isLevel02Item05Completed, "false");
	}
}
