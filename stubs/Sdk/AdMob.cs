// Stand-in for the AdMob interstitial wrappers (AdmobMIRETRA_Interstitial, AdmobVNTIS_Interstitial),
// an ad service that is not rebuilt: no interstitial is available unless a test's own call makes
// one available; loads and shows are counted.
using UnityEngine;

public class AdmobInterstitial
{
	bool available;
	public int Loads { get; private set; }
	public int Shows { get; private set; }

	protected AdmobInterstitial () => Engine.Resetting += () => { available = false; Loads = Shows = 0; };

	/// <summary>For a test: an interstitial has loaded.</summary>
	public void MakeAvailable () => available = true;

	public void loadInterstitialAd () => Loads++;
	public bool IsInterstitialAvailable () => available;

	public void showInterstitial ()
	{
		Shows++;
		available = false;
	}
}

public sealed class AdmobMIRETRA_Interstitial : AdmobInterstitial
{
	public static readonly AdmobMIRETRA_Interstitial instance = new AdmobMIRETRA_Interstitial ();
}

public sealed class AdmobVNTIS_Interstitial : AdmobInterstitial
{
	public static readonly AdmobVNTIS_Interstitial instance = new AdmobVNTIS_Interstitial ();
}
