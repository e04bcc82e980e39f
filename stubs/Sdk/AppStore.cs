// Stand-in for the phone's app store (in-app billing), a service that is not rebuilt: every
// purchase answers unpaid and nothing is owned, unless a test's own call sets a product paid.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AppStore
{
	static readonly HashSet<string> paid = new HashSet<string> ();

	/// <summary>The products asked for, in order.</summary>
	public static readonly List<string> Requested = new List<string> ();

	static AppStore () => Engine.Resetting += () => { paid.Clear (); Requested.Clear (); };

	/// <summary>For a test: the store takes payment for this product and reports it owned.</summary>
	public static void SetPaid (string productId) => paid.Add (productId);

	/// <summary>Asks for a product; the store answers whether it was paid.</summary>
	public static void Purchase (string productId, Action<string, bool> onResult)
	{
		Requested.Add (productId);
		onResult (productId, paid.Contains (productId));
	}

	/// <summary>Reports each product the account owns.</summary>
	public static void Restore (Action<string> onOwned)
	{
		foreach (string productId in paid)
			onOwned (productId);
	}
}
