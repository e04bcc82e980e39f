/*
 * Runs a popup in which five flower parts are dragged onto a flower, reacting to static flags that
 * Item10 raises when a part arrives. Each time the popup is enabled it resets its bar, flower
 * pieces and counter, saves where the dragging items start and shows a tutorial arrow after a
 * delay. Every frame Update takes any raised flag, reveals the matching flower piece, hides that
 * part's bottom bar items and grows the loading bar by one fifth. After five parts a completion
 * key is stored and the popup deactivates itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; 

public class DraggingFlowerPopup01 : MonoBehaviour {

	/// <summary>
	/// Index 0 to 4 matches flower parts 1 to 5, so at least five entries are needed.
	/// </summary>
	public GameObject[] BottomBarDragging;
    public GameObject[] BottomBarMainItems;
    /// <summary>
    /// Static, so shared by every instance of this class; reaching 5 triggers completion.
    /// </summary>
    public static int NoofReachedFlowerParts;
	
	public GameObject OffFlower;
	public GameObject LoadingBar;
	public GameObject PopUpParticles;
    public static string FlowerPart01Position;
    public static string FlowerPart02Position;
    public static string FlowerPart03Position;
    public static string FlowerPart04Position;
    public static string FlowerPart05Position;
    public static bool isPopupClosed=false;

    /// <summary>
    /// Runs once, after the first OnEnable, so the open sound plays only on the first showing.
    /// </summary>
    void Start() {
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open); 
		LoadingBar.GetComponent<Image>().fillAmount=0;
		NoofReachedFlowerParts =0;
	}
	/// <summary>
	/// Runs on every activation, so reopening the popup starts a fresh round; positions are saved
	/// after the reset.
	/// </summary>
	void OnEnable(){
		ResetAllObjectsAtStart();
		SaveAllPositions();
		StartCoroutine(StartTutorial());
	}

    /// <summary>
    /// A new HideAfterCompletion coroutine starts every frame; after completion the first one to
    /// finish hides the object, which stops the others.
    /// </summary>
    void Update() {
        CheckFlowerPartsReached();
		StartCoroutine(HideAfterCompletion());
	}

	IEnumerator StartTutorial(){
		yield return new WaitForSeconds(0.8f);
		gameObject.transform.Find("TutorialArrow").gameObject.SetActive(true);	
	}
    public void CheckFlowerPartsReached()
    {
		// Each flag is cleared as soon as it is seen, so a placed part is counted once; the flags
		// are static, so whichever reader sees a flag first consumes it.
		if(Item10.isFlowerPart01Reached)
        {
            Item10.isFlowerPart01Reached = false;
			gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);
			StartCoroutine(ShowPopupParticles());
			OffFlower.gameObject.transform.Find("1").gameObject.SetActive(true);
            SoundManager.Instance.PlayGirlRandomSounds();
            BottomBarDragging[0].SetActive(false);
            BottomBarMainItems[0].SetActive(false);
            NoofReachedFlowerParts++;
            StartCoroutine(FillLoadingbar());
        }
        if (Item10.isFlowerPart02Reached)
        {
            Item10.isFlowerPart02Reached = false;
			gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);
			StartCoroutine(ShowPopupParticles());
			OffFlower.gameObject.transform.Find("2").gameObject.SetActive(true);
            SoundManager.Instance.PlayGirlRandomSounds();
            BottomBarDragging[1].SetActive(false);
            BottomBarMainItems[1].SetActive(false);
            NoofReachedFlowerParts++;
            StartCoroutine(FillLoadingbar());
        }
        if (Item10.isFlowerPart03Reached)
        {
            Item10.isFlowerPart03Reached = false;
			gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);
			StartCoroutine(ShowPopupParticles());
			OffFlower.gameObject.transform.Find("3").gameObject.SetActive(true);
            SoundManager.Instance.PlayGirlRandomSounds();
            BottomBarDragging[2].SetActive(false);
            BottomBarMainItems[2].SetActive(false);
            NoofReachedFlowerParts++;
            StartCoroutine(FillLoadingbar());
        }
        if (Item10.isFlowerPart04Reached)
        {
            Item10.isFlowerPart04Reached = false;
			gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);
			StartCoroutine(ShowPopupParticles());
			OffFlower.gameObject.transform.Find("4").gameObject.SetActive(true);
            SoundManager.Instance.PlayGirlRandomSounds();
            BottomBarDragging[3].SetActive(false);
            BottomBarMainItems[3].SetActive(false);
            NoofReachedFlowerParts++;
            StartCoroutine(FillLoadingbar());
        }
        if (Item10.isFlowerPart05Reached)
        {
            Item10.isFlowerPart05Reached = false;
			gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);
			StartCoroutine(ShowPopupParticles());
			OffFlower.gameObject.transform.Find("5").gameObject.SetActive(true);
            SoundManager.Instance.PlayGirlRandomSounds();
            BottomBarDragging[4].SetActive(false);
            BottomBarMainItems[4].SetActive(false);
            NoofReachedFlowerParts++;
            StartCoroutine(FillLoadingbar());
        }   
		// Set on every frame after completion, so the particles stay on even after an earlier
		// ShowPopupParticles has switched them off.
		if(NoofReachedFlowerParts>=5){
			PopUpParticles.SetActive(true);
		}
	}
	
	IEnumerator HideAfterCompletion(){
		yield return new WaitForSeconds(0.5f);
		if(NoofReachedFlowerParts>=5){
            PlayerPrefs.SetString(SharedPreferences.isLevel10Item03Completed, "true");
            yield return new WaitForSeconds(1.0f);
            HideDraggingFlowerPopup();
		}
	}

	public void HideDraggingFlowerPopup(){
		Debug.Log("Level10: Dragging Flower Popup Closed.");
        isPopupClosed = true;
        PopUpParticles.SetActive(false);
		gameObject.transform.Find("TutorialArrow").gameObject.SetActive(false);
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Here division is 1/5 = 0.2; adding 0.01 every 0.02 s takes about 20 steps (about 0.4 s), and
	/// float rounding may add one more, so each part adds roughly a fifth of the bar.
	/// </summary>
	IEnumerator FillLoadingbar(){
		float loadingAmount=0.0f;
		int NoOfStepsToComplete=5;
		float division = 1.0f/NoOfStepsToComplete;
			
			while(loadingAmount<=division){
				yield return new WaitForSeconds(0.02f);
				LoadingBar.GetComponent<Image>().fillAmount =LoadingBar.GetComponent<Image>().fillAmount+0.01f;
				loadingAmount +=0.01f;
			}
	}

	/// <summary>
	/// Calls can overlap; each one switches the particles off one second after it started.
	/// </summary>
	IEnumerator ShowPopupParticles(){
		PopUpParticles.SetActive(true);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]); 
		yield return new WaitForSeconds(1.0f);
		PopUpParticles.SetActive(false);
	}
	
	/// <summary>
	/// Needs five entries in BottomBarMainItems and children named "1" to "5" under OffFlower.
	/// </summary>
	public void ResetAllObjectsAtStart()
    {
        isPopupClosed = false; 
        NoofReachedFlowerParts=0;
		LoadingBar.GetComponent<Image>().fillAmount=0;
        for (int i = 0; i < 5; i++) {
            BottomBarMainItems[i].SetActive(true);
        }
        OffFlower.gameObject.transform.Find("1").gameObject.SetActive(false);
		OffFlower.gameObject.transform.Find("2").gameObject.SetActive(false);
		OffFlower.gameObject.transform.Find("3").gameObject.SetActive(false);
		OffFlower.gameObject.transform.Find("4").gameObject.SetActive(false);
		OffFlower.gameObject.transform.Find("5").gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Stores the string form of each dragging item's world position under its own
	/// SharedPreferences key.
	/// </summary>
	public void SaveAllPositions()
    {
        PlayerPrefs.SetString(SharedPreferences.FlowerPart01Position , BottomBarDragging[0].transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.FlowerPart02Position , BottomBarDragging[1].transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.FlowerPart03Position , BottomBarDragging[2].transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.FlowerPart04Position , BottomBarDragging[3].transform.position.ToString());
        PlayerPrefs.SetString(SharedPreferences.FlowerPart05Position , BottomBarDragging[4].transform.position.ToString());
    }
}
