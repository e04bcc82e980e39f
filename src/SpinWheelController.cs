/*
 * Runs a reward wheel. Each time the object is enabled, it raises a persistent spin counter and
 * shows a sprite for the current level. A button press sets a PlayerPrefs flag, and Update polls
 * that flag to start a spin. The spin coroutine eases the wheel onto a slot chosen from the
 * counter, then clears the flag, plays a sound and shows the reward message. For ProTool slots it
 * also writes the level's unlock flag. Two seconds later it either returns to the game canvas or
 * loads another scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpinWheelController : MonoBehaviour
{
    /// <summary>
    /// Only the entry count is read, to size each slot of the wheel.
    /// </summary>
    public List<int> prize;
    public List<AnimationCurve> animationCurves;
    public Text message;
    public GameObject rewardedpopup;
    public GameObject PopupParticles;
    public GameObject MainWheelObj;
    public GameObject WheelItem;
    public Sprite[] ProToolImages;
    public Sprite[] NormalImages;

    [SerializeField] private bool spinning;
    private float anglePerItem;
    private int randomTime;
    private int itemNumber;

    [SerializeField]
    private int spinCount;

    public Canvas GameCanvas;
    public Canvas MiniGameCanvas;

    // Use this for initialization
    void Start()
    {
        spinning = false;
        // Integer division: 6 entries give 60 degrees and 7 give 51, while an empty list throws
        // DivideByZeroException.
        anglePerItem = 360 / prize.Count;
        PopupParticles.SetActive(false);
    }
    private void OnEnable()
    {
        rewardedpopup.SetActive(false);
        PopupParticles.SetActive(false);

        // The "count" key persists between sessions and rises once per enable, so the very first
        // opening stores 1; Update reads it back to pick the slot.
        spinCount=PlayerPrefs.GetInt("count", 0);
        spinCount++;
        PlayerPrefs.SetInt("count", spinCount);

        SetProToolFromLevel();
    }
    private void Update()
    {
        // This flag is the handshake with onSpinButton and stays "true" for the whole spin, so the
        // spinning guard is what stops a new coroutine from starting on every frame.
        if (PlayerPrefs.GetString("spinPressed")=="true")
        {
            if (!spinning)
            {
                // The integer overload excludes the maximum, so this gives 1 to 3, which sets both
                // the extra turns and a duration of 3, 6 or 9 seconds.
                randomTime = Random.Range(1, 4);
                spinCount = PlayerPrefs.GetInt("count", 0);
  
                // Counts 1 and 2 land on slot 5, the ProTool. Every third count (3, 6, ...) picks
                // slot 0 or 1, because the integer maximum of 2 is exclusive.
                if (spinCount % 3 != 0)
                {
                    itemNumber = 5;
                }
                else
                {
                    itemNumber=Random.Range(0, 2);
                }

                Debug.LogError("SpinCount: " + spinCount);
                Debug.LogError("ItemNo: " + itemNumber);
             
                float maxAngle = (360 * randomTime) + (itemNumber * anglePerItem);
                // Only the full turns are doubled: with 60 degrees per slot, slot 5 gives
                // 360*2*2 + 300 = 1740, which rests at 300 degrees.
                maxAngle += 360 * randomTime;
                    
                StartCoroutine(SpinTheWheel(3 * randomTime, maxAngle));
            }
        }
    }

    IEnumerator SpinTheWheel(float time, float maxAngle)
    {
        spinning = true;

        float timer = 0.0f;
        float startAngle = transform.eulerAngles.z;
        // The wheel keeps its pose from the last spin, so the travel is measured from the current
        // angle to make the wheel end exactly on maxAngle. For example, starting at 300 with a
        // target of 1740 gives a travel of 1440, and the wheel ends at 1740, which is again 300.
        maxAngle = maxAngle - startAngle;

        var animationCurveNumber = Random.Range(0, animationCurves.Count);
        // The chosen curve is evaluated on the elapsed fraction from 0 to 1 and scales the total
        // travel.
        while (timer < time)
        {
            //to calculate rotation
            float angle = maxAngle * animationCurves[animationCurveNumber].Evaluate(timer / time);
            transform.eulerAngles = new Vector3(0.0f, 0.0f, angle + startAngle);
            timer += Time.deltaTime;
            
            // Yielding 0 resumes the loop on the next frame.
            yield return 0;
        }

        // The loop stops on the first frame where the timer reaches the duration, so the last
        // frame may fall short; this snap lands the wheel exactly on the slot.
        transform.eulerAngles = new Vector3(0.0f, 0.0f, maxAngle + startAngle);
        spinning = false;
        // Clearing the flag ends the handshake, so no new spin starts until the button is pressed
        // again.
        PlayerPrefs.SetString("spinPressed", "false");

        SoundManager.Instance.StopSound(SoundManager.Instance.WheelBG);

        // Slots 0 and 3 give a diamond, 1 and 4 give a shirt, and 2 and 5 give the ProTool.
        if (itemNumber == 0 || itemNumber == 3)
        {
            Debug.Log("You Have Rewarded a Diamond.");
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.WheelReward);
            message.text = "You have Unlocked a New Diamond.";
        }

        if (itemNumber == 1 || itemNumber == 4)
        {
            Debug.Log("You Have Rewarded a Shirt.");
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.WheelReward);
            message.text = "You have Unlocked a New Shirt.";
        }

        if (itemNumber == 2 || itemNumber==5)
        {
            Debug.Log("You Have rewarded ProTool.");
            SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.WheelSuccess);
            message.text = "Congrass! You Have Unlocked Your ProTool.";
            PopupParticles.SetActive(true);
            UnlockProTool();
        }

        // The popup opens for every outcome and is left up while HideSpinWheel waits.
        rewardedpopup.SetActive(true);

        StartCoroutine(HideSpinWheel());

    }

    /// <summary>
    /// This only starts the looping sound and raises the flag; the spin itself begins on the next
    /// Update.
    /// </summary>
    public void onSpinButton()
    {
        Debug.LogError("Spin Pressed.");
        
        SoundManager.Instance.PlaySoundInLoop(SoundManager.Instance.WheelBG);
        PlayerPrefs.SetString("spinPressed", "true");
    }

    IEnumerator HideSpinWheel()
    {
        yield return new WaitForSeconds(2f);

        // FromMiniGame selects the return path and is reset here, so later openings take the
        // scene-load branch unless it is set again.
        if (PlayerPrefs.GetString(SharedPreferences.FromMiniGame) == "true")
        {
            PlayerPrefs.SetString(SharedPreferences.FromMiniGame, "false");
            MainWheelObj.SetActive(false);
            MiniGameCanvas.gameObject.SetActive(false);
            GameCanvas.gameObject.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetString(SharedPreferences.LoadedScene, "LevelScreenScene");
            Application.LoadLevel("SpecialScene");
        }
    }

    /// <summary>
    /// Called from OnEnable. CurrentLevelNo is treated as 1-based, so it must lie between 1 and the
    /// array length; GetInt returns 0 for a missing key, which would index -1.
    /// </summary>
    public void SetProToolFromLevel()
    {
        int LevelNo = PlayerPrefs.GetInt(SharedPreferences.CurrentLevelNo);
        if (PlayerPrefs.GetString(SharedPreferences.FromMiniGame) == "true")
        {
            WheelItem.GetComponent<SpriteRenderer>().sprite = ProToolImages[LevelNo - 1];
        }
        else
        {
            WheelItem.GetComponent<SpriteRenderer>().sprite = NormalImages[LevelNo - 1];
        }
    }

    public void UnlockProTool()
    {
        // Levels 1 to 10 and level 15 each set their own flag, and any other level writes nothing.
        int LevelNo = PlayerPrefs.GetInt(SharedPreferences.CurrentLevelNo);

        switch (LevelNo)
        {
            case 1:
                PlayerPrefs.SetString(SharedPreferences.isProTool01Unlocked, "true");
                break;
            case 2:
                PlayerPrefs.SetString(SharedPreferences.isProTool02Unlocked, "true");
                break;
            case 3:
                PlayerPrefs.SetString(SharedPreferences.isProTool03Unlocked, "true");
                break;
            case 4:
                PlayerPrefs.SetString(SharedPreferences.isProTool04Unlocked, "true");
                break;
            case 5:
                PlayerPrefs.SetString(SharedPreferences.isProTool05Unlocked, "true");
                break;
            case 6:
                PlayerPrefs.SetString(SharedPreferences.isProTool06Unlocked, "true");
                break;
            case 7:
                PlayerPrefs.SetString(SharedPreferences.isProTool07Unlocked, "true");
                break;
            case 8:
                PlayerPrefs.SetString(SharedPreferences.isProTool08Unlocked, "true");
                break;
            case 9:
                PlayerPrefs.SetString(SharedPreferences.isProTool09Unlocked, "true");
                break;
            case 10:
                PlayerPrefs.SetString(SharedPreferences.isProTool10Unlocked, "true");
                break;
            case 15:
                PlayerPrefs.SetString(SharedPreferences.isProTool15AUnlocked, "true");
                break;



        }
    }
}
