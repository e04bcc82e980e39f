/*
 * Plays the Spoon02Pouring animation when any of four popups sets its static isSpoon02Active flag,
 * then hides the spoon and raises isSpoon02AnimCompleted for other scripts to read. Update starts
 * the check as a new coroutine every frame; hiding the object ends the Update calls and its
 * coroutines.
 */
using UnityEngine;
using System.Collections;

public class SpoonAnim : MonoBehaviour {

	private Animation currentAnim;
	public static bool isSpoon02AnimCompleted;



	//------------------------------------------------------------------------------
	// MAIN
	//------------------------------------------------------------------------------
	// Use this for initialization
	void Start () {
		currentAnim = (Animation) GetComponent<Animation>();
	} // Start ()
	
	// Update is called once per frame
	void Update () {
		StartCoroutine(StartAnimation());
	} // Update ()



	//------------------------------------------------------------------------------
	// STARTING ANIMATION
	//------------------------------------------------------------------------------
	IEnumerator StartAnimation()
	{
		// Checked once when each coroutine starts; if no flag is set, that coroutine ends at once.
		if(FlavourPopupManager.isSpoon02Active || PerfumePopup.isSpoon02Active || HairSprayPopup.isSpoon02Active || SprayPopup.isSpoon02Active){
			yield return new WaitForSeconds(0.8f);
			currentAnim.Play("Spoon02Pouring");
			yield return new WaitForSeconds(2f);
			gameObject.SetActive(false);
			isSpoon02AnimCompleted = true;
		}
	} // StartAnimation ()

} // SpoonAnim
