using System;
using UnityEngine;


/// <summary>
/// Receives AppLovin events by message: SetUnityAdListener routes them to this GameObject's name,
/// which calls onAppLovinEventReceived.
/// </summary>
public class ApplovinAdListener : MonoBehaviour
{
	private void Awake()
	{
		// The SDK key has to be set before InitializeSdk.
		AppLovin.SetSdkKey (AdConstants.applovinAppID);
		AppLovin.InitializeSdk ();

		//cache all the ad
		AppLovin.PreloadInterstitial (null);
		AppLovin.LoadRewardedInterstitial (null);

		//setting the listerners
		AppLovin.SetUnityAdListener (this.gameObject.name);
	}

	public void ShowInterstitial()
	{
		// Nothing is shown or reported to analytics unless an interstitial is already preloaded.
		if(AppLovin.HasPreloadedInterstitial(null))
		{
			AppLovin.ShowInterstitial ();
			AnalyticsManager.Instance.adsServed ("AL-VIDEO");
			AdConstants.showAd = false;
		}
	}

	void RequestInterstital()
	{
		if (!AppLovin.HasPreloadedInterstitial (null)) {
			AppLovin.PreloadInterstitial (null);
		}
	}

	// These notification methods are for listening to the ad events.
	private void onAppLovinEventReceived(string ev)
	{
		// Events are matched by substring in this order. Close events preload the next ad so a
		// later show call finds one cached.
		if (ev.Contains ("DISPLAYEDINTER")) {
			// An ad was shown.
        } else if (ev.Contains ("HIDDENINTER")) {
            // Ad was closed.
            //preload the interstital video
            AppLovin.PreloadInterstitial (null);
		}
        // Ad Loaded Event
        else if (ev.Contains("LOADEDINTER"))
        {
            // loaded interstitial ad is ready to be displayed
        }
        // Ad Load Failed Event
        else if (string.Equals(ev, "LOADINTERFAILED"))
        {
            //this will be called if ad is not getting loaded
        }
        else if (ev.Contains("REWARDAPPROVEDINFO"))
		{
			// Offer the reward to the player.
			Debug.Log ("Applovin rewarded given");
			// Needs an active object tagged "UI" with an AdController, or this throws.
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController>().GaveReward();
			AnalyticsManager.Instance.adsServed ("AL-REWARDED");
		}
        else if (ev.Contains("LOADEDREWARDED"))
        {
            //this will be called if rewarded video is loaded 
        }
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {
            //this will be called if rewarded  is not getting loaded
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            //ask for rewarded video 
            AppLovin.LoadRewardedInterstitial(null);
        }
	}

	public void ShowRewardedAd()
	{
		if(AppLovin.IsIncentInterstitialReady(null))
		{
			AdConstants.showAd = false;
			// Cleared so a Chartboost interstitial close does not also grant this reward.
			AdConstants.isRewardedAd = false;
			AppLovin.ShowRewardedInterstitial ();
		}
		else
		{
			Debug.Log ("No applovin rewarded video ad available");
		}
	}
}
