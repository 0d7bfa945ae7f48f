// Stand-in for the Chartboost SDK: a cache call makes an ad ready while the device is online, and a show takes the
// ready ad, writes what it shows and raises the static events of an ad watched to its end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();
	}

	public class CBInPlay
	{
		public void show ()
		{
			Console.WriteLine ("Chartboost: in-play video shown");
		}
	}

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation> ();
		static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation> ();
		static readonly HashSet<CBLocation> inPlays = new HashSet<CBLocation> ();

		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation> didCloseRewardedVideo;
		public static event Action<CBLocation> didCacheRewardedVideo;
		public static event Action<CBLocation> didCloseInterstitial;

		/// <summary>
		/// This does nothing here, whereas the Chartboost SDK starts its session with these keys.
		/// </summary>
		public static void CreateWithAppId (string appId, string appSignature)
		{
		}

		public static void cacheInterstitial (CBLocation location)
		{
			Cache (interstitials, location);
		}

		public static bool hasInterstitial (CBLocation location)
		{
			return interstitials.Contains (location);
		}

		public static void showInterstitial (CBLocation location)
		{
			interstitials.Remove (location);
			Console.WriteLine ("Chartboost: interstitial shown");
			didCloseInterstitial?.Invoke (location);
		}

		public static void cacheRewardedVideo (CBLocation location)
		{
			if (Cache (rewardedVideos, location)) {
				didCacheRewardedVideo?.Invoke (location);
			}
		}

		public static bool hasRewardedVideo (CBLocation location)
		{
			return rewardedVideos.Contains (location);
		}

		public static void showRewardedVideo (CBLocation location)
		{
			rewardedVideos.Remove (location);
			Console.WriteLine ("Chartboost: rewarded video shown");
			// Both events fire at once with a fixed reward of 1, whereas the SDK raises them once
			// the player finishes and closes the video, with the reward set for the app.
			didCompleteRewardedVideo?.Invoke (location, 1);
			didCloseRewardedVideo?.Invoke (location);
		}

		public static void cacheInPlay (CBLocation location)
		{
			Cache (inPlays, location);
		}

		public static CBInPlay getInPlay (CBLocation location)
		{
			return inPlays.Remove (location) ? new CBInPlay () : null;
		}

		static bool Cache (HashSet<CBLocation> ads, CBLocation location)
		{
			bool online = Application.internetReachability != NetworkReachability.NotReachable;
			if (online) {
				ads.Add (location);
			}
			return online;
		}
	}
}
