using UnityEngine;

public class SpecialScene : MonoBehaviour
{
	string loadedScene;
	
	void Awake ()
	{
		loadedScene = PlayerPrefs.GetString (SharedPreferences.LoadedScene);
		// Adds the scene named in prefs to this one; that scene must be in the build settings.
		Application.LoadLevelAdditive (loadedScene);
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
