/*
 * Runs the dressing bottom bar. Three tab buttons switch between the shirt, pant and shoe item
 * lists, and tapping an item puts its sprite on the character with a particle burst.
 * CurrentScrollItems names the list currently shown; each Show coroutine hides that list at once,
 * records the new name and reveals the new list half a second later. Items with an ID above 2 are
 * locked unless their slot in Decorations04.Level4Deco is true. A locked tap opens the deco store
 * through Decorations04.ShowVideoAds, passing that same slot. Shirts and shoes take their sprites
 * from AssetBundleData1, pants from AssetBundleData4.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class BottomBar : MonoBehaviour {

	/// <summary>
	/// Clothing layers on the character; each is switched on by the first pick of its kind.
	/// </summary>
	public GameObject SelectedShirt;
	public GameObject SelectedPant;
	public GameObject SelectedShoe;

	/// <summary>
	/// The scrollable item lists; once a tab's delay has passed, only the chosen one is active.
	/// </summary>
	public GameObject MapShirts;
	public GameObject MapPants;
	public GameObject MapShoes;

	public GameObject Particles;
	private GameObject ActiveItem;
	/// <summary>
	/// Holds exactly "Shirts", "Pants" or "Shoes"; the Show coroutines compare against these
	/// strings.
	/// </summary>
	private string CurrentScrollItems;




	//------------------------------------------------------------------------------
	// MAIN
	//------------------------------------------------------------------------------
	// Use this for initialization
	void Start () {
		// Matches the list made visible on the next line, so a first tap on ShirtsBtn changes
		// nothing.
		CurrentScrollItems = "Shirts";
		MapShirts.SetActive(true);
	} // Start ()
	
	// Update is called once per frame
	void Update () {
	} // Update ()



	//------------------------------------------------------------------------------
	// ON BOTTOM BAR BUTTONS CLICKED
	//------------------------------------------------------------------------------
	public void onBottomBarMainButtons(string ButtonName)
	{
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.CharmingPrince);

		// Button names other than these three only play the sound.
		switch(ButtonName)
		{
		case "ShirtsBtn":

			StartCoroutine(ShowShirts());
			break;

		case "PantsBtn":

			StartCoroutine(ShowPants());
			break;

		case "ShoesBtn":

			StartCoroutine(ShowShoes());
			break;
		}
	} // onBottomBarMainButtons ()



	//------------------------------------------------------------------------------
	// SHOW SHIRTS
	//------------------------------------------------------------------------------
	IEnumerator ShowShirts()
	{
		// Tapping the tab already shown does nothing and starts no delay.
		if(CurrentScrollItems != "Shirts")
		{
			switch(CurrentScrollItems)
			{
			case "Pants":
				MapPants.SetActive(false);
				break;
			case "Shoes":
				MapShoes.SetActive(false);
				break;
			}
			// The new list appears 0.5 s after the old one hides; after quick taps during this gap
			// only the last tapped list is shown.
			CurrentScrollItems = "Shirts";
			yield return new WaitForSeconds(0.5f);
			if(CurrentScrollItems == "Shirts")
				MapShirts.SetActive(true);
		}
	} // ShowShirts ()



	//------------------------------------------------------------------------------
	// SHOW PANTS
	//------------------------------------------------------------------------------
	IEnumerator ShowPants()
	{
		if(CurrentScrollItems != "Pants")
		{
			switch(CurrentScrollItems)
			{
			case "Shirts":
				MapShirts.SetActive(false);
				break;
			case "Shoes":
				MapShoes.SetActive(false);
				break;
			}
			CurrentScrollItems = "Pants";
			yield return new WaitForSeconds(0.5f);
			// The reveal is skipped if another tab was tapped during the wait; tapping Pants then
			// Shoes within 0.5 s shows only the shoes.
			if(CurrentScrollItems == "Pants")
				MapPants.SetActive(true);
		}
	} // ShowPants ()



	//------------------------------------------------------------------------------
	// SHOW SHOES
	//------------------------------------------------------------------------------
	IEnumerator ShowShoes()
	{
		if(CurrentScrollItems != "Shoes")
		{
			switch(CurrentScrollItems)
			{
			case "Pants":
				MapPants.SetActive(false);
				break;
			case "Shirts":
				MapShirts.SetActive(false);
				break;
			}
			CurrentScrollItems = "Shoes";
			yield return new WaitForSeconds(0.5f);
			if(CurrentScrollItems == "Shoes")
				MapShoes.SetActive(true);
		}
	} // ShowShoes ()



	//------------------------------------------------------------------------------
	// RESPONSE TO SHIRT BEING CLICKED
	//------------------------------------------------------------------------------
	public void onChangeShirts(int ShirtID)
	{
		// Shirts 1 and 2 are free; shirt n above 2 uses slot n + 13, so shirt 3 reads
		// Level4Deco[16].
		if(ShirtID > 2)
		{
			if(Decorations04.Level4Deco[(ShirtID+13)] == true)
			{
				SoundManager.Instance.PlayGirlRandomSounds();
				SelectedShirt.SetActive(true);
				// IDs are 1-based, so shirt 3 shows ShirtsImage[2].
				SelectedShirt.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData1.ShirtsImage[(ShirtID-1)]);
				StartCoroutine(ShowParticles());
			}
			else
			{
				// The ad unlocks the same slot checked above, ShirtID + 13.
				GameObject.Find("Decorations").GetComponent<Decorations04>().ShowVideoAds(ShirtID + 13);
			}
		}
		else
		{
			SoundManager.Instance.PlayGirlRandomSounds();
			SelectedShirt.SetActive(true);
			SelectedShirt.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData1.ShirtsImage[(ShirtID-1)]);
			StartCoroutine(ShowParticles());
		}
	} // onChangeShirts ()



	//------------------------------------------------------------------------------
	// RESPONSE TO PANT BEING CLICKED
	//------------------------------------------------------------------------------
	public void onChangePants(int PantID)
	{
		if(PantID > 2)
		{
			// Pant n above 2 uses slot n + 17, so pant 3 reads Level4Deco[20].
			if(Decorations04.Level4Deco[(PantID+17)] == true)
			{
				SoundManager.Instance.PlayGirlRandomSounds();
				SelectedPant.SetActive(true);
				SelectedPant.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData4.PantsImage[(PantID-1)]);
				StartCoroutine(ShowParticles());
			}
			else
			{
				// Unlocks the slot checked above, PantID + 17.
				GameObject.Find("Decorations").GetComponent<Decorations04>().ShowVideoAds(PantID + 17);
			}
		}
		else
		{
			SoundManager.Instance.PlayGirlRandomSounds();
			SelectedPant.SetActive(true);
			SelectedPant.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData4.PantsImage[(PantID-1)]);
			StartCoroutine(ShowParticles());
		}
	} // onChangePants ()



	//------------------------------------------------------------------------------
	// RESPONSE TO SHOE BEING CLICKED
	//------------------------------------------------------------------------------
	public void onChangeShoes(int ShoeID)
	{
		if(ShoeID > 2)
		{
			// Shoe n above 2 uses slot n + 21, so shoe 3 reads Level4Deco[24].
			if(Decorations04.Level4Deco[(ShoeID+21)] == true)
			{
				SoundManager.Instance.PlayGirlRandomSounds();
				SelectedShoe.SetActive(true);
				SelectedShoe.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData1.ShoesImage[(ShoeID-1)]);
				StartCoroutine(ShowParticles());
			}
			else
			{
				// Unlocks the slot checked above, ShoeID + 21.
				GameObject.Find("Decorations").GetComponent<Decorations04>().ShowVideoAds(ShoeID + 21);
			}
		}
		else
		{
			SoundManager.Instance.PlayGirlRandomSounds();
			SelectedShoe.SetActive(true);
			SelectedShoe.GetComponent<Image>().sprite = AssetBundleManager.LoadRequiredImage(AssetBundleData1.ShoesImage[(ShoeID-1)]);
			StartCoroutine(ShowParticles());
		}
	} // onChangeShoes ()



	//------------------------------------------------------------------------------
	// SHOW PARTICLES
	//------------------------------------------------------------------------------
	IEnumerator ShowParticles()
	{
		Particles.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		// The particle sound plays when the burst ends, one second after the pick.
		SoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.Instance.Particles[0]);
		Particles.SetActive(false);
	} // ShowParticles ()

} // BottomBar
