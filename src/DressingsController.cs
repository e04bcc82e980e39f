/*
 * Runs Level 4's dressing stage. Enabling it reveals the character, then the clothing bar, then
 * the complete button. Pressing complete shows the ThankUPopup, starts Level4Controller's particle
 * animation and, half a second later, records 4 under LevelsWon. Dismissing the thank-you popup
 * marks the level as won and swaps the gameplay canvas for the game-over canvas.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class DressingsController : MonoBehaviour {

	public GameObject BG;
	public GameObject Character;
	public GameObject Scrollbar;
	public GameObject completeBtn;

	public Canvas GamePlayCanvas;
	public Canvas GameOverCanvas;



	//------------------------------------------------------------------------------
	// MAIN
	//------------------------------------------------------------------------------
	// Use this for initialization
	void Start () {
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.DressingOpen);
	} // Start ()

	void OnEnable()
	{
		// Runs on every enable, so reactivating the object replays the reveal.
		StartCoroutine(StartAnimation());
	} // OnEnable ()

	// Update is called once per frame
	void Update () {
	} // Update ()
	


	//------------------------------------------------------------------------------
	// START ANIMATION
	//------------------------------------------------------------------------------
	IEnumerator StartAnimation()
	{
		// Cumulative timing after enable: character at 0.5 s, item bar at 1.5 s, complete button
		// at 2.5 s.
		yield return new WaitForSeconds(0.5f);
		Character.SetActive(true);
		yield return new WaitForSeconds(1f);
		Scrollbar.SetActive(true);
		yield return new WaitForSeconds(1f);
		completeBtn.SetActive(true);
	} // StartAnimation ()



	//------------------------------------------------------------------------------
	// COMPLETION BUTTON CLICKED
	//------------------------------------------------------------------------------
	public void onCompleteButton()
	{
		GamePlayCanvas.transform.Find("ThankUPopup").gameObject.SetActive(true);
		// Level4Controller.StartTheParticlesAnim is a static coroutine method, run here on this
		// component with the arguments 1 and false.
		StartCoroutine(Level4Controller.StartTheParticlesAnim(1, false));
		StartCoroutine(ShowSpinWheelAfterLevelCompletion());
	} // onCompleteButton ()

	IEnumerator ShowSpinWheelAfterLevelCompletion()
	{
		yield return new WaitForSeconds(0.5f);
		PlayerPrefs.SetInt(SharedPreferences.LevelsWon,4);
	} // ShowSpinWheelAfterLevelCompletion ()




	//------------------------------------------------------------------------------
	// FUNCTION FOR THANKU POPUP
	//------------------------------------------------------------------------------
	public void OnThankUPopup()
	{
		PlayerPrefs.SetString(SharedPreferences.isLevel04Won, "true");
		GamePlayCanvas.transform.Find("ThankUPopup").gameObject.SetActive(false);
		ShowGameOver();
	} // OnThankUPopup ()



	//------------------------------------------------------------------------------
	// SHOW GAME OVER CANVAS
	//------------------------------------------------------------------------------
	public void ShowGameOver()
	{
		// The render mode is switched to overlay before the canvas is hidden.
		GamePlayCanvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
		GamePlayCanvas.gameObject.SetActive(false);
		GameOverCanvas.gameObject.SetActive(true);
	} // ShowGameOver ()



	//------------------------------------------------------------------------------
	// FUNCTION FOR SPIN THE WHEEL
	//------------------------------------------------------------------------------
	public void onSpinWheel()
	{
		// GameObject.Find searches only active objects, so Level4 must be active when this is
		// called.
		GameObject.Find("Level4").gameObject.SetActive(false);
	} // onSpinWheel ()

} // DressingsController
