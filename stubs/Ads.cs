// Stand-in for the ad service: no ad is served here, so a rewarded video counts as watched at once.
using UnityEngine;

public class Ads : MonoBehaviour
{
	public GameMenu gameMenu;

	public void showVideoAd()
	{
		gameMenu.giveCash();
	}

	public void showNativeAD()
	{
		Debug.Log("Native ad shown");
	}

	public void hideNativeAd()
	{
		Debug.Log("Native ad hidden");
	}
}
