using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// A level's decorations, each locked until a rewarded video is watched or the full set is
/// purchased, as in Decorations10. It sits on the object named "Decorations"; each level's class
/// names its static unlock array and sizes it for the slots its callers use.
/// </summary>
public abstract class Decorations : MonoBehaviour
{
	public GameObject[] AdImages;
	public GameObject noVideoPopup;
	int CurrentItemNo;
	bool[] LevelDeco;

	/// <summary>
	/// Makes a fresh unlock array, stores it in the level's static field and returns it. AdImages
	/// needs one badge per slot.
	/// </summary>
	protected abstract bool[] NewLevelDeco ();

	void Start ()
	{
		if (Advertisement.isSupported)
		{
			Advertisement.Initialize (GameData.Instance.kUnityAdID, false);
		}
		else
		{
			Debug.Log ("Platform not supported");
		}
	}

	void OnEnable ()
	{
		// Each enable replaces the array, so video unlocks last only while the level is open.
		LevelDeco = NewLevelDeco ();
		// 100 marks "no item chosen".
		CurrentItemNo = 100;
		noVideoPopup.SetActive (false);
	}

	/// <summary>
	/// Runs every frame, so the purchase and video unlocks show on the next frame.
	/// </summary>
	void Update ()
	{
		bool allPurchased = PlayerPrefs.GetString (SharedPreferences.isAllDecorationsPurchased) == "true";
		for (int i = 0; i < LevelDeco.Length; i++)
		{
			if (allPurchased)
			{
				LevelDeco [i] = true;
			}
			AdImages [i].SetActive (!LevelDeco [i]);
		}
	}

	/// <summary>
	/// Shows a Unity Ads video for slot ItemNo; with none ready, the no-video popup instead.
	/// </summary>
	public void ShowVideoAds (int ItemNo)
	{
		CurrentItemNo = ItemNo;
		if (Advertisement.IsReady ())
		{
			ShowOptions options = new ShowOptions ();
			options.resultCallback = AdCallbackhanler;
			Advertisement.Show (null, options);
		}
		else
		{
			noVideoPopup.SetActive (true);
		}
	}

	void AdCallbackhanler (ShowResult result)
	{
		// Only a fully watched video unlocks the slot; a skipped or failed one leaves it locked.
		if (result == ShowResult.Finished)
		{
			Debug.Log ("-- Ad Finished. Rewarding player...");
			LevelDeco [CurrentItemNo] = true;
		}
	}

	public void OKButtonPressed ()
	{
		noVideoPopup.SetActive (false);
	}
}
