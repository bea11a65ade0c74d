/*
 * Checks the menu a new player sees: the first mission, cash, level and default settings, the Ads
 * object linked to the menu, and the preview camera heading along its path.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void NewPlayerSeesFirstMissionCashLevelSettingsAdsAndMovingCamera()
	{
		Shows("Environment: Desert Highway", "MissionNumber: 1/4", "MissionTitle: Stop the convoy", "MissionDetails: Find the convoy / Stop the lead truck", "CashReward: 500", "XPReward: 150", "MissionImage: Stop the convoy picture", "[Start]", "Cash: 300", "ShopCash: 300", "Level: XP Level 1", "SoundEffects = 1", "Music = 1", "Quality = 3");
		GameMenu menu = Find<GameMenu>();
		GameObject ads = GameObject.FindWithTag("Ads");
		Assert.NotSame(menu.AdsObject, ads);
		Assert.Same(menu, ads.GetComponent<Ads>().gameMenu);
		Transform camera = menu.previewCamera.transform;
		Vector3[] points = System.Array.ConvertAll(menu.movePoints, p => p.position);
		Do("wait 1");
		// After 51 frames the camera is expected about 3 units from the origin toward the first
		// point and facing it, so it moves at about 3 units a second.
		Assert.True(Vector3.Distance(camera.position, points[0] * (3f / points[0].magnitude)) < 0.2f);
		Assert.True(Vector3.Distance(camera.forward, points[0].normalized) < 0.01f);
		// About 11.2 units to the first point take under 4 s, so by now the camera should be
		// facing the second point.
		Do("wait 4");
		Assert.True(Vector3.Distance(camera.forward, (points[1] - points[0]).normalized) < 0.01f);
	}
}
