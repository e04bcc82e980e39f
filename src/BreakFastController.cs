using UnityEngine;
using System.Collections;

/// <summary>
/// Level 1 breakfast popup. The three corn pieces, the milk and the spoon are dragged into the bowl,
/// and ItemBreakFast reports each arrival in PlayerPrefs. Once all five are in, the breakfast is
/// ready for the side bar and the popup closes itself.
/// </summary>
public class BreakFastController : MonoBehaviour
{
	/// <summary>
	/// The tagged drag images of Corn1, Corn2, Corn3, Milk and Spoon, in that order. ItemBreakFast
	/// sends each back to the position saved here.
	/// </summary>
	public GameObject[] DraggingItems;
	/// <summary>
	/// Holds one hidden child per piece, named as its tag, shown once that piece is in the bowl.
	/// </summary>
	public GameObject Bowl;

	public static bool isBreakFastPopupClosed;

	bool isBreakFastMade;

	static readonly string[] ItemNames = { "Corn1", "Corn2", "Corn3", "Milk", "Spoon" };
	static readonly string[] PositionKeys = { SharedPreferences.Corn1Position, SharedPreferences.Corn2Position, SharedPreferences.Corn3Position, SharedPreferences.MilkPosition, SharedPreferences.SpoonPosition };
	static readonly string[] ReachedKeys = { SharedPreferences.Corn1ReachedBowl, SharedPreferences.Corn2ReachedBowl, SharedPreferences.Corn3ReachedBowl, SharedPreferences.MilkReachedBowl, SharedPreferences.SpoonReachedBowl };

	/// <summary>
	/// Every opening starts from an empty bowl, with the positions of that opening saved.
	/// </summary>
	void OnEnable ()
	{
		SaveAllPositions ();
		ResetAllObjectsAtStart ();
	}

	/// <summary>
	/// The reached flags stay "true" until the next opening, so a piece dropped twice still counts
	/// once.
	/// </summary>
	void Update ()
	{
		if (isBreakFastMade)
			return;

		int NoOfItemsInBowl = 0;
		for (int i = 0; i < ItemNames.Length; i++)
		{
			if (PlayerPrefs.GetString (ReachedKeys [i]) == "true")
			{
				Bowl.gameObject.transform.Find (ItemNames [i]).gameObject.SetActive (true);
				NoOfItemsInBowl++;
			}
		}
		if (NoOfItemsInBowl == ItemNames.Length)
		{
			isBreakFastMade = true;
			StartCoroutine (CloseBreakFastPopupAfterCompletion ());
		}
	}

	/// <summary>
	/// The breakfast is marked ready at once, so the side bar item turns draggable as the popup
	/// closes 1.5 s later.
	/// </summary>
	IEnumerator CloseBreakFastPopupAfterCompletion ()
	{
		Debug.Log ("Level1: BreakFast is Ready.");
		PlayerPrefs.SetString (SharedPreferences.isBreakFastReady, "true");
		SoundManager.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundManager.Instance.ReadyBreakfast);
		yield return new WaitForSeconds (1.5f);
		CloseBreakFastPopup ();
	}

	/// <summary>
	/// Also the close button. Closing unfinished keeps nothing: the next opening starts again.
	/// </summary>
	public void CloseBreakFastPopup ()
	{
		Debug.Log ("Level1: BreakFast Popup Closed.");
		isBreakFastPopupClosed = true;
		gameObject.SetActive (false);
	}

	public void SaveAllPositions ()
	{
		for (int i = 0; i < ItemNames.Length; i++)
			PlayerPrefs.SetString (PositionKeys [i], DraggingItems [i].transform.position.ToString ());
	}

	public void ResetAllObjectsAtStart ()
	{
		isBreakFastMade = false;
		for (int i = 0; i < ItemNames.Length; i++)
		{
			PlayerPrefs.SetString (ReachedKeys [i], "false");
			Bowl.gameObject.transform.Find (ItemNames [i]).gameObject.SetActive (false);
		}
	}
}
