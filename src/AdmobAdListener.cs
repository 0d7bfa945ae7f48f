using System;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Wraps AdMob loading and showing. Rewards reach the player through AdController.GaveReward.
/// </summary>
public class AdmobAdListener : MonoBehaviour
{
	private BannerView bannerView;
	private InterstitialAd staticAd;
	private InterstitialAd videoAd;
	public RewardBasedVideoAd rewardBasedVideo;

	void Awake ()
	{
		MobileAds.Initialize (AdConstants.admobAppID);
		rewardBasedVideo = RewardBasedVideoAd.Instance;
	}

	void Start ()
	{
		staticAd = LoadInterstitialAd (AdConstants.admobStatic);
		videoAd = LoadInterstitialAd (AdConstants.admobVideo);
		LoadRewardedAd ();
	}

	/// <summary>
	/// The rewarded video is one for the whole app, so handlers are added here and removed in OnDisable.
	/// </summary>
	void OnEnable ()
	{
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
	}

	void OnDisable ()
	{
		rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
	}

	public void RequestBannerAd ()
	{
		bannerView = new BannerView (AdConstants.admobBanner, AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void ShowBannerAd ()
	{
		if (bannerView != null) {
			bannerView.Show ();
		}
	}

	public void HideBannerAd ()
	{
		if (bannerView != null) {
			bannerView.Hide ();
		}
	}

	InterstitialAd LoadInterstitialAd (string adUnitId)
	{
		InterstitialAd ad = new InterstitialAd (adUnitId);
		// Loads again after every close, so a later call finds an ad.
		ad.OnAdClosed += (sender, args) => ad.LoadAd (new AdRequest.Builder ().Build ());
		ad.LoadAd (new AdRequest.Builder ().Build ());
		return ad;
	}

	public void ShowStaticAd ()
	{
		ShowInterstitialAd (staticAd, "AM-STATIC");
	}

	public void ShowVideoAd ()
	{
		ShowInterstitialAd (videoAd, "AM-VIDEO");
	}

	void ShowInterstitialAd (InterstitialAd ad, string label)
	{
		if (ad.IsLoaded ()) {
			ad.Show ();
			AdConstants.showAd = false;
			AnalyticsManager.Instance.adsServed (label);
		}
	}

	void LoadRewardedAd ()
	{
		rewardBasedVideo.LoadAd (new AdRequest.Builder ().Build (), AdConstants.admobRewarded);
	}

	public void ShowRewardedAd ()
	{
		if (rewardBasedVideo.IsLoaded ()) {
			AdConstants.showAd = false;
			rewardBasedVideo.Show ();
			AnalyticsManager.Instance.adsServed ("AM-REWARDED");
		}
	}

	void HandleRewardBasedVideoRewarded (object sender, Reward args)
	{
		AdConstants.sawRewardedAd = true;
		AdConstants.isRewardedAd = false;
		//Offer the reward to the player.
		GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController>().GaveReward();
	}

	void HandleRewardBasedVideoClosed (object sender, EventArgs args)
	{
		LoadRewardedAd ();
	}
}
