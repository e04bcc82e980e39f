/*
 * Sets the isDeoRefillSarted PlayerPrefs flag to "true" when this object is pressed.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class DeoRefillButton : MonoBehaviour, IPointerDownHandler {

	public void OnPointerDown(PointerEventData eventData){
		PlayerPrefs.SetString(SharedPreferences.isDeoRefillSarted,"true");
	}

}
