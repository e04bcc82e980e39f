/*
 * Holds every audio clip the game plays and exposes them through a static Instance that survives
 * scene loads. All playback goes through the one required AudioSource: looping tracks through
 * PlaySoundInLoop and StopSound, and one-shot effects through PlayOneShot, called either directly
 * by other scripts or through the random voice helpers.
 */
using UnityEngine;


[RequireComponent (typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
	
	/// <summary>
	/// Set in Awake; if more than one SoundManager wakes, callers get whichever was assigned last.
	/// </summary>
	public static SoundManager Instance;
	
	/// <summary>
	/// Played by popups such as the pro tool store: Popup_Open when it opens and click on its
	/// buttons.
	/// </summary>
	public AudioClip click, Popup_Open;
	
	public AudioClip Title, SubTitle, LevelScreenStory_1, LevelScreenStory_2;
	public AudioClip GameOver, Tick;
	
	// Story Level wise
	public AudioClip Story_1, Story_2, Story_3, Story_4, Story_5, Story_6, Story_7, Story_8, Story_9, Story_10, FinalStory;
	
	// Male or Female Voices
	public AudioClip[] BoyVoice, GirlVoice, GirlLaugh, GirlSmile, GirlOoch;
	
	// Particle Fx
	public AudioClip[] Particles;

	// Wheel of Fortune Sounds
	public AudioClip WheelBG, WheelReward, WheelSuccess;
	
	
	// Level 1 sounds
	public AudioClip L1_Item1, L1_Item2, L1_Item3, L1_Item4, L1_Item5;
	public AudioClip Dragging, HairCompleted, ReadyBreakfast;
	public AudioClip LevelCompleted;
	
	
	// Level 2 sounds
	
	public AudioClip DressCompleted, DeoRefillPress, TightLaces, PouringMilk, Eating;
	public AudioClip L2_Item0, L2_Item1, L2_Item2, L2_Item3, L2_Item4, L2_Item5;
	
	
	// Level 3 sounds
	public AudioClip[] Hammer;
	public AudioClip Towel, WeldingTool;
	public AudioClip L3_Item1, L3_Item2, L3_Item3, L3_Item4, L3_Item5;
	
	
	// Level 4 sounds
	public AudioClip PerfectColor, Delicious, MuchBetter, Magical, ImpressHer, FruitReached, Wrong, Picked;
	
	
	public AudioClip L4_Item1, L4_Item2, L4_Item3, L4_Item4, L4_Item5;
	
	// Level 5 sounds
	public AudioClip[] Scissor;
	public AudioClip BeardTrimmer, EarTrimmer, Spray, DressingOpen, CharmingPrince;
	public AudioClip L5_Item1, L5_Item2, L5_Item3, L5_Item4, L5_Item5;
	
	
	// Level 6 sounds
	public AudioClip Tada, MakeUpBar, Adorable;
	
	
	public AudioClip L6_Item1, L6_Item2, L6_Item3, L6_Item4, L6_Item5;
	public AudioClip[] BatteryFuze;
	public AudioClip BoyShout, carDriving, Polishing, FuseReached, ElectricityParticles;
	public AudioClip ElectricWire, Fueling;
	public AudioClip BulbGlass, BulbScrew, BulbLight, BulbWire1, BulbWire2;
	
	
	// Level 7 sounds
	public AudioClip L7_Item1, L7_Item2, L7_Item3, L7_Item4, L7_Item5;
	public AudioClip Stomach, BlowAir, FruitReachedJug, Blender, Drinking;
	
	
	// Level 8 sounds
	public AudioClip GoodToGO, AddCheese, WantMore, FeelingBetter, ReallyHungry;
	public AudioClip L8_Item1, L8_Item2, L8_Item3, L8_Item4, L8_Item5;
	public AudioClip AnnoyingRain;
	
	
	// Level 9 sounds
	public AudioClip L9_Item0, L9_Item1, L9_Item2, L9_Item3, L9_Item4, L9_Item5;
	
	public AudioClip[] GuitarBtn;
	public AudioClip MatchFire, TimeForRealThing;
	
	// Level 10 sounds
	
	public AudioClip L10_Item1, L10_Item2, L10_Item3, L10_Item4, L10_Item5;
	
	public AudioClip EnhancingFlowers;

	void Awake ()
	{
		// A root-level manager is attached to the main camera at its origin, which needs a camera
		// tagged MainCamera to exist when this wakes.
		if (transform.parent == null) {
			transform.parent = Camera.main.transform;
			transform.localPosition = Vector3.zero;
		}

		// Keeps this object alive across scene loads so Instance stays usable.
		DontDestroyOnLoad (gameObject);

		Instance = this;
	}

		
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	
	
	/// <summary>
	/// Replaces the source's current clip, so a track that is already looping is cut off and the
	/// new one starts from the beginning.
	/// </summary>
	public void PlaySoundInLoop (AudioClip sound)
	{
		GetComponent<AudioSource> ().loop = true;
		GetComponent<AudioSource> ().clip = sound;
		GetComponent<AudioSource> ().Play ();
	}
	
	/// <summary>
	/// Stop acts on the whole source, so the argument only becomes the assigned clip and whatever
	/// was playing stops.
	/// </summary>
	public void StopSound (AudioClip sound)
	{
		GetComponent<AudioSource> ().clip = sound;
		GetComponent<AudioSource> ().Stop ();
	}


	public void PlayGirlRandomSounds ()
	{
		
		// With integer arguments Random.Range excludes the upper bound, so rand is 1, 2, 3 or 4.
		// For example, 3 plays GirlVoice[7], so the array needs at least eight clips.
		int rand = UnityEngine.Random.Range (1, 5);
		
		switch (rand) {
			
		case 1:
			GetComponent<AudioSource> ().PlayOneShot (GirlVoice [4]);
			break;
		case 2:
			GetComponent<AudioSource> ().PlayOneShot (GirlVoice [1]);
			break;
		case 3:
			GetComponent<AudioSource> ().PlayOneShot (GirlVoice [7]);
			break;
		case 4:
			GetComponent<AudioSource> ().PlayOneShot (GirlVoice [6]);
			break;
		case 5:
			GetComponent<AudioSource> ().PlayOneShot (GirlVoice [2]);
			break;
		default:
			GetComponent<AudioSource> ().PlayOneShot (GirlVoice [12]);
			break;
		}
	}

	public void PlayBoyRandomSounds ()
	{
		// Here rand is again 1 to 4, mapping to BoyVoice indices 6, 27, 18 and 21, so the array
		// needs at least 28 clips.
		int rand = UnityEngine.Random.Range (1, 5);
		
		switch (rand) {
			
		case 1:
			GetComponent<AudioSource> ().PlayOneShot (BoyVoice [6]);
			break;
			
		case 2:
			GetComponent<AudioSource> ().PlayOneShot (BoyVoice [27]);
			break;
			
		case 3:
			GetComponent<AudioSource> ().PlayOneShot (BoyVoice [18]);
			break;
			
		case 4:
			GetComponent<AudioSource> ().PlayOneShot (BoyVoice [21]);
			break;
			
		case 5:
			GetComponent<AudioSource> ().PlayOneShot (BoyVoice [28]);
			break;
			
		default:
			GetComponent<AudioSource> ().PlayOneShot (BoyVoice [20]);
			break;
		}
	}
}
