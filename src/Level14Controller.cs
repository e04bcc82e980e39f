/*
 * Runs a dress-up level in which the player picks items in seven categories for a character, and
 * tracks which categories are done. OnEnable shows the top bar and side panel, picks a tutorial
 * layout by device type, and starts two self-restarting coroutines: one makes the eyes blink and
 * one polls for completion. A side-panel button leads through OnMainBarButtons to a coroutine that
 * swaps the panel for one category bar. Item handlers in that bar change a sprite on a child of
 * MainCharacter and write "true" to that category's ItemNN key in PlayerPrefs. Those seven string
 * keys are the shared state read by the target book, HideActiveBar and LevelCompleted.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Level14Controller : MonoBehaviour
{
	/// <summary>
	/// Switched between ScreenSpaceCamera in Start and ScreenSpaceOverlay in ShowGameOver, and
	/// hidden when the game-over canvas is shown.
	/// </summary>
	public Canvas Level14Canvas;
	public Canvas GameOverCanvas;
	public GameObject MainSidePanel;
	public GameObject MainCharacter;	
	/// <summary>
	/// Opened instead of a category bar when the bracelet or shoes category is still locked.
	/// </summary>
	public GameObject ProToolStore;
	/// <summary>
	/// Indices 0 to 6 follow the Item01 to Item07 keys, and at least seven entries are needed
	/// because several loops run i from 0 to 6.
	/// </summary>
	public GameObject[] TargetBookTicks;
	/// <summary>
	/// Index 0 is the short burst shown after each item pick, and index 1 is the larger effect used
	/// when the target book is full and when the level is won.
	/// </summary>
	public GameObject[] Particles;
	/// <summary>
	/// Revealed one by one in array order by ShowSidePanelAndCharacter, which expects at least
	/// seven entries.
	/// </summary>
	public GameObject[] MainSidePanelItems;

	/// <summary>
	/// Assigned from Particles on every OnEnable, so any class can reach the same effect objects
	/// without a reference to this component.
	/// </summary>
	public static GameObject[] ParticlesStatic;

	private Vector3 mousePos;

	/// <summary>
	/// Unity calls OnEnable before Start, but Start still runs before the first frame update. The
	/// keys are therefore reset before LevelCompleted ends its first 0.1 s wait. Start runs once
	/// per component, so re-enabling the object does not reset progress.
	/// </summary>
	void Start () 
	{	
		Debug.LogError("Level14 is Activated.");

		Level14Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;

		// Switches the shared music source to the third background clip and loops it for the whole
		// level.
		MusicBase.Instance.GetComponent<AudioSource>().loop = true;
		MusicBase.Instance.GetComponent<AudioSource>().clip = MusicBase.Instance.Background[2];
		MusicBase.Instance.GetComponent<AudioSource>().Play();
		ResetAllItemsAtStart();
	}

	/// <summary>
	/// Runs on every activation. Coroutines stop when the GameObject is deactivated, so the blink
	/// loop and the completion poll are started again here.
	/// </summary>
	void OnEnable()
	{
		PlayerPrefs.SetInt(SharedPreferences.CurrentLevelNo, 14);
		ParticlesStatic = Particles;
		HideLevel14Story();

		// Any result other than the exact string "iphone" selects the iPad tutorial layout.
		if(MainMenuController.CheckDeviceType() == "iphone")
		{
			Level14Canvas.gameObject.transform.Find("MainTutorial").gameObject.transform.Find("iPhone").gameObject.SetActive(true);
		}
		else
		{
			Level14Canvas.gameObject.transform.Find("MainTutorial").gameObject.transform.Find("iPad").gameObject.SetActive(true);
		}

		StartCoroutine(RunEyesAnimation());
		StartCoroutine(LevelCompleted());
	}

	/// <summary>
	/// Puts this object's transform at the mouse position in viewport space, where the screen spans
	/// 0 to 1 on each axis. On a 1920x1080 screen, a mouse at (960, 540) gives (0.5, 0.5).
	/// </summary>
	void Update()
	{
		transform.position = Camera.main.ScreenToViewportPoint(Input.mousePosition);
		mousePos = transform.position;
		if(Input.GetKeyDown(KeyCode.Mouse0))
		{
			
		}
	}

	/// <summary>
	/// Waits 5 s, shows the closed-eye sprite (index 1) for 0.35 s, restores the open-eye sprite
	/// (index 0), and starts a fresh copy of itself. The blink therefore repeats about every 5.35 s
	/// for as long as the object stays active.
	/// </summary>
	IEnumerator RunEyesAnimation()
	{
		yield return new WaitForSeconds(5.0f);
		MainCharacter.gameObject.transform.Find("Eyes").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.EyesImage[1]);
		yield return new WaitForSeconds(0.35f);
		MainCharacter.gameObject.transform.Find("Eyes").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.EyesImage[0]);
		StopCoroutine(RunEyesAnimation());
		StartCoroutine(RunEyesAnimation());
	}

	/// <summary>
	/// Makes the play UI visible, then hands off to the timed reveal of the panel items and the
	/// character.
	/// </summary>
	public void HideLevel14Story()
	{
		MainSidePanel.SetActive(true);
		Level14Canvas.gameObject.transform.Find("TopBar").gameObject.SetActive(true);
		Level14Canvas.gameObject.transform.Find("TargetButton").gameObject.SetActive(true);
		StartCoroutine(ShowSidePanelAndCharacter());
	}

	/// <summary>
	/// Button id 1 goes home; any other id opens the store popup. Before loading SpecialScene, the
	/// destination scene name is stored under LoadedScene.
	/// </summary>
	public void onTopBarButtons(int id)
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		if(id == 1)
		{
			Debug.Log("Level14: HomeButton Pressed.");
			PlayerPrefs.SetString(SharedPreferences.LoadedScene, "LevelScreenScene");
			Application.LoadLevel("SpecialScene");
		}
		else 
		{
			Debug.Log("Level14: StoreButton Pressed.");
			Level14Canvas.gameObject.transform.Find("StorePopup").gameObject.SetActive(true);
		}
	}

	public void showTargetBook()
	{	
		Debug.Log("Level14: TargetBook Opened.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		StartCoroutine(OpenTargetBook());
	}

	/// <summary>
	/// Opens the book after 0.5 s and then adds one tick per finished category, each 0.2 s after
	/// the last. If only items 1 and 3 are done, ticks 0 and 2 appear 0.2 s apart. When all seven
	/// keys read "true", Particles[1] is also shown 0.5 s later.
	/// </summary>
	IEnumerator OpenTargetBook()
	{
		yield return new WaitForSeconds(0.5f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		Level14Canvas.gameObject.transform.Find("TargetBook").gameObject.SetActive(true);
		if(PlayerPrefs.GetString(SharedPreferences.isLevel14Item01Completed) == "true")
		{
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[0].SetActive(true);
		}
		if(PlayerPrefs.GetString(SharedPreferences.isLevel14Item02Completed) == "true")
		{
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[1].SetActive(true);
		}
		if(PlayerPrefs.GetString(SharedPreferences.isLevel14Item03Completed) == "true")
		{
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[2].SetActive(true);
		}
		if(PlayerPrefs.GetString(SharedPreferences.isLevel14Item04Completed) == "true")
		{
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[3].SetActive(true);
		}
		if(PlayerPrefs.GetString(SharedPreferences.isLevel14Item05Completed) == "true")
		{
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[4].SetActive(true);
		}
		if(PlayerPrefs.GetString(SharedPreferences.isLevel14Item06Completed) == "true")
		{
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[5].SetActive(true);
		}
		if(PlayerPrefs.GetString(SharedPreferences.isLevel14Item07Completed) == "true")
		{
			yield return new WaitForSeconds(0.2f);
			TargetBookTicks[6].SetActive(true);
		}
		if(PlayerPrefs.GetString(SharedPreferences.isLevel14Item01Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel14Item02Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel14Item03Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel14Item04Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel14Item05Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel14Item06Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel14Item07Completed) == "true")
		{
			yield return new WaitForSeconds(0.5f);
			Particles[1].SetActive(true);
		}
	}

	/// <summary>
	/// Clears every tick so the next OpenTargetBook replays them from an empty book.
	/// </summary>
	public void HideTargetBook()
	{	
		Debug.Log("Level14: TargetBook Closed.");
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		for(int i = 0;i < 7;i++)
		{
			TargetBookTicks[i].SetActive(false);
		}
		Level14Canvas.gameObject.transform.Find("TargetBook").gameObject.SetActive(false);
	}

	/// <summary>
	/// Timed reveal: the background appears after 0.5 s, then the seven items come in 0.15 s apart
	/// (1.05 s), then there is a 1 s pause. After that the eyes are reset to the open sprite before
	/// the character is shown, and tutorial step 1 starts, about 2.55 s after the call.
	/// </summary>
	IEnumerator ShowSidePanelAndCharacter()
	{
		MainSidePanel.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		MainSidePanel.gameObject.transform.Find("BG").gameObject.SetActive(true);

		for(int i = 0;i < 7; i++)
		{
			yield return new WaitForSeconds(0.15f);
			MainSidePanelItems[i].SetActive(true);
		}
		yield return new WaitForSeconds(1f);
		MainCharacter.gameObject.transform.Find("Eyes").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.EyesImage[0]);
		MainCharacter.SetActive(true);
		TutorialManagerMain14.Instance.StartTutorial(1);
	}

	/// <summary>
	/// Button names "Item1a" to "Item7a" choose the category. Any other name only stops the
	/// tutorials and plays the click.
	/// </summary>
	public void OnMainBarButtons(string btnName)
	{	
		StopAllMainTutorials();
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		switch(btnName)
		{
			case "Item1a":
				StartCoroutine(ShowDressBar());
				break;

			case "Item2a":   
				StartCoroutine(ShowHairBar());
				break;

			case "Item3a":   
				StartCoroutine(ShowHairBandBar());
				break;

			case "Item4a":   
				StartCoroutine(ShowNecklaceBar());
				break;

			case "Item5a": 
				// The bracelet bar opens if its own unlock key or the all-tools key is "true".
				// Otherwise "item1" is written to the ProTool key and the store is opened, which
				// tells it which tool was asked for.
				if(PlayerPrefs.GetString(SharedPreferences.isProTool14AUnlocked) == "true" || PlayerPrefs.GetString(SharedPreferences.isAllProToolsPurchased) == "true")
				{	
					StartCoroutine(ShowBraceletBar());
				}
				else
				{
					PlayerPrefs.SetString(SharedPreferences.ProTool,"item1");
					ProToolStore.SetActive(true);
				}
				break;

			case "Item6a":   
				StartCoroutine(ShowHandbagBar());
				break;
				
			case "Item7a":  
				// Same gate for shoes, using the second unlock key and writing "item2" to ProTool.
				if(PlayerPrefs.GetString(SharedPreferences.isProTool14BUnlocked) == "true" || PlayerPrefs.GetString(SharedPreferences.isAllProToolsPurchased) == "true"  )
				{	
					StartCoroutine(ShowShoesBar());
				}
				else
				{
					PlayerPrefs.SetString(SharedPreferences.ProTool,"item2");
					ProToolStore.SetActive(true);
				}
				break;
		}
	}

	/// <summary>
	/// The seven Show*Bar coroutines share one pattern: hide the side panel after 0.1 s, wait 0.75
	/// s, then show the bar and make its "Top" child button non-interactable. HideActiveBar later
	/// finds the open bar by checking which one is activeInHierarchy.
	/// </summary>
	private IEnumerator ShowDressBar()
	{
		yield return new WaitForSeconds(0.1f);
		MainSidePanel.SetActive(false);
		yield return new WaitForSeconds(0.75f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		Level14Canvas.gameObject.transform.Find("DressSideBar").gameObject.SetActive(true);
		Level14Canvas.gameObject.transform.Find("DressSideBar").gameObject.transform.Find("Top").GetComponent<Button>().interactable = false;
	}

	private IEnumerator ShowHairBar()
	{
		yield return new WaitForSeconds(0.1f);
		MainSidePanel.SetActive(false);
		yield return new WaitForSeconds(0.75f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		Level14Canvas.gameObject.transform.Find("HairSideBar").gameObject.SetActive(true);
		Level14Canvas.gameObject.transform.Find("HairSideBar").gameObject.transform.Find("Top").GetComponent<Button>().interactable = false;
	}

	private IEnumerator ShowHairBandBar()
	{
		yield return new WaitForSeconds(0.1f);
		MainSidePanel.SetActive(false);
		yield return new WaitForSeconds(0.75f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		Level14Canvas.gameObject.transform.Find("HairBandSideBar").gameObject.SetActive(true);
		Level14Canvas.gameObject.transform.Find("HairBandSideBar").gameObject.transform.Find("Top").GetComponent<Button>().interactable = false;
	}

	private IEnumerator ShowNecklaceBar()
	{
		yield return new WaitForSeconds(0.1f);
		MainSidePanel.SetActive(false);
		yield return new WaitForSeconds(0.75f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		Level14Canvas.gameObject.transform.Find("NecklaceSideBar").gameObject.SetActive(true);
		Level14Canvas.gameObject.transform.Find("NecklaceSideBar").gameObject.transform.Find("Top").GetComponent<Button>().interactable = false;
	}

	private IEnumerator ShowBraceletBar()
	{
		yield return new WaitForSeconds(0.1f);
		MainSidePanel.SetActive(false);
		yield return new WaitForSeconds(0.75f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		Level14Canvas.gameObject.transform.Find("BraceletSideBar").gameObject.SetActive(true);
		Level14Canvas.gameObject.transform.Find("BraceletSideBar").gameObject.transform.Find("Top").GetComponent<Button>().interactable = false;
	}

	private IEnumerator ShowHandbagBar()
	{
		yield return new WaitForSeconds(0.1f);
		MainSidePanel.SetActive(false);
		yield return new WaitForSeconds(0.75f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		Level14Canvas.gameObject.transform.Find("HandBagSideBar").gameObject.SetActive(true);
		Level14Canvas.gameObject.transform.Find("HandBagSideBar").gameObject.transform.Find("Top").GetComponent<Button>().interactable = false;
	}

	private IEnumerator ShowShoesBar()
	{
		yield return new WaitForSeconds(0.1f);
		MainSidePanel.SetActive(false);
		yield return new WaitForSeconds(0.75f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open);
		Level14Canvas.gameObject.transform.Find("ShoesSideBar").gameObject.SetActive(true);
		Level14Canvas.gameObject.transform.Find("ShoesSideBar").gameObject.transform.Find("Top").GetComponent<Button>().interactable = false;
	}

	//DressSideBar
	public void OnClickDress(int id)
	{	
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		// temp indexes Decorations17.Level17Deco and is passed to ShowVideoAds; id itself indexes
		// DressImage. For id 4, temp is 1. id 2 is special-cased to 0, because id - 3 would give
		// -1.
		int temp = id - 3;
		if(id == 2)
			temp = id - 2;
		
		// Only even ids check the unlock flag; odd ids apply straight away. A locked even id shows
		// a video ad and does not change the dress or the completion key.
		if(id % 2 == 0)
		{	
			if(Decorations17.Level17Deco[temp])
			{
				MainCharacter.gameObject.transform.Find("Dress").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.DressImage[id]);
				SoundManager.Instance.PlayGirlRandomSounds();
				PlayerPrefs.SetString(SharedPreferences.isLevel14Item01Completed,"true");
				StartCoroutine(ShowPopUpParticles());
			}
			else
			{
				GameObject.Find("Decorations").GetComponent<Decorations17>().ShowVideoAds(temp);
			}
		}
		else
		{
			MainCharacter.gameObject.transform.Find("Dress").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.DressImage[id]);
			SoundManager.Instance.PlayGirlRandomSounds();
			PlayerPrefs.SetString(SharedPreferences.isLevel14Item01Completed,"true");
			StartCoroutine(ShowPopUpParticles());
		}
	}

	//HairSideBar
	public void OnClickHair(int id)
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		// Hair maps ids to flags 8 and up: id 2 gives 8, id 4 gives 9, and id 6 gives 11.
		int temp = id + 5;
		if(id == 2)
			temp = id + 6;
		if(id % 2 == 0)
		{
			if(Decorations17.Level17Deco[temp])
			{
				MainCharacter.gameObject.transform.Find("Hairs").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.HairImage[id]);
				SoundManager.Instance.PlayGirlRandomSounds();
				// Hair is the only key that LevelCompleted sets back to "false", so picking hair
				// again is needed before completion can fire a second time.
				PlayerPrefs.SetString(SharedPreferences.isLevel14Item02Completed,"true");
				StartCoroutine(ShowPopUpParticles());
			}
			else
			{
				GameObject.Find("Decorations").GetComponent<Decorations17>().ShowVideoAds(temp);
			}
		}
		else
		{
			MainCharacter.gameObject.transform.Find("Hairs").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.HairImage[id]);
			SoundManager.Instance.PlayGirlRandomSounds();
			PlayerPrefs.SetString(SharedPreferences.isLevel14Item02Completed,"true");
			StartCoroutine(ShowPopUpParticles());
		}
	}

	//HairBandSideBar
	public void OnClickHairBand(int id)
	{	
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		// Hair band maps id 2 to 16 and id 4 to 17.
		int temp = id + 13;
		if(id == 2)
			temp = id + 14;
		if(id % 2 == 0)
		{
			if(Decorations17.Level17Deco[temp])
			{
				// Accessory children are hidden by ResetAllItemsAtStart, so each is activated
				// before its sprite is set.
				MainCharacter.gameObject.transform.Find("HairBand").gameObject.SetActive(true);
				MainCharacter.gameObject.transform.Find("HairBand").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.HairBandImage[id]);
				SoundManager.Instance.PlayGirlRandomSounds();
				PlayerPrefs.SetString(SharedPreferences.isLevel14Item03Completed,"true");
				StartCoroutine(ShowPopUpParticles());
			}	
			else
			{
				GameObject.Find("Decorations").GetComponent<Decorations17>().ShowVideoAds(temp);
			}
		}
		else
		{
			MainCharacter.gameObject.transform.Find("HairBand").gameObject.SetActive(true);
			MainCharacter.gameObject.transform.Find("HairBand").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.HairBandImage[id]);
			SoundManager.Instance.PlayGirlRandomSounds();
			PlayerPrefs.SetString(SharedPreferences.isLevel14Item03Completed,"true");
			StartCoroutine(ShowPopUpParticles());
		}
	}

	//NecklaceSideBar
	public void OnClickNecklace(int id)
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		// Necklace maps id 2 to 24 and id 4 to 25.
		int temp = id + 21;
		if(id == 2)
			temp = id + 22;
		if(id % 2 == 0)
		{
			if(Decorations17.Level17Deco[temp])
			{
				MainCharacter.gameObject.transform.Find("Necklace").gameObject.SetActive(true);
			    MainCharacter.gameObject.transform.Find("Necklace").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.NecklaceImage[id]);
				SoundManager.Instance.PlayGirlRandomSounds();
				PlayerPrefs.SetString(SharedPreferences.isLevel14Item04Completed,"true");
				StartCoroutine(ShowPopUpParticles());
			}
			else
			{
				GameObject.Find("Decorations").GetComponent<Decorations17>().ShowVideoAds(temp);
			}
		}
		else
		{
			MainCharacter.gameObject.transform.Find("Necklace").gameObject.SetActive(true);
			MainCharacter.gameObject.transform.Find("Necklace").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.NecklaceImage[id]);
			SoundManager.Instance.PlayGirlRandomSounds();
			PlayerPrefs.SetString(SharedPreferences.isLevel14Item04Completed,"true");
			StartCoroutine(ShowPopUpParticles());
		}
	}

	//BraceletSideBar
	public void OnClickBracelet(int id)
	{	
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		// Bracelet maps id 2 to 32 and id 4 to 33.
		int temp = id + 29;
		if(id == 2)
			temp = id + 30;
		if(id % 2 == 0)
		{	
			if(Decorations17.Level17Deco[temp])
			{
				MainCharacter.gameObject.transform.Find("Bracelet").gameObject.SetActive(true);
				MainCharacter.gameObject.transform.Find("Bracelet").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.BraceletImage[id]);
				SoundManager.Instance.PlayGirlRandomSounds();
				PlayerPrefs.SetString(SharedPreferences.isLevel14Item05Completed,"true");
				StartCoroutine(ShowPopUpParticles());
			}
			else
				GameObject.Find("Decorations").GetComponent<Decorations17>().ShowVideoAds(temp);
		}
		else
		{
			MainCharacter.gameObject.transform.Find("Bracelet").gameObject.SetActive(true);
			MainCharacter.gameObject.transform.Find("Bracelet").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.BraceletImage[id]);
			SoundManager.Instance.PlayGirlRandomSounds();
			PlayerPrefs.SetString(SharedPreferences.isLevel14Item05Completed, "true");
			StartCoroutine(ShowPopUpParticles());
		}
	}

	//HandbagSideBar
	public void OnClickHandBag(int id)
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		// Handbag maps id 2 to 40 and id 4 to 41.
		int temp = id + 37;
		if(id == 2)
			temp = id + 38;
		if(id % 2 == 0)
		{	
			if(Decorations17.Level17Deco[temp])
			{
				MainCharacter.gameObject.transform.Find("HandBag").gameObject.SetActive(true);
				MainCharacter.gameObject.transform.Find("HandBag").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.HandbagImage[id]);
				SoundManager.Instance.PlayGirlRandomSounds();
				PlayerPrefs.SetString(SharedPreferences.isLevel14Item06Completed,"true");
				StartCoroutine(ShowPopUpParticles());
			}
			else
			{
				GameObject.Find("Decorations").GetComponent<Decorations17>().ShowVideoAds(temp);
			}
		}
		else
		{
			MainCharacter.gameObject.transform.Find("HandBag").gameObject.SetActive(true);
			MainCharacter.gameObject.transform.Find("HandBag").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.HandbagImage[id]);
			SoundManager.Instance.PlayGirlRandomSounds();
			PlayerPrefs.SetString(SharedPreferences.isLevel14Item06Completed,"true");
			StartCoroutine(ShowPopUpParticles());
		}
	}

	//ShoesSideBar
	public void OnClickShoes(int id)
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		// Shoes map id 2 to 48 and id 4 to 49. Unlike the other handlers, this one writes no
		// completion key; the shoes key is written by HideActiveBar when the shoes bar closes.
		int temp = id + 45;
		if(id == 2)
			temp = id + 46;
		if(id % 2 == 0)
		{	
			if(Decorations17.Level17Deco[temp])
			{
				MainCharacter.gameObject.transform.Find("Shoes").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.ShoesImage[id]);
				SoundManager.Instance.PlayGirlRandomSounds();
				StartCoroutine(ShowPopUpParticles());
			}
			else
				GameObject.Find("Decorations").GetComponent<Decorations17>().ShowVideoAds(temp);
		}
		else
		{
			MainCharacter.gameObject.transform.Find("Shoes").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.ShoesImage[id]);
			SoundManager.Instance.PlayGirlRandomSounds();
			StartCoroutine(ShowPopUpParticles());
		}
	}

	/// <summary>
	/// Checks the bars in a fixed order and closes only the first open one. If that category's key
	/// is "true", the target button animates. Dress through handbag then start tutorial steps 2 to
	/// 7 in turn.
	/// </summary>
	public void HideActiveBar()
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		
		if(Level14Canvas.gameObject.transform.Find("DressSideBar").gameObject.activeInHierarchy)
		{
			Level14Canvas.gameObject.transform.Find("DressSideBar").gameObject.SetActive(false);
			if(PlayerPrefs.GetString(SharedPreferences.isLevel14Item01Completed) == "true")
				StartCoroutine(StartTargetButtonAnim());

			StopAllMainTutorials();
			TutorialManagerMain14.Instance.StartTutorial(2);
		}
		else if(Level14Canvas.gameObject.transform.Find("HairSideBar").gameObject.activeInHierarchy)
		{
			Level14Canvas.gameObject.transform.Find("HairSideBar").gameObject.SetActive(false);
			if(PlayerPrefs.GetString(SharedPreferences.isLevel14Item02Completed) == "true")
				StartCoroutine(StartTargetButtonAnim());

			StopAllMainTutorials();
			TutorialManagerMain14.Instance.StartTutorial(3);
		}
		else if(Level14Canvas.gameObject.transform.Find("HairBandSideBar").gameObject.activeInHierarchy)
		{
			Level14Canvas.gameObject.transform.Find("HairBandSideBar").gameObject.SetActive(false);
			if(PlayerPrefs.GetString(SharedPreferences.isLevel14Item03Completed) == "true")
				StartCoroutine(StartTargetButtonAnim());

			StopAllMainTutorials();
			TutorialManagerMain14.Instance.StartTutorial(4);
		}
		else if(Level14Canvas.gameObject.transform.Find("NecklaceSideBar").gameObject.activeInHierarchy)
		{
			Level14Canvas.gameObject.transform.Find("NecklaceSideBar").gameObject.SetActive(false);
			if(PlayerPrefs.GetString(SharedPreferences.isLevel14Item04Completed) == "true")
				StartCoroutine(StartTargetButtonAnim());

			StopAllMainTutorials();
			TutorialManagerMain14.Instance.StartTutorial(5);
		}
		else if(Level14Canvas.gameObject.transform.Find("BraceletSideBar").gameObject.activeInHierarchy)
		{
			Level14Canvas.gameObject.transform.Find("BraceletSideBar").gameObject.SetActive(false);
			if(PlayerPrefs.GetString(SharedPreferences.isLevel14Item05Completed) == "true")
				StartCoroutine(StartTargetButtonAnim());

			StopAllMainTutorials();
			TutorialManagerMain14.Instance.StartTutorial(6);
		}
		else if(Level14Canvas.gameObject.transform.Find("HandBagSideBar").gameObject.activeInHierarchy)
		{
			Level14Canvas.gameObject.transform.Find("HandBagSideBar").gameObject.SetActive(false);
			if(PlayerPrefs.GetString(SharedPreferences.isLevel14Item06Completed) == "true")
				StartCoroutine(StartTargetButtonAnim());

			StopAllMainTutorials();
			TutorialManagerMain14.Instance.StartTutorial(7);
		}
		else if(Level14Canvas.gameObject.transform.Find("ShoesSideBar").gameObject.activeInHierarchy)
		{
			// The shoes key is written before it is read, so closing the shoes bar always marks
			// that category done and always starts the target button animation. No tutorial step
			// follows shoes.
			PlayerPrefs.SetString(SharedPreferences.isLevel14Item07Completed,"true");
			Level14Canvas.gameObject.transform.Find("ShoesSideBar").gameObject.SetActive(false);
			if(PlayerPrefs.GetString(SharedPreferences.isLevel14Item07Completed) == "true")
				StartCoroutine(StartTargetButtonAnim());
		}
		// Runs even when no bar was open, so the side panel always comes back after this call.
		MainSidePanel.SetActive(true);
	}

	/// <summary>
	/// Polls the seven keys about every 0.1 s by restarting itself. When all are "true", it clears
	/// the hair key so the next poll fails and the celebration does not repeat. After 5 s it shows
	/// the thank-you popup, plays the sound and particles, and records the win under LevelsWon and
	/// isLevel14Won. 7 s later it hides the particles, so polling pauses for about 12 s during a
	/// celebration.
	/// </summary>
	IEnumerator LevelCompleted()
	{
		yield return new WaitForSeconds(0.1f);
		if(PlayerPrefs.GetString(SharedPreferences.isLevel14Item01Completed) == "true" && PlayerPrefs.GetString(SharedPreferences.isLevel14Item02Completed)=="true" && PlayerPrefs.GetString(SharedPreferences.isLevel14Item03Completed)=="true" && PlayerPrefs.GetString(SharedPreferences.isLevel14Item04Completed)=="true" && PlayerPrefs.GetString(SharedPreferences.isLevel14Item05Completed)=="true" && PlayerPrefs.GetString(SharedPreferences.isLevel14Item06Completed)=="true" && PlayerPrefs.GetString(SharedPreferences.isLevel14Item07Completed)=="true")
		{	
			PlayerPrefs.SetString(SharedPreferences.isLevel14Item02Completed,"false");
			yield return new WaitForSeconds(5f);
			Level14Canvas.gameObject.transform.Find("ThankUPopup").gameObject.SetActive(true);
			SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[1]);
			Particles[1].SetActive(true);
			PlayerPrefs.SetInt(SharedPreferences.LevelsWon, 14);
			PlayerPrefs.SetString(SharedPreferences.isLevel14Won, "true");
			yield return new WaitForSeconds(7f);
			Particles[1].SetActive(false);
		}
		StopCoroutine(LevelCompleted());
		StartCoroutine(LevelCompleted());
	}

	/// <summary>
	/// Closes the thank-you popup and moves straight to the game-over canvas.
	/// </summary>
	public void OnThankUPopup()
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.click);
		Level14Canvas.gameObject.transform.Find("ThankUPopup").gameObject.SetActive(false);
		ShowGameOver();
	}

	public void ShowGameOver()
	{
		// Returns the canvas to ScreenSpaceOverlay, undoing the ScreenSpaceCamera mode set in
		// Start, before hiding it and showing GameOverCanvas.
		Level14Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;

		Level14Canvas.gameObject.SetActive(false);
		GameOverCanvas.gameObject.SetActive(true);
	}

	public void onSpinWheel()
	{
		// GameObject.Find searches only active objects by name; if none is called "Level14", it
		// returns null and this line throws.
		GameObject.Find("Level14").gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the small burst for 1 s. Overlapping calls share one object: picks at 0 s and 0.6 s
	/// both end when the first coroutine hides it at 1.0 s.
	/// </summary>
	private IEnumerator ShowPopUpParticles()
	{
		Particles[0].SetActive(true);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
		yield return new WaitForSeconds(1f);
		Particles[0].SetActive(false);
	}

	/// <summary>
	/// Turns on the TargetButtonAnim component for 3.5 s after a 0.2 s delay, then turns it off
	/// again.
	/// </summary>
	private IEnumerator StartTargetButtonAnim()
	{
		yield return new WaitForSeconds(0.2f);
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[1]);
		Level14Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled = true;
		yield return new WaitForSeconds(3.5f);
		Level14Canvas.gameObject.transform.Find("TargetButton").gameObject.transform.GetComponent<TargetButtonAnim>().enabled = false;
	}

	public void StopAllMainTutorials()
	{
		// Tutorial steps are numbered 1 to 7, so this bound includes 7.
		for(int i = 1; i <= 7; i++)
			TutorialManagerMain14.Instance.StopTutorial(i);
	}

	public void StartMatch3Game()
	{
		
	}

	/// <summary>
	/// Writes "false" to all seven keys, so the target book, HideActiveBar and LevelCompleted all
	/// start from nothing done. It also hides the game-over canvas, ticks and popup. Dress, hair
	/// and shoes go back to image index 3, and the four accessory children are hidden until an item
	/// in their category is picked.
	/// </summary>
	public void ResetAllItemsAtStart()
	{
		PlayerPrefs.SetString(SharedPreferences.isLevel14Item01Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel14Item02Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel14Item03Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel14Item04Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel14Item05Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel14Item06Completed, "false");
		PlayerPrefs.SetString(SharedPreferences.isLevel14Item07Completed, "false");
		GameOverCanvas.gameObject.SetActive(false);
		StopAllMainTutorials();
		for(int i = 0; i < 7; i++)
			TargetBookTicks[i].SetActive(false);

		Level14Canvas.gameObject.transform.Find("ThankUPopup").gameObject.SetActive(false);
		MainCharacter.gameObject.transform.Find("Dress").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.DressImage[3]);
		MainCharacter.gameObject.transform.Find("Hairs").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.HairImage[3]);
		MainCharacter.gameObject.transform.Find("HairBand").gameObject.SetActive(false);
		MainCharacter.gameObject.transform.Find("Necklace").gameObject.SetActive(false);
		MainCharacter.gameObject.transform.Find("Bracelet").gameObject.SetActive(false);
		MainCharacter.gameObject.transform.Find("HandBag").gameObject.SetActive(false);		
		MainCharacter.gameObject.transform.Find("Shoes").gameObject.transform.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData14.ShoesImage[3]);
	}
}
