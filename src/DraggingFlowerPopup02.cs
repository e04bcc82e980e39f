/*
 * Drives a popup where five flower parts are dragged onto a flower, driven by static flags that
 * Item10 sets when a part lands. Enabling the popup clears its counter, loading bar and flower
 * pieces, writes the dragging items' starting positions to PlayerPrefs and brings up a tutorial
 * arrow after 0.8 s. Update polls the flags each frame, and for each one it shows the matching
 * flower piece, hides that part's bottom bar items and fills a fifth of the bar. Once five parts
 * are in, it saves a completion key and hides the popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; 

public class DraggingFlowerPopup02 : MonoBehaviour {
	
	/// <summary>
	/// Entries 0 to 4 belong to flower parts 1 to 5; five are required.
	/// </summary>
	public GameObject[] BottomBarDragging;
    public GameObject[] BottomBarMainItems;
    /// <summary>
    /// Static, so every instance of this class shares one count; 5 means done.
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
    /// Called once, after the first OnEnable; later reopenings get no open sound.
    /// </summary>
    void Start() {
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Popup_Open); 
		LoadingBar.GetComponent<Image>().fillAmount=0;
		NoofReachedFlowerParts =0;
	}
	/// <summary>
	/// Fires on every activation, so each opening begins a new round.
	/// </summary>
	void OnEnable(){
		ResetAllObjectsAtStart();
		SaveAllPositions();
		StartCoroutine(StartTutorial());
	}

    /// <summary>
    /// Starts one HideAfterCompletion per frame; once five parts are in, the first to finish
    /// deactivates the object, which stops the rest.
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
		// Clearing the flag right away makes each part count only once; since the flags are
		// static, any other reader finds them already consumed.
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
		// Repeated every frame after completion, which keeps the particles on after older
		// ShowPopupParticles runs turn them off.
		if(NoofReachedFlowerParts>=5){
			PopUpParticles.SetActive(true);
		}
	}
	
	IEnumerator HideAfterCompletion(){
		yield return new WaitForSeconds(0.5f);
		if(NoofReachedFlowerParts>=5){
            // Written before the one-second wait, so the key is stored even if the popup closes in
            // between.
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
	/// With division = 0.2, each step adds 0.01 every 0.02 s, so about 20 steps, possibly 21
	/// through float rounding, give about a fifth of the bar per part.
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
	/// Overlapping runs each hide the particles one second after their own start.
	/// </summary>
	IEnumerator ShowPopupParticles(){
		PopUpParticles.SetActive(true);
        SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]); 
		yield return new WaitForSeconds(1.0f);
		PopUpParticles.SetActive(false);
	}
	
	/// <summary>
	/// Requires five BottomBarMainItems and OffFlower children named "1" to "5".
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
	/// Writes each dragging item's world position as a string under its own SharedPreferences key.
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
