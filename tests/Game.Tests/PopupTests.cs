using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The missing popups, bars, tutorials and decorations (issue 7), through the levels that use them.</summary>
public class PopupTests : GameTest
{
	static GameObject[] Children (GameObject parent, string prefix, int count, bool active = true) =>
		Enumerable.Range (1, count).Select (i => Make (prefix + i, parent, active: active)).ToArray ();

	/// <summary>The "Decorations" object of a level with its ad badges and no-video popup.</summary>
	static T Decorations<T> (int slots) where T : Decorations
	{
		StartGame ();
		T deco = null;
		Engine.Build (() => {
			GameObject g = Make ("Decorations");
			deco = g.AddComponent<T> ();
			deco.AdImages = Children (g, "AdImage", slots);
			deco.noVideoPopup = Make ("NoVideoPopup", g, active: false);
		});
		Engine.Frame ();
		return deco;
	}

	[Fact]
	public void OnlyAFinishedVideoUnlocksItsSlotAndTheDecorationsPurchaseUnlocksAll ()
	{
		Decorations08 deco = Decorations<Decorations08> (28);
		Assert.Equal (28, Decorations08.Level8Deco.Length);
		Assert.True (deco.AdImages.All (a => a.activeSelf));

		deco.ShowVideoAds (22);
		Assert.True (deco.noVideoPopup.activeSelf);
		deco.OKButtonPressed ();
		Assert.False (deco.noVideoPopup.activeSelf);

		Advertisement.MakeReady (ShowResult.Skipped);
		deco.ShowVideoAds (22);
		Advertisement.MakeReady (ShowResult.Finished);
		deco.ShowVideoAds (16);
		Engine.Frame ();
		Assert.Equal (new[] { 16 }, Enumerable.Range (0, 28).Where (i => Decorations08.Level8Deco [i]));
		Assert.False (deco.AdImages [16].activeSelf);
		Assert.True (deco.AdImages [22].activeSelf);

		PlayerPrefs.SetString (SharedPreferences.isAllDecorationsPurchased, "true");
		Engine.Frame ();
		Assert.True (Decorations08.Level8Deco.All (d => d) && deco.AdImages.All (a => !a.activeSelf));
		NoScriptFailed ();
	}
}
