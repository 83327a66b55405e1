// One test a job of shared/JOBS.md, through the example's scene loader and the engine's frames, then the rules
// and branches the jobs rest on. The tests share statics (PlayerPrefs, the stand-ins' records): one at a time.
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MenuTests
{
	MainMenue menu;

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts from empty prefs, cleared
	/// records and a freshly opened menu.
	/// </summary>
	public MenuTests ()
	{
		PlayerPrefs.DeleteAll ();
		Advertisement.LastShown = null;
		Advertisement.Banner.IsHidden = false;
		Application.LastUrl = null;
		Application.HasQuit = false;
		SceneManager.LastLoaded = null;
		Open ();
	}

	void Open ()
	{
		// One frame runs Start, which reads the saved values, so prefs must be set before calling
		// Open.
		menu = MenuScene.Load ();
		Engine.Frame (0.1f);
	}

	string Coins => menu.CoinsText[0].text;

	static string CurrentWeapon => PlayerPrefs.GetString ("CurrentWeapon");

	[Fact]
	public void J1_OpeningRestoresWhatWasSaved ()
	{
		// These items, plus UnLockAllLevels and PlaymodeStore, are saved as 1 before the menu is
		// opened again.
		foreach (string key in new[] { "Shotgun", "Map", "UnLockAllLevels", "PlaymodeStore" })
			PlayerPrefs.SetInt (key, 1);
		PlayerPrefs.SetInt ("PlayerCoins", 700);
		PlayerPrefs.SetInt ("LevelCompletes", 3);
		PlayerPrefs.SetInt ("AutomaticFiringbool", 0);
		PlayerPrefs.SetFloat ("MusicValue", 0.5f);
		PlayerPrefs.SetFloat ("SoundValue", 0.25f);
		PlayerPrefs.SetFloat ("GameSensitivityFinal", 2);
		PlayerPrefs.SetFloat ("DelayTime", 100);
		Open ();
		Assert.All (menu.CoinsText, t => Assert.Equal ("700", t.text));
		// Shotgun (index 1) and Map (index 8) are saved as bought, so their locks are hidden,
		// while MP5 (index 2) stays locked.
		Assert.False (menu.WeaponLocks[1].activeSelf);
		Assert.True (menu.WeaponLocks[2].activeSelf);
		Assert.False (menu.WeaponLocks[8].activeSelf);
		// LevelCompletes 3 unlocks levels 0 to 3, so lock 3 is hidden and lock 4 is shown.
		Assert.False (menu.LevelLocks[3].activeSelf);
		Assert.True (menu.LevelLocks[4].activeSelf);
		Assert.Equal ("3", menu.LevelsText[0].text);
		Assert.Equal (0.5f, menu.MusicSlider.value);
		Assert.Equal (0.25f, menu.SoundSlider.value);
		Assert.Equal (2f, menu.SensitivitySlider.value);
		Assert.False (menu.AutomaticFiringToggle.isOn);
		Assert.False (menu.UnLockAllLevelsButton.activeSelf);
		// PlaymodeStore 1 opens the store instead of the main panel and is set back to 0.
		Assert.True (menu.StorePanel.activeSelf);
		Assert.False (menu.MainPanel.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("PlaymodeStore"));
		// The saved wait of 100 is counted down by the first frame's 0.1, giving 99.9 (checked to
		// three decimals).
		Assert.Equal (99.9, menu.delayInUnityRewarded, 3);
		Assert.Same (menu.SoundMusicAudioClip[0], menu.SoundMusicAudioSource[0].LastPlayed);
	}

	[Fact]
	public void WhatWasBoughtOrSavedIsThereAfterOpeningAgain ()
	{
		// Coins go from 200 to 5200 with the purchase, then to 4700 after the Shotgun's 500.
		menu.CoinsBuying (1.49f);
		menu.WeapnLockFunc (1);
		menu.BuyWeaponFunc ();
		// The slider is saved only on a frame while the settings panel is open.
		menu.SettingPanelFunc ();
		menu.MusicSlider.value = 0.3f;
		Engine.Frame (0.1f);
		Open ();
		Assert.False (menu.WeaponLocks[1].activeSelf);
		Assert.Equal ("4700", Coins);
		Assert.Equal (0.3f, menu.MusicSlider.value);
	}

	[Fact]
	public void J2_PanelsOpenAndClose ()
	{
		menu.BackGamePromtionsFunc ();
		Assert.False (menu.GamePromotionPanel.activeSelf);
		menu.SettingPanelFunc ();
		Assert.True (menu.SettingPanel.activeSelf);
		// Opening settings shows the interstitial video.
		Assert.Equal ("video", Advertisement.LastShown);
		menu.BackFunc ("SettingPanelBack");
		Assert.False (menu.SettingPanel.activeSelf);
		menu.PlayFunc ("MainPanelPlay");
		Assert.True (menu.LevelManagerPanel.activeSelf);
		Assert.False (menu.MainPanel.activeSelf);
		// Cleared so the next assertion proves that leaving the level manager shows a video too.
		Advertisement.LastShown = null;
		menu.BackFunc ("LevelManagerBack");
		Assert.True (menu.MainPanel.activeSelf);
		Assert.False (menu.LevelManagerPanel.activeSelf);
		Assert.Equal ("video", Advertisement.LastShown);
		menu.StorePanelFunc (1);
		Assert.True (menu.StorePanel.activeSelf);
		Assert.False (menu.MainPanel.activeSelf);
		menu.VaultFunc ();
		Assert.True (menu.VaultPanel.activeSelf);
		Assert.False (menu.StorePanel.activeSelf);
		menu.PlayFunc ("VaultPanelPlay");
		Assert.True (menu.LevelManagerPanel.activeSelf);
		Assert.False (menu.VaultPanel.activeSelf);
		// Opening the store from the level selection hides the level manager; PlaystoreFunc
		// returns to it.
		menu.StorePanelFunc (0);
		Assert.False (menu.LevelManagerPanel.activeSelf);
		menu.PlaystoreFunc ();
		Assert.True (menu.LevelManagerPanel.activeSelf);
		Assert.False (menu.StorePanel.activeSelf);
	}

	[Fact]
	public void InAppBackGoesWhereThePanelWasOpenedFrom ()
	{
		// InAppBack goes back to whichever panel opened the in-app panel: the store, the level
		// selection or the main panel.
		menu.StorePanelFunc (1);
		menu.InAppPanelFunc ("StorePanelInApp");
		Assert.False (menu.StorePanel.activeSelf);
		menu.BackFunc ("InAppBack");
		Assert.True (menu.StorePanel.activeSelf);
		Assert.False (menu.InAppPanel.activeSelf);
		menu.BackFunc ("StorePanelBack");
		menu.PlayFunc ("MainPanelPlay");
		menu.InAppPanelFunc ("LevelSelectionInApp");
		menu.BackFunc ("InAppBack");
		Assert.True (menu.LevelManagerPanel.activeSelf);
		Assert.False (menu.InAppPanel.activeSelf);
		menu.BackFunc ("LevelManagerBack");
		menu.InAppPanelFunc ("MainMenueInApp");
		Assert.False (menu.MainPanel.activeSelf);
		menu.BackFunc ("InAppBack");
		Assert.True (menu.MainPanel.activeSelf);
		Assert.False (menu.StorePanel.activeSelf);
	}

	[Fact]
	public void NoAdIsShownAfterAdsWereRemoved ()
	{
		// Removes ads; none of the menu paths that would show an ad or hide the banner may do so
		// afterwards.
		menu.CoinsBuying (4.98f);
		menu.SettingPanelFunc ();
		menu.BackFunc ("SettingPanelBack");
		menu.QuitFunc (1);
		menu.QuitFunc (2);
		menu.PlayFunc ("MainPanelPlay");
		menu.BackFunc ("LevelManagerBack");
		menu.PlayFunc ("MainPanelPlay");
		menu.PlayFunc ("LevelManagerPanelPlay");
		Assert.Null (Advertisement.LastShown);
		Assert.False (Advertisement.Banner.IsHidden);
	}

	[Fact]
	public void J3_PickALevel ()
	{
		menu.PlayFunc ("MainPanelPlay");
		// Level 5 is still locked, so the lock button and its info appear.
		menu.LevelLockFunc (5);
		Assert.True (menu.LockButton.activeSelf);
		Assert.True (menu.LevelsInfo[5].activeSelf);
		// Picking unlocked level 2 hides the lock button, moves the info and highlight to level 2
		// and stores 2 in LevelNo.
		menu.LevelsFunc (2);
		Assert.False (menu.LockButton.activeSelf);
		Assert.True (menu.LevelsInfo[2].activeSelf);
		Assert.True (menu.LevelsHighliter[2].activeSelf);
		Assert.False (menu.LevelsInfo[5].activeSelf);
		Assert.Equal (2, MainMenue.LevelNo);
	}

	[Fact]
	public void J4_PlayLoadsTheGameScene ()
	{
		menu.PlayFunc ("MainPanelPlay");
		// Playing from the level selection shows loading, mutes the music, shows a video and hides
		// the banner.
		menu.PlayFunc ("LevelManagerPanelPlay");
		Assert.True (menu.LoadingPanel.activeSelf);
		Assert.False (menu.LevelManagerPanel.activeSelf);
		Assert.True (menu.SoundMusicAudioSource[0].mute);
		Assert.Equal ("video", Advertisement.LastShown);
		Assert.True (Advertisement.Banner.IsHidden);
		Engine.Frame (0.1f);
		Engine.Frame (0.1f);
		// After two frames the scene is not yet loaded. A loading advances by 0.3 each frame up to
		// 0.9 and finishes on the advance after that.
		Assert.Equal ("33 %", menu.LoadingText.text);
		Assert.Null (SceneManager.LastLoaded);
		// Five frames in all are enough for the loading to finish, so the text reads 100 %, the
		// bar is full and scene 1 is loaded.
		for (int i = 0; i < 3; i++)
			Engine.Frame (0.1f);
		Assert.Equal ("100 %", menu.LoadingText.text);
		Assert.Equal (1f, menu.Sliderbar.value);
		Assert.Equal (1, SceneManager.LastLoaded);
	}

	[Fact]
	public void PlayFromTheStoreLoadsTheGameScene ()
	{
		menu.StorePanelFunc (1);
		menu.PlayFunc ("StorePanelPlay");
		Assert.True (menu.LoadingPanel.activeSelf);
		Assert.False (menu.StorePanel.activeSelf);
		for (int i = 0; i < 5; i++)
			Engine.Frame (0.1f);
		Assert.Equal (1, SceneManager.LastLoaded);
	}

	[Fact]
	public void J5_SettingsAreSavedAndPutBack ()
	{
		// With the settings panel closed, the frame saves nothing, so the default of 1 is still
		// read back.
		menu.MusicSlider.value = 0.1f;
		Engine.Frame (0.1f);
		Assert.Equal (1f, PlayerPrefs.GetFloat ("MusicValue", 1));
		menu.SettingPanelFunc ();
		menu.MusicSlider.value = 0.2f;
		menu.SoundSlider.value = 0.4f;
		menu.SensitivitySlider.value = 7;
		Engine.Frame (0.1f);
		Assert.Equal (0.2f, PlayerPrefs.GetFloat ("MusicValue"));
		Assert.Equal (0.4f, PlayerPrefs.GetFloat ("SoundValue"));
		Assert.Equal (7f, PlayerPrefs.GetFloat ("GameSensitivityFinal"));
		// The toggle starts on with no saved value, so saving it gives 1; switching it off gives
		// 0.
		menu.AutomaticFiringToggleFunc ();
		Assert.Equal (1, PlayerPrefs.GetInt ("AutomaticFiringbool"));
		menu.AutomaticFiringToggle.isOn = false;
		menu.AutomaticFiringToggleFunc ();
		Assert.Equal (0, PlayerPrefs.GetInt ("AutomaticFiringbool"));
		// The defaults put music and sound back to 1, sensitivity to 4 and automatic firing on.
		menu.DefaultSliderValues ();
		Engine.Frame (0.1f);
		Assert.Equal (1f, PlayerPrefs.GetFloat ("MusicValue"));
		Assert.Equal (1f, PlayerPrefs.GetFloat ("SoundValue"));
		Assert.Equal (4f, PlayerPrefs.GetFloat ("GameSensitivityFinal"));
		Assert.True (menu.AutomaticFiringToggle.isOn);
		Assert.Equal (1, PlayerPrefs.GetInt ("AutomaticFiringbool"));
	}

	[Fact]
	public void J6_ResetPutsTheStartBack ()
	{
		// Every bought item and unlock that the reset must set back to 0.
		string[] off = { "Shotgun", "MP5", "M4", "Sniper", "Frag Grenade", "Shield", "Map", "Zoom", "Knife", "AdsRemove", "UnLockAllLevels" };
		foreach (string key in off)
			PlayerPrefs.SetInt (key, 1);
		PlayerPrefs.SetInt ("LevelCompletes", 9);
		PlayerPrefs.SetInt ("AutomaticFiringbool", 0);
		PlayerPrefs.SetString ("CurrentWeapon", "MP5");
		PlayerPrefs.SetFloat ("SoundValue", 0.2f);
		menu.AutomaticFiringToggle.isOn = false;
		menu.ResetFunc ();
		foreach (string key in off)
			Assert.Equal (0, PlayerPrefs.GetInt (key));
		// The reset leaves M1911 and AK47 owned, with AK47 as the current weapon and one completed
		// level.
		Assert.Equal (1, PlayerPrefs.GetInt ("M1911"));
		Assert.Equal (1, PlayerPrefs.GetInt ("AK47"));
		Assert.Equal ("AK47", CurrentWeapon);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelCompletes"));
		Assert.Equal (1, PlayerPrefs.GetInt ("AutomaticFiringbool"));
		Assert.True (menu.AutomaticFiringToggle.isOn);
		Assert.Equal (1f, PlayerPrefs.GetFloat ("SoundValue"));
		Assert.Equal (1f, menu.SoundSlider.value);
		Assert.Equal (4f, PlayerPrefs.GetFloat ("GameSensitivityFinal"));
	}

	[Fact]
	public void J7_RotatingStoreBuysWithCoins ()
	{
		menu.CoinsBuying (1.49f);
		// Rotating from index 0 with 1 shows the Shotgun, hides M1911 and hides FreeImage, which
		// is shown only at index 0.
		menu.StoreBuyingFunc (1);
		Assert.Equal ("Shotgun", menu.WeaponNameText.text);
		Assert.True (menu.WeaponsArray[1].activeSelf);
		Assert.False (menu.WeaponsArray[0].activeSelf);
		Assert.False (menu.FreeImage.activeSelf);
		// Buying costs 500, taking 5200 to 4700; buying a weapon already owned takes nothing.
		menu.StoreBuyingFunc (3);
		Assert.Equal (1, PlayerPrefs.GetInt ("Shotgun"));
		Assert.Equal ("4700", Coins);
		menu.StoreBuyingFunc (3);
		Assert.Equal ("4700", Coins);
	}

	[Fact]
	public void RotatingStoreWrapsBothWays ()
	{
		// Rotating back from index 0 wraps to index 6, and rotating forward from 6 wraps to 0.
		menu.StoreBuyingFunc (2);
		Assert.Equal ("Frag Grenade", menu.WeaponNameText.text);
		menu.StoreBuyingFunc (1);
		Assert.Equal ("M1911", menu.WeaponNameText.text);
		Assert.True (menu.FreeImage.activeSelf);
		Assert.False (menu.WeaponsArray[6].activeSelf);
	}

	[Fact]
	public void TooFewCoinsShowTheNotEnoughCoinsPanelAndTakeNone ()
	{
		// A fresh player starts with 200 coins, less than the Shotgun's 500, so both ways of
		// buying it are refused.
		Assert.Equal ("200", Coins);
		menu.StoreBuyingFunc (1);
		menu.StoreBuyingFunc (3);
		Assert.True (menu.DonotEnoughCoinsPanel.activeSelf);
		menu.BackFunc ("DonotEnoughCoinsPanelBack");
		Assert.False (menu.DonotEnoughCoinsPanel.activeSelf);
		menu.WeapnLockFunc (1);
		menu.BuyWeaponFunc ();
		Assert.True (menu.DonotEnoughCoinsPanel.activeSelf);
		Assert.True (menu.WeaponLocks[1].activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("Shotgun"));
		Assert.Equal ("200", Coins);
	}

	[Fact]
	public void J8_WeaponAndExtrasList ()
	{
		menu.CoinsBuying (1.49f);
		// AK47 at index 3 is owned from the start, so no buy button shows for it; the locked
		// Shotgun shows one, with its info and highlight.
		menu.WeapnLockFunc (3);
		Assert.False (menu.BuyWeaponButton.activeSelf);
		menu.WeapnLockFunc (1);
		Assert.True (menu.BuyWeaponButton.activeSelf);
		Assert.True (menu.WeaponsInfo[1].activeSelf);
		Assert.True (menu.WeaponHighliter[1].activeSelf);
		menu.BuyWeaponFunc ();
		Assert.False (menu.BuyWeaponButton.activeSelf);
		Assert.False (menu.WeaponLocks[1].activeSelf);
		Assert.Equal ("4700", Coins);
		// Buying the Map extra at index 8 unlocks it and shows the feature panel.
		menu.WeapnLockFunc (8);
		menu.BuyWeaponFunc ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Map"));
		Assert.False (menu.WeaponLocks[8].activeSelf);
		Assert.True (menu.FeaturePanel.activeSelf);
		menu.OkFeatureButtonFunc ();
		Assert.False (menu.FeaturePanel.activeSelf);
		menu.WeaponSelectionFunc (1);
		Assert.Equal ("Shotgun", CurrentWeapon);
		// Zoom at index 9 is not bought, so selecting it shows the feature panel and keeps the
		// Shotgun as the current weapon.
		menu.WeaponSelectionFunc (9);
		Assert.True (menu.FeaturePanel.activeSelf);
		Assert.Equal ("Shotgun", CurrentWeapon);
	}

	[Fact]
	public void J9_Vault ()
	{
		menu.EquipedWeaponsFunc (2);
		Assert.Equal ("MP5", CurrentWeapon);
		menu.StorePanelFunc (1);
		menu.VaultFunc ();
		// M4 at index 4 is not owned; sending it to the store shows it there and closes the vault
		// panels.
		menu.UnEquipedWeaponsFunc (4);
		Assert.True (menu.UnEquipedPanel.activeSelf);
		menu.StoreUnEquipedPanelFunc ();
		Assert.True (menu.StorePanel.activeSelf);
		Assert.False (menu.VaultPanel.activeSelf);
		Assert.False (menu.UnEquipedPanel.activeSelf);
		Assert.Equal ("M4", menu.WeaponNameText.text);
		Assert.True (menu.WeaponsArray[4].activeSelf);
		// The tests expect the default to be AK47, with the M1911 and AK47 prefs left at 0
		// afterwards.
		menu.DefaultPlayerWeapon ();
		Assert.Equal ("AK47", CurrentWeapon);
		Assert.Equal (0, PlayerPrefs.GetInt ("M1911"));
		Assert.Equal (0, PlayerPrefs.GetInt ("AK47"));
	}

	[Fact]
	public void J10_InAppRewards ()
	{
		// 1.49 adds 5000, 1.99 adds 10000 and 2.99 adds 20000; 100, which is none of these, adds
		// 100.
		menu.CoinsBuying (1.49f);
		Assert.Equal ("5200", Coins);
		menu.CoinsBuying (1.99f);
		Assert.Equal ("15200", Coins);
		menu.CoinsBuying (2.99f);
		Assert.Equal ("35200", Coins);
		menu.CoinsBuying (100);
		Assert.Equal ("35300", menu.CoinsText[1].text);
		Assert.Equal (35300, PlayerPrefs.GetInt ("PlayerCoins"));
		// 4.98 removes ads; 4.99 completes 15 levels and hides every level lock and the unlock-all
		// button, and this persists after reopening.
		menu.CoinsBuying (4.98f);
		Assert.Equal (1, PlayerPrefs.GetInt ("AdsRemove"));
		menu.CoinsBuying (4.99f);
		Assert.Equal (15, PlayerPrefs.GetInt ("LevelCompletes"));
		Assert.All (menu.LevelLocks, l => Assert.False (l.activeSelf));
		Assert.False (menu.UnLockAllLevelsButton.activeSelf);
		Open ();
		Assert.False (menu.UnLockAllLevelsButton.activeSelf);
		Assert.All (menu.LevelLocks, l => Assert.False (l.activeSelf));
		Assert.Equal ("35300", Coins);
	}

	[Fact]
	public void J11_CoinsForAds ()
	{
		// Free coins show a rewarded video and add 10, taking 200 to 210.
		menu.FreeCoinsFunc ();
		Assert.Equal ("210", Coins);
		Assert.Equal ("rewardedVideo", Advertisement.LastShown);
		// Each of the first three rewarded videos adds 100; the fourth adds nothing and saves a
		// wait of 900.
		for (int i = 0; i < 3; i++)
			menu.ShowUnityVideoAsRewarded ();
		Assert.Equal ("510", Coins);
		menu.ShowUnityVideoAsRewarded ();
		Assert.Equal ("510", Coins);
		Assert.Equal (900f, PlayerPrefs.GetFloat ("DelayTime"));
	}

	[Fact]
	public void RewardedAdShowsTheNetworkErrorWhileWaitingOrWithNoAdReady ()
	{
		for (int i = 0; i < 4; i++)
			menu.ShowUnityVideoAsRewarded ();
		// While that wait runs, another request shows the network error and pays nothing.
		menu.ShowUnityVideoAsRewarded ();
		Assert.True (menu.NetworkError.activeSelf);
		Assert.Equal ("500", Coins);
		menu.OkNetworkErroFunc ();
		Assert.False (menu.NetworkError.activeSelf);
		// One frame of 900 seconds uses up the whole wait, so the next video pays 100 again.
		Engine.Frame (900);
		menu.ShowUnityVideoAsRewarded ();
		Assert.Equal ("600", Coins);

		menu = MenuScene.Load ();
		// Set before the first frame, so the new instance's Start initialises with an empty id and
		// no ad is ready; coins carry over through prefs.
		AdsManager.Instance.gameId = "";
		Engine.Frame (0.1f);
		menu.FreeCoinsFunc ();
		Assert.True (menu.NetworkError.activeSelf);
		menu.OkNetworkErroFunc ();
		menu.ShowUnityVideoAsRewarded ();
		Assert.True (menu.NetworkError.activeSelf);
		Assert.Equal ("600", Coins);
	}

	[Fact]
	public void J12_Quit ()
	{
		menu.StorePanelFunc (1);
		// Escape does nothing while the store is open.
		Engine.PressKey (KeyCode.Escape);
		Engine.Frame (0.1f);
		Assert.False (menu.QuitPanel.activeSelf);
		menu.BackFunc ("StorePanelBack");
		Engine.PressKey (KeyCode.Escape);
		Engine.Frame (0.1f);
		Assert.True (menu.QuitPanel.activeSelf);
		Assert.False (menu.MainPanel.activeSelf);
		// The default of -1 proves that opening the quit panel saved the coins.
		Assert.Equal (200, PlayerPrefs.GetInt ("PlayerCoins", -1));
		// Choice 2 closes the quit panel and shows a video; choice 3 quits.
		menu.QuitFunc (2);
		Assert.False (menu.QuitPanel.activeSelf);
		Assert.True (menu.MainPanel.activeSelf);
		Assert.Equal ("video", Advertisement.LastShown);
		Assert.False (Application.HasQuit);
		menu.QuitFunc (3);
		Assert.True (Application.HasQuit);
	}

	[Fact]
	public void J13_LinksOpenTheStorePages ()
	{
		menu.RateUsFunc ();
		Assert.Contains ("/store/apps/details?id=", Application.LastUrl);
		menu.MoreGamesFunc ();
		Assert.Contains ("/store/apps/developer?id=", Application.LastUrl);
		// Cleared so the assertion below proves that GamePromtionsFunc opens the developer page
		// itself.
		Application.LastUrl = null;
		menu.GamePromtionsFunc ();
		Assert.Contains ("/store/apps/developer?id=", Application.LastUrl);
	}
}
