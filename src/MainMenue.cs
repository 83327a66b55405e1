/*
 * Drives a Unity main menu: buttons call the public methods to switch panels, buy weapons and
 * extras with coins, grant coins, change audio and control settings, show ads and load the
 * gameplay scene. Start calls GameCurrentStatusFunc, which rebuilds locks, coins, sliders and
 * level markers from PlayerPrefs; from then on every change is written back to PlayerPrefs at
 * once. WeaponIndex and WeaponName are shared state: a selection method must set them before a buy
 * method reads them. CoinsTextFunc reloads Coins from PlayerPrefs, so any change to Coins has to
 * be saved before it is called or the change is lost.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Advertisements;

/// <summary>
/// Every button handler plays SoundMusicAudioClip[1] on SoundMusicAudioSource[1], so both arrays
/// need at least two entries; source 0 carries music and source 1 carries effects.
/// </summary>
public class MainMenue : MonoBehaviour
{

	public GameObject[] AllWeapons;

	public GameObject MainPanel, LevelManagerPanel, SettingPanel, StorePanel, InAppPanel, LoadingPanel, VaultPanel, UnEquipedPanel;

	/// <summary>
	/// Static, so the chosen level outlives the scene load that PlayFunc starts and can be read
	/// from the next scene.
	/// </summary>
	public static int LevelNo  = 1;

	public Slider Sliderbar;

	public Text LoadingText;

	/// <summary>
	/// Marks that the in-app panel was opened from the store side, so BackFunc("InAppBack") returns
	/// to the store instead of the main panel; it is cleared on that return.
	/// </summary>
	public bool InappBackBool;

	public GameObject[] WeaponsArray;
	/// <summary>
	/// Position in WeaponsArray for the store carousel, and in WeaponsInfo, WeaponLocks and
	/// WeaponPrices for the vault; the same number indexes all of them.
	/// </summary>
	public int WeaponIndex;

	public Vector3[] WeaponInfoValues;
	public Text[] WeaponInfoText;
	public Text WeaponNameText;
	public GameObject FreeImage;

	public GameObject QuitPanel;

	public Text[] CoinsText;
	public int[] WeaponPrices;
	/// <summary>
	/// Starts at 200, the same default GetInt("PlayerCoins", 200) uses, and is overwritten from
	/// PlayerPrefs by GameCurrentStatusFunc and CoinsTextFunc.
	/// </summary>
	public int Coins = 200;

	public GameObject DonotEnoughCoinsPanel;

	public GameObject[] Lock;

	public GameObject[] LevelsInfo, LevelsHighliter;

	public AudioClip[] SoundMusicAudioClip;
	public AudioSource[] SoundMusicAudioSource;

	public Slider MusicSlider, SoundSlider;
	public Slider SensitivitySlider;
	public Toggle AutomaticFiringToggle;
	public GameObject[] LevelLocks;

	/// <summary>
	/// Seconds left before a rewarded video may be offered again; Update counts it down and saves
	/// it under "DelayTime" so the wait carries across sessions.
	/// </summary>
	public float delayInUnityRewarded;
	public GameObject NetworkError;

	public Text CheckVaulles;

	public GameObject GamePromotionPanel;

	

	public GameObject[] WeaponsInfo;
	public GameObject BuyWeaponButton;
	public string WeaponName;

	public GameObject[] WeaponHighliter;




	public GameObject[] WeaponLocks;

	

	public Text[] LevelsText;

	public GameObject FeaturePanel;

	public GameObject LockButton, UnLockAllLevelsButton;


	void Awake()
	{
	}

	// Use this for initialization
	void Start () 
	{
		// The stored delay is restored first so the rewarded-video cooldown continues where it
		// stopped.
		delayInUnityRewarded = PlayerPrefs.GetFloat("DelayTime");

		// Resets time scale in case the previous scene left the game paused.
		Time.timeScale  =1;
		GameCurrentStatusFunc ();
	}
	void Update()
	{
		// Time.deltaTime is in seconds and scaled by Time.timeScale, so the cooldown advances only
		// while time runs; it keeps going negative once past zero.
		delayInUnityRewarded -= Time.deltaTime;
		PlayerPrefs.SetFloat ("DelayTime", delayInUnityRewarded);

		// Slider values are copied and saved every frame only while settings are open, so a slider
		// change takes effect immediately and needs no separate save step.
		if (SettingPanel.activeSelf) 
		{
			SoundMusicAudioSource [0].volume =  MusicSlider.value;
			SoundMusicAudioSource [1].volume =  SoundSlider.value;


			PlayerPrefs.SetFloat ("MusicValue",SoundMusicAudioSource [0].volume);
			SoundMusicAudioSource [0].loop = true;

			PlayerPrefs.SetFloat ("SoundValue",SoundMusicAudioSource [1].volume);

			PlayerPrefs.SetFloat ("GameSensitivityFinal",SensitivitySlider.value);


		}
		// Escape on the main panel opens the quit confirmation rather than leaving straight away.
		if (MainPanel.activeSelf) 
		{
			if (Input.GetKeyDown (KeyCode.Escape))
			{
				QuitFunc (1);
			}
		}
	}

	//PlayButtonFunc
	public void PlayFunc(string Index)
	{
		SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip[1]);

		// Index is a button tag; each tag picks the panels to swap, and an unknown tag changes
		// nothing except the click sound.
		if (Index == "MainPanelPlay")
		{
			Time.timeScale = 1;
			LevelManagerPanel.SetActive (true);
			MainPanel.SetActive (false);
		}
		if (Index == "StorePanelPlay") 
		{
			print ("store level  :  "+ LevelNo);
			LoadingPanel.SetActive (true);
			// Loads scene build index 1 while the loading panel shows progress.
			StartCoroutine (AsynchronousLoad (1));
			StorePanel.SetActive(false);

		}
		if (Index == "VaultPanelPlay") 
		{
			LevelManagerPanel.SetActive (true);
			StorePanel.SetActive (false);
			VaultPanel.SetActive (false);

			Time.timeScale = 1;
		}
		if (Index == "LevelManagerPanelPlay") 
		{
			// Music is muted before the load so it does not play over the loading screen.
			SoundMusicAudioSource [0].mute = true;
			LoadingPanel.SetActive (true);
			StartCoroutine (AsynchronousLoad (1));
			LevelManagerPanel.SetActive (false);

			Time.timeScale = 1;
			// Ads are shown only while "AdsRemove" is 0; CoinsBuying(4.98f) sets it to 1.
			if (PlayerPrefs.GetInt ("AdsRemove") == 0) 
			{
				AdsManager.Instance.ShowUnityAdmob ();
				AdsManager.Instance.HideBanner ();
			}
		}
	}
	//SettingPanelFunc
	public void SettingPanelFunc()
	{
		// Settings open over whichever of the main, store or level panel is active; only the
		// main-panel case also requests an ad.
		if (MainPanel.activeSelf) 
		{
			SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip [1]);
			SettingPanel.SetActive (true);
			if (PlayerPrefs.GetInt ("AdsRemove") == 0) 
			{
				AdsManager.Instance.ShowUnityAdmob ();
			}
		}
		if (StorePanel.activeSelf) 
		{
			SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip [1]);
			SettingPanel.SetActive (true);
		}
		if (LevelManagerPanel.activeSelf) 
		{
			SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip [1]);
			SettingPanel.SetActive (true);
		}
		
	}
	//StorePanelFunc
	public void StorePanelFunc(int Index)
	{
		// Index 0 opens the store from the level panel and Index 1 from the main panel; both hide
		// the panel behind.
		if (Index == 0) 
		{
			StorePanel.SetActive (true);
			LevelManagerPanel.SetActive (false);
			MainPanel.SetActive (false);
		}
		if (Index == 1) 
		{
			StorePanel.SetActive (true);
			MainPanel.SetActive (false);
		}
	}
	//InAppPanelFunc
	public void InAppPanelFunc(string Index)
	{
		SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip[1]);

		if (Index == "MainMenueInApp") 
		{
			InAppPanel.SetActive (true);
			MainPanel.SetActive (false);
		}
		if (Index == "StorePanelInApp") 
		{
			InAppPanel.SetActive (true);
			StorePanel.SetActive (false);
			// Remembers the store origin so the back button on the in-app panel returns there.
			InappBackBool = true;
		}
		if (Index == "DonotEnoughCoinsPanelInApp") 
		{
			InAppPanel.SetActive (true);
			DonotEnoughCoinsPanel.SetActive (false);
			StorePanel.SetActive (false);
			InappBackBool = true;
		}
		if (Index == "LevelSelectionInApp") 
		{
			InAppPanel.SetActive (true);
			DonotEnoughCoinsPanel.SetActive (false);
			StorePanel.SetActive (false);
			InappBackBool = true;
		}
	}

	//LoadingScreenFunc
	IEnumerator AsynchronousLoad (int scene)
	{
		// Waits one frame so the loading panel activated by the caller is drawn before loading
		// starts.
		yield return null;
		AsyncOperation ao = SceneManager.LoadSceneAsync (scene);
		while (!ao.isDone)
		{
			// Unity reports load progress up to 0.9 until activation, so dividing by 0.9 rescales
			// it to 0–1; for example a raw 0.45 becomes 0.5 and is shown as "50 %".
			float progress = Mathf.Clamp01 (ao.progress /0.9f);
			LoadingText.text = Mathf.RoundToInt (progress * 100) + " %";
			Sliderbar.value = progress;

		
			yield return null;
		}
	}
	//BackButtonFunc
	public void BackFunc(string Index)
	{
		SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip[1]);

		if (Index == "LevelManagerBack")
		{

			MainPanel.SetActive (true);
			LevelManagerPanel.SetActive (false);
			if (PlayerPrefs.GetInt ("AdsRemove") == 0) 
			{
				AdsManager.Instance.ShowInterstitialUnityAdd ();
			}
		}

		// The three "SettingPanelBack" checks close settings and leave whichever underlying panel
		// was active in place.
		if (Index == "SettingPanelBack")
		{
			if (LevelManagerPanel.activeSelf) {
				LevelManagerPanel.SetActive (true);
				SettingPanel.SetActive (false);
			}
		}
		if (Index == "SettingPanelBack") 
		{
			if (MainPanel.activeSelf) {
				MainPanel.SetActive (true);
				SettingPanel.SetActive (false);
			}
		}
		if (Index == "SettingPanelBack") 
		{
			if (StorePanel.activeSelf) {
				StorePanel.SetActive (true);
				SettingPanel.SetActive (false);
			}
		}
		if (Index == "InAppBack") 
		{
			// Outside the level panel, InappBackBool picks the return target: false goes back to
			// main, true goes back to the store and clears the flag.
			if (!LevelManagerPanel.activeSelf) 
			{
				if (InappBackBool == false) 
				{
					MainPanel.SetActive (true);
					InAppPanel.SetActive (false);
				}
				else 
				{
					StorePanel.SetActive (true);
					InAppPanel.SetActive (false);
					InappBackBool = false;
				}
			}
			if (LevelManagerPanel.activeSelf) 
			{
				InAppPanel.SetActive (false);
				InappBackBool = false;
			}
		}
		if (Index == "StorePanelBack") 
		{
			MainPanel.SetActive (true);
			StorePanel.SetActive (false);
		}
		if (Index == "DonotEnoughCoinsPanelBack") 
		{
			// When the shortage panel came through the in-app path, both it and the store are
			// hidden, leaving the in-app panel on screen.
			if(InappBackBool == false)
			{
				DonotEnoughCoinsPanel.SetActive (false);
				StorePanel.SetActive (true);
			}
			else
			{
				DonotEnoughCoinsPanel.SetActive (false);
				StorePanel.SetActive (false);
				print ("hello");
				InappBackBool = false;
			}
			
		}
		if (Index == "VaultPanelBack") 
		{
			StorePanel.SetActive (true);
			VaultPanel.SetActive (false);
		}
		if (Index == "UnEquipedPanelBack") 
		{
			UnEquipedPanel.SetActive (false);
		}

	}
	//StoreBuyingFunc
	public void StoreBuyingFunc(int Index)
	{
		SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip[1]);
		// Index 1 steps right and Index 2 steps left through WeaponsArray, wrapping at the ends;
		// with 7 weapons, 6 goes to 7 and wraps to 0, and 0 goes to -1 and wraps to 6.
		if (Index == 1) 
		{
			// All models are hidden first so only the one at the new index is shown at the end of
			// the method.
			foreach (GameObject g in WeaponsArray) 
			{
				g.SetActive (false);
			}
			if (WeaponIndex < WeaponsArray.Length) 
			{
				WeaponIndex++;

			}
			if (WeaponIndex ==  WeaponsArray.Length)
			{
				WeaponIndex = 0;
			}
			
		}
		if (Index == 2)
		{
			foreach (GameObject g  in WeaponsArray)
			{
				g.SetActive (false);
			}
			if (WeaponIndex >= 0) 
			{
				WeaponIndex--;
			}
			if (WeaponIndex < 0)
			{
				WeaponIndex = WeaponsArray.Length - 1;
			}
		}
		// Index 3 buys the shown weapon: a name match with enough coins marks it bought in
		// PlayerPrefs and on its WeaponsRotation, then charges its price; an owned weapon costs
		// nothing.
		if (Index == 3) 
		{
			if ((WeaponsArray [WeaponIndex].name == "M1911") && WeaponPrices [WeaponIndex] <= Coins) 
			{
				if (!WeaponsArray [WeaponIndex].GetComponent<WeaponsRotation> ().Buy) 
				{
				
					PlayerPrefs.SetInt ("M1911", 1);
					WeaponsArray [0].GetComponent<WeaponsRotation> ().Buy = true;
					WeaponBuyFunc ();
				} 

			} 
			else if ((WeaponsArray [WeaponIndex].name == "Shotgun") && WeaponPrices [WeaponIndex] <= Coins) 
			{
				if (!WeaponsArray [WeaponIndex].GetComponent<WeaponsRotation> ().Buy) 
				{
					
					PlayerPrefs.SetInt ("Shotgun", 1);
					WeaponsArray [1].GetComponent<WeaponsRotation> ().Buy = true;
					WeaponBuyFunc ();
				} 
			} 
			else if ((WeaponsArray [WeaponIndex].name == "MP5") && WeaponPrices [WeaponIndex] <= Coins) 
			{
				if (!WeaponsArray [WeaponIndex].GetComponent<WeaponsRotation> ().Buy) 
				{
					
					PlayerPrefs.SetInt ("MP5", 1);
					WeaponsArray [2].GetComponent<WeaponsRotation> ().Buy = true;
					WeaponBuyFunc ();
				} 
			} 
			else if ((WeaponsArray [WeaponIndex].name == "AK47") && WeaponPrices [WeaponIndex] <= Coins) 
			{
				if (!WeaponsArray [WeaponIndex].GetComponent<WeaponsRotation> ().Buy) 
				{
					
					PlayerPrefs.SetInt ("AK47", 1);
					WeaponsArray [3].GetComponent<WeaponsRotation> ().Buy = true;
					WeaponBuyFunc ();
				} 
			} 
			else if ((WeaponsArray [WeaponIndex].name == "M4") && WeaponPrices [WeaponIndex] <= Coins) 
			{
				if (!WeaponsArray [WeaponIndex].GetComponent<WeaponsRotation> ().Buy) 
				{
					
					PlayerPrefs.SetInt ("M4", 1);
					WeaponsArray [4].GetComponent<WeaponsRotation> ().Buy = true;
					WeaponBuyFunc ();
				} 
			} 
			else if ((WeaponsArray [WeaponIndex].name == "Sniper") && WeaponPrices [WeaponIndex] <= Coins) 
			{
				if (!WeaponsArray [WeaponIndex].GetComponent<WeaponsRotation> ().Buy) 
				{
					
					PlayerPrefs.SetInt ("Sniper", 1);
					WeaponsArray [5].GetComponent<WeaponsRotation> ().Buy = true;
					WeaponBuyFunc ();
				} 
			} 
			else if ((WeaponsArray [WeaponIndex].name == "Frag Grenade") && WeaponPrices [WeaponIndex] <= Coins) 
			{
				if (!WeaponsArray [WeaponIndex].GetComponent<WeaponsRotation> ().Buy) 
				{
					
					PlayerPrefs.SetInt ("Frag Grenade", 1);
					WeaponsArray [6].GetComponent<WeaponsRotation> ().Buy = true;
					WeaponBuyFunc ();
				} 
			} 
			else
			{
				// Reached when coins are short or the name matches none of the listed weapons.
				DonotEnoughCoinsPanel.SetActive (true);
			}
		
		}
		// These two weapons get the free marker; GameCurrentStatusFunc always sets them as owned.
		if (WeaponsArray [WeaponIndex].name == "M1911" || WeaponsArray [WeaponIndex].name == "AK47") 
		{
			FreeImage.SetActive (true);
		} 
		else
		{
			FreeImage.SetActive (false);
		}
		
		WeaponNameText.text = WeaponsArray [WeaponIndex].name;
		WeaponsArray [WeaponIndex].SetActive (true);


	}
	//LevelsFunc
	public void LevelsFunc(int level)
	{
		LockButton.SetActive (false);
		SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip[1]);
		// LevelNo is read after the scene loads; level must be a valid index into LevelsInfo and
		// LevelsHighliter.
		LevelNo = level;
		Time.timeScale = 1;

		// Hides every level's info and highlight, then shows the chosen one, so exactly one entry
		// per list stays visible.
		foreach (GameObject g in LevelsInfo) 
		{
			g.SetActive (false);
		}
		LevelsInfo [level].SetActive (true);


		foreach (GameObject g in LevelsHighliter) 
		{
			g.SetActive (false);
		}
		LevelsHighliter [level].SetActive (true);
	}
	public void QuitFunc (int q)
	{
		SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip[1]);
		// Coins are saved on every quit-panel action, whichever q is given.
		PlayerPrefs.SetInt("PlayerCoins",Coins);

		// q picks the action: 1 opens the quit panel, 2 cancels back to main, 3 quits the
		// application.
		if (q == 1)
		{
			QuitPanel.SetActive (true);
			MainPanel.SetActive (false);
		}
		if (q == 2) 
		{
			QuitPanel.SetActive (false);
			MainPanel.SetActive (true);
			if (PlayerPrefs.GetInt ("AdsRemove") == 0) {
				AdsManager.Instance.ShowUnityAdmob ();
			}
		}
		if (q == 3) 
		{
			Application.Quit ();
		}
	}
	public void WeaponBuyFunc()
	{
	
		// Price is looked up by WeaponIndex, so the caller must have set WeaponIndex to the item
		// being bought; the result is saved before CoinsTextFunc, which reloads from PlayerPrefs.
		Coins = Coins - WeaponPrices [WeaponIndex];
		PlayerPrefs.SetInt("PlayerCoins",Coins);
		CoinsTextFunc ();

	}

	public void CoinsTextFunc()
	{
		// Reloads from PlayerPrefs, replacing any unsaved in-memory Coins value, then writes it to
		// every coin label.
		Coins = PlayerPrefs.GetInt ("PlayerCoins", 200);
		foreach (Text coins in CoinsText) 
		{
			coins.text = Coins + ""; 
		}
	}

	public void CoinsBuying(float cost)
	{
		SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip[1]);

		// The purchase is chosen by matching cost exactly; 1.49f adds 5000 coins, 1.99f adds
		// 10000, 2.99f adds 20000, and 100f, used by the rewarded video, adds 100.
		if (cost == 4.98f) 
		{
			PlayerPrefs.SetInt ("AdsRemove", 1);
		}
		else if (cost == 1.49f) 
		{
			Coins = Coins + 5000;
		}
		else if (cost == 1.99f) 
		{
			Coins = Coins + 10000;
		}
		else if (cost == 2.99f) 
		{
			Coins = Coins + 20000;
		}
		else if (cost == 100f) 
		{
			Coins = Coins + 100;
		}
		else if (cost == 4.99f) 
		{
			// Setting completed levels to 15 unlocks all levels here and again on the next
			// GameCurrentStatusFunc, which then needs at least 16 LevelLocks entries.
			PlayerPrefs.SetInt ("LevelCompletes",15);
			PlayerPrefs.SetInt ("UnLockAllLevels", 1);
			if (PlayerPrefs.GetInt ("LevelCompletes") >= 15) 
			{
				UnLockAllLevelsButton.SetActive (false);
					
				foreach (GameObject unlock in LevelLocks) 
				{
					
					unlock.SetActive (false);
				}
			

		}}

		// Saved before CoinsTextFunc so the reload keeps the new total; branches that change no
		// coins save the unchanged value.
		PlayerPrefs.SetInt("PlayerCoins",Coins);
		CoinsTextFunc ();
	}
	public void VaultFunc()
	{
		SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip[1]);
		VaultPanel.SetActive (true);
		StorePanel.SetActive (false);

	}
	public void ResetFunc()
	{
		

		// Restores first-run defaults: the two starter weapons owned, all others and all extras
		// locked, AK47 equipped, settings at full volume with sensitivity 4.
		PlayerPrefs.SetInt ("M1911", 1);

		PlayerPrefs.SetInt("Shotgun", 0);

		PlayerPrefs.SetInt ("MP5", 0);

		PlayerPrefs.SetInt ("AK47", 1);

		PlayerPrefs.SetInt ("M4", 0);

		PlayerPrefs.SetInt ("Sniper", 0);

		PlayerPrefs.SetInt ("Frag Grenade", 0);

		//Extras
		PlayerPrefs.SetInt ("Shield", 0);
		PlayerPrefs.SetInt ("Map", 0);
		PlayerPrefs.SetInt ("Zoom", 0);
		PlayerPrefs.SetInt ("Knife", 0);

		WeaponName = "AK47";
		PlayerPrefs.SetString ("CurrentWeapon", WeaponName);

		PlayerPrefs.SetInt ("PlaymodeStore", 0);
		// Saves the current Coins, not the 200 starting amount.
		PlayerPrefs.SetInt("PlayerCoins",Coins);
		PlayerPrefs.SetInt("LevelCompletes",1);
		PlayerPrefs.SetInt("AdsRemove",0);
		PlayerPrefs.SetFloat("MusicValue",1);
		SoundMusicAudioSource [0].volume = PlayerPrefs.GetFloat("MusicValue");
		MusicSlider.value = SoundMusicAudioSource [0].volume;
		PlayerPrefs.SetFloat("SoundValue",1);
		SoundMusicAudioSource [1].volume = PlayerPrefs.GetFloat ("SoundValue");
		SoundSlider.value = SoundMusicAudioSource [1].volume;
		PlayerPrefs.SetInt ("AutomaticFiringbool", 1);
		AutomaticFiringToggle.isOn = true;
		PlayerPrefs.SetFloat ("GameSensitivityFinal", 4);
		PlayerPrefs.SetInt ("UnLockAllLevels", 0);

	}

	//UnEquipedWeaponsFunc
	public void UnEquipedWeaponsFunc (int Index)
	{
		// Stores one below the button's index because StoreUnEquipedPanelFunc then calls
		// StoreBuyingFunc(1), which adds one; button 3 gives 2, then shows WeaponsArray[3].
		WeaponIndex = Index - 1;
		SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip[1]);
		UnEquipedPanel.SetActive (true);
	}
	//EquipedWeaponsFunc
	public void EquipedWeaponsFunc(int Index)
	{
		SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip[1]);
		// Equips by name from AllWeapons, which can be ordered differently from WeaponsArray.
		PlayerPrefs.SetString("CurrentWeapon" , AllWeapons[Index].name);
	}
	//StoreUnEquipedPanelFunc
	public void StoreUnEquipedPanelFunc()
	{
		SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip[1]);
		StorePanel.SetActive (true);
		UnEquipedPanel.SetActive (false);
		VaultPanel.SetActive (false);
		StoreBuyingFunc (1);
	}

	public void DefaultPlayerWeapon()
		
	{
		// Clears ownership of the starter weapons, but GameCurrentStatusFunc sets both back to 1
		// on the next Start.
		PlayerPrefs.SetInt ("M1911", 0);
		LevelLocks[0].SetActive (false);
		PlayerPrefs.SetInt ("AK47" , 0);
		PlayerPrefs.SetString ("CurrentWeapon" , AllWeapons[3].name);
	}

	public void GameCurrentStatusFunc()
	{


		// The starter weapons default to owned (1) when the key is missing, so a first run shows
		// them unlocked; other weapons default to 0 and stay locked.
		if (PlayerPrefs.GetInt ("M1911", 1) == 1)
		{
			WeaponLocks [0].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("Shotgun") == 1) 
		{
			WeaponLocks [1].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("MP5") == 1) 
		{
			WeaponLocks [2].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("AK47", 1) == 1) 
		{
			WeaponLocks [3].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("M4") == 1) 
		{
			WeaponLocks [4].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("Sniper") == 1) 
		{
			WeaponLocks [5].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("Frag Grenade") == 1) 
		{
			WeaponLocks [6].SetActive (false);
		}

		//Extra
		if (PlayerPrefs.GetInt ("Shield") == 1) 
		{
			WeaponLocks [7].SetActive (false);
			print ("shield unlock");
		}
		if (PlayerPrefs.GetInt ("Map") == 1) 
		{
			WeaponLocks [8].SetActive (false);
			print ("map unlock");
		}
		if (PlayerPrefs.GetInt ("Zoom") == 1) 
		{
			WeaponLocks [9].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Knife") == 1) 
		{
			WeaponLocks [10].SetActive (false);
		}
		// Slot 3 is shown selected on open, with its info and highlight, and the buy button starts
		// hidden until WeapnLockFunc decides otherwise.
		WeaponLocks [3].SetActive (false);
		WeaponsInfo [3].SetActive (true);
		WeaponHighliter[3].SetActive (true);
		WeaponLocks [0].SetActive (false);
		BuyWeaponButton.SetActive (false);


		Coins = PlayerPrefs.GetInt ("PlayerCoins", 200);
		CoinsTextFunc ();

		LevelLocks [0].SetActive (false);
		// Unlocks levels 0 through the completed count inclusive; with LevelCompletes 3, entries
		// 0–3 are unlocked, so LevelLocks must be longer than the stored count.
		for (int i = 0; i <= (PlayerPrefs.GetInt ("LevelCompletes", 1)); i++) 
		{
			LevelLocks [i].SetActive (false);
		}

		SensitivitySlider.value = PlayerPrefs.GetFloat ("GameSensitivityFinal", 4);

		SoundMusicAudioSource [0].volume = PlayerPrefs.GetFloat ("MusicValue", 1);
		MusicSlider.value = SoundMusicAudioSource [0].volume;
		// Music starts through PlayOneShot with the saved volume already applied.
		SoundMusicAudioSource [0].PlayOneShot (SoundMusicAudioClip[0]);
		SoundMusicAudioSource [1].volume = PlayerPrefs.GetFloat ("SoundValue", 1);
		SoundSlider.value = SoundMusicAudioSource [1].volume;
		// The starter weapons are written as owned on every start, after the locks above were
		// read.
		PlayerPrefs.SetInt ("M1911", 1); 
		PlayerPrefs.SetInt ("AK47", 1);
		if (PlayerPrefs.GetInt ("AutomaticFiringbool",1) == 1)
		{
			AutomaticFiringToggle.isOn = true;
		}
		else
		{
			AutomaticFiringToggle.isOn = false;
		}
		if( PlayerPrefs.GetInt ("UnLockAllLevels")==1)
		{
			UnLockAllLevelsButton.SetActive (false);
		}

		// A "PlaymodeStore" flag set to 1 opens the menu directly on the store, then resets so
		// only one visit is affected.
		if (PlayerPrefs.GetInt ("PlaymodeStore") == 1) 
		{
			StorePanel.SetActive (true);
			MainPanel.SetActive (false);
			PlayerPrefs.SetInt ("PlaymodeStore", 0);
		}
		LevelsTextFunc ();
	}
	public void RateUsFunc()
	{
		SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip[1]);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.huntinggame");
	}
	public void MoreGamesFunc()
	{
		SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip[1]);
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void DefaultSliderValues()
	{
		// Only the sliders change here; Update saves them while the settings panel is open.
		MusicSlider.value = 1;
		SoundSlider.value = 1;
		SensitivitySlider.value = 4;
		PlayerPrefs.SetInt ("AutomaticFiringbool", 1);
		AutomaticFiringToggle.isOn = true;
	}
	//LevelLockFunc
	public void LevelLockFunc(int Index)
	{
		// Like LevelsFunc but shows the lock button and leaves LevelNo unchanged, so a locked
		// level can be viewed but not picked.
		LockButton.SetActive (true);
		SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip[1]);

		foreach (GameObject g in LevelsInfo) 
		{
			g.SetActive (false);
		}
		LevelsInfo [Index].SetActive (true);


		foreach (GameObject g in LevelsHighliter) 
		{
			g.SetActive (false);
		}
		LevelsHighliter [Index].SetActive (true);

	}
	//AutomaticFiringToggleFunc
	public void AutomaticFiringToggleFunc()
	{
		if (AutomaticFiringToggle.isOn) 
		{
			PlayerPrefs.SetInt ("AutomaticFiringbool", 1);
		} 
		else 
		{
			PlayerPrefs.SetInt ("AutomaticFiringbool", 0);
		}
	}
	public void ShowUnityVideoAsRewarded()
	{
		// Three outcomes: cooldown still running shows the error panel and resets the view count;
		// cooldown over with fewer than 3 views plays a video and grants 100 coins; a third view
		// reached starts a 900-second cooldown without playing.
		if (delayInUnityRewarded <= 0) 
		{
			if (PlayerPrefs.GetInt ("CountUnityVideo") < 3)
			{
				if (Advertisement.IsReady ()) {	

					PlayerPrefs.SetInt ("CountUnityVideo", PlayerPrefs.GetInt ("CountUnityVideo") + 1);


					AdsManager.Instance.ShowUnityAdmob ();
					// Passing 100 takes the 100f branch of CoinsBuying, which adds 100 coins and
					// saves them.
					CoinsBuying (100);
				
				} else {
					NetworkError.SetActive (true);
				}
			}
			else 
			{
				PlayerPrefs.SetFloat ("DelayTime", 900);
				// Reloaded from PlayerPrefs so the field and the saved value agree; the view count
				// is reset only on a later press during the cooldown.
				delayInUnityRewarded = PlayerPrefs.GetFloat ("DelayTime");
				
			}
			
		}
		else {
			NetworkError.SetActive (true);
			PlayerPrefs.SetInt ("CountUnityVideo", 0);
		}
		
	}

	public void OkNetworkErroFunc()
	{
		NetworkError.SetActive (false);
	}

	public void GamePromtionsFunc()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void BackGamePromtionsFunc()
	{
		GamePromotionPanel.SetActive (false);
	}

	//WeaponLockFunc
	public void WeapnLockFunc(int Index)
	{
		// Shows only the chosen item's info and highlight, then shows the buy button only if that
		// item's key is 0 in PlayerPrefs.
		foreach (GameObject g in WeaponsInfo) 
		{
			g.SetActive (false);

		}
		WeaponsInfo [Index].SetActive (true);
		foreach (GameObject g in WeaponHighliter) 
		{
			g.SetActive (false);
		}
		WeaponHighliter [Index].SetActive (true);

		BuyWeaponButton.SetActive (false);
		if (PlayerPrefs.GetInt ("M1911") == 0 && Index == 0)
		{
			BuyWeaponButton.SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("Shotgun") == 0 && Index == 1) 
		{
			BuyWeaponButton.SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("MP5") == 0 && Index == 2) 
		{
			BuyWeaponButton.SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("AK47") == 0 && Index == 3) 
		{
			BuyWeaponButton.SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("M4") == 0 && Index == 4) 
		{
			BuyWeaponButton.SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("Sniper") == 0 && Index == 5) 
		{
			BuyWeaponButton.SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("Frag Grenade") == 0 && Index == 6) 
		{
			BuyWeaponButton.SetActive (true);
		}
		//Extra
		else if (PlayerPrefs.GetInt ("Shield") == 0 && Index == 7) 
		{
			BuyWeaponButton.SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("Map") == 0 && Index == 8) 
		{
			BuyWeaponButton.SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("Zoom") == 0 && Index == 9) 
		{
			BuyWeaponButton.SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("Knife") == 0 && Index == 10) 
		{
			BuyWeaponButton.SetActive (true);
		}
		// Sets the name and index that BuyWeaponFunc reads, so this must run before the buy button
		// is pressed.
		WeaponName = WeaponsInfo [Index].name;
		WeaponIndex = Index;
	}
	//BuyWeaponFunc
	public void BuyWeaponFunc()
	{
		SoundMusicAudioSource [1].PlayOneShot (SoundMusicAudioClip[1]);
		// WeaponPrices must line up with WeaponsInfo indices, since both are read with
		// WeaponIndex.
		if (WeaponPrices[WeaponIndex] > Coins) 
		{
			DonotEnoughCoinsPanel.SetActive (true);
		}
		else
		{
			// Each branch records ownership under the item's name, hides the buy button and the
			// item's lock, then charges through WeaponBuyFunc; grenade, shield, map and zoom also
			// open the feature panel.
			if (WeaponName == "M1911" && WeaponPrices [WeaponIndex] <= Coins) 
			{
				PlayerPrefs.SetInt ("M1911", 1);
				BuyWeaponButton.SetActive (false);
				WeaponLocks [WeaponIndex].SetActive (false);
				WeaponBuyFunc ();


			} 
			else if (WeaponName == "Shotgun" && WeaponPrices [WeaponIndex] <= Coins) 
			{
				PlayerPrefs.SetInt ("Shotgun", 1);
				BuyWeaponButton.SetActive (false);
				WeaponLocks [WeaponIndex].SetActive (false);
				WeaponBuyFunc ();
			} 
			else if (WeaponName == "MP5" && WeaponPrices [WeaponIndex] <= Coins) 
			{

				PlayerPrefs.SetInt ("MP5", 1);
				BuyWeaponButton.SetActive (false);
				WeaponLocks [WeaponIndex].SetActive (false);
				WeaponBuyFunc ();
			} 
			else if (WeaponName == "AK47" && WeaponPrices [WeaponIndex] <= Coins) 
			{

				PlayerPrefs.SetInt ("AK47", 1);
				BuyWeaponButton.SetActive (false);
				WeaponLocks [WeaponIndex].SetActive (false);
				WeaponBuyFunc ();
			} 
			else if (WeaponName == "M4" && WeaponPrices [WeaponIndex] <= Coins)
			{
				
				PlayerPrefs.SetInt ("M4", 1);
				BuyWeaponButton.SetActive (false);
				WeaponLocks [WeaponIndex].SetActive (false);
				WeaponBuyFunc ();
			} 
			else if (WeaponName == "Sniper" && WeaponPrices [WeaponIndex] <= Coins)
			{
				PlayerPrefs.SetInt ("Sniper", 1);
				BuyWeaponButton.SetActive (false);
				WeaponLocks [WeaponIndex].SetActive (false);
				WeaponBuyFunc ();
			} 	
			else if (WeaponName == "Frag Grenade" && WeaponPrices [WeaponIndex] <= Coins)
			{
				PlayerPrefs.SetInt ("Frag Grenade", 1);
				BuyWeaponButton.SetActive (false);
				WeaponLocks [WeaponIndex].SetActive (false);
				FeaturePanel.SetActive (true);
				WeaponBuyFunc ();
			}
			//Extras


		else if (WeaponName == "Shield" && WeaponPrices [WeaponIndex] <= Coins)
		{
			PlayerPrefs.SetInt ("Shield", 1);
			BuyWeaponButton.SetActive (false);
			WeaponLocks [WeaponIndex].SetActive (false);
			FeaturePanel.SetActive (true);
			WeaponBuyFunc ();
		}
			else if (WeaponName == "Map" && WeaponPrices [WeaponIndex] <= Coins)
		{
			PlayerPrefs.SetInt ("Map", 1);
			BuyWeaponButton.SetActive (false);
			WeaponLocks [WeaponIndex].SetActive (false);
			FeaturePanel.SetActive (true);
			WeaponBuyFunc ();
		}
			else if (WeaponName == "Zoom" && WeaponPrices [WeaponIndex] <= Coins)
		{
			PlayerPrefs.SetInt ("Zoom", 1);
			BuyWeaponButton.SetActive (false);
			FeaturePanel.SetActive (true);
			WeaponLocks [WeaponIndex].SetActive (false);
			WeaponBuyFunc ();
		}
			else if (WeaponName == "Knife" && WeaponPrices [WeaponIndex] <= Coins)
		{
			PlayerPrefs.SetInt ("Knife", 1);
			BuyWeaponButton.SetActive (false);
			WeaponLocks [WeaponIndex].SetActive (false);
			WeaponBuyFunc ();
		}

	}
}

	//WeaponSelectionFunc
	public void WeaponSelectionFunc(int Index)
	{
		// Highlights the chosen item and shows its info, with the buy button hidden.
		foreach (GameObject g in WeaponHighliter) 
		{
			g.SetActive (false);
		}
		WeaponHighliter [Index].SetActive (true);

		foreach (GameObject g in WeaponsInfo) 
		{
			g.SetActive (false);
		}

		WeaponsInfo [Index].SetActive (true);

		BuyWeaponButton.SetActive (false);
	
		WeaponName = WeaponsInfo [Index].name;
		// Map, Zoom and Frag Grenade only open the feature panel; every other item is saved as the
		// current weapon.
		if (WeaponName == "Map") 
		{
			FeaturePanel.SetActive (true);
		}
		else if (WeaponName == "Zoom") 
		{
			FeaturePanel.SetActive (true);
		}
		else if (WeaponName == "Frag Grenade") 
		{
			FeaturePanel.SetActive (true);
		}

		else
		{
			WeaponName = WeaponsInfo [Index].name;
			PlayerPrefs.SetString ("CurrentWeapon", WeaponName);
		}
	}
	//PlaystoreFunc
	public void PlaystoreFunc()
	{
		// Returns from the store to level selection.
		LevelManagerPanel.SetActive (true);
		StorePanel.SetActive (false);
	}
	//Equip_WeaponFunc
	public void EquipeWeaponFunc()
	{
	}

	public void OkFeatureButtonFunc()
	{
		FeaturePanel.SetActive (false);
	}
	public void LevelsTextFunc()
	{
		foreach (Text t in LevelsText)
		{
			// Every label shows the completed-level count, defaulting to 1.
			t.text = PlayerPrefs.GetInt ("LevelCompletes", 1)+ ""; 
		}
	}
	//FreeCoinsFunc
	public void FreeCoinsFunc()
	{
		// Coins are added and saved before the ad is shown, and only when an ad is ready;
		// otherwise the error panel appears and no coins are given.
		if (Advertisement.IsReady ()) {	
			Coins = Coins + 10;
			PlayerPrefs.SetInt ("PlayerCoins", Coins);
			CoinsTextFunc ();
			AdsManager.Instance.ShowUnityAdd(); 
		} else
		{
			NetworkError.SetActive (true);
		}
		
	}
}
