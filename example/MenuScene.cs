// Does what the menu scene and the Inspector would in Unity: drops the old scene, creates the menu's objects,
// names them and hands them to a new MainMenue, and adds the ads object. No scene file is written.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the objects the menu scene would hold and wires them into a fresh MainMenue, in
/// the order the menu indexes them.
/// </summary>
public static class MenuScene
{
	/// <summary>
	/// WeaponsArray and AllWeapons get one object per entry, in this order; index 0 is the only
	/// model shown at first.
	/// </summary>
	static readonly string[] Weapons = { "M1911", "Shotgun", "MP5", "AK47", "M4", "Sniper", "Frag Grenade" };
	/// <summary>
	/// Items is Weapons plus four extras. Prices runs parallel to Items, so Prices[i] is the cost
	/// of Items[i]; for example, the Shotgun at index 1 costs 500.
	/// </summary>
	static readonly string[] Items = { "M1911", "Shotgun", "MP5", "AK47", "M4", "Sniper", "Frag Grenade", "Shield", "Map", "Zoom", "Knife" };
	static readonly int[] Prices = { 0, 500, 800, 0, 1500, 3000, 400, 300, 600, 700, 250 };
	const int LevelCount = 16;

	public static MainMenue Load ()
	{
		// Drops the previous scene's behaviours first, so that after a reload only this menu's
		// Start, Update and coroutines run.
		Engine.Clear ();
		// AddComponent runs the menu's Awake at once, before any field below is set. Its Start
		// waits for the next Engine.Frame, by which time every field is filled.
		MainMenue menu = new GameObject ("MainMenue").AddComponent<MainMenue> ();

		menu.MainPanel = Make ("MainPanel", true);
		menu.GamePromotionPanel = Make ("GamePromotionPanel", true);
		menu.LevelManagerPanel = Make ("LevelManagerPanel", false);
		menu.SettingPanel = Make ("SettingPanel", false);
		menu.StorePanel = Make ("StorePanel", false);
		menu.InAppPanel = Make ("InAppPanel", false);
		menu.LoadingPanel = Make ("LoadingPanel", false);
		menu.VaultPanel = Make ("VaultPanel", false);
		menu.UnEquipedPanel = Make ("UnEquipedPanel", false);
		menu.QuitPanel = Make ("QuitPanel", false);
		menu.DonotEnoughCoinsPanel = Make ("DonotEnoughCoinsPanel", false);
		menu.NetworkError = Make ("NetworkError", false);
		menu.FeaturePanel = Make ("FeaturePanel", false);
		menu.BuyWeaponButton = Make ("BuyWeaponButton", true);
		menu.LockButton = Make ("LockButton", false);
		menu.UnLockAllLevelsButton = Make ("UnLockAllLevelsButton", true);
		menu.FreeImage = Make ("FreeImage", true);

		menu.WeaponsArray = new GameObject[Weapons.Length];
		for (int i = 0; i < Weapons.Length; i++)
		{
			// Only M1911 at index 0 starts visible, and each model gets its own WeaponsRotation.
			menu.WeaponsArray[i] = Make (Weapons[i], i == 0);
			menu.WeaponsArray[i].AddComponent<WeaponsRotation> ();
		}
		menu.AllWeapons = MakeAll (Weapons, "", true);
		menu.WeaponsInfo = MakeAll (Items, "", false);
		menu.WeaponHighliter = MakeAll (Items, " Highliter", false);
		// Every weapon lock starts shown, and so does every level lock below; the tests expect the
		// menu to hide the ones that saved values unlock.
		menu.WeaponLocks = MakeAll (Items, " Lock", true);
		menu.WeaponPrices = Prices;

		string[] levels = new string[LevelCount];
		for (int i = 0; i < LevelCount; i++)
			levels[i] = "Level " + i;
		menu.LevelsInfo = MakeAll (levels, " Info", false);
		menu.LevelsHighliter = MakeAll (levels, " Highliter", false);
		menu.LevelLocks = MakeAll (levels, " Lock", true);

		// Each widget sits on its own new, active object; CoinsText[0] is the main panel's and
		// CoinsText[1] the store's.
		menu.CoinsText = new[] { Add<Text> ("MainPanel CoinsText"), Add<Text> ("StorePanel CoinsText") };
		menu.LevelsText = new[] { Add<Text> ("LevelsText") };
		menu.WeaponNameText = Add<Text> ("WeaponNameText");
		menu.LoadingText = Add<Text> ("LoadingText");
		menu.Sliderbar = Add<Slider> ("Sliderbar");
		menu.MusicSlider = Add<Slider> ("MusicSlider");
		menu.SoundSlider = Add<Slider> ("SoundSlider");
		menu.SensitivitySlider = Add<Slider> ("SensitivitySlider");
		menu.AutomaticFiringToggle = Add<Toggle> ("AutomaticFiringToggle");
		// Clips named Music and Click; the tests expect source 0 to have played clip 0 once the
		// menu starts.
		menu.SoundMusicAudioClip = new[] { new AudioClip { name = "Music" }, new AudioClip { name = "Click" } };
		menu.SoundMusicAudioSource = new[] { Add<AudioSource> ("Music"), Add<AudioSource> ("Sound") };

		// Created last. A non-empty gameId lets Advertisement.Initialize, called from its Start on
		// the first frame, report ads as ready.
		new GameObject ("AdsManager").AddComponent<AdsManager> ().gameId = "1234567";
		return menu;
	}

	/// <summary>
	/// A new object starts active, so only shown = false changes anything.
	/// </summary>
	static GameObject Make (string name, bool shown)
	{
		GameObject g = new GameObject (name);
		g.SetActive (shown);
		return g;
	}

	/// <summary>
	/// Names keep their order and get the suffix appended; for example, "Shield" with " Lock" gives
	/// "Shield Lock".
	/// </summary>
	static GameObject[] MakeAll (string[] names, string suffix, bool shown)
	{
		GameObject[] all = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
			all[i] = Make (names[i] + suffix, shown);
		return all;
	}

	/// <summary>
	/// Returns the component itself; if T is a MonoBehaviour, its Awake has already run by then.
	/// </summary>
	static T Add<T> (string name) where T : Component, new()
	{
		return new GameObject (name).AddComponent<T> ();
	}
}
