// Stand-in for the AdMob plug-in (banner ads): it answers as a phone with no network does. Loads and
// refreshes fail at once through OnFailedToReceiveAd; showing and hiding the banner view works and is
// reported through OnAdShown / OnAdHidden. The other events are raised by nothing here.
using System;
using UnityEngine;

public class AdmobAd
{
	public enum BannerAdType { SMART_BANNER }
	public enum AdLayout { BOTTOM }

	static readonly AdmobAd instance = new AdmobAd ();

	public static AdmobAd Instance () { return instance; }

	// The banner view, and the last banner asked for
	public bool bannerShown { get; private set; }
	public BannerAdType? bannerType { get; private set; }
	public AdLayout? bannerLayout { get; private set; }

	public void LoadBannerAd (BannerAdType type, AdLayout layout)
	{
		bannerType = type;
		bannerLayout = layout;
		AdmobAdAgent.OnFailedToReceiveAd?.Invoke ("no network");
	}

	public void RefreshBannerAd () { AdmobAdAgent.OnFailedToReceiveAd?.Invoke ("no network"); }

	public void ShowBannerAd ()
	{
		bannerShown = true;
		AdmobAdAgent.OnAdShown?.Invoke ();
	}

	public void HideBannerAd ()
	{
		bannerShown = false;
		AdmobAdAgent.OnAdHidden?.Invoke ();
	}
}

public static class AdmobAdAgent
{
	public static Action OnReceiveAd, OnPresentScreen, OnDismissScreen, OnLeaveApplication;
	public static Action OnReceiveAdInterstitial, OnPresentScreenInterstitial, OnDismissScreenInterstitial, OnLeaveApplicationInterstitial;
	public static Action OnAdShown, OnAdHidden;
	public static Action<string> OnFailedToReceiveAd, OnFailedToReceiveAdInterstitial;

	// The first listener is kept across level loads; a later one is destroyed
	public static void RetainGameObject (ref bool found, GameObject gameObject, GameObject[] children)
	{
		if (found) {
			UnityEngine.Object.Destroy (gameObject);
			return;
		}
		found = true;
		UnityEngine.Object.DontDestroyOnLoad (gameObject);
	}
}
