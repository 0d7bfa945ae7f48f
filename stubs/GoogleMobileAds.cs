// Stand-in for the Google Mobile Ads SDK (AdMob): LoadAd makes an ad ready while the device is online, and Show takes
// the ready ad, writes what it shows and raises the events of an ad watched to its end. Banners are written out.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	public enum AdPosition
	{
		Bottom
	}

	public class Reward : EventArgs
	{
	}

	public static class MobileAds
	{
		public static void Initialize (string appId)
		{
		}
	}

	public class BannerView
	{
		readonly string adUnitId;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			Console.WriteLine ("AdMob: banner " + adUnitId + " loaded");
		}

		public void Show ()
		{
			Console.WriteLine ("AdMob: banner " + adUnitId + " shown");
		}

		public void Hide ()
		{
			Console.WriteLine ("AdMob: banner " + adUnitId + " hidden");
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			loaded = Application.internetReachability != NetworkReachability.NotReachable;
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			loaded = false;
			Console.WriteLine ("AdMob: interstitial " + adUnitId + " shown");
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}
	}

	public class RewardBasedVideoAd
	{
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd ();
		bool loaded;

		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;

		public void LoadAd (AdRequest request, string adUnitId)
		{
			loaded = Application.internetReachability != NetworkReachability.NotReachable;
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			loaded = false;
			Console.WriteLine ("AdMob: rewarded video shown");
			OnAdRewarded?.Invoke (this, new Reward ());
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}
	}
}
