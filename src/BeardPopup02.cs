/*
 * Drives the second beard popup, where moving the trimmer over the beard steps through background
 * frames until the chosen style's final beard appears. OnEnable resets the shared static flags and
 * starts a polling coroutine. Every 0.1 s it checks whether DragsHandler04 reports the trimmer
 * moving and Level4Controller.mousePos lies inside the beard area. After two qualifying checks it
 * shows the final beard for BeardMainPopup.BeardStyleID, marks the item completed in PlayerPrefs,
 * plays particles and closes itself a second later. Other scripts learn that the popup has
 * finished through isBeardPopup02Closed and isBeardReady.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BeardPopup02 : MonoBehaviour {
	
	public GameObject BG;
	public GameObject Particles;
	private int index;
	public static bool isTrimmingCompleted;
	public static bool isBeardPopup02Closed;
	public static bool isBeardReady;



	//------------------------------------------------------------------------------
	// MAIN
	//------------------------------------------------------------------------------
	// Use this for initialization
	void Start () {
	} // Start ()

	void OnEnable()
	{
		// Counts trimming steps; reset on each enable so a reopened popup starts again from the
		// first frame.
		index = 0;
		isTrimmingCompleted = false;
		isBeardPopup02Closed = false;
		isBeardReady = false;
		StartCoroutine(RunBeardStyleAnimation());
	} // OnEnable ()

	// Update is called once per frame
	void Update () {
	} // Update ()



	//------------------------------------------------------------------------------
	// RUN BEARD STYLE ANIMATION
	//------------------------------------------------------------------------------
	IEnumerator RunBeardStyleAnimation()
	{
		yield return new WaitForSeconds(0.1f);

		if(DragsHandler04.isBeardTrimmerMoving && !isTrimmingCompleted)
		{
			// Checking whether the Trimmer position is in visible bearded area or not
			if(Level4Controller.mousePos.x >= 0.1f && Level4Controller.mousePos.x <= 0.9f && Level4Controller.mousePos.y >= 0.2f && Level4Controller.mousePos.y <= 0.4f)
			{
				yield return new WaitForSeconds(0.6f);

				// The frame is shown before index is incremented, so the first qualifying check
				// shows BeardPopupBG[0] and the second shows BeardPopupBG[1].
				BG.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData4.BeardPopupBG[index]);
				
				index++;
				// Reached on the second qualifying check, when index has become 2.
				if(index >= 2)
				{
					yield return new WaitForSeconds(0.6f);

					// BeardStyleID minus one selects the image, so style 3 shows
					// FinalPopupBeards[2].
					BG.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData4.FinalPopupBeards[BeardMainPopup.BeardStyleID-1]);
					
					PlayerPrefs.SetString(SharedPreferences.isLevel04Item02Completed, "true");
					StartCoroutine(ShowPopupParticles());

					// Set once the final image is shown, so later polls skip the trimming branch
					// while the close coroutine waits.
					isTrimmingCompleted = true;
					StartCoroutine(ClosePopupAfterCompletion());
				}
			}
		}
		
		// Each pass ends by starting a fresh pass, so polling continues every 0.1 s until the
		// object is deactivated, which stops its coroutines.
		StopCoroutine(RunBeardStyleAnimation());
		StartCoroutine(RunBeardStyleAnimation());
	} // RunBeardStyleAnimation ()



	//------------------------------------------------------------------------------
	// ON CLOSE PRESSED
	//------------------------------------------------------------------------------
	public void OnClosePressed()
	{
		Debug.Log("Level04: Beard Popup Closed.");
		isBeardPopup02Closed = true;
		// A manual close sets the same two flags as automatic completion, so listeners treat both
		// kinds of close alike.
		isBeardReady = true;
		gameObject.SetActive(false);
	} // OnClosePressed ()



	//------------------------------------------------------------------------------
	// CLOSE POPUP AFTER COMPLETION
	//------------------------------------------------------------------------------
	IEnumerator ClosePopupAfterCompletion()
	{
		// The voice line plays at once, and the popup stays open for one more second while the
		// particles started alongside run.
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.GirlVoice[7]);
		yield return new WaitForSeconds(1f);
		isBeardPopup02Closed = true;
		isBeardReady = true;
		gameObject.SetActive(false);
	} // ClosePopupAfterCompletion ()



	//------------------------------------------------------------------------------
	// SHOW POPUP PARTICLES
	//------------------------------------------------------------------------------
	IEnumerator ShowPopupParticles()
	{
		Particles.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		Particles.SetActive(false);
	} // ShowPopupParticles ()

} // BeardPopup02
