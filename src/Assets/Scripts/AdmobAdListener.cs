using UnityEngine;

public class AdmobAdListener : MonoBehaviour
{
	public bool debug = true;
	
	static bool _instanceFound = false;
	void Awake()
	{
		AdmobAdAgent.RetainGameObject(ref _instanceFound, gameObject, null);
		AdmobAd.Instance();
	}
	
	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable()
	{
		AdmobAdAgent.OnReceiveAd += OnReceiveAd;
		AdmobAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd;
		AdmobAdAgent.OnPresentScreen += OnPresentScreen;
		AdmobAdAgent.OnDismissScreen += OnDismissScreen;
		AdmobAdAgent.OnLeaveApplication += OnLeaveApplication;
		
		AdmobAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
		AdmobAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;
		
		AdmobAdAgent.OnAdShown += OnAdShown;
		AdmobAdAgent.OnAdHidden += OnAdHidden;
	}
	
	void OnDisable()
	{
		AdmobAdAgent.OnReceiveAd -= OnReceiveAd;
		AdmobAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd;
		AdmobAdAgent.OnPresentScreen -= OnPresentScreen;
		AdmobAdAgent.OnDismissScreen -= OnDismissScreen;
		AdmobAdAgent.OnLeaveApplication -= OnLeaveApplication;
		
		AdmobAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
		AdmobAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;
		
		AdmobAdAgent.OnAdShown -= OnAdShown;
		AdmobAdAgent.OnAdHidden -= OnAdHidden;
	}
	
	// AdListener methods.

	/// <summary>
	/// Raises the receive ad event.
	/// </summary>
	void OnReceiveAd()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnReceiveAd() Fired.");
		if(GameManager.currentScene == CurrentScene.Gameplay)
		{
			AdmobAd.Instance().HideBannerAd();
		}
	}
	
	/// <summary>
	/// Raises the fail to receive ad event.
	/// </summary>
	/// <param name="err">Error.</param>
	void OnFailedToReceiveAd(string err)
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnFailedToReceiveAd() Fired. Error: " + err);
	}
	
	/// <summary>
	/// Raises the present screen event.
	/// </summary>
	void OnPresentScreen()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnPresentScreen() Fired.");
		if(GameManager.currentScene == CurrentScene.Gameplay)
		{
			AdmobAd.Instance().HideBannerAd();
		}
	}
	
	/// <summary>
	/// Raises the dismiss screen event.
	/// </summary>
	void OnDismissScreen()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnDismissScreen() Fired.");
	}
	
	/// <summary>
	/// Raises the leave application event.
	/// </summary>
	void OnLeaveApplication()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnLeaveApplication() Fired.");
	}
	
	// AdListenerInterstitial methods.
	
	/// <summary>
	/// Raises the receive ad interstitial event.
	/// </summary>
	void OnReceiveAdInterstitial()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnReceiveAdInterstitial() Fired.");
	}
	
	/// <summary>
	/// Raises the fail to receive ad interstitial event.
	/// </summary>
	/// <param name="err">Error.</param>
	void OnFailedToReceiveAdInterstitial(string err)
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnFailedToReceiveAdInterstitial() Fired. Error: " + err);
	}
	
	/// <summary>
	/// Raises the present screen interstitial event.
	/// </summary>
	void OnPresentScreenInterstitial()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnPresentScreenInterstitial() Fired.");
	}
	
	/// <summary>
	/// Raises the dismiss screen interstitial event.
	/// </summary>
	void OnDismissScreenInterstitial()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnDismissScreenInterstitial() Fired.");
	}
	
	/// <summary>
	/// Raises the leave application interstitial event.
	/// </summary>
	void OnLeaveApplicationInterstitial()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnLeaveApplicationInterstitial() Fired.");
	}

	void OnAdShown()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnAdShown() Fired.");
		if(GameManager.currentScene == CurrentScene.Gameplay)
		{
			AdmobAd.Instance().HideBannerAd();
		}
	}

	void OnAdHidden()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnAdHidden() Fired.");
	}
}
