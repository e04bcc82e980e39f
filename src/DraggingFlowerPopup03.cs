/*
 * Handles a popup where five flower parts are dragged onto a flower, using static flags that
 * Item10 raises as each part arrives. Every enable resets the counter, loading bar and flower
 * pieces, records the dragging items' start positions in PlayerPrefs and shows a tutorial arrow
 * after 0.8 s. Each frame Update consumes raised flags, revealing the matching flower piece,
 * hiding that part's bottom bar items and adding a fifth to the bar. At five parts a completion
 * key is saved and the popup turns itself off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; 

public class DraggingFlowerPopup03 : MonoBehaviour {
	
	/// <summary>
	/// Positions 0 to 4 stand for flower parts 1 to 5; five entries are needed.
	/// </summary>
	public GameObject[] BottomBarDragging;
    public GameObject[] BottomBarMainItems;
    /// <summary>
    /// Static, shared across instances of this class; completion starts at 5.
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
    /// Runs a single time, after the first OnEnable, so only the first opening plays the sound.
    /// </summary>
    void Start() {
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open); 
		LoadingBar.GetComponent<Image>().fillAmount=0;
		NoofReachedFlowerParts =0;
	}
	/// <summary>
	/// Called on each activation, so a reopened popup starts over.
	/// </summary>
	void OnEnable(){
		ResetAllObjectsAtStart();
		SaveAllPositions();
		StartCoroutine(StartTutorial());
	}

    /// <summary>
    /// A fresh HideAfterCompletion starts every frame; after completion the first to finish
    /// deactivates the object and ends the others.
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
		// Each flag is cleared on sight so a part counts once; as the flags are static, the first
		// reader to see one consumes it.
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
		// Re-enabled every frame after completion, so older ShowPopupParticles runs cannot leave
		// the particles off.
		if(NoofReachedFlowerParts>=5){
			PopUpParticles.SetActive(true);
		}
	}
	
	IEnumerator HideAfterCompletion(){
		yield return new WaitForSeconds(0.5f);
		if(NoofReachedFlowerParts>=5){
            // Saved before the final one-second wait, so the key is kept even if the popup closes
            // meanwhile.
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
	/// division works out to 0.2; adding 0.01 every 0.02 s gives about 20 steps, or 21 if float
	/// rounding falls short, so each part adds about a fifth of the bar.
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
	/// Runs can overlap; each hides the particles one second after it began.
	/// </summary>
	IEnumerator ShowPopupParticles(){
		PopUpParticles.SetActive(true);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]); 
		yield return new WaitForSeconds(1.0f);
		PopUpParticles.SetActive(false);
	}
	
	/// <summary>
	/// Depends on five BottomBarMainItems and on OffFlower children named "1" to "5".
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
	/// Saves each dragging item's world position as a string under a separate SharedPreferences
	/// key.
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
