// Stand-in for the AppLovin SDK: an ad loads at once while the device is online, and a show writes what it shows and
// sends the events of an ad watched to its end, by SendMessage, to the object named in SetUnityAdListener.
using System;
using UnityEngine;

public static class AppLovin
{
	static bool interstitialReady, rewardedReady;
	static string listenerName;

	public static void SetSdkKey (string sdkKey)
	{
	}

	public static void InitializeSdk ()
	{
	}

	public static void SetUnityAdListener (string gameObjectName)
	{
		listenerName = gameObjectName;
	}

	public static void PreloadInterstitial (string zoneId)
	{
		interstitialReady = Application.internetReachability != NetworkReachability.NotReachable;
	}

	public static void LoadRewardedInterstitial (string zoneId)
	{
		rewardedReady = Application.internetReachability != NetworkReachability.NotReachable;
	}

	public static bool HasPreloadedInterstitial (string zoneId)
	{
		return interstitialReady;
	}

	public static bool IsIncentInterstitialReady (string zoneId)
	{
		return rewardedReady;
	}

	public static void ShowInterstitial ()
	{
		interstitialReady = false;
		Console.WriteLine ("AppLovin: interstitial shown");
		Send ("DISPLAYEDINTER");
		Send ("HIDDENINTER");
	}

	public static void ShowRewardedInterstitial ()
	{
		rewardedReady = false;
		Console.WriteLine ("AppLovin: rewarded video shown");
		Send ("DISPLAYEDREWARDED");
		Send ("REWARDAPPROVEDINFO");
		Send ("HIDDENREWARDED");
	}

	public static void ShowAd (float x, float y)
	{
		Console.WriteLine ("AppLovin: banner shown");
	}

	public static void HideAd ()
	{
		Console.WriteLine ("AppLovin: banner hidden");
	}

	static void Send (string ev)
	{
		GameObject.Find (listenerName).SendMessage ("onAppLovinEventReceived", ev);
	}
}
