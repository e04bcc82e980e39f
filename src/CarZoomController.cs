/*
 * Plays the car zoom-in or zoom-out animation when another script sets the matching static flag.
 * Update clears the flag after playing the clip, so each request plays once, and zoom-in wins when
 * both flags are set.
 */
using UnityEngine;

public class CarZoomController : MonoBehaviour
{
    Animation CarAnim;
    public static bool CarZoomingIn, CarZoomingOut;
    // Use this for initialization
    void Start()
    {
        CarAnim = gameObject.GetComponent<Animation>();
    }

    // Update is called once per frame
    void Update()
    {

        if (CarZoomingIn == true)
        {
            Debug.Log("Car Zooming In");
            CarAnim.Play("CarZoomIn");
            CarZoomingIn = false;
        }
        else if (CarZoomingOut == true)
        {
            Debug.Log("Car Zooming Out");
            CarAnim.Play("CarZoomOut");
            CarZoomingOut = false;
        }
    }
}
