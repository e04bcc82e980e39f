/*
 * Moves a map marker to the saved count of levels won, scrolls the view to match, then glides it
 * each frame toward the next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovingObject : MonoBehaviour {

	public GameObject[] Levels;
	public GameObject TargetObj;
	public ScrollRect myScrollRect;
	public float speed;
	private int levelNo;

	// Use this for initialization
	void Start () {
		levelNo = PlayerPrefs.GetInt (SharedPreferences.LevelsWon, 0);
		if (levelNo > 0) {
			gameObject.transform.position = Levels [levelNo -1].transform.position;
		}
		SetScreenScroll (levelNo);
		// Three wins targets Levels[3]; ten or more targets the object itself, so it stays put.
		if (levelNo < 10) {
			TargetObj = Levels [levelNo];
		} else {
			TargetObj = gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Scaling by frame time makes speed units per second.
		float step = speed * Time.deltaTime;
		gameObject.transform.position = Vector3.MoveTowards (gameObject.transform.position, TargetObj.transform.position, step);
	}

	public void SetScreenScroll(int level){
		// Levels 0 to 2 leave the scroll unchanged.
		if (level > 2 && level < 6) {
			myScrollRect.verticalNormalizedPosition = 0.35f;
		} else if (level > 5 && level < 8) {
			myScrollRect.verticalNormalizedPosition = 0.8f;
		} else if (level > 7) {
			myScrollRect.verticalNormalizedPosition = 1f;
		}
	}
}
