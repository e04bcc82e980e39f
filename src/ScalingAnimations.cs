/*
 * Plays zoom animations on this object's Animation component in response to flags set elsewhere.
 * Each flag is reset after its animation plays, so every request plays exactly once.
 */
using UnityEngine;

public class ScalingAnimations : MonoBehaviour
{

	private Animation currentAnim;


	// Use this for initialization
	void Start ()
	{
		
		currentAnim = GetComponent<Animation> ();
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Level 10 uses the static drag flags on DragsHandler10, while other levels use
		// PlayerPrefs strings; if both of those strings are "true", zoom-in wins.
		if (PlayerPrefs.GetInt (SharedPreferences.CurrentLevelNo) == 10) {
			
			if (DragsHandler10.isDragStarted) {
				
					Debug.Log ("Zooming In");
					currentAnim.Play ("ZoomIn");
				DragsHandler10.isDragStarted = false;
			}
			else if (DragsHandler10.isDragFinished) {

					Debug.Log ("Zooming Out");
					currentAnim.Play ("ZoomOut");
				DragsHandler10.isDragFinished = false;
			}

		} else if (PlayerPrefs.GetString (SharedPreferences.isZoomInAnimationPlaying) == "true") {
			
			Debug.Log ("Zooming In");
			currentAnim.Play ("CharacterZoomIn");
			// A speed of 4 plays the clip four times faster than authored.
			currentAnim ["CharacterZoomIn"].speed = 4;

			PlayerPrefs.SetString (SharedPreferences.isZoomInAnimationPlaying, "false");

		} else if (PlayerPrefs.GetString (SharedPreferences.isZoomOutAnimationPlaying) == "true") {

			Debug.Log ("Zooming Out");
			currentAnim.Play ("CharacterZoomOut");
			currentAnim ["CharacterZoomOut"].speed = 4;

			PlayerPrefs.SetString (SharedPreferences.isZoomOutAnimationPlaying, "false");
		}

	}
}
