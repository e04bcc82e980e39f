/*
 * Exposes a scene's pointer arrows through static methods that show or hide arrow id-1,
 * immediately or after one second.
 */
using UnityEngine;
using System.Collections;

public class TutorialManager08 : MonoBehaviour
{

	public GameObject[] PointerArrows;

	public static GameObject[] PointerArrowsStatic;


	void Start ()
	{
	}



	void OnEnable ()
	{
		// Until an instance is enabled the static array is null, so the static methods throw.
		PointerArrowsStatic = PointerArrows;
	}


	void Update ()
	{
	}

	public static void StartTutorial (int id)
	{
		var j = id - 1;
		PointerArrowsStatic [j].SetActive (true);
	}

	public static void StopTutorial (int id)
	{
		var j = id - 1;
		PointerArrowsStatic [j].SetActive (false);
	}

	public static IEnumerator StartTutorialAfterDelay (int id)
	{
		yield return new WaitForSeconds (1.0f);
		StartTutorial (id);
	}
}
