using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using System;
using Random = System.Random;

public class Level11Bottombar : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
       
    }

    // called after awake
    void OnEnable()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    /// <summary>
    /// Empty, so calling it changes nothing.
    /// </summary>
    public void ResetAllItemsAtStart()
    {
    }
}
