using UnityEngine;

/// <summary>
/// Main tutorial of the later levels: one pointer hand per step id, shown and hidden by the level
/// controller through the level's own <c>Instance</c>. The controller switches on the iPhone or
/// iPad tutorial root in its OnEnable; the enabled root's manager becomes the Instance there, before
/// the controller's Start and coroutines call it.
/// </summary>
public class TutorialHands<T> : MonoBehaviour where T : TutorialHands<T>
{
	public GameObject[] PointerHands;
	public static T Instance;

	void OnEnable ()
	{
		Instance = (T)this;
	}

	/// <summary>
	/// Ids are 1-based: id 1 is PointerHands[0].
	/// </summary>
	public void StartTutorial (int id)
	{
		PointerHands [id - 1].SetActive (true);
	}

	public void StopTutorial (int id)
	{
		PointerHands [id - 1].SetActive (false);
	}
}
