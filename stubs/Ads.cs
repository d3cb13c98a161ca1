// Stand-ins for the ad service (AdsManager, Heyzap) and the phone's share sheet (SocialNetworks):
// each prints what would show. A rewarded video counts as watched to the end and hands out its reward.
using System;
using UnityEngine;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	/// <summary>Guided missiles a watched video adds to the saved stock.</summary>
	public const int GuidedMissileReward = 5;

	public void ShowBannerAtTop() { Show("banner at top"); }

	public void HideBanner() { Show("banner hidden"); }

	public void ShowInterstitial() { Show("interstitial"); }

	public void ShowAppLovin() { Show("AppLovin"); }

	public void ShowHeyzappAmob() { Show("Heyzap or AdMob"); }

	public void ShowUnityHeyzappApplovin() { Show("Unity, Heyzap or AppLovin"); }

	public void ShowUnityAdmobApplovin() { Show("Unity, AdMob or AppLovin"); }

	public void showUnityRewarded_Elseapplovin()
	{
		Show("rewarded video");
		if (MyStoreController.isCash)
			MyStoreController.instance.reward_cash();
		if (gui1.isGuided)
			PlayerPrefs.SetInt("guidedmissile", PlayerPrefs.GetInt("guidedmissile") + GuidedMissileReward);
	}

	internal static void Show(string ad) { Console.WriteLine("ad: " + ad); }
}

namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public static void Show() { AdsManager.Show("Heyzap interstitial"); }
	}
}

public static class SocialNetworks
{
	public static void ShareURL(string text, string url) { Console.WriteLine("share \"" + text + "\" " + url); }
}
