// The host's part of the first scene: what Unity's scene file would hold (objects, components and
// the fields the inspector sets), and the scene builders the game loads by name.
using Assets.SimpleAndroidNotifications;
using UnityEngine;

public static class FirstScene
{
	/// <summary>Registers the scenes the game loads by name; LevelScreenScene has no code here.</summary>
	public static void Register ()
	{
		Engine.RegisterScene ("MainMenu", Build);
		Engine.RegisterScene ("SpecialScene", () => new GameObject ("SpecialScene").AddComponent<SpecialScene> ());
	}

	static GameObject Make (string name, Transform parent = null, bool active = true)
	{
		GameObject g = new GameObject (name);
		g.transform.SetParent (parent);
		g.SetActive (active);
		return g;
	}

	static AudioClip Clip (string name) => new AudioClip { name = name };

	/// <summary>The main menu: camera, managers, the menu, its popups and store, the IAPHandler.</summary>
	public static void Build ()
	{
		GameObject camera = Make ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		Make ("GameData").AddComponent<GameData> ();
		SoundManager sound = Make ("SoundManager").AddComponent<SoundManager> ();
		sound.click = Clip ("click");
		sound.Popup_Open = Clip ("Popup_Open");
		sound.Title = Clip ("Title");
		Make ("MusicBase").AddComponent<MusicBase> ().Background = new[] { Clip ("MenuMusic"), Clip ("StoryMusic"), Clip ("LevelMusic") };
		Make ("AdManager").AddComponent<AdManager> ();
		Make ("FacebookManager").AddComponent<FacebookManager> ();
		Make ("MyNotification").AddComponent<MyNotification> ();

		GameObject menu = Make ("MainMenu");
		MainMenuController controller = menu.AddComponent<MainMenuController> ();
		controller.playBtn = Make ("PlayButton", menu.transform);
		controller.storeBtn = Make ("StoreButton", menu.transform);
		controller.resetBtn = Make ("ResetButton", menu.transform);
		controller.soundBtn = Make ("SoundButton", menu.transform);
		controller.moregamesBtn = Make ("MoreGamesButton", menu.transform);
		controller.starsAnim = Make ("StarsAnim", menu.transform);
		controller.LoadingScreen = Make ("LoadingScreen", menu.transform, false);
		controller.ResetPopup = Make ("ResetPopup", menu.transform, false);
		controller.storePopup = Make ("StorePopup", menu.transform, false);
		for (int i = 1; i <= 5; i++)
			Make ("IAP" + i, controller.storePopup.transform).AddComponent<UnityEngine.UI.Image> ();
		controller.storePopup.AddComponent<StoreController> ().FullVersionImage = new[] { new Sprite { name = "FullVersion" }, new Sprite { name = "FullVersionWithPro" } };

		GameObject iap = Make ("IAPHandler");
		iap.AddComponent<StoreHandler> ();
		iap.AddComponent<PurchaseHandler> ();
	}
}
