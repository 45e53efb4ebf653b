// Stand-in for the ad plug-in (SA_Singleton, AndroidAdMobController): no ad service is reached. A
// load reports on_interstitial_ad_loaded to its listeners; a show prints one line and reports
// on_interstitial_ad_opened.
using System;
using System.Collections.Generic;

public class SA_Singleton<T> where T : new()
{
	public static T instance = new T();
}

public class AndroidAdMobController
{
	Dictionary<string, Action> listeners = new Dictionary<string, Action>();

	public void Init(string adUnitId) { }

	public void SetInterstisialsUnitID(string adUnitId) { }

	public void addEventListener(string eventName, Action handler)
	{
		Action before;
		listeners.TryGetValue(eventName, out before);
		listeners[eventName] = before + handler;
	}

	public void LoadInterstitialAd() { Dispatch("on_interstitial_ad_loaded"); }

	public void ShowInterstitialAd()
	{
		Console.WriteLine("Interstitial ad shown");
		Dispatch("on_interstitial_ad_opened");
	}

	void Dispatch(string eventName)
	{
		Action handler;
		if (listeners.TryGetValue(eventName, out handler)) handler();
	}
}
