/*
 * Spins the button in a short burst after each enable and flashes its particle object for two
 * seconds, then leaves the button at rest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TargetButtonAnim : MonoBehaviour
{
    public GameObject Particles;
    private int check = 100;
    // Use this for initialization
    void Start()
    {
        check = 0;
        StartCoroutine(StartParticles());
    }

    private void OnEnable()
    {
        check = 0;
        StartCoroutine(StartParticles());
    }

    // Update is called once per frame
    void Update()
    {
        // A new coroutine starts every frame, and each one waits 0.1 s before rotating once. Many
        // therefore overlap, so check counts finished steps, not frames.
        StartCoroutine(RunTargetBtnAnim());
    }

    IEnumerator RunTargetBtnAnim()
    {

        // The test runs when each coroutine starts, so coroutines begun before check passes 85
        // still rotate afterwards. Later ones reset the rotation, and OnEnable setting check to 0
        // restarts the burst.
        if (check <= 85)
        {
            yield return new WaitForSeconds(0.1f);
            gameObject.transform.Rotate(new Vector3(0, 0, Time.deltaTime * 360));
            check++;
        }
        else
        {
            gameObject.transform.localRotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// The particles turn on 0.1 s after this starts and turn off 2 s later.
    /// </summary>
    IEnumerator StartParticles()
    {
        yield return new WaitForSeconds(0.1f);
        Particles.SetActive(true);
        yield return new WaitForSeconds(2f);
        Particles.SetActive(false);
    }
}
