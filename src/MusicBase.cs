using UnityEngine;

/// <summary>
/// The background music source, kept across scene loads. Background holds the tracks: 0 for the
/// main menu, 2 for the levels.
/// </summary>
[RequireComponent (typeof(AudioSource))]
public class MusicBase : MonoBehaviour
{
	public static MusicBase Instance;

	public AudioClip[] Background;

	void Awake ()
	{
		// The first source keeps playing across loads; a copy from a reloaded scene removes itself.
		if (Instance != null && Instance != this) {
			Destroy (gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}
}
