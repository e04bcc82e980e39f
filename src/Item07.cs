/*
 * Acts as a level 7 drop target. When a dragged item is released on this object, OnDrop reads the
 * dragged object from DragsHandler07.itemBeingDragged, hides it and moves it back to a start
 * position. That position is read from PlayerPrefs as a "(x, y, z)" string and parsed by
 * getVector3. It then compares the dragged item's tag with this object's tag: a matching pair sets
 * one of the public static "Reached" flags, often with a SoundManager sound, while a mismatch
 * plays the Wrong clip. After every drop, matched or not, the Level7 canvas is switched to
 * ScreenSpaceCamera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Globalization;

public class Item07 : MonoBehaviour, IDropHandler
{
	/// <summary>
	/// Holds the last position string read from PlayerPrefs inside OnDrop; it is overwritten on
	/// each matching branch.
	/// </summary>
	private string OrigStartPos;

	private Vector3 currentPosition;

	private int TimetoRemoveSmell;

	/// <summary>
	/// These static flags are shared by every Item07 instance in the scene; OnDrop only ever sets
	/// them to true and nothing in this class clears or reads them.
	/// </summary>
	public static bool isBlowingBagReached;

	public static bool isReadySandwichReached;

	public static bool isReadyJuiceReached;

	public static bool isTomatoReached;

	public static bool isSaladReached;

	public static bool isEmptyKnifeReached;

	public static bool isCheeseKnifeReached;

	public static bool isFruit01Reached;

	public static bool isFruit02Reached;

	public static bool isFruit03Reached;

	public static bool isFruit04Reached;

	public static bool isFruit05Reached;

	public static bool isFruit06Reached;

	public static bool isSpoonReached;

	public static bool isJugReached;

	/// <summary>
	/// Returns the first child of this slot, or null when it has no children; any further children
	/// are ignored.
	/// </summary>
	public GameObject myItem
	{
		get
		{
			if (transform.childCount > 0)
			{
				return transform.GetChild(0).gameObject;
			}
			return null;
		}
	}

	private void Update()
	{

	}

	/// <summary>
	/// Unity's EventSystem calls this when a drag ends over this object; if
	/// DragsHandler07.itemBeingDragged is null, the first tag read throws before anything else
	/// runs.
	/// </summary>
	public void OnDrop(PointerEventData eventData)
	{
		// The three if/else-if chains (main bar, sandwich, jar) are checked one after another, but
		// since an object has one tag at most one branch in total can match; an unknown tag
		// matches none and still reaches the canvas switch at the end.
		if (DragsHandler07.itemBeingDragged.tag == "mainBarItem1")
		{
			// The item is deactivated before being moved so it snaps back to its start position
			// without being seen.
			DragsHandler07.itemBeingDragged.SetActive(value: false);
			// Each main-bar item has its own saved-position key; later branches differ on this
			// point.
			OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level07MainBarItem01Position);
			DragsHandler07.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			// Only a target tagged MainDroppedItem01 accepts main-bar items 1, 2 and 5; any other
			// target gets the Wrong sound.
			if (base.transform.tag == "MainDroppedItem01")
			{
				isBlowingBagReached = true;
				SoundManager.Instance.PlaySoundInLoop(SoundManager.Instance.BlowAir);
			}
			else
			{
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
			}
		}
		else if (DragsHandler07.itemBeingDragged.tag == "mainBarItem2")
		{
			DragsHandler07.itemBeingDragged.SetActive(value: false);
			OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level07MainBarItem02Position);
			DragsHandler07.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if (base.transform.tag == "MainDroppedItem01")
			{
				isReadyJuiceReached = true;
				SoundManager.Instance.PlaySoundInLoop(SoundManager.Instance.Drinking);
			}
			else
			{
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
			}
		}
		else if (DragsHandler07.itemBeingDragged.tag == "mainBarItem3")
		{
			// Main-bar items 3 and 4 are only reset: no target check, no flag and no sound.
			DragsHandler07.itemBeingDragged.SetActive(value: false);
			OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level07MainBarItem03Position);
			DragsHandler07.itemBeingDragged.transform.position = getVector3(OrigStartPos);
		}
		else if (DragsHandler07.itemBeingDragged.tag == "mainBarItem4")
		{
			DragsHandler07.itemBeingDragged.SetActive(value: false);
			OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level07MainBarItem04Position);
			DragsHandler07.itemBeingDragged.transform.position = getVector3(OrigStartPos);
		}
		else if (DragsHandler07.itemBeingDragged.tag == "mainBarItem5")
		{
			DragsHandler07.itemBeingDragged.SetActive(value: false);
			OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level07MainBarItem05Position);
			DragsHandler07.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			// Item 5 sets its flag without playing any sound.
			if (base.transform.tag == "MainDroppedItem01")
			{
				isReadySandwichReached = true;
			}
			else
			{
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
			}
		}

		if (DragsHandler07.itemBeingDragged.tag == "SandwichItem01")
		{
			DragsHandler07.itemBeingDragged.SetActive(value: false);
			// Every sandwich and jar branch reuses the Level07MainBarItem05Position key, so all of
			// these items return to the same saved point.
			OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level07MainBarItem05Position);
			DragsHandler07.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if (base.transform.tag == "Sandwich01")
			{
				isTomatoReached = true;
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.FruitReached);
			}
			else
			{
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
			}
		}
		else if (DragsHandler07.itemBeingDragged.tag == "SandwichItem02")
		{
			DragsHandler07.itemBeingDragged.SetActive(value: false);
			OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level07MainBarItem05Position);
			DragsHandler07.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if (base.transform.tag == "Sandwich02")
			{
				isSaladReached = true;
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.FruitReached);
			}
			else
			{
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
			}
		}
		else if (DragsHandler07.itemBeingDragged.tag == "SandwichItem03")
		{
			DragsHandler07.itemBeingDragged.SetActive(value: false);
			OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level07MainBarItem05Position);
			DragsHandler07.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			// SandwichItem03 is the only item with two accepted targets: Sandwich02 sets
			// isCheeseKnifeReached and Sandwich03 sets isEmptyKnifeReached, both with the
			// AddCheese clip.
			if (base.transform.tag == "Sandwich02")
			{
				isCheeseKnifeReached = true;
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.AddCheese);
			}
			else if (base.transform.tag == "Sandwich03")
			{
				isEmptyKnifeReached = true;
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.AddCheese);
			}
			else
			{
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
			}
		}


		if (DragsHandler07.itemBeingDragged.tag == "Jar01Dragging")
		{
			DragsHandler07.itemBeingDragged.SetActive(value: false);
			OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level07MainBarItem05Position);
			DragsHandler07.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			// Jar01 through Jar06 are accepted only by the Juicer and set their fruit flag
			// silently.
			if (base.transform.tag == "Juicer")
			{
				isFruit01Reached = true;
			}
			else
			{
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
			}
		}
		else if (DragsHandler07.itemBeingDragged.tag == "Jar02Dragging")
		{
			DragsHandler07.itemBeingDragged.SetActive(value: false);
			OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level07MainBarItem05Position);
			DragsHandler07.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if (base.transform.tag == "Juicer")
			{
				isFruit02Reached = true;
			}
			else
			{
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
			}
		}
		else if (DragsHandler07.itemBeingDragged.tag == "Jar03Dragging")
		{
			DragsHandler07.itemBeingDragged.SetActive(value: false);
			OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level07MainBarItem05Position);
			DragsHandler07.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if (base.transform.tag == "Juicer")
			{
				isFruit03Reached = true;
			}
			else
			{
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
			}
		}
		else if (DragsHandler07.itemBeingDragged.tag == "Jar04Dragging")
		{
			DragsHandler07.itemBeingDragged.SetActive(value: false);
			OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level07MainBarItem05Position);
			DragsHandler07.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if (base.transform.tag == "Juicer")
			{
				isFruit04Reached = true;
			}
			else
			{
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
			}
		}
		else if (DragsHandler07.itemBeingDragged.tag == "Jar05Dragging")
		{
			DragsHandler07.itemBeingDragged.SetActive(value: false);
			OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level07MainBarItem05Position);
			DragsHandler07.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if (base.transform.tag == "Juicer")
			{
				isFruit05Reached = true;
			}
			else
			{
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
			}
		}
		else if (DragsHandler07.itemBeingDragged.tag == "Jar06Dragging")
		{
			DragsHandler07.itemBeingDragged.SetActive(value: false);
			OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level07MainBarItem05Position);
			DragsHandler07.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			if (base.transform.tag == "Juicer")
			{
				isFruit06Reached = true;
			}
			else
			{
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
			}
		}
		else if (DragsHandler07.itemBeingDragged.tag == "Jar07Dragging")
		{
			DragsHandler07.itemBeingDragged.SetActive(value: false);
			OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level07MainBarItem05Position);
			DragsHandler07.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			// Jar07 is the only jar whose target is ShakeGlass, and its sound is started as a loop
			// rather than a one-shot.
			if (base.transform.tag == "ShakeGlass")
			{
				isJugReached = true;
				SoundManager.Instance.PlaySoundInLoop(SoundManager.Instance.PouringMilk);
			}
			else
			{
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
			}
		}
		else if (DragsHandler07.itemBeingDragged.tag == "Jar08Dragging")
		{
			DragsHandler07.itemBeingDragged.SetActive(value: false);
			OrigStartPos = PlayerPrefs.GetString(SharedPreferences.Level07MainBarItem05Position);
			DragsHandler07.itemBeingDragged.transform.position = getVector3(OrigStartPos);
			// Jar08 also targets the Juicer but sets isSpoonReached and plays FruitReachedJug.
			if (base.transform.tag == "Juicer")
			{
				isSpoonReached = true;
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.FruitReachedJug);
			}
			else
			{
				SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Wrong);
			}
		}


		// GameObject.Find only finds active objects, so if no active Level7 with a child named
		// Canvas exists this line throws, and the two log lines after it do not run.
		GameObject.Find("Level7").gameObject.transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
		// These diagnostics are written at error level on every drop.
		Debug.LogError("Dragging Image is: " + DragsHandler07.itemBeingDragged.tag);
		Debug.LogError("Dropped Place is: " + base.transform.tag);
	}

	/// <summary>
	/// Drops the first and last characters (the parentheses) and splits the rest on commas, e.g.
	/// "(1.5, -2, 0)" gives "1.5", " -2", " 0", which parse to (1.5, -2, 0). The invariant culture
	/// fixes '.' as the decimal separator whatever the device locale. A string shorter than two
	/// characters makes Substring throw, "()" fails in float.Parse, and fewer than three parts
	/// throws on the array index.
	/// </summary>
	public Vector3 getVector3(string rString)
	{
		string[] array = rString.Substring(1, rString.Length - 2).Split(',');
		float x = float.Parse(array[0], CultureInfo.InvariantCulture);
		float y = float.Parse(array[1], CultureInfo.InvariantCulture);
		float z = float.Parse(array[2], CultureInfo.InvariantCulture);
		Vector3 result = new Vector3(x, y, z);
		return result;
	}

	/// <summary>
	/// Waits 1.5 seconds and then applies the same canvas switch that OnDrop makes at once; it only
	/// runs if started as a coroutine.
	/// </summary>
	private IEnumerator ChangeCanvasRenderModeToCamera()
	{
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("Level7").gameObject.transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
	}
}
