/*
 * Maps numeric item IDs to store product IDs and hands them to a PurchaseHandler on the same
 * GameObject, which also handles restoring purchases.
 */
using UnityEngine;

public class StoreHandler : MonoBehaviour {

    /// <summary>
    /// BuyItem does not use this enum. Its case numbers are one higher than these values, and no
    /// case matches SPECIALOFFER or DEFAULT.
    /// </summary>
    public enum InAppID
    {

        FULL_VERSION = 0,
        ALL_DECORATINS = 1,
        ALL_TOOLS = 2,
        ALL_LEVELS_AND_TOOLS = 3,
        REMOVEADS = 4,
        SPECIALOFFER = 5,
        ALL_LEVELS = 6,
        DEFAULT = 7,
    }

    void Awake ()
    {
	
	}
	
	void Start ()
    {
	}

    void Update()
    {
    }

    void UpdateInApStatus()
    {
    }

    public void BuyItem(int itemID)
    {
        // IDs 0 and 6 and any unlisted ID fall through without a purchase. Each call needs a
        // PurchaseHandler on this GameObject.
        switch (itemID)
        {
            case 1:
                GetComponent<PurchaseHandler>().Purchase("FULL_VERSION");
                break;
            case 2:
                GetComponent<PurchaseHandler>().Purchase("ALL_DECORATIONS");
                break;
            case 3:
                GetComponent<PurchaseHandler>().Purchase("ALL_TOOLS");
                break;
            case 4:
                GetComponent<PurchaseHandler>().Purchase("ALL_LEVELS_AND_TOOLS");
                break;
            case 5:
                GetComponent<PurchaseHandler>().Purchase("REMOVEADS");
                break;
            case 7:
                GetComponent<PurchaseHandler>().Purchase("ALL_LEVELS");
                break;
        }
    }

    public void RestoreTransaction()
    {
        GetComponent<PurchaseHandler>().Restore();
    }

}
