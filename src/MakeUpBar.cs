using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A make-up bar of level 8: a colour button paints one part of the character and marks the bar's
/// task done, and the level controller then hides the bar. Each bar has its own isBarClosed, set
/// whenever the bar goes away, which the controller answers by pulsing the target button.
/// </summary>
public abstract class MakeUpBar<T> : MonoBehaviour where T : MakeUpBar<T>
{
	public GameObject MainCharacter;
	public Sprite[] Colours;

	public static bool isBarClosed;

	void OnDisable ()
	{
		isBarClosed = true;
	}

	/// <summary>
	/// Ids are 1-based: id 1 paints Colours[0] on the character's child named part.
	/// </summary>
	protected void PaintCharacter (string part, int id)
	{
		SoundManager.Instance.PlayGirlRandomSounds ();
		MainCharacter.gameObject.transform.Find (part).GetComponent<Image> ().sprite = Colours [id - 1];
	}
}
