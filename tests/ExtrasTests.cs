/*
 * Tests the menu extras: settings saved in PlayerPrefs and shown again after a restart, the
 * free-cash reward, the native ad and the rate-us link, Escape quitting, timed popups, objective
 * and Fire button, and the spinning weapon display.
 */
using System;
using UnityEngine;
using Xunit;

public class ExtrasTests : Play
{
	[Fact]
	public void SettingsAreSavedAppliedAndShownAtTheNextStart()
	{
		Do("changeSoundEffectsVolume 0.25", "changeMusicVolume 0.5", "changeQualitySettings 1", "applyQualitySetting");
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("SoundEffectsVolume"));
		Assert.Equal(0.5f, GameValues.MusicVolume);
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		// Restarting keeps PlayerPrefs, so the new menu must read the saved values back into its
		// sliders.
		Program.Start();
		Shows("SoundEffects = 0.25", "Music = 0.5", "Quality = 1");
	}

	[Fact]
	public void FreeCashRewardsThreeHundred()
	{
		Do("loadRewardVideo");
		// 300 starting cash plus the 300 reward gives 600 on both cash texts.
		Shows("Cash: 600", "ShopCash: 600", "PopupStatus: You have been rewarded 300 cash.");
	}

	[Fact]
	public void NativeAdAndRateUsReachTheAdsAndTheStore()
	{
		Assert.Equal("Native ad shown\nNative ad hidden\n", Do("showNativeAd", "hideNativeAd"));
		Assert.StartsWith("OpenURL https://play.google.com/store/apps/details?id=", Do("RateUs"));
	}

	[Fact]
	public void EscapeQuitsOnlyWhereBackPressExitIsSet()
	{
		Find<backPress>().isBackPressExit = false;
		Do("key Escape");
		Assert.False(Program.quit);
		Find<backPress>().isBackPressExit = true;
		// This frame has no released key, so the Escape from the earlier command no longer counts
		// as up; only a fresh release after the flag is set quits.
		Do("wait 0");
		Assert.False(Program.quit);
		Do("key Escape");
		Assert.True(Program.quit);
	}

	[Fact]
	public void TimedObjectsDeactivateEachTimeTheyShowDestroyOrEnableAButton()
	{
		Do("loadRewardVideo", "wait 2.9");
		Assert.True(Find<GameMenu>().popup.activeSelf);
		Do("wait 0.1");
		Assert.False(Find<GameMenu>().popup.activeSelf);
		// The popup shows again on the second reward and is hidden again after 3 s, so its timer
		// restarts on each activation.
		Do("loadRewardVideo", "wait 3");
		Assert.False(Find<GameMenu>().popup.activeSelf);
		Do("loadMission", "wait 0");
		Shows("[Fire] (not interactable)", "Objective: Stop the target before it escapes");
		Do("wait 2");
		Shows("[Fire]");
		Do("wait 2");
		Assert.DoesNotContain(Engine.objects, o => o.name == "Objective");
	}

	[Fact]
	public void TheWeaponDisplaySpinsAroundUpEveryFrame()
	{
		Transform display = Find<rotateAround>().transform;
		Vector3 forward = display.forward;
		Do("wait 1");
		// 51 frames at 0.005 radians a frame about world up, with up left unchanged.
		Assert.Equal(0.005f * 51, MathF.Acos(Vector3.Dot(forward, display.forward)), 3);
		Assert.Equal(Vector3.up, display.up);
	}
}
