using UnityEngine;

/// <summary>
/// Level 13's make-up view (the controller's MakeUp). It opens on the list of the tool that was
/// pressed (Level13Controller.SelectedBottomBarName). A choice stores its id, which the controller's
/// SetMakeupItemsToCharacter puts on the character (id 0 is the first image), and marks the tool's
/// item done with its return flag; the back button is the controller's HideMakeUpBar, which reads
/// the flag to point at the next item. Unlike level 8's bars, nothing is painted here.
/// </summary>
public class MakeUpBar13 : MonoBehaviour
{
	static readonly string[] BottomBars = { "Lipsticks", "BlushOns", "Eyeshades" };

	void OnEnable ()
	{
		foreach (string bar in BottomBars)
			transform.Find (bar).gameObject.SetActive (bar == Level13Controller.SelectedBottomBarName);
	}

	//Item 1
	public void OnLipstickButtons (int id)
	{
		Level13Controller.Lipstick_ID = id;
		ItemCompleted (SharedPreferences.isLevel13Item01Completed, SharedPreferences.L13_BackFromItem01);
	}

	/// <summary>
	/// The pattern over the lipstick; only the lipstick itself completes item 1.
	/// </summary>
	public void OnPatternButtons (int id)
	{
		Level13Controller.Pattern_ID = id;
		SoundManager.Instance.PlayGirlRandomSounds ();
	}

	//Item 3
	public void OnBlushOnButtons (int id)
	{
		Level13Controller.Blushon_ID = id;
		ItemCompleted (SharedPreferences.isLevel13Item03Completed, SharedPreferences.L13_BackFromItem03);
	}

	//Item 4
	public void OnEyeShadeButtons (int id)
	{
		Level13Controller.Eyeshadow_ID = id;
		ItemCompleted (SharedPreferences.isLevel13Item04Completed, SharedPreferences.L13_BackFromItem04);
	}

	void ItemCompleted (string itemKey, string backKey)
	{
		SoundManager.Instance.PlayGirlRandomSounds ();
		PlayerPrefs.SetString (itemKey, "true");
		PlayerPrefs.SetString (backKey, "true");
	}
}
