using UnityEngine;

public class ChartboostAdListener : MonoBehaviour
{
	public bool debug = true;
	
	static bool _instanceFound = false;
	void Awake()
	{
		ChartboostAdAgent.RetainGameObject(ref _instanceFound, gameObject, null);
		ChartboostAd.Instance();
	}
	
	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable()
	{
		ChartboostAdAgent.OnReceiveAdMoreApps += OnReceiveAdMoreApps;
		ChartboostAdAgent.OnFailedToReceiveAdMoreApps += OnFailedToReceiveAdMoreApps;
		ChartboostAdAgent.OnPresentScreenMoreApps += OnPresentScreenMoreApps;
		ChartboostAdAgent.OnDismissScreenMoreApps += OnDismissScreenMoreApps;
		ChartboostAdAgent.OnLeaveApplicationMoreApps += OnLeaveApplicationMoreApps;
		
		ChartboostAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		ChartboostAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
		ChartboostAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
		ChartboostAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
		ChartboostAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;
		
		ChartboostAdAgent.OnAdMoreAppsClicked += OnAdMoreAppsClicked;
		ChartboostAdAgent.OnAdInterstitialClicked += OnAdInterstitialClicked;
	}
	
	void OnDisable()
	{
		ChartboostAdAgent.OnReceiveAdMoreApps -= OnReceiveAdMoreApps;
		ChartboostAdAgent.OnFailedToReceiveAdMoreApps -= OnFailedToReceiveAdMoreApps;
		ChartboostAdAgent.OnPresentScreenMoreApps -= OnPresentScreenMoreApps;
		ChartboostAdAgent.OnDismissScreenMoreApps -= OnDismissScreenMoreApps;
		ChartboostAdAgent.OnLeaveApplicationMoreApps -= OnLeaveApplicationMoreApps;
		
		ChartboostAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
		ChartboostAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
		ChartboostAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		ChartboostAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
		ChartboostAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;
		
		ChartboostAdAgent.OnAdMoreAppsClicked -= OnAdMoreAppsClicked;
		ChartboostAdAgent.OnAdInterstitialClicked -= OnAdInterstitialClicked;
	}
	// AdListener methods.

	/// <summary>
	/// Raises the receive ad event.
	/// </summary>	
	void OnReceiveAdMoreApps(string location)
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnReceiveAdMoreApps() Fired. Location: " + location);
	}
	
	/// <summary>
	/// Raises the fail to receive ad event.
	/// </summary>
	/// <param name="location">Location.</param>
	/// <param name="err">Error.</param>
	void OnFailedToReceiveAdMoreApps(string location, string err)
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnFailedToReceiveAdMoreApps() Fired. Location: " + location + ", Error: " + err);
	}
	
	/// <summary>
	/// Raises the present screen event.
	/// </summary>
	void OnPresentScreenMoreApps(string location)
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnPresentScreenMoreApps() Fired. Location: " + location);
	}
	
	/// <summary>
	/// Raises the dismiss screen event.
	/// </summary>
	/// <param name="location">Location.</param>
	void OnDismissScreenMoreApps(string location)
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnDismissScreenMoreApps() Fired. Location: " + location);
	}
	
	/// <summary>
	/// Raises the leave application event.
	/// </summary>
	/// <param name="location">Location.</param>
	void OnLeaveApplicationMoreApps(string location)
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnLeaveApplicationMoreApps() Fired. Location: " + location);
	}
	
	// AdListenerInterstitial methods.
	
	/// <summary>
	/// Raises the receive ad interstitial event.
	/// </summary>
	/// <param name="location">Location.</param>
	void OnReceiveAdInterstitial(string location)
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnReceiveAdInterstitial() Fired. Location: " + location);
	}
	
	/// <summary>
	/// Raises the fail to receive ad interstitial event.
	/// </summary>
	/// <param name="location">Location.</param>
	/// <param name="err">Error.</param>
	void OnFailedToReceiveAdInterstitial(string location, string err)
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnFailedToReceiveAdInterstitial() Fired. Location: " + location + ", Error: " + err);
		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SMART_BANNER, AdmobAd.AdLayout.BOTTOM);
	}
	
	/// <summary>
	/// Raises the present screen interstitial event.
	/// </summary>
	/// <param name="location">Location.</param>
	void OnPresentScreenInterstitial(string location)
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnPresentScreenInterstitial() Fired. Location: " + location);
	}
	
	/// <summary>
	/// Raises the dismiss screen interstitial event.
	/// </summary>
	/// <param name="location">Location.</param>
	void OnDismissScreenInterstitial(string location)
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnDismissScreenInterstitial() Fired. Location: " + location);
		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SMART_BANNER, AdmobAd.AdLayout.BOTTOM);
	}
	
	/// <summary>
	/// Raises the leave application interstitial event.
	/// </summary>
	/// <param name="location">Location.</param>
	void OnLeaveApplicationInterstitial(string location)
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnLeaveApplicationInterstitial() Fired. Location: " + location);
		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SMART_BANNER, AdmobAd.AdLayout.BOTTOM);
	}

	void OnAdMoreAppsClicked(string location)
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnAdMoreAppsClicked() Fired. Location: " + location);
	}

	void OnAdInterstitialClicked(string location)
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnAdInterstitialClicked() Fired. Location: " + location);
	}
}
