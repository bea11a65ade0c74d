/*
 * Gameplay-scene controls for hiding the held weapon, showing the mission-failed screen and
 * returning to the menu through the loading scene at build index 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	public Text MissionSummaryGameOverText;

	public GameObject weapon;

	public GameObject missionFailedScreen;

	public void hideWeapon()
	{
		weapon.SetActive(value: false);
	}

	public void MissionFailed()
	{
		missionFailedScreen.SetActive(value: true);
	}

	public void loadMenu()
	{
		// The loading scene reads this key to decide whether to build the menu or gameplay next.
		PlayerPrefs.SetString("WhatToLoad", "Menu");
		SceneManager.LoadScene(2);
	}
}
