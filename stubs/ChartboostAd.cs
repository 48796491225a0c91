// Stand-in for the Chartboost plug-in (interstitial ads): as a phone with no network, a load fails at
// once through OnFailedToReceiveAdInterstitial. The other events are raised by nothing here.
using System;
using UnityEngine;

public class ChartboostAd
{
	static readonly ChartboostAd instance = new ChartboostAd ();

	public static ChartboostAd Instance () { return instance; }

	public void LoadInterstitialAd () { ChartboostAdAgent.OnFailedToReceiveAdInterstitial?.Invoke ("Default", "no network"); }
}

public static class ChartboostAdAgent
{
	public static Action<string> OnReceiveAdMoreApps, OnPresentScreenMoreApps, OnDismissScreenMoreApps, OnLeaveApplicationMoreApps;
	public static Action<string> OnReceiveAdInterstitial, OnPresentScreenInterstitial, OnDismissScreenInterstitial, OnLeaveApplicationInterstitial;
	public static Action<string> OnAdMoreAppsClicked, OnAdInterstitialClicked;
	public static Action<string, string> OnFailedToReceiveAdMoreApps, OnFailedToReceiveAdInterstitial;

	// The first listener is kept across level loads; a later one is destroyed
	public static void RetainGameObject (ref bool found, GameObject gameObject, GameObject[] children)
	{
		AdmobAdAgent.RetainGameObject (ref found, gameObject, children);
	}
}
