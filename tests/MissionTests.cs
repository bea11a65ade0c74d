/*
 * Tests mission browsing and lock rules, starting a mission through the loading screen, the
 * gameplay target escaping, and returning to the menu with the Ads object kept.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MissionTests : Play
{
	[Fact]
	public void BrowsingShowsTheNextMissionLocked()
	{
		// The argument true browses forward and false back.
		Do("nextForwardMissions true");
		Shows("Environment: Desert Highway", "MissionNumber: 2/4", "MissionTitle: Catch the courier", "MissionDetails: Chase the courier's car", "CashReward: 800", "XPReward: 300", "MissionImage: Catch the courier picture", "MissionLock: Mission locked", "[Start] (not interactable)");
	}

	[Fact]
	public void UnlockedAndEnvironmentFirstMissionsOpenAndTheListStopsAtItsEnds()
	{
		// Unlocks the second mission, index 1; the third opens without a key because it is the
		// first mission of Harbour.
		PlayerPrefs.SetInt("LockStatus1", 0);
		Do("nextForwardMissions false", "nextForwardMissions true");
		Shows("MissionNumber: 2/4", "[Start]");
		Do("nextForwardMissions true");
		Shows("Environment: Harbour", "MissionNumber: 3/4", "[Start]");
		Assert.DoesNotContain("MissionLock: Mission locked", Ui);
		Do("nextForwardMissions true", "nextForwardMissions true");
		Shows("MissionNumber: 4/4", "MissionLock: Mission locked");
		// From 3/4 two forward presses still end at 4/4, and the fourth mission's lock key is left
		// unset.
		Assert.Equal(1, PlayerPrefs.GetInt("LockStatus3", 1));
	}

	[Fact]
	public void StartingAnOpenMissionSavesItAndLoadsTheLoadingScreen()
	{
		Do("nextForwardMissions true", "nextForwardMissions true", "loadMission");
		// The zero-based index of the third mission.
		Assert.Equal(2, PlayerPrefs.GetInt("missiontoload"));
		Assert.Equal("GamePlay", PlayerPrefs.GetString("WhatToLoad"));
		Assert.NotNull(Find<LoadingData>());
	}

	[Fact]
	public void ALockedMissionDoesNotStart()
	{
		// The extra frames give any pending load time to happen; the menu stays and nothing is
		// saved.
		Do("nextForwardMissions true", "loadMission", "wait 0.1");
		Assert.NotNull(Find<GameMenu>());
		Assert.Equal(-1, PlayerPrefs.GetInt("missiontoload", -1));
	}

	[Fact]
	public void LoadingScreenShowsOneGunThenGameplay()
	{
		Do("loadMission");
		LoadingData loading = Find<LoadingData>();
		// Reads LoadingData's private names and details arrays to find which of the twenty guns is
		// shown.
		string Gun(string list, int index) => ((string[])typeof(LoadingData).GetField(list, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loading))[index];
		int gun = Enumerable.Range(0, 20).Single(i => Gun("names", i) == loading.headingText.text);
		Assert.Equal(Gun("details", gun), loading.detailsText.text);
		Assert.Same(loading.gunsImages[gun], loading.speiteImage.sprite);
		Do("wait 0");
		Assert.Null(Find<LoadingData>());
		Assert.NotNull(Find<VehicleControl>());
	}

	[Fact]
	public void TheTargetDrivesOffAndEscapesOnce()
	{
		Do("loadMission", "wait 0");
		VehicleControl target = Find<VehicleControl>();
		Vector3 wheel = target.wheels[0].forward;
		Assert.Contains("Target plays engine start", Do("Move"));
		Assert.Equal(0f, target.agent.velocity.magnitude);
		Assert.Contains("Target plays its sound", Do("wait 2"));
		Do("wait 1");
		// Engine pitch is expected to follow 0.8 + speed / 12.
		Assert.Equal(0.8f + target.agent.velocity.magnitude / 12f, target.audioSource.pitch);
		Assert.True(target.audioSource.pitch > 1f);
		Assert.True(Vector3.Distance(wheel, target.wheels[0].forward) > 0.1f);
		Shows("PlayerWeapon: rifle in hand");
		Assert.DoesNotContain("MissionSummary: Target Escaped", Ui);
		// By now the target has covered its 40 units, so the failed screen shows and the held
		// weapon is hidden.
		Do("wait 4");
		Shows("MissionFailed: Mission failed", "MissionSummary: Target Escaped");
		Assert.DoesNotContain("PlayerWeapon: rifle in hand", Ui);
		Find<GameManager>().MissionSummaryGameOverText.text = "";
		// Clearing the summary and waiting shows the escape is reported only once.
		Do("wait 2");
		Assert.Equal("", Find<GameManager>().MissionSummaryGameOverText.text);
	}

	[Fact]
	public void BackToTheMenuKeepsTheAdsObjectAndShowsTheNativeAd()
	{
		// Captured while still in the menu, so the test can check the same object survives both
		// scene loads.
		GameObject ads = GameObject.FindWithTag("Ads");
		Do("loadMission", "wait 0", "loadMenu");
		Assert.NotNull(Find<LoadingData>());
		Assert.Contains("Native ad shown", Do("wait 0"));
		Assert.Same(ads, GameObject.FindWithTag("Ads"));
		Assert.Single(Engine.objects, o => o.activeSelf && o.GetComponent<Ads>() != null);
		Assert.Same(Find<GameMenu>(), ads.GetComponent<Ads>().gameMenu);
		// The rebuilt menu starts again at the first mission with the same cash.
		Shows("MissionNumber: 1/4", "Cash: 300");
	}
}
