/*
 * Runs the main menu: it reads saved progress and settings from PlayerPrefs, drives the mission
 * browser, the weapon shop and the settings sliders, and writes the player's choices back to
 * PlayerPrefs for later scenes. Start runs first. It attaches to or creates a persistent Ads
 * object, records the highest mission index, starts the preview camera path, and then calls
 * LoadGameValues to fill the sliders, the mission view and the cash labels. The shop and the
 * browser each keep an index (currentWeapon, currentMissionInView) that the navigation methods
 * step within array bounds before redrawing. loadMission saves the chosen mission and loads scene
 * 2.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour
{
	/// <summary>
	/// Prefab instantiated in Start only when no object tagged Ads already exists.
	/// </summary>
	public GameObject AdsObject;

	[Header("General UI Elements")]
	[Space(12f)]
	public GameObject loadingScreen;

	/// <summary>
	/// Filled in the same loop as cashTexts, so cashTexts needs at least as many entries as
	/// levelTexts.
	/// </summary>
	public Text[] levelTexts;

	public Text[] cashTexts;

	[Header("Missions Screen UI Elements")]
	[Space(12f)]
	public int totalNumberOfMissions;

	public Text MissionBaseTitle;

	public Text MissionNumbersText;

	public Text MissionTitleText;

	public Text MissionDetailsText;

	public Text MissionRewardText;

	public Text MissionXPRewardText;

	public Image MissionBaseBackgroundImage;

	public Sprite[] MissionBaseBackgrounds;

	public Image MissionImage;

	public Sprite[] MissionImageSprite;

	public Button StartButton;

	/// <summary>
	/// MissionImageSprite is read with the same index as Missions, so it needs an entry for every
	/// mission, and each missionBase must be a valid index into EnvironmentTitles.
	/// </summary>
	public Mission[] Missions;

	public int[] EnvironmentsAndThereNumberOfMissions;

	public string[] EnvironmentTitles;

	/// <summary>
	/// Index into Missions of the mission on screen; only LoadMissionValues sets it, and the browse
	/// and start methods read it.
	/// </summary>
	private int currentMissionInView;

	public GameObject MissionLockScreen;

	public Transform[] movePoints;

	public GameObject previewCamera;

	[Header("Missions Screen UI Elements")]
	[Space(12f)]
	public GameObject[] weapons;

	public Slider[] weaponsSliders;

	public Button[] storeButtons;

	public Text priceText;

	public GameObject popup;

	public Text popupStatus;

	private int xp;

	/// <summary>
	/// Index of the weapon model shown in the shop, while selectedWeapon mirrors the equipped index
	/// stored in PlayerPrefs.
	/// </summary>
	private int currentWeapon;

	private int selectedWeapon;

	private int cash;

	private Ads _ads;

	public Slider SoundsEffectsSlider;

	public Slider MusicSlider;

	public Slider GameQualitySlider;

	public void showPopup(string message)
	{
		popupStatus.text = message;
		popup.SetActive(value: true);
	}

	public void openShop()
	{
		// currentWeapon is reset before loadWeaponDetails runs because the button rules read it.
		activeObject(weapons, 0);
		currentWeapon = 0;
		loadWeaponDetails(0);
		selectedWeapon = PlayerPrefs.GetInt("selectedWeapon");
	}

	/// <summary>
	/// Hides every object and then shows only indx; an out-of-range indx throws after all of them
	/// are already hidden.
	/// </summary>
	public void activeObject(GameObject[] objects, int indx)
	{
		for (int i = 0; i < objects.Length; i++)
		{
			objects[i].SetActive(value: false);
		}
		objects[indx].SetActive(value: true);
	}

	/// <summary>
	/// Chooses which of the three store buttons is visible: 0 marks the equipped weapon, 1 offers
	/// equipping, and 2 offers buying with priceText. Later checks overwrite earlier ones, so their
	/// order matters. For example, with weapon 2 equipped, viewing locked weapon 3 shows button 2
	/// with its price, and viewing weapon 2 keeps button 0.
	/// </summary>
	public void loadWeaponDetails(int weapon)
	{
		selectedWeapon = PlayerPrefs.GetInt("selectedWeapon");
		weaponDetails details = weapons[weapon].GetComponent<weaponDetails>();
		if (selectedWeapon == weapon)
		{
			storeButtons[0].gameObject.SetActive(value: true);
			storeButtons[1].gameObject.SetActive(value: false);
			storeButtons[2].gameObject.SetActive(value: false);
		}
		if (PlayerPrefs.GetInt("weaponLock" + weapon, 0) == 0 && currentWeapon != 0)
		{
			storeButtons[0].gameObject.SetActive(value: false);
			storeButtons[1].gameObject.SetActive(value: false);
			storeButtons[2].gameObject.SetActive(value: true);
			// The price is read from currentWeapon rather than the argument; every caller passes
			// currentWeapon, so the two match.
			priceText.text = weapons[currentWeapon].GetComponent<weaponDetails>().price.ToString();
		}
		else if (PlayerPrefs.GetInt("weaponLock" + weapon, 0) == 1 && weapon != selectedWeapon)
		{
			storeButtons[0].gameObject.SetActive(value: false);
			storeButtons[1].gameObject.SetActive(value: true);
			storeButtons[2].gameObject.SetActive(value: false);
		}
		// Weapon 0 needs no unlock key, so when it is not equipped it offers button 1 instead of a
		// purchase.
		if (currentWeapon == 0 && currentWeapon != selectedWeapon)
		{
			storeButtons[0].gameObject.SetActive(value: false);
			storeButtons[1].gameObject.SetActive(value: true);
			storeButtons[2].gameObject.SetActive(value: false);
		}
		// Slider values come straight from the weaponDetails stats, so each slider's range must
		// cover them.
		weaponsSliders[0].value = details.Damage;
		weaponsSliders[1].value = details.Range;
		weaponsSliders[2].value = details.ClipSize;
		weaponsSliders[3].value = details.ReloadTime;
	}

	/// <summary>
	/// At either end of the weapons array the call changes nothing.
	/// </summary>
	public void nextForwardWeapon(bool isNext)
	{
		if (isNext)
		{
			if (currentWeapon < weapons.Length - 1)
			{
				currentWeapon++;
				activeObject(weapons, currentWeapon);
				loadWeaponDetails(currentWeapon);
			}
			return;
		}
		if (currentWeapon > 0)
		{
			currentWeapon--;
			activeObject(weapons, currentWeapon);
			loadWeaponDetails(currentWeapon);
		}
	}

	public void hideWeapons()
	{
		for (int i = 0; i < weapons.Length; i++)
		{
			weapons[i].SetActive(value: false);
		}
	}

	public void equipWeapon()
	{
		// Saving first lets the redraw read the new choice back and show button 0.
		PlayerPrefs.SetInt("selectedWeapon", currentWeapon);
		loadWeaponDetails(currentWeapon);
	}

	public void buyWeapon()
	{
		// Cash is reloaded from PlayerPrefs so the price check uses the stored balance.
		updateCash();
		if (weapons[currentWeapon].GetComponent<weaponDetails>().price <= cash)
		{
			// A price equal to the balance is enough and leaves 0; the new balance is saved before
			// the unlock flag.
			PlayerPrefs.SetInt("cash", cash - weapons[currentWeapon].GetComponent<weaponDetails>().price);
			updateCash();
			PlayerPrefs.SetInt("weaponLock" + currentWeapon, 1);
			loadWeaponDetails(currentWeapon);
			showPopup("Congratulations weapon purchased, equipe this weapon to use in missions.");
			// In both outcomes the weapon's parent object is hidden while the popup shows.
			weapons[currentWeapon].transform.parent.gameObject.SetActive(value: false);
		}
		else
		{
			showPopup("Insufficient cash to buy, play missions or add free cash.");
			weapons[currentWeapon].transform.parent.gameObject.SetActive(value: false);
		}
	}

	public void updateCash()
	{
		// The defaults are 150 XP and 300 cash. The level is XP divided by 150 in integer
		// division, so 150 reads as level 1 and 449 as level 2.
		xp = PlayerPrefs.GetInt("xp", 150);
		cash = PlayerPrefs.GetInt("cash", 300);
		for (int i = 0; i < levelTexts.Length; i++)
		{
			levelTexts[i].text = "XP Level " + (xp / 150).ToString();
			cashTexts[i].text = cash.ToString();
		}
	}

	public void LoadGameValues()
	{
		// Time scale goes back to 1 so the menu runs at normal speed whatever value was left
		// before.
		Time.timeScale = 1f;
		// Quality is applied once with the current GameValues value and again after the stored
		// setting is read (default 3).
		applyQualitySetting();
		SoundsEffectsSlider.value = (GameValues.SoundEffectsVolume = PlayerPrefs.GetFloat("SoundEffectsVolume", 1f));
		MusicSlider.value = (GameValues.MusicVolume = PlayerPrefs.GetFloat("MusicVolume", 1f));
		GameQualitySlider.value = (GameValues.GameQuality = PlayerPrefs.GetFloat("QualitySettings", 3f));
		applyQualitySetting();
		// A missing LevelShow key shows mission 0.
		LoadMissionValues(PlayerPrefs.GetInt("LevelShow"));
		updateCash();
	}

	public void movePreviewCam()
	{
		// Moves the preview camera along movePoints at constant speed 3, facing along the path and
		// looping endlessly.
		Hashtable parameters = iTween.Hash("path", movePoints, "movetopath", true, "orienttopath", true, "speed", 3f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear);
		iTween.MoveTo(previewCamera, parameters);
	}

	public void LoadMissionValues(int missionIndexToLoad)
	{
		currentMissionInView = missionIndexToLoad;
		MissionBaseTitle.text = EnvironmentTitles[Missions[missionIndexToLoad].missionBase];
		// The counter is one-based; for example, index 4 of 10 missions reads 5/10.
		MissionNumbersText.text = (missionIndexToLoad + 1).ToString() + "/" + Missions.Length;
		MissionTitleText.text = Missions[missionIndexToLoad].MissionSummary;
		string text = string.Empty;
		for (int i = 0; i < Missions[missionIndexToLoad].details.Length; i++)
		{
			text = text + Missions[missionIndexToLoad].details[i] + "\n";
		}
		MissionDetailsText.text = text;
		MissionRewardText.text = Missions[missionIndexToLoad].CashReward.ToString();
		MissionXPRewardText.text = Missions[missionIndexToLoad].XP_Reward.ToString();
		MissionImage.sprite = MissionImageSprite[missionIndexToLoad];
		// A mission whose MissionIndex is 0 is always unlocked. Any other mission reads LockStatus
		// plus its array index and counts as locked (1) when the key is missing.
		if (Missions[missionIndexToLoad].MissionIndex != 0)
		{
			Missions[missionIndexToLoad].isLocked = PlayerPrefs.GetInt("LockStatus" + missionIndexToLoad, 1);
		}
		else
		{
			Missions[missionIndexToLoad].isLocked = 0;
		}
		// A locked mission shows the overlay and disables Start; loadMission also refuses to load
		// it.
		if (Missions[missionIndexToLoad].isLocked == 1)
		{
			MissionLockScreen.SetActive(value: true);
			StartButton.interactable = false;
		}
		else
		{
			MissionLockScreen.SetActive(value: false);
			StartButton.interactable = true;
		}
	}

	public void nextForwardMissions(bool isNext)
	{
		if (isNext)
		{
			if (currentMissionInView < Missions.Length - 1)
			{
				LoadMissionValues(currentMissionInView + 1);
			}
		}
		else if (currentMissionInView > 0)
		{
			LoadMissionValues(currentMissionInView - 1);
		}
	}

	public void loadMission()
	{
		if (Missions[currentMissionInView].isLocked == 0)
		{
			// The mission index and WhatToLoad are stored before scene 2 loads, so the next scene
			// can read them.
			PlayerPrefs.SetInt("missiontoload", currentMissionInView);
			PlayerPrefs.SetString("WhatToLoad", "GamePlay");
			SceneManager.LoadScene(2);
		}
	}

	public void changeSoundEffectsVolume(Slider interactingSlider)
	{
		PlayerPrefs.SetFloat("SoundEffectsVolume", interactingSlider.value);
		GameValues.SoundEffectsVolume = interactingSlider.value;
	}

	public void changeMusicVolume(Slider interactingSlider)
	{
		PlayerPrefs.SetFloat("MusicVolume", interactingSlider.value);
		GameValues.MusicVolume = interactingSlider.value;
	}

	public void changeQualitySettings(Slider interactingSlider)
	{
		// The value is saved but not applied; it takes effect only through applyQualitySetting.
		PlayerPrefs.SetFloat("QualitySettings", interactingSlider.value);
		GameValues.GameQuality = interactingSlider.value;
	}

	public void applyQualitySetting()
	{
		// The float is truncated to an int level (for example, 2.7 becomes 2), and expensive
		// changes are applied at once.
		QualitySettings.SetQualityLevel((int)GameValues.GameQuality, applyExpensiveChanges: true);
	}

	public void loadRewardVideo()
	{
		_ads.showVideoAd();
	}

	public void hideNativeAd()
	{
		_ads.hideNativeAd();
	}

	public void showNativeAd()
	{
		_ads.showNativeAD();
	}

	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME");
	}

	private void Start()
	{
		// The Ads object outlives scene loads, so a later visit finds the existing one by tag
		// instead of creating a second. Either way, it gets a reference back to this menu.
		if (!GameObject.FindWithTag("Ads"))
		{
			_ads = UnityEngine.Object.Instantiate(AdsObject).GetComponent<Ads>();
			_ads.gameMenu = GetComponent<GameMenu>();
			// Passing the component keeps its whole GameObject across scene loads.
			UnityEngine.Object.DontDestroyOnLoad(_ads);
		}
		else
		{
			_ads = GameObject.FindWithTag("Ads").GetComponent<Ads>();
			_ads.gameMenu = GetComponent<GameMenu>();
			// Only an Ads object that already existed is asked to show the native ad here.
			_ads.showNativeAD();
		}
		// Stores the last valid index, for example 9 for ten missions.
		PlayerPrefs.SetInt("MaximumMissions", Missions.Length - 1);
		movePreviewCam();
		PlayerPrefs.SetString("WhatToLoad", "GamePlay");
		LoadGameValues();
	}

	public void giveCash()
	{
		// Adds 300 to the cash field from the last updateCash call rather than to a fresh read.
		PlayerPrefs.SetInt("cash", cash + 300);
		updateCash();
		showPopup("You have been rewarded 300 cash.");
	}

	private void Update()
	{
	}
}
