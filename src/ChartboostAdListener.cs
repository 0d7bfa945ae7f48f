/*
 * Sets up Chartboost with IDs from AdConstants on Start, caches an interstitial and a rewarded
 * video, and exposes show methods that check the cache for the default location before showing.
 * Each successful show clears AdConstants.showAd and reports a served-ad label to
 * AnalyticsManager. Rewards reach the player through AdController.GaveReward on the UI-tagged
 * object, either when a rewarded video completes or when an interstitial closes while
 * AdConstants.isRewardedAd is set. The SDK callbacks are hooked only while the component is
 * enabled.
 */
using ChartboostSDK;
using UnityEngine;

public class ChartboostAdListener : MonoBehaviour
{
	private CBInPlay skippableVideoAd;
	private CBInPlay unskippableVideoAd;

	void Start ()
	{
		Chartboost.CreateWithAppId (AdConstants.chartboostAppID, AdConstants.chartboostAppSignature);
		LoadInterstitalAd ();
		LoadRewardedVideo ();
	}

	void OnEnable ()
	{
		// Handlers are attached here and removed in OnDisable in matching pairs, so a disabled or
		// destroyed listener receives no callbacks.
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.didCloseInterstitial += didCloseInterstitial;
	}

	void OnDisable ()
	{
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
		Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
		Chartboost.didCloseInterstitial -= didCloseInterstitial;
	}

	public void LoadInterstitalAd(){

		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	public void ShowInterstitalAd ()
	{
		if (Chartboost.hasInterstitial (CBLocation.Default)) {
			Chartboost.showInterstitial (CBLocation.Default);
			AdConstants.showAd = false;
			AnalyticsManager.Instance.adsServed ("CB-STATIC");
		} 
		// Caching runs whether or not an ad was shown, so a later call can find one ready.
		LoadInterstitalAd ();
	}

	public void LoadRewardedVideo()
	{
		Chartboost.cacheRewardedVideo (CBLocation.Default);
	}

	public void ShowRewardedVideoAd ()
	{
		// Show a rewarded video, if one is available.
		if (Chartboost.hasRewardedVideo (CBLocation.Default)) {
			AdConstants.showAd = false;
			Chartboost.showRewardedVideo (CBLocation.Default);
			Debug.Log ("ad case chartboost CB- reward given");
			AnalyticsManager.Instance.adsServed ("CB-REWARDED");

		} else {
			Chartboost.cacheRewardedVideo (CBLocation.Default);
		}
	}

	void didCompleteRewardedVideo (CBLocation location, int reward)
	{
		AdConstants.sawRewardedAd = true;
		AdConstants.isRewardedAd = false;
		//Offer the reward to the player.
		GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController>().GaveReward();
	}

	void didCloseRewardedVideo (CBLocation obj)
	{
		Debug.Log ("/////////// charboost rewarded ad closed. ");
	}

	void didCacheRewardedVideo(CBLocation obj)
	{
		Debug.Log ("/////////// charboost rewarded ad loaded. ");
	}

	//charboost vdieo

	public void LoadVideoAd(){
		Chartboost.cacheInPlay (CBLocation.Default);
	}

	public void ShowVideoAd()
	{
		skippableVideoAd = Chartboost.getInPlay (CBLocation.Default);
		if (skippableVideoAd != null) {
			AdConstants.showAd = false;
			skippableVideoAd.show();
			AnalyticsManager.Instance.adsServed ("CB-VIDEO");
		} 
		LoadVideoAd ();
	}


	void didCloseInterstitial(CBLocation location) {
		// An interstitial can stand in for a rewarded ad: when the flag is set, closing it grants
		// the reward and clears the flag, so the reward is granted once per flagged ad.
		if (AdConstants.isRewardedAd) {
			AdConstants.sawRewardedAd = true;
			AdConstants.isRewardedAd = false;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController>().GaveReward();
		}
	}



}
