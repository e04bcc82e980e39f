/*
 * Shows or hides a power-tool button's lock and video-ad overlay, and opens a store, based on
 * per-level flags saved in PlayerPrefs. Start looks up the Lock and VideoAd children. Every frame,
 * Update calls RemoveGetFreeButtonAndLock, which hides both children once the current level's
 * tool, or the all-tools purchase, is saved as "true", and switches that level's DragsHandler
 * component on or off. A press reaches OnPointerDown, which activates ProToolStore while the
 * level's tool is still locked; on levels 12 to 17 it first saves which button was pressed. The
 * flags are re-read every frame, so a flag saved by other code takes effect on the next frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// IPointerDownHandler makes the EventSystem call OnPointerDown when this object is pressed, which
/// needs an EventSystem and a suitable raycaster in the scene.
/// </summary>
public class ProToolManager : MonoBehaviour, IPointerDownHandler
{
	/// <summary>
	/// GetFreeLock and VideoAdsBtn stay null until Start fills them, and every Update then uses
	/// them.
	/// </summary>
	private GameObject GetFree, GetFreeLock, VideoAdsBtn;
	/// <summary>
	/// Public, so it is set from outside this script. This class only ever activates it and never
	/// hides it again.
	/// </summary>
	public GameObject ProToolStore;
	
	// Use this for initialization
	void Start () 
	{
		// Transform.Find with a plain name searches direct children only. If no child is named
		// Lock or VideoAd, Find returns null and reading .gameObject throws, which leaves these
		// fields null so that every later Update throws too.
		GetFreeLock = gameObject.transform.Find("Lock").gameObject;
		VideoAdsBtn = gameObject.transform.Find("VideoAd").gameObject;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Runs every frame instead of reacting to an event, so an unlock saved anywhere else hides
		// the overlay on the next frame.
		RemoveGetFreeButtonAndLock();
	}
	
	public void OnPointerDown(PointerEventData eventData)  
	{
		// GetInt gives 0 for a missing key, and 0 matches no case below, so a press then does
		// nothing.
		int CurrentLevelNo = PlayerPrefs.GetInt(SharedPreferences.CurrentLevelNo);
		
		// A missing key reads as an empty string, which is not "true", so the all-tools purchase
		// counts as not made until the key is saved.
		if(PlayerPrefs.GetString(SharedPreferences.isAllProToolsPurchased) != "true" && CurrentLevelNo != 1 && CurrentLevelNo != 7)
		{
			/* Skipped Level 01 & Level 07 as it does not need this "ProTools" will Block the levels even if they are un-lock. Only Free PowerTools will be used in Level 01 & 07 */
			
			switch(CurrentLevelNo)
			{
				// Levels 2 to 11 check one flag per level, whichever button is pressed, and do not
				// write the ProTool key. Levels with no case here, such as 16, ignore presses.
				case 2:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool02Unlocked) != "true")
					{ /* Level 2 user have no PowerTools */
						this.ProToolStore.SetActive(true);
					}
				break;
			
				case 3:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool03Unlocked) != "true")
					{ /* Level 3 user have no PowerTools */
						this.ProToolStore.SetActive(true);
					}
				break;
			
				case 4:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool04Unlocked) != "true")
					{ /* Level 4 user have no PowerTools */
						this.ProToolStore.SetActive(true);
					}
				break;
			
				case 5:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool05Unlocked) != "true")
					{ /* Level 5 user have no PowerTools */
						this.ProToolStore.SetActive(true);
					}
				break;

				case 6:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool06Unlocked) != "true")
					{ /* Level 6 user have no PowerTools */
						this.ProToolStore.SetActive(true);
					}
				break;
			
				case 8:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool08Unlocked) != "true")
					{ /* Level 8 user have no PowerTools */
						this.ProToolStore.SetActive(true);
					}
				break;

				case 9:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool09Unlocked) != "true")
					{ /* Level 9 user have no PowerTools */
						this.ProToolStore.SetActive(true);
					}
				break;

				case 10:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool10Unlocked) != "true")
					{ /* Level 10 user have no PowerTools */
						this.ProToolStore.SetActive(true);
					}
				break;

				case 11:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool11Unlocked) != "true")
					{ /* Level 11 user have no PowerTools */
						this.ProToolStore.SetActive(true);
					}
				break;

				case 12:
					// On level 12 only a press on Item7a can open the store; a press on any other
					// object does nothing even while 12A is locked.
					if(gameObject.name == "Item7a") /* Only B Button can be used, it Has no meaning for A */
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool12BUnlocked) != "true")
						{
							// The item choice is saved before the store object is activated, so it
							// is already stored when the store comes on.
							PlayerPrefs.SetString(SharedPreferences.ProTool, "item2");
							this.ProToolStore.SetActive(true);
						}
					}
				break;

				case 13:
					// The button name picks both the flag and the saved choice: Item5a checks the
					// A flag and saves "item1", and Item7a checks the B flag and saves "item2".
					// Levels 14 and 17 follow the same mapping.
					if(gameObject.name == "Item5a") /* A & B Buttons can be used, Need to get 2 free PowerTools */
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool13AUnlocked) != "true")
						{
							PlayerPrefs.SetString(SharedPreferences.ProTool, "item1");
							this.ProToolStore.SetActive(true);
						}
					}
					else if(gameObject.name == "Item7a")
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool13BUnlocked) != "true")
						{
							PlayerPrefs.SetString(SharedPreferences.ProTool, "item2");
							this.ProToolStore.SetActive(true);
						}
					}
				break;

				case 14:
					if(gameObject.name == "Item5a")
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool14AUnlocked) != "true")
						{
							PlayerPrefs.SetString(SharedPreferences.ProTool, "item1");
							this.ProToolStore.SetActive(true);
						}
					}
					else if(gameObject.name == "Item7a")
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool14BUnlocked) != "true")
						{
							PlayerPrefs.SetString(SharedPreferences.ProTool, "item2");
							this.ProToolStore.SetActive(true);
						}
					}
				break;

				case 15:
					// Level 15 behaves like level 12: only Item7a can open the store, using the
					// 15B flag and "item2".
					if(gameObject.name == "Item7a") /* Only B Button can be used, it Has no meaning for A */
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool15BUnlocked) != "true")
						{
							PlayerPrefs.SetString(SharedPreferences.ProTool, "item2");
							this.ProToolStore.SetActive(true);
						}
					}
				break;

				case 17:
					if(gameObject.name == "Item5a")
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool17AUnlocked) != "true")
						{
							PlayerPrefs.SetString(SharedPreferences.ProTool, "item1");
							this.ProToolStore.SetActive(true);
						}
					}
					else if(gameObject.name == "Item7a")
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool17BUnlocked) != "true")
						{
							PlayerPrefs.SetString(SharedPreferences.ProTool, "item2");
							this.ProToolStore.SetActive(true);
						}
					}
				break;
			}
		}
	}

	/// <summary>
	/// Public, and called every frame from Update. For example, on level 3 with isProTool03Unlocked
	/// saved as "true", both children are hidden and DragsHandler03 is enabled; while the flag is
	/// absent, DragsHandler03 is disabled again on every frame, so the item cannot be dragged.
	/// </summary>
	public void RemoveGetFreeButtonAndLock() 
	{ /* Remove Get Free Lock & Button After Unlocked These PowerTools */

		int CurrentLevelNo = PlayerPrefs.GetInt(SharedPreferences.CurrentLevelNo);

		// The all-tools purchase takes priority over every per-level flag and hands drag enabling
		// to EnableDragsHandler.
		if(PlayerPrefs.GetString(SharedPreferences.isAllProToolsPurchased) == "true")
		{ /* User Have All PowerTools */
			VideoAdsBtn.SetActive(false);
			GetFreeLock.SetActive(false);
			
			EnableDragsHandler();
		}
		else
		{
			switch(CurrentLevelNo)
			{
				// Levels 1, 7 and 11 only hide the children; this method switches no DragsHandler
				// on or off for them.
				case 1:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool01Unlocked) == "true")
					{
						VideoAdsBtn.SetActive(false);
						GetFreeLock.SetActive(false);
					}
				break;
			
				case 2:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool02Unlocked) == "true")
					{
						VideoAdsBtn.SetActive(false);
						GetFreeLock.SetActive(false);

						// GetComponent returns null when the component is absent, and setting
						// enabled on null throws, so on levels 2 to 6 and 8 to 10 this object must
						// carry the matching DragsHandler.
						gameObject.GetComponent<DragsHandler02>().enabled = true;
					}
					else
						gameObject.GetComponent<DragsHandler02>().enabled = false;
				break;

				case 3:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool03Unlocked) == "true")
					{
						VideoAdsBtn.SetActive(false);
						GetFreeLock.SetActive(false);

						gameObject.GetComponent<DragsHandler03>().enabled = true;
					}
					else
						gameObject.GetComponent<DragsHandler03>().enabled = false;
				break;

				case 4:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool04Unlocked) == "true")
					{
						VideoAdsBtn.SetActive(false);
						GetFreeLock.SetActive(false);

						gameObject.GetComponent<DragsHandler04>().enabled = true;
					}
					else
						gameObject.GetComponent<DragsHandler04>().enabled = false;
				break;
	
				case 5:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool05Unlocked) == "true")
					{
						VideoAdsBtn.SetActive(false);
						GetFreeLock.SetActive(false);

						gameObject.GetComponent<DragsHandler05>().enabled = true;
					}
					else
						gameObject.GetComponent<DragsHandler05>().enabled = false;
				break;

				case 6:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool06Unlocked) == "true")
					{
						VideoAdsBtn.SetActive(false);
						GetFreeLock.SetActive(false);

						gameObject.GetComponent<DragsHandler06>().enabled = true;
					}
					else
						gameObject.GetComponent<DragsHandler06>().enabled = false;
				break;

				case 7:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool07Unlocked) == "true")
					{
						VideoAdsBtn.SetActive(false);
						GetFreeLock.SetActive(false);
					}
				break;

				case 8:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool08Unlocked) == "true")
					{
						VideoAdsBtn.SetActive(false);
						GetFreeLock.SetActive(false);

						gameObject.GetComponent<DragsHandler08>().enabled = true;
					}
					else
						gameObject.GetComponent<DragsHandler08>().enabled = false;
				break;

				case 9:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool09Unlocked) == "true")
					{
						VideoAdsBtn.SetActive(false);
						GetFreeLock.SetActive(false);

						gameObject.GetComponent<DragsHandler09>().enabled = true;
					}
					else
						gameObject.GetComponent<DragsHandler09>().enabled = false;
				break;

				case 10:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool10Unlocked) == "true")
					{
						VideoAdsBtn.SetActive(false);
						GetFreeLock.SetActive(false);

						gameObject.GetComponent<DragsHandler10>().enabled = true;
					}
					else
						gameObject.GetComponent<DragsHandler10>().enabled = false;
				break;

				case 11:
					if(PlayerPrefs.GetString(SharedPreferences.isProTool11Unlocked) == "true")
					{
						VideoAdsBtn.SetActive(false);
						GetFreeLock.SetActive(false);
					}
				break;

				case 12:
					// On level 12 the unlock alone only hides the children. Enabling dragging also
					// needs Item04 completed for Item5a, or Item06 completed for Item7a. Until
					// then the handler is left in whatever state it has.
					if(gameObject.name == "Item5a")
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool12AUnlocked) == "true")
						{ /* User Have ProTool12A */
							VideoAdsBtn.SetActive(false);
							GetFreeLock.SetActive(false);

							if(PlayerPrefs.GetString(SharedPreferences.isLevel12Item04Completed) == "true")
							{
								gameObject.GetComponent<DragsHandler12>().enabled = true;
							}
						}
					}
					else if(gameObject.name == "Item7a")
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool12BUnlocked) == "true")
						{ /* User Have ProTool12B */
							VideoAdsBtn.SetActive(false);
							GetFreeLock.SetActive(false);

							if(PlayerPrefs.GetString(SharedPreferences.isLevel12Item06Completed) == "true")
							{
								gameObject.GetComponent<DragsHandler12>().enabled = true;
							}
						}
					}
					else
						gameObject.GetComponent<DragsHandler12>().enabled = false;
				break;

				case 13:
					// On level 13 the unlock enables dragging directly, with no completion check,
					// unlike the all-tools path in EnableDragsHandler.
					if(gameObject.name == "Item5a")
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool13AUnlocked) == "true")
						{ /* User Have ProTool13A */
							VideoAdsBtn.SetActive(false);
							GetFreeLock.SetActive(false);

							gameObject.GetComponent<DragsHandler13>().enabled = true;
						}
					}
					else if(gameObject.name == "Item7a")
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool13BUnlocked) == "true")
						{ /* User Have ProTool13B */
							VideoAdsBtn.SetActive(false);
							GetFreeLock.SetActive(false);

							gameObject.GetComponent<DragsHandler13>().enabled = true;
						}
					}
					else
						gameObject.GetComponent<DragsHandler13>().enabled = false;
				break;

				// Levels 14 and 17 only hide the children and switch no DragsHandler on or off.
				case 14:
					if(gameObject.name == "Item5a")
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool14AUnlocked) == "true")
						{ /* User Have ProTool14A */
							VideoAdsBtn.SetActive(false);
							GetFreeLock.SetActive(false);
						}
					}
					else if(gameObject.name == "Item7a")
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool14BUnlocked) == "true")
						{ /* User Have ProTool14B */
							VideoAdsBtn.SetActive(false);
							GetFreeLock.SetActive(false);
						}
					}
				break;

				case 15:
					if(gameObject.name == "Item5a")
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool15AUnlocked) == "true")
						{ /* User Have ProTool15A */
							VideoAdsBtn.SetActive(false);
							GetFreeLock.SetActive(false);

							// Level 15 follows the level 12 pattern, with the same split between
							// Item04 and Item06.
							if(PlayerPrefs.GetString(SharedPreferences.isLevel15Item04Completed) == "true")
							{
								gameObject.GetComponent<DragsHandler15>().enabled = true;
							}
						}
					}
					else if(gameObject.name == "Item7a")
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool15BUnlocked) == "true")
						{ /* User Have ProTool15B */
							VideoAdsBtn.SetActive(false);
							GetFreeLock.SetActive(false);

							if(PlayerPrefs.GetString(SharedPreferences.isLevel15Item06Completed) == "true")
							{
								gameObject.GetComponent<DragsHandler15>().enabled = true;
							}
						}
					}
					else
						gameObject.GetComponent<DragsHandler15>().enabled = false;
				break;

				case 17:
					if(gameObject.name == "Item5a")
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool17AUnlocked) == "true")
						{ /* User Have ProTool17A */
							VideoAdsBtn.SetActive(false);
							GetFreeLock.SetActive(false);
						}
					}
					else if(gameObject.name == "Item7a")
					{
						if(PlayerPrefs.GetString(SharedPreferences.isProTool17BUnlocked) == "true")
						{ /* User Have ProTool17B */
							VideoAdsBtn.SetActive(false);
							GetFreeLock.SetActive(false);
						}
					}
				break;
			}
		}
	}

	/// <summary>
	/// Reached from this class only through the all-tools branch, so it runs every frame once that
	/// purchase is saved. It only ever enables and never disables. Levels 1, 7, 11, 14, 17 and any
	/// level without a case get no handler enabled here.
	/// </summary>
	public void EnableDragsHandler() 
	{
		int CurrentLevelNo = PlayerPrefs.GetInt(SharedPreferences.CurrentLevelNo);

		switch(CurrentLevelNo)
		{
			case 2:
				gameObject.GetComponent<DragsHandler02>().enabled = true;
			break;
			
			case 3:
				gameObject.GetComponent<DragsHandler03>().enabled = true;
			break;
			
			case 4:
				gameObject.GetComponent<DragsHandler04>().enabled = true;
			break;
	
			case 5:
				gameObject.GetComponent<DragsHandler05>().enabled = true;
			break;

			case 6:
				gameObject.GetComponent<DragsHandler06>().enabled = true;
			break;

			case 8:
				gameObject.GetComponent<DragsHandler08>().enabled = true;
			break;

			case 9:
				gameObject.GetComponent<DragsHandler09>().enabled = true;
			break;

			case 10:
				gameObject.GetComponent<DragsHandler10>().enabled = true;
			break;

			// With everything bought, levels 12, 13 and 15 wait for the level's Item04 to be
			// completed, or Item06 for the Item7a button on levels 12 and 15.
			case 12:
				if(PlayerPrefs.GetString(gameObject.name == "Item7a" ? SharedPreferences.isLevel12Item06Completed : SharedPreferences.isLevel12Item04Completed) == "true")
				{
					gameObject.GetComponent<DragsHandler12>().enabled = true;
				}
			break;

			case 13:
				// Level 13 checks Item04 for every button name, including Item7a.
				if(PlayerPrefs.GetString(SharedPreferences.isLevel13Item04Completed) == "true")
				{
					gameObject.GetComponent<DragsHandler13>().enabled = true;
				}
			break;

			case 15:
				if(PlayerPrefs.GetString(gameObject.name == "Item7a" ? SharedPreferences.isLevel15Item06Completed : SharedPreferences.isLevel15Item04Completed) == "true")
				{
					gameObject.GetComponent<DragsHandler15>().enabled = true;
				}
			break;
		}
	}
}
