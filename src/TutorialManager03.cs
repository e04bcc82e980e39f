/*
 * Shows Level 3's tutorial hint groups for flavours, fruit decorations, icing decorations and top
 * decorations. OnEnable copies the inspector objects into static fields, so other scripts can call
 * the static StartTutorial and StopTutorial without a reference. Those calls need this component
 * to have been enabled at least once. When a group opens, children for items that Level3Controller
 * reports as already applied to the cake are hidden, so only unused items are pointed at.
 */
using UnityEngine;

public class TutorialManager03 : MonoBehaviour {

	public GameObject Flavours;
	public GameObject FruitDeco;
	public GameObject IcingDeco;
	public GameObject TopDeco;

	public static GameObject FlavoursStatic;
	public static GameObject FruitDecoStatic;
	public static GameObject IcingDecoStatic;
	public static GameObject TopDecoStatic;



	//------------------------------------------------------------------------------
	// MAIN
	//------------------------------------------------------------------------------
	// Use this for initialization
	void Start () {
	} // Start ()

	void OnEnable()
	{
		// Copied on every enable; if several instances exist, the last one enabled wins.
		FlavoursStatic = Flavours;
		FruitDecoStatic = FruitDeco;
		IcingDecoStatic = IcingDeco;
		TopDecoStatic = TopDeco;
	} // OnEnable ()

	// Update is called once per frame
	void Update () {
	} // Update ()



	//------------------------------------------------------------------------------
	// START TUTORIAL
	//------------------------------------------------------------------------------
	public static void StartTutorial(int id)
	{
		// id 1 is flavours, 2 fruit, 3 icing and 4 top decoration; any other value does nothing.
		switch(id)
		{
		case 1:
			FlavoursStatic.SetActive(true);
			// Children are only ever hidden here and never shown again, so an item stays hidden on
			// later calls.
			if(Level3Controller.isFlavour01AppliedOnCake)
				FlavoursStatic.gameObject.transform.Find("Flavour01").gameObject.SetActive(false);
			if(Level3Controller.isFlavour02AppliedOnCake)
				FlavoursStatic.gameObject.transform.Find("Flavour02").gameObject.SetActive(false);
			if(Level3Controller.isFlavour03AppliedOnCake)
				FlavoursStatic.gameObject.transform.Find("Flavour03").gameObject.SetActive(false);
			if(Level3Controller.isFlavour04AppliedOnCake)
				FlavoursStatic.gameObject.transform.Find("Flavour04").gameObject.SetActive(false);
			break;
		case 2:
			FruitDecoStatic.SetActive(true);
			if(Level3Controller.isFruitDeco01AppliedOnCake)
				FruitDecoStatic.gameObject.transform.Find("FruitDeco01").gameObject.SetActive(false);
			if(Level3Controller.isFruitDeco02AppliedOnCake)
				FruitDecoStatic.gameObject.transform.Find("FruitDeco02").gameObject.SetActive(false);
			if(Level3Controller.isFruitDeco03AppliedOnCake)
				FruitDecoStatic.gameObject.transform.Find("FruitDeco03").gameObject.SetActive(false);
			break;
		case 3:
			IcingDecoStatic.SetActive(true);
			if(Level3Controller.isIcingDeco01AppliedOnCake)
				IcingDecoStatic.gameObject.transform.Find("IcingDeco01").gameObject.SetActive(false);
			if(Level3Controller.isIcingDeco02AppliedOnCake)
				IcingDecoStatic.gameObject.transform.Find("IcingDeco02").gameObject.SetActive(false);
			if(Level3Controller.isIcingDeco03AppliedOnCake)
				IcingDecoStatic.gameObject.transform.Find("IcingDeco03").gameObject.SetActive(false);
			if(Level3Controller.isIcingDeco04AppliedOnCake)
				IcingDecoStatic.gameObject.transform.Find("IcingDeco04").gameObject.SetActive(false);
			break;
		case 4:
			// The top decoration group hides none of its items.
			TopDecoStatic.SetActive(true);
			break;
		}
	} // StartTutorial ()



	//------------------------------------------------------------------------------
	// STOP TUTORIAL
	//------------------------------------------------------------------------------
	public static void StopTutorial(int id)
	{
		// Hides only the group, leaving its children as StartTutorial set them.
		switch(id)
		{
		case 1:
			FlavoursStatic.SetActive(false);
			break;
		case 2:
			FruitDecoStatic.SetActive(false);
			break;
		case 3:
			IcingDecoStatic.SetActive(false);
			break;
		case 4:
			TopDecoStatic.SetActive(false);
			break;
		}
	} // StopTutorial ()

} // TutorialManager03
