/*
 * Plays the ring box zoom animations when other code raises PlayerPrefs flags, polling those flags
 * every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RingBoxZoomController : MonoBehaviour
{
    private Animation RingBoxAnim;

    void Start()
    {
        RingBoxAnim = this.GetComponent<Animation>();
    }

    // Update is called once per frame
    void Update()
    {
        // Each flag is cleared once its clip starts, so one request plays once; zoom in is checked
        // first, leaving a zoom-out request for a later frame.
        if (PlayerPrefs.GetString(SharedPreferences.isZoomInAnimationPlaying) == "true")
        {
            Debug.Log("Zooming In");
            RingBoxAnim.Play("RingBoxZoomIn");
            RingBoxAnim["RingBoxZoomIn"].speed = 2;
            PlayerPrefs.SetString(SharedPreferences.isZoomInAnimationPlaying, "false");
        }
        else if (PlayerPrefs.GetString(SharedPreferences.isZoomOutAnimationPlaying) == "true")
        {
            Debug.Log("Zooming Out");
            RingBoxAnim.Play("RingBoxZoomOut");
            RingBoxAnim["RingBoxZoomOut"].speed = 2;
            PlayerPrefs.SetString(SharedPreferences.isZoomOutAnimationPlaying, "false");
        }


    }
}
