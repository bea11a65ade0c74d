/*
 * Tests drive the weapon shop with command strings passed to Do, then check the displayed text
 * lines in Ui and the values saved in PlayerPrefs. Each test opens the shop and browses with
 * nextForwardWeapon true or false. It then buys, equips or hides weapons and asserts which weapon,
 * stats, price, cash and popup text appear.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
	/// <summary>
	/// Counts the displayed lines that start with "Weapon: ". Tests expect one while browsing and
	/// zero after a purchase or after hiding.
	/// </summary>
	static int WeaponsShown => Ui.Count(line => line.StartsWith("Weapon: "));

	[Fact]
	public void OpeningShowsTheFirstWeaponEquipped()
	{
		Do("openShop");
		Shows("Weapon: Beretta M9", "Damage = 40", "Range = 30", "ClipSize = 15", "ReloadTime = 2", "[Equipped]");
		Assert.Equal(1, WeaponsShown);
		Assert.DoesNotContain("[Equip]", Ui);
	}

	[Fact]
	public void BrowsingShowsOneWeaponWithItsPriceAndStopsAtBothEnds()
	{
		// Stepping backward from the first weapon still shows Beretta M9.
		Do("openShop", "nextForwardWeapon false");
		Shows("Weapon: Beretta M9");
		Do("nextForwardWeapon true");
		Shows("Weapon: AK-47", "Damage = 70", "[Buy]", "Price: 200");
		Do("nextForwardWeapon true", "nextForwardWeapon true");
		Shows("Weapon: M4 Carbine", "Price: 10000");
		Assert.Equal(1, WeaponsShown);
		Assert.DoesNotContain("[Equipped]", Ui);
	}

	[Fact]
	public void BuyingCostsThePriceAndOwnsTheWeapon()
	{
		Do("openShop", "nextForwardWeapon true", "buyWeapon");
		// Cash starts at 300, as the failed purchase test shows, so buying the 200 AK-47 leaves
		// 100.
		Shows("Cash: 100", "ShopCash: 100", "PopupStatus: Congratulations weapon purchased, equipe this weapon to use in missions.");
		Assert.Equal(0, WeaponsShown);
		Do("openShop", "nextForwardWeapon true");
		Shows("Weapon: AK-47", "[Equip]");
		// Cash is saved directly so the 10000 M4 Carbine can be bought, leaving exactly 0.
		PlayerPrefs.SetInt("cash", 10000);
		Do("nextForwardWeapon true", "buyWeapon");
		Shows("Cash: 0");
	}

	[Fact]
	public void BuyingWithoutEnoughCashKeepsTheCash()
	{
		Do("openShop", "nextForwardWeapon true", "nextForwardWeapon true", "buyWeapon");
		Shows("Cash: 300", "PopupStatus: Insufficient cash to buy, play missions or add free cash.");
		Assert.Equal(0, WeaponsShown);
		// The refused purchase leaves the saved weaponLock2 value at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("weaponLock2"));
	}

	[Fact]
	public void EquippingSavesTheWeaponAndTheFreeFirstOneShowsEquip()
	{
		Do("openShop", "nextForwardWeapon true", "buyWeapon", "openShop", "nextForwardWeapon true", "equipWeapon");
		// The AK-47, one step forward from the first weapon, is saved as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("selectedWeapon"));
		Shows("[Equipped]");
		Do("nextForwardWeapon false");
		Shows("Weapon: Beretta M9", "[Equip]");
	}

	[Fact]
	public void ClosingHidesTheWeapons()
	{
		Do("openShop", "hideWeapons");
		Assert.Equal(0, WeaponsShown);
	}

	[Fact]
	public void ReopeningAfterBrowsingShowsTheFirstWeaponEquipped()
	{
		Do("openShop", "nextForwardWeapon true", "nextForwardWeapon true", "hideWeapons", "openShop");
		Shows("Weapon: Beretta M9", "[Equipped]");
		Assert.DoesNotContain("[Buy]", Ui);
	}
}
